// Stand-in for the host framework's tools (Mars.Common.Tools): event data, disposable action,
// image fitting and file operations, with the recycle bin mapped to the user's trash folder.
using System;
using System.Drawing;
using System.IO;
using Mars.Common.Logging;

namespace Mars.Common.Tools
{
	public class EventArgs<T> : EventArgs
	{
		public T Data { get; set; }
	}

	public class Disposable : IDisposable
	{
		private readonly Action action;

		public Disposable(Action action)
		{
			this.action = action;
		}

		public void Dispose()
		{
			action();
		}
	}

	public static class ResizingUtils
	{
		/// <summary>
		/// The largest rectangle of the image's aspect that fits the cell, centred in it.
		/// </summary>
		public static Rectangle StretchTo(Size image, Size cell)
		{
			var scale = Math.Min((double)cell.Width / image.Width, (double)cell.Height / image.Height);
			var size = new Size(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
			return new Rectangle(new Point((cell.Width - size.Width) / 2, (cell.Height - size.Height) / 2), size);
		}
	}

	public static class IOUtils
	{
		public static string ChangeExtension(string fileName, string extension)
		{
			return Path.ChangeExtension(fileName, extension);
		}

		public static string CombinePath(string folder, string fileName)
		{
			return Path.Combine(folder, fileName);
		}

		public static bool TryMoveFile(string filePath, string destPath)
		{
			try
			{
				File.Move(filePath, destPath);
				return true;
			}
			catch( Exception e )
			{
				Log.ErrorFormat("Can not move {0} to {1}: {2}", filePath, destPath, e.Message);
				return false;
			}
		}

		/// <summary>
		/// Moves the file into the user's freedesktop trash (Trash/files under the local application
		/// data folder: XDG_DATA_HOME, by default ~/.local/share), under a new name when one of
		/// that name is already there.
		/// </summary>
		public static void MoveToRecycleBin(string path)
		{
			var data = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			var trash = Directory.CreateDirectory(Path.Combine(data, "Trash", "files")).FullName;
			var target = Path.Combine(trash, Path.GetFileName(path));
			for( var i = 2; File.Exists(target) || Directory.Exists(target); i++ )
			{
				target = Path.Combine(trash, string.Format("{0}.{1}{2}", Path.GetFileNameWithoutExtension(path), i, Path.GetExtension(path)));
			}

			File.Move(path, target);
		}

		public static void ShellFileOperationCopy(string[] files, string target)
		{
			foreach( var file in files )
			{
				File.Copy(file, CombinePath(target, Path.GetFileName(file)), true);
			}
		}

		public static void ShellFileOperationMove(string[] files, string target)
		{
			foreach( var file in files )
			{
				File.Move(file, CombinePath(target, Path.GetFileName(file)));
			}
		}
	}
}
