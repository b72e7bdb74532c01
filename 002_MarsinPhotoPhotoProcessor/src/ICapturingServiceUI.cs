/*
 * Asks the UI whether an existing file at a path may be overwritten.
 */
namespace Mars.inPhoto.PhotoProcessor
{
	public interface ICapturingServiceUI
	{
		bool ShouldOverwriteFile(string filePath);
	}
}
