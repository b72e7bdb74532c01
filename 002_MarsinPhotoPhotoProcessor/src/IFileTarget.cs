/*
 * Declares callback delegate shapes for file names and bitmaps, along with contracts for a
 * destination that accepts a processed file, a converter that maps a file name, and a shared file
 * system service. The service moves and deletes single files and copies or moves batches.
 */
using Mars.inPhoto.Core;

namespace Mars.inPhoto.PhotoProcessor
{
	public delegate string RenamingFileAction(string filename);
	public delegate void FileAction(string filename);
	public delegate void BitmapAction(System.Drawing.Bitmap bitmap);

	public interface IFileTarget : IService
	{
		bool Accept(string filePath, string sourceFile);
	}

	public interface IImageFormatConverter
	{
		string Convert(string fileName);
	}

	public enum FileOperation
	{
		Copy,
		Move
	}

	[ServiceMetaAttribute(Shared = true)]
	public interface IFileSystemService : IService
	{
		bool MoveFile(string filePath, string destPath);

		void DeleteFile(string path);

		void DoFileOperation(string[] files, string target, FileOperation operation);
	}
}
