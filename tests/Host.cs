using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.CaptureDestinations;
using Mars.inPhoto.Core.Cli;
using Mars.inPhoto.Core.CommandLine;
using Mars.inPhoto.Core.Processing;
using Mars.inPhoto.Core.Services;
using Mars.inPhoto.PhotoProcessor;
using Mars.inPhoto.PhotoProcessor.Gui;
using Xunit;
using CoreSettings = Mars.inPhoto.Core.Properties.Settings;
using Settings = Mars.inPhoto.PhotoProcessor.Properties.Settings;

namespace Tests
{
	/// <summary>
	/// The module's services as the host joins them, with messages recorded and questions answered
	/// by Answer. Settings start from the defaults every test relies on.
	/// </summary>
	class Host : IMessagingService
	{
		public readonly List<string> Messages = new List<string>();
		public bool Answer;
		public readonly IContainer Container;
		public readonly ApplicationControllerBase Controller;

		public Host(params string[] args)
		{
			var settings = Settings.Default;
			settings.PlaceInSource = true;
			settings.MoveUnprocessed = settings.Remove = settings.RemoveToRecycle = false;
			settings.DestinationFormat = 0;
			settings.ProcessSubfolders = true;
			new FileItemFilter { AllowedExtensionsIndices = new[] { 0, 1, 2, 3, 4, 5, 6 } };
			CoreSettings.Default.EnableImageProcessing = true;
			CoreSettings.Default.SetImageResolution = false;

			var builder = new ContainerBuilder();
			builder.RegisterServices(typeof( ApplicationController ).Assembly);
			builder.RegisterType<ApplicationController>().As<ApplicationControllerBase>().SingleInstance().PropertiesAutowired();
			builder.RegisterInstance(new CommandLineService(args)).As<ICommandLineService<CommandLineParameters>>();
			builder.RegisterInstance(this).As<IMessagingService>();
			builder.RegisterType<FileCaptureDestination>();
			builder.RegisterType<ClipboardCaptureDestination>();
			builder.RegisterType<TwainCaptureDestination>();
			builder.RegisterType<FileSourceConnectorFactory>();
			builder.RegisterType<ConsoleFileBrowserProvider>().As<IFileBrowserProvider>().SingleInstance();
			Container = builder.Build();
			Controller = Container.Resolve<ApplicationControllerBase>();
			Controller.Initialize();
		}

		/// <summary>
		/// Null when the capture did not start. Without entries the source stays as connected.
		/// </summary>
		public CaptureResult? Capture<T>(params string[] entries) where T : ICaptureDestination
		{
			var done = new TaskCompletionSource<CaptureResult>();
			Controller.CaptureCompleted += (s, e) => done.TrySetResult(e.Data);
			if( entries.Length > 0 )
			{
				Controller.ConnectCamera(FileSourceInfo.FromEntries(entries, null));
			}

			if( Controller.CaptureImage(Container.Resolve<T>()) )
			{
				return null;
			}

			Assert.True(done.Task.Wait(20000));
			return done.Task.Result;
		}

		public void Exclamation(string message)
		{
			Messages.Add(message);
		}

		public void Info(string message)
		{
			Messages.Add(message);
		}

		public bool Question(string message)
		{
			Messages.Add(message);
			return Answer;
		}
	}
}
