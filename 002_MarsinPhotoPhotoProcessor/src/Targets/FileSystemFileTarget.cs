using System;
using System.IO;
using Mars.Common.Logging;
using Mars.inPhoto.Core;

namespace Mars.inPhoto.PhotoProcessor.Targets
{
	public abstract class FileSystemFileTarget : IFileTarget, IService
	{
		protected abstract string GetTargetPath(string fileName, string sourceFile);
		public  IFileSystemService FileSystemService {
			get;
			set;
		}

		public ICapturingServiceUI UI {
			get;
			set;
		}

		/// <summary>
		/// An existing destination is deleted only after overwrite is confirmed and the file has been
		/// moved in beside it. Returns false when the file is skipped or the move fails.
		/// </summary>
		public bool Accept(string filePath, string sourceFile)
		{
			var destPath = GetTargetPath(filePath, sourceFile);
			var movePath = destPath;
			if( File.Exists(destPath) )
			{
				if( !ShouldOverwriteFile(destPath) )
				{
					Console.Out.WriteLine("\tSkipped. Destination already exists: {0}", destPath);
					Log.InfoFormat("Skipped. Destination already exists: {0}", destPath);
					return false;
				}

				movePath = Path.Combine(Path.GetDirectoryName(destPath), Path.GetRandomFileName());
			}

			if( !FileSystemService.MoveFile(filePath, movePath) )
			{
				Console.Out.WriteLine("\tFailed to save to: {0}", destPath);
				Log.InfoFormat("Failed to save to: {0}", destPath);
				return false;
			}

			if( movePath != destPath )
			{
				FileSystemService.DeleteFile(destPath);
				File.Move(movePath, destPath);
			}

			Console.Out.WriteLine("\tSaved to: {0}", destPath);
			Log.InfoFormat("Saved to: {0}", destPath);
			return true;
		}

		protected virtual bool ShouldOverwriteFile(string destPath)
		{
			return UI.ShouldOverwriteFile(destPath);
		}
	}
}
