/*
 * Thin wrappers over ImageProcessor; Process passes the context's working file, its source file
 * and the mode.
 */
using ImageProcessorModule;

namespace Mars.inPhoto.PhotoProcessor
{
	public static class ImageProcessing
	{
		public static ImageProcessorResult Process(FileProcessingContext context, ImageProcessorMode mode)
		{
			return ImageProcessor.InstantProcessImage(context.WorkingFile, context.SourceFile, mode, true);
		}

		public static void Configure()
		{
			ImageProcessor.Configure();
		}
	}
}
