/*
 * Tracks one file through processing: SourceFile stays fixed, while WorkingFile follows the
 * renames that actions make.
 */
using System.Drawing;
using System.IO;
using ImageProcessorModule;


namespace Mars.inPhoto.PhotoProcessor
{
	public class FileProcessingContext
	{
		public string SourceFile { get; private set; }

		public string WorkingFile { get; private set; }

		public FileProcessingContext(string sourceFile, string workingFile)
		{
			SourceFile = sourceFile;
			WorkingFile = workingFile;
		}

		public void Apply(RenamingFileAction action)
		{
			WorkingFile = action.Invoke(WorkingFile);
		}

		public void ApplyInplace(FileAction action)
		{
			action.Invoke(WorkingFile);
		}

		public void ApplyInplace(BitmapAction action)
		{
			// The bitmap is encoded into memory and disposed before the file is rewritten, because
			// a Bitmap opened from a path keeps that file locked; FileMode.Create then truncates
			// the file and replaces it in the same format.
			using( var memory = new MemoryStream() )
			{
				using( var bmp = new Bitmap(WorkingFile) )
				{
					action.Invoke(bmp);
					bmp.Save(memory, bmp.RawFormat);
				}

				using( var file = new FileStream(WorkingFile, FileMode.Create) )
				{
					memory.Position = 0;
					memory.CopyTo(file);
				}
			}
		}
	}
}
