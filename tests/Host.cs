/*
 * Builds one container per test, with the same registrations as the host's start-up: the module,
 * the command line from the given arguments, the three capture destinations, and the Host itself
 * as IMessagingService. Its constructor resets the settings and initializes the controller before
 * any test code runs. Capture attaches to the controller's completion event, starts a capture, and
 * blocks until it has a result.
 */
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
	/// The GUI module as the host joins it, with messages recorded and questions answered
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
			// The reset comes before the container is built and before Initialize, so the
			// controller starts from the known values.
			ResetSettings();
			var builder = new ContainerBuilder();
			builder.RegisterModule(new PhotoProcessorGuiModule());
			builder.RegisterInstance(new CommandLineService(args)).As<ICommandLineService<CommandLineParameters>>();
			builder.RegisterInstance(this).As<IMessagingService>();
			builder.RegisterType<FileCaptureDestination>();
			builder.RegisterType<ClipboardCaptureDestination>();
			builder.RegisterType<TwainCaptureDestination>();
			Container = builder.Build();
			// Initialize must run before any connect or capture, as it does in the host.
			Controller = Container.Resolve<ApplicationControllerBase>();
			Controller.Initialize();
		}

		public static void ResetSettings()
		{
			var settings = Settings.Default;
			settings.PlaceInSource = true;
			// The chained assignment sets all three settings to false.
			settings.MoveUnprocessed = settings.Remove = settings.RemoveToRecycle = false;
			settings.DestinationFormat = 0;
			settings.ProcessSubfolders = true;
			// The object is not kept; the line is there only for what setting
			// AllowedExtensionsIndices to the indices 0 to 6 does.
			new FileItemFilter { AllowedExtensionsIndices = new[] { 0, 1, 2, 3, 4, 5, 6 } };
			CoreSettings.Default.EnableImageProcessing = true;
			CoreSettings.Default.SetImageResolution = false;
		}

		/// <summary>
		/// Null when the capture did not start. Without entries the source stays as connected.
		/// </summary>
		public CaptureResult? Capture<T>(params string[] entries) where T : ICaptureDestination
		{
			var done = new TaskCompletionSource<CaptureResult>();
			// The handler is attached before CaptureImage in case the capture completes during
			// that call. Handlers are never removed, but TrySetResult on a source that is already
			// finished does nothing.
			Controller.CaptureCompleted += (s, e) => done.TrySetResult(e.Data);
			if( entries.Length > 0 )
			{
				Controller.ConnectCamera(FileSourceInfo.FromEntries(entries, null));
			}

			// True from CaptureImage means the capture did not start, so the method returns null
			// without waiting.
			if( Controller.CaptureImage(Container.Resolve<T>()) )
			{
				return null;
			}

			// The wait is capped at 20 s, so a capture that never completes fails the test instead
			// of hanging it.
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
			// The question is recorded and answered with Answer, which is false unless a test sets
			// it.
			Messages.Add(message);
			return Answer;
		}
	}
}
