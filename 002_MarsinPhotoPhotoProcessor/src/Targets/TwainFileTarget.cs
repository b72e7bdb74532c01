/*
 * Accepts every file by passing its path to TwainCaptureDestination.SendToTwain and always
 * returning true; the source file path is not used.
 */
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.CaptureDestinations;

namespace Mars.inPhoto.PhotoProcessor.Targets
{
    public class TwainFileTarget: IFileTarget, IService
    {
        public bool Accept(string filePath, string sourceFile)
        {
            TwainCaptureDestination.SendToTwain(filePath);
            return true;
        }
    }
}
