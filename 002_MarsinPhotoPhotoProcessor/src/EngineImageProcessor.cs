using ImageProcessorModule;
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.Properties;

namespace Mars.inPhoto.PhotoProcessor
{
	/// <summary>
	/// Hands the working file to the image engine in the configured window mode; with image
	/// processing switched off the file counts as already correct and is left untouched.
	/// </summary>
	internal class EngineImageProcessor : IImageProcessor, IService
	{
		public ImageProcessorResult Process(FileProcessingContext fileName)
		{
			if( !Settings.Default.EnableImageProcessing )
			{
				return ImageProcessorResult.AlreadyCorrect;
			}

			return ImageProcessing.Process(fileName, (ImageProcessorMode)Settings.Default.ProcessingWindowMode);
		}
	}
}
