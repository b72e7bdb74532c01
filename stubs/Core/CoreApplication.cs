// Stand-in for the host program that loads the module (Mars.inPhoto.Core.CoreApplication). It is not
// rebuilt: it builds the container, starts the controller and the source connector, and then either
// runs auto capture to file (--source) with messages on the console, or shows a plain main window
// with the capture buttons, a status line and the options dialog.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Autofac;
using Mars.Common.Options;
using Mars.Common.Profiles;
using Mars.inPhoto.Core.CaptureDestinations;
using Mars.inPhoto.Core.Cli;
using Mars.inPhoto.Core.CommandLine;
using Mars.inPhoto.Core.Options;
using Mars.inPhoto.Core.Processing;
using Mars.inPhoto.Core.Services;

namespace Mars.inPhoto.Core
{
	public static class CoreApplication
	{
		public static int Run(string[] args, params Module[] modules)
		{
			var commandLine = new CommandLineService(args);
			var autoCapture = !string.IsNullOrEmpty(commandLine.Parameters.Source);
			var messaging = autoCapture ? (IMessagingService)new ConsoleMessagingService() : new WindowMessagingService();

			var builder = new ContainerBuilder();
			builder.RegisterInstance(commandLine).As<ICommandLineService<CommandLineParameters>>();
			builder.RegisterInstance(messaging);
			builder.RegisterType<FileCaptureDestination>();
			builder.RegisterType<ClipboardCaptureDestination>();
			builder.RegisterType<TwainCaptureDestination>();
			foreach( var module in modules )
			{
				builder.RegisterModule(module);
			}

			using( var container = builder.Build() )
			{
				var controller = container.Resolve<ApplicationControllerBase>();
				controller.Initialize();
				if( autoCapture )
				{
					return RunAutoCapture(container, controller);
				}

				Application.EnableVisualStyles();
				var window = new MainWindow(container, controller);
				((WindowMessagingService)messaging).Owner = window;
				container.Resolve<IImageSourceConnector>().Connect();
				Application.Run(window);
				return 0;
			}
		}

		private static int RunAutoCapture(IContainer container, ApplicationControllerBase controller)
		{
			var done = new TaskCompletionSource<CaptureResult>();
			controller.PreviewStarted += (s, e) =>
			{
				if( controller.CaptureImage(container.Resolve<FileCaptureDestination>()) )
				{
					done.TrySetResult(CaptureResult.CANCELED);
				}
			};
			controller.CaptureCompleted += (s, e) => done.TrySetResult(e.Data);
			container.Resolve<IImageSourceConnector>().Connect();

			var result = done.Task.Result;
			Console.Out.WriteLine("Result: {0}", result);
			return result.IsSuccessful() ? 0 : 1;
		}

		private class MainWindow : Form
		{
			public MainWindow(IContainer container, ApplicationControllerBase controller)
			{
				Text = "Photo processor";
				ClientSize = new System.Drawing.Size(420, 90);
				var settings = Properties.Settings.Default;
				var panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
				var status = new Label { Dock = DockStyle.Bottom, Text = "Select images in the image browser." };
				var buttons = new[]
				{
					Tuple.Create("Capture to file", settings.ShowCaptureToFileButton, (Func<ICaptureDestination>)container.Resolve<FileCaptureDestination>),
					Tuple.Create("Capture to clipboard", settings.ShowCaptureToClipboardButton, (Func<ICaptureDestination>)container.Resolve<ClipboardCaptureDestination>),
					Tuple.Create("Capture to TWAIN", settings.ShowCaptureToTwainButton, (Func<ICaptureDestination>)container.Resolve<TwainCaptureDestination>)
				};
				foreach( var item in buttons.Where(x => x.Item2) )
				{
					var destination = item.Item3;
					AddButton(panel, item.Item1, () => status.Text = controller.CaptureImage(destination()) ? "Capture did not start." : "Capturing...");
				}

				AddButton(panel, "Options...", () =>
				{
					var stores = new ApplicationSettingsBase[] { settings, Common.Properties.Settings.Default, ImageProcessorModule.Properties.Settings.Default }
						.Concat(container.Resolve<IEnumerable<ModuleAppSettings>>().Select(x => x.ModuleSettings))
						.Concat(container.Resolve<IEnumerable<ApplicationSettingsBase>>());
					using( var options = new OptionsForm(container.Resolve<IEnumerable<IOptionPage>>(), stores) )
					{
						options.ShowDialog(this);
					}
				});
				controller.CaptureCompleted += (s, e) => BeginInvoke((Action)(() => status.Text = "Last result: " + e.Data));
				Controls.Add(panel);
				Controls.Add(status);
			}

			private static void AddButton(Control panel, string text, Action click)
			{
				var button = new Button { Text = text, AutoSize = true };
				button.Click += (s, e) => click();
				panel.Controls.Add(button);
			}
		}

		private class ConsoleMessagingService : IMessagingService
		{
			public void Exclamation(string message)
			{
				Console.Out.WriteLine(message);
			}

			public void Info(string message)
			{
				Console.Out.WriteLine(message);
			}

			/// <summary>
			/// Reads the answer from standard input; no input means no.
			/// </summary>
			public bool Question(string message)
			{
				Console.Out.Write("{0} [y/N] ", message);
				var answer = Console.In.ReadLine();
				return answer != null && answer.Trim().StartsWith("y", StringComparison.OrdinalIgnoreCase);
			}
		}

		private class WindowMessagingService : IMessagingService
		{
			public Form Owner { get; set; }

			public void Exclamation(string message)
			{
				Show(message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}

			public void Info(string message)
			{
				Show(message, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			public bool Question(string message)
			{
				return Show(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
			}

			/// <summary>
			/// Captures ask from a worker thread, so the box is shown on the window's thread.
			/// </summary>
			private DialogResult Show(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
			{
				Func<DialogResult> show = () => MessageBox.Show(Owner, message, Owner.Text, buttons, icon);
				return Owner.InvokeRequired ? (DialogResult)Owner.Invoke(show) : show();
			}
		}
	}
}
