/*
 * Runs the whole application through CoreApplication.Run with command-line arguments, then checks
 * the exit code, the output files and the console text. Each test first calls Host.ResetSettings
 * because the settings are static.
 */
using System;
using System.IO;
using System.Linq;
using Mars.inPhoto.Core;
using Mars.inPhoto.PhotoProcessor.Gui;
using Xunit;
using Resources = Mars.inPhoto.PhotoProcessor.Properties.Resources;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void CommandLineBatchProcessesAFolderIntoTheSaveAsFolder()
		{
			Host.ResetSettings();
			var dir = Files.Dir();
			Files.Image(dir, "a.png");
			Files.Image(dir, "sub/b.jpg");
			var output = Files.Dir();

			Assert.Equal(0, CoreApplication.Run(new[] { "--source", dir, "--saveas", output }, new PhotoProcessorGuiModule()));

			// sub/b.jpg lands flat beside a.png.
			Assert.Equal(new[] { "a.png", "b.jpg" }, Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(x => x));
		}

		[Fact]
		public void CommandLineWithNothingToProcessFailsAfterSayingSo()
		{
			Host.ResetSettings();
			var console = new StringWriter();
			var original = Console.Out;
			// finally restores the real console writer even if Run throws.
			Console.SetOut(console);
			try
			{
				Assert.NotEqual(0, CoreApplication.Run(new[] { "--source", Files.Dir() }, new PhotoProcessorGuiModule()));
			}
			finally
			{
				Console.SetOut(original);
			}

			Assert.Contains(Resources.NothingToProcess, console.ToString());
		}
	}
}
