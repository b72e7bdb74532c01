/*
 * File operations used by the targets. Moves go through IOUtils, deletes follow the
 * RemoveToRecycle setting, and bulk copies or moves run as shell file operations.
 */
using System.IO;
using Mars.Common.Tools;
using Mars.inPhoto.Core;
using Mars.inPhoto.PhotoProcessor.Properties;

namespace Mars.inPhoto.PhotoProcessor.Services
{
	internal class FileSystemService : IFileSystemService, IService
	{
		public bool MoveFile(string filePath, string destPath)
		{
			return IOUtils.TryMoveFile(filePath, destPath);
		}

		public void DeleteFile(string path)
		{
			// The setting is read on every call, so a change applies to the next delete.
			if( Settings.Default.RemoveToRecycle )
			{
				DeleteFileToRecycleBin(path);
				return;
			}

			DeleteFilePermanently(path);
		}

		private void DeleteFileToRecycleBin(string path)
		{
			IOUtils.MoveToRecycleBin(path);
		}

		private void DeleteFilePermanently(string path)
		{
			File.Delete(path);
		}

		public void DoFileOperation(string[] files, string target, FileOperation operation)
		{
			switch( operation )
			{
				// Any operation other than Copy or Move does nothing.
				default:
					return;

				case FileOperation.Copy:
					IOUtils.ShellFileOperationCopy(files, target);
					return;

				case FileOperation.Move:
					IOUtils.ShellFileOperationMove(files, target);
					return;
			}
		}
	}
}
