using Mars.inPhoto.Core;
using Mars.inPhoto.Core.Cli;

namespace Mars.inPhoto.PhotoProcessor.Gui
{
    /// <summary>
    /// Connects the controller to the files of the command line's source, chosen by the mask.
    /// </summary>
    class AutoCaptureFileSourceConnector : IImageSourceConnector
    {
        private readonly string source;
        private readonly string mask;

        public AutoCaptureFileSourceConnector(string source, string mask)
        {
            this.source = source;
            this.mask = mask;
        }

        public ApplicationControllerBase Controller { get; set; }

        public void Connect()
        {
            Controller.ConnectCamera(FileSourceInfo.FromEntries(new FileSystemArgument(source).Paths, mask));
        }

        public void Reconnect() { }
    }
}
