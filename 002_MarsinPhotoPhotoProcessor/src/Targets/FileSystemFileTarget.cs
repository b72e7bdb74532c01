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
		/// An existing destination is deleted only after overwrite is confirmed. Returns false when
		/// the file is skipped or the move fails.
		/// </summary>
		public bool Accept(string filePath, string sourceFile)
		{
			var destPath = GetTargetPath(filePath, sourceFile);
			if( File.Exists(destPath) )
			{
				if( !ShouldOverwriteFile(destPath) )
				{
					Console.Out.WriteLine("\tSkipped. Destination already exists: {0}", destPath);
					Log.InfoFormat("Skipped. Destination already exists: {0}", destPath);
					return false;
				}

				FileSystemService.DeleteFile(destPath);
			}

			if( !FileSystemService.MoveFile(filePath, destPath) )
			{
				Console.Out.WriteLine("\tFailed to save to: {0}", destPath);
				Log.InfoFormat("Failed to save to: {0}", destPath);
				return false;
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
