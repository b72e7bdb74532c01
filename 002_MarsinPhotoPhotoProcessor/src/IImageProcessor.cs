/*
 * Contract for turning one file processing context into an image processor result.
 */
using ImageProcessorModule;

namespace Mars.inPhoto.PhotoProcessor
{
  public interface IImageProcessor
  {
    ImageProcessorResult Process(FileProcessingContext fileName);
  }
}
