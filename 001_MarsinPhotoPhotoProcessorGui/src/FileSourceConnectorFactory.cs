/*
 * Builds the image source connector for file input: in auto-capture mode an
 * AutoCaptureFileSourceConnector made from the source and the command-line mask, otherwise a
 * FileSourceConnector that follows a file browser. Both kinds pass through the container's
 * property injection before being returned. That injection is how FileSourceConnector gets the
 * Provider and Controller it needs in Connect.
 */
using System;
using Autofac;
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.CommandLine;
using Mars.inPhoto.Core.Cli;

namespace Mars.inPhoto.PhotoProcessor.Gui
{
    public class FileSourceConnectorFactory
    {
        private readonly IComponentContext componentContext;

        public FileSourceConnectorFactory(IComponentContext componentContext)
        {
            this.componentContext = componentContext;
        }

        public IImageSourceConnector Create(bool autoCaptureMode, string source)
        {
            var connector = autoCaptureMode ? CreateAutoConnector(source) : new FileSourceConnector();
            // FileSourceConnector is built with no arguments, so this call is what fills Provider
            // and Controller before Connect can use them.
            componentContext.InjectUnsetProperties(connector);
            return connector;
        }

        private IImageSourceConnector CreateAutoConnector(string source)
        {
            var commandLine = this.componentContext.Resolve<ICommandLineService<CommandLineParameters>>();
            return new AutoCaptureFileSourceConnector(source, commandLine.Parameters.Mask);
        }
    }

    class FileSourceConnector : IImageSourceConnector
    {
        public Lazy<IFileBrowserProvider> Provider { get; set; }

        public ApplicationControllerBase Controller { get; set; }

        public void Connect()
        {
            var browser = Provider.Value.Browser;
            // Each selection change in the browser hands the selected entries to the controller as
            // the camera source.
            browser.SelectionChanged += (s, e) => Controller.ConnectCamera(FileSourceInfo.FromEntries(e.Data, null));
            browser.Navigate(PhotoProcessor.Properties.Settings.Default.Path);
        }

        public void Reconnect() { }
    }
}
