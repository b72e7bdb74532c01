/*
 * Wires the application into Autofac. It registers the services marked by attribute in the
 * controller's assembly, the controller as a singleton, and an image source connector chosen from
 * the command line. It also adds the option pages and the module settings.
 */
namespace Mars.inPhoto.PhotoProcessor.Gui
{
    using System.Configuration;
    using Autofac;
    using Mars.Common.Options;
    using Mars.Common.Profiles;
    using Mars.inPhoto.Core;
    using Mars.inPhoto.Core.Cli;
    using Mars.inPhoto.Core.CommandLine;
    using Mars.inPhoto.Core.Services;
    using Mars.inPhoto.PhotoProcessor.Gui.Options;
    using Mars.inPhoto.PhotoProcessor.Gui.Services;

    /// <summary>
    /// Registers the processing module and its GUI with the host. With --source on the command line
    /// the source connector runs auto capture; otherwise it opens the image browser.
    /// </summary>
    public class PhotoProcessorGuiModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterServices(typeof(ApplicationController).Assembly);
            // SingleInstance gives every consumer the same controller, and PropertiesAutowired
            // fills its settable properties from the container.
            builder.RegisterType<ApplicationController>().As<ApplicationControllerBase>().SingleInstance().PropertiesAutowired();
            builder.RegisterType<CameraList>().As<CameraListBase>();
            builder.RegisterType<FileSourceConnectorFactory>();
            // The connector is built on each resolution. A non-empty --source value is passed to
            // the factory with true; a missing or empty one is passed with false.
            builder.Register(c =>
                {
                    var source = c.Resolve<ICommandLineService<CommandLineParameters>>().Parameters.Source;
                    return c.Resolve<FileSourceConnectorFactory>().Create(!string.IsNullOrEmpty(source), source);
                }).As<IImageSourceConnector>();
            builder.RegisterType<ConsoleFileBrowserProvider>().As<IFileBrowserProvider>().SingleInstance();
            builder.RegisterType<CameraSettingsUI>().As<ICameraSettingsUI>();
            builder.RegisterType<NullBusyIndicator>().As<IBusyIndicatorService>();
            // Three pages share the IOptionPage service. Resolving the collection gives all of
            // them, while resolving a single page gives the last one registered.
            builder.RegisterType<GeneralOptionsPage>().As<IOptionPage>();
            builder.RegisterType<PhotoProcessorOptionsPage>().As<IOptionPage>();
            builder.RegisterType<ProcessingOptionsPage>().As<IOptionPage>();
            builder.RegisterType<PhotoProcessorModuleAppSettings>().As<ModuleAppSettings>().SingleInstance();
            // Exposes the generated settings singleton as ApplicationSettingsBase.
            builder.RegisterInstance(Properties.Settings.Default).As<ApplicationSettingsBase>();
        }
    }
}
