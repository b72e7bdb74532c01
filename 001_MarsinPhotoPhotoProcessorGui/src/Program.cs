namespace Mars.inPhoto.PhotoProcessor.Gui
{
    using System;
    using Mars.inPhoto.Core;

    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // Hands the arguments and this module to the core host. Its return value becomes the
            // exit code.
            return CoreApplication.Run(args, new PhotoProcessorGuiModule());
        }
    }
}
