/*
 * Tests for the GUI module's option pages and file sources. OptionPageTests put a page alone in
 * OptionsForm: showing the form loads the page, Save writes the page back, and Reset only changes
 * the controls. SourceTests build a Host, connect the image source, and check the browser window,
 * the selection, or a capture to file. Settings are static Default singletons that every test
 * shares, so each test sets the values it asserts on. The assembly attribute in Helpers stops the
 * tests from running in parallel.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Autofac;
using ImageProcessorModule;
using Mars.Common.Options;
using Mars.Common.Updates;
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.CaptureDestinations;
using Mars.inPhoto.Core.Options;
using Mars.inPhoto.Core.Processing;
using Mars.inPhoto.PhotoProcessor.Gui;
using Mars.inPhoto.PhotoProcessor.Gui.Browser;
using Mars.inPhoto.PhotoProcessor.Gui.Options;
using Xunit;
using CoreSettings = Mars.inPhoto.Core.Properties.Settings;
using GuiSettings = Mars.inPhoto.PhotoProcessor.Gui.Properties.Settings;
using Settings = Mars.inPhoto.PhotoProcessor.Properties.Settings;

namespace Tests
{
	public class OptionPageTests
	{
		/// <summary>
		/// Opens the page in the host's options dialog, which loads it.
		/// </summary>
		private static OptionsForm Open(IOptionPage page)
		{
			// There are no settings stores, so Save only calls the page's SaveToSettings and
			// nothing is saved to disk. Show raises Load, which calls LoadFromSettings, so the
			// controls show whatever the test set before calling Open.
			var form = new OptionsForm(new[] { page }, new System.Configuration.ApplicationSettingsBase[0]);
			form.Show();
			return form;
		}

		private static T Find<T>(Control page, string name) where T : Control
		{
			// Find searches every nested control, and Single throws unless exactly one control has
			// that name, so a renamed control fails the test here.
			return (T)page.Controls.Find(name, true).Single();
		}

		[Fact]
		public void GeneralPageLoadsSavesAndResets()
		{
			// HideToTray is set to false so that the check after Reset shows that Reset puts the
			// page's own defaults in the controls instead of reloading the settings.
			CoreSettings.Default.HideToTray = false;
			CoreSettings.Default.ShowCaptureToTwainButton = true;
			Mars.Common.Properties.Settings.Default.UpdatePeriod = UpdatePeriod.Monthly;
			var page = new GeneralOptionsPage();
			var form = Open(page);
			var period = Find<ComboBox>(page, "cbUpdatesPeriod");

			Assert.Equal("General", page.Caption);
			Assert.False(Find<CheckBox>(page, "cbHideToTray").Checked);
			Assert.Equal(UpdatePeriod.Monthly, ((EnumItem<UpdatePeriod>)period.SelectedItem).EnumParameter);

			Find<CheckBox>(page, "cbShowCaptureToTwainButton").Checked = false;
			// The test expects index 1 of cbUpdatesPeriod to be UpdatePeriod.Daily, so it depends
			// on the order of the items.
			period.SelectedIndex = 1;
			form.Save();
			Assert.False(CoreSettings.Default.ShowCaptureToTwainButton);
			Assert.Equal(UpdatePeriod.Daily, Mars.Common.Properties.Settings.Default.UpdatePeriod);

			// Reset changes only the controls. The form is closed without another Save, so the
			// settings keep the values that were saved above.
			page.Reset();
			Assert.True(Find<CheckBox>(page, "cbHideToTray").Checked);
			form.Close();
		}

		[Fact]
		public void PhotoProcessorPageLoadsSavesAndResets()
		{
			// This is false so that the checked box after Reset comes from the page's defaults and
			// not from the setting.
			Settings.Default.ProcessSubfolders = false;
			GuiSettings.Default.ShowFileExtension = false;
			var page = new PhotoProcessorOptionsPage();
			var form = Open(page);

			Assert.Equal("Photo processor", page.Caption);
			Assert.False(Find<CheckBox>(page, "chkProcessSubfolders").Checked);
			Assert.False(Find<CheckBox>(page, "chkShowFileExtension").Checked);

			Find<CheckBox>(page, "chkShowFileExtension").Checked = true;
			form.Save();
			Assert.True(GuiSettings.Default.ShowFileExtension);

			page.Reset();
			Assert.True(Find<CheckBox>(page, "chkProcessSubfolders").Checked);
			form.Close();
		}

		[Fact]
		public void ProcessingPageResetsAlgorithmSettingsOnlyOnChangeAndGatesThePage()
		{
			// AppInfo.IsCapture is static and is set again to false before this test ends.
			Mars.Common.AppInfo.IsCapture = true;
			CoreSettings.Default.EnableImageProcessing = true;
			// The mode is stored as the int of an ImageProcessorMode. Never is expected to select
			// rbProcessingNever.
			CoreSettings.Default.ProcessingWindowMode = (int)ImageProcessorMode.Never;
			ImageProcessorModule.Properties.Settings.Default.ImageProcessingType = new IDImageProcessing().Name;
			var page = new ProcessingOptionsPage();
			var form = Open(page);
			var log = new StringBuilder();
			// The listener collects the "Reset processing settings" trace. It is added after Open,
			// so anything traced while the page loads is not collected.
			var listener = new TextWriterTraceListener(new StringWriter(log));
			Trace.Listeners.Add(listener);

			Assert.Equal("Processing", page.Caption);
			Assert.True(Find<RadioButton>(page, "rbProcessingNever").Checked);
			// The processing type has not changed, so this Save must not reset the algorithm's
			// settings.
			form.Save();
			Assert.DoesNotContain("Reset processing settings", log.ToString());

			// Index 1 is expected to be the Object method. Saving then logs the reset and stores
			// the new name.
			Find<ComboBox>(page, "cmbProcessingType").SelectedIndex = 1;
			form.Save();
			// The listener is removed before the log is read, so later tests do not write into
			// this log.
			Trace.Listeners.Remove(listener);
			listener.Flush();
			Assert.Contains("Reset processing settings to Object", log.ToString());
			Assert.Equal("Object", ImageProcessorModule.Properties.Settings.Default.ImageProcessingType);

			// Unchecking the box disables the dependent controls at once, without a Save.
			Find<CheckBox>(page, "cbImageProcessing").Checked = false;
			Assert.False(Find<GroupBox>(page, "groupShowProcessing").Enabled);
			Assert.False(Find<ComboBox>(page, "cmbProcessingType").Enabled);

			page.Reset();
			Assert.True(Find<RadioButton>(page, "rbProcessingNecessary").Checked);
			Assert.True(Find<GroupBox>(page, "groupFaceDetection").Enabled);
			form.Close();

			// Outside capture builds the saved method is not offered: saving keeps its name.
			Mars.Common.AppInfo.IsCapture = false;
			// IsCapture stays false after this test, so a later test that needs capture behaviour
			// must set it itself.
			form = Open(new ProcessingOptionsPage());
			form.Save();
			Assert.Equal("Object", ImageProcessorModule.Properties.Settings.Default.ImageProcessingType);
			form.Close();
		}
	}

	public class SourceTests
	{
		[Fact]
		public void BrowserShowsFolderWithThumbnailsAndItsSelectionBecomesTheSource()
		{
			// Host resets the settings, so every setting this test needs is set after the Host is
			// created.
			var host = new Host();
			GuiSettings.Default.ShowFileExtension = true;
			var dir = Files.Dir();
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			var image = Files.Image(dir, "a.png");
			File.WriteAllText(Path.Combine(dir, "c.txt"), "text");
			// The folder holds a subfolder, one image and a text file. The test expects only "sub"
			// and "a.png" to be listed, with the extension shown.
			Settings.Default.Path = dir;

			host.Container.Resolve<IImageSourceConnector>().Connect();

			var browser = (ImageBrowser)host.Container.Resolve<IFileBrowserProvider>().Browser;
			// The test assumes the ListView is the browser's first child control.
			var list = (ListView)browser.Controls[0];
			Assert.Equal(new[] { "sub", "a.png" }, list.Items.Cast<ListViewItem>().Select(x => x.Text));
			// Thumbnails arrive later. DoEvents pumps the message loop for up to 20 s until every
			// item has an ImageIndex, and the assert below fails if time runs out.
			var until = DateTime.Now.AddSeconds(20);
			while( list.Items.Cast<ListViewItem>().Any(x => x.ImageIndex < 0) && DateTime.Now < until )
			{
				Application.DoEvents();
			}

			Assert.All(list.Items.Cast<ListViewItem>(), x => Assert.True(x.ImageIndex >= 0));

			string[] selected = null;
			browser.SelectionChanged += (s, e) => selected = e.Data;
			// Item 1 is a.png. The test expects SelectionChanged to be raised before this line
			// returns, carrying the full path, and the selection to count as a connected camera.
			list.Items[1].Selected = true;
			Assert.Equal(new[] { image }, selected);
			Assert.True(host.Controller.IsCameraConnected);
			browser.Close();
		}

		[Fact]
		public void BrowserOpensTheHomeFolderWhenTheSavedOneIsGone()
		{
			var host = new Host();
			// The folder is never created. The browser is expected to open the Personal folder
			// instead and write that folder back to Settings.Default.Path.
			Settings.Default.Path = Path.Combine(Files.Dir(), "gone");

			host.Container.Resolve<IImageSourceConnector>().Connect();

			var browser = (ImageBrowser)host.Container.Resolve<IFileBrowserProvider>().Browser;
			var home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			Assert.Equal(home, browser.Text);
			Assert.Equal(home, Settings.Default.Path);
			browser.Close();
		}

		[Fact]
		public void AutoCaptureConnectsTheSourceFilesChosenByTheMask()
		{
			var dir = Files.Dir();
			Files.Image(dir, "a.png");
			Files.Image(dir, "b.png");
			// The Host's constructor resets PlaceInSource to true, so it is changed after the Host
			// is built. The mask b* should select b.png only.
			var host = new Host("--source", dir, "--mask", "b*");
			Settings.Default.PlaceInSource = false;
			Settings.Default.Destination = Files.Dir();

			host.Container.Resolve<IImageSourceConnector>().Connect();

			// With no entries, Capture uses the source that Connect just set up from --source and
			// --mask.
			Assert.Equal(CaptureResult.SUCCESS, host.Capture<FileCaptureDestination>());
			Assert.Equal(new[] { "b.png" }, Directory.GetFiles(Settings.Default.Destination).Select(Path.GetFileName));
		}
	}
}
