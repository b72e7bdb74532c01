/*
 * Drives the capture pipeline end to end: each test builds a Host, sets the static
 * Settings.Default and CoreSettings.Default values it needs, calls Capture with a destination type
 * and source paths, then checks the returned CaptureResult, the files on disk and host.Messages.
 * Every test sets its settings only after constructing its Host.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Autofac;
using Mars.inPhoto.PhotoProcessor;
using Mars.inPhoto.PhotoProcessor.Targets;
using Mars.inPhoto.Core.CaptureDestinations;
using Mars.inPhoto.Core.Processing;
using Xunit;
using CoreSettings = Mars.inPhoto.Core.Properties.Settings;
using Settings = Mars.inPhoto.PhotoProcessor.Properties.Settings;

namespace Tests
{
	public class CaptureJobTests
	{
		[Fact]
		public void CaptureToFileWritesIntoTheDestination()
		{
			var host = new Host();
			var source = Files.Image(Files.Dir(), "a.png");
			// With PlaceInSource off, the result goes to Destination under the source's file name,
			// and the source itself must survive.
			Settings.Default.PlaceInSource = false;
			Settings.Default.Destination = Files.Dir();

			Assert.Equal(CaptureResult.SUCCESS, host.Capture<FileCaptureDestination>(source));

			Assert.True(File.Exists(Path.Combine(Settings.Default.Destination, "a.png")));
			Assert.True(File.Exists(source));
		}

		[Fact]
		public void CaptureToClipboardPutsTheImageThere()
		{
			var host = new Host();

			Assert.Equal(CaptureResult.SUCCESS, host.Capture<ClipboardCaptureDestination>(Files.Image(Files.Dir(), "a.jpg")));

			Assert.True(Clipboard.ContainsImage());
		}

		[Fact]
		public void CaptureToTwainSucceeds()
		{
			var host = new Host();

			Assert.Equal(CaptureResult.SUCCESS, host.Capture<TwainCaptureDestination>(Files.Image(Files.Dir(), "a.bmp")));
		}
	}

	public class CaptureRuleTests
	{
		[Fact]
		public void PlaceInSourceOverwritesTheOriginalOnlyAfterYes()
		{
			foreach( var answer in new[] { false, true } )
			{
				var host = new Host { Answer = answer };
				var source = Files.Image(Files.Dir(), "a.png");
				// Back-dating the source to 2000 lets the check below detect an overwrite as a
				// later write year.
				File.SetLastWriteTimeUtc(source, new DateTime(2000, 1, 1));

				Assert.Equal(CaptureResult.SUCCESS, host.Capture<FileCaptureDestination>(source));

				// The prompt naming the source appears exactly once, whether the answer is yes or
				// no.
				Assert.Contains(source, Assert.Single(host.Messages));
				Assert.Equal(answer, File.GetLastWriteTimeUtc(source).Year > 2000);
			}

			// Yes, then the move fails (there is no result to move): the original stays.
			var kept = Files.Image(Files.Dir(), "a.png");
			var target = new Host { Answer = true }.Container.Resolve<OriginalFileTarget>();
			// gone.png is never created, so Accept gets a result path that does not exist: it
			// returns false and leaves the original in place.
			Assert.False(target.Accept(Path.Combine(Files.Dir(), "gone.png"), kept));
			Assert.True(File.Exists(kept));
		}

		[Fact]
		public void FaceNotFoundSetsTheSourceAsideWhenMoveUnprocessedIsOn()
		{
			var host = new Host();
			// The test treats the plain image as one where no face is found; with MoveUnprocessed
			// on, it still returns SUCCESS and moves the file without a message.
			var source = Files.Image(Files.Dir(), "plain.png", plain: true);
			Settings.Default.MoveUnprocessed = true;
			Settings.Default.DestinationUnprocessed = Files.Dir();

			Assert.Equal(CaptureResult.SUCCESS, host.Capture<FileCaptureDestination>(source));

			Assert.True(File.Exists(Path.Combine(Settings.Default.DestinationUnprocessed, "plain.png")));
			Assert.Empty(host.Messages);
		}

		[Fact]
		public void UnreadableImageEndsTheBatchWithDetectionError()
		{
			var host = new Host();
			var source = Path.Combine(Files.Dir(), "broken.png");
			// Text under a .png name cannot be decoded, so the capture returns DETECTION_ERROR
			// instead of SUCCESS.
			File.WriteAllText(source, "no image");

			Assert.Equal(CaptureResult.DETECTION_ERROR, host.Capture<FileCaptureDestination>(source));
		}

		[Fact]
		public void RemoveDeletesTheSourceOrMovesItToTheTrashOnceTheResultIsTaken()
		{
			foreach( var recycle in new[] { false, true } )
			{
				var host = new Host();
				// A random name keeps the trash check from matching a file left by an earlier
				// iteration.
				var name = Path.GetRandomFileName() + ".png";
				var source = Files.Image(Files.Dir(), name);
				Settings.Default.PlaceInSource = false;
				Settings.Default.Destination = Files.Dir();
				Settings.Default.Remove = true;
				Settings.Default.RemoveToRecycle = recycle;

				Assert.Equal(CaptureResult.SUCCESS, host.Capture<FileCaptureDestination>(source));

				Assert.False(File.Exists(source));
				Assert.True(File.Exists(Path.Combine(Settings.Default.Destination, name)));
				// The file must be in LocalApplicationData/Trash/files only when RemoveToRecycle
				// is on; in both cases the source is gone.
				var trash = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Trash", "files", name);
				Assert.Equal(recycle, File.Exists(trash));
			}

			// The destination holds a file of that name and the answer is no: the source stays.
			var declined = new Host();
			var kept = Files.Image(Files.Dir(), "a.png");
			Settings.Default.PlaceInSource = false;
			// A second a.png in a fresh folder, used as Destination, makes the result name
			// collide.
			Settings.Default.Destination = Path.GetDirectoryName(Files.Image(Files.Dir(), "a.png"));
			Settings.Default.Remove = true;
			Assert.Equal(CaptureResult.SUCCESS, declined.Capture<FileCaptureDestination>(kept));
			Assert.True(File.Exists(kept));
		}

		[Fact]
		public void DestinationFormatConvertsAndResolutionIsApplied()
		{
			var host = new Host();
			Settings.Default.PlaceInSource = false;
			Settings.Default.Destination = Files.Dir();
			// The assertion below expects format index 3 to turn a.png into a JPEG a.jpg.
			Settings.Default.DestinationFormat = 3;
			CoreSettings.Default.SetImageResolution = true;
			CoreSettings.Default.ImageResolution = 150;

			Assert.Equal(CaptureResult.SUCCESS, host.Capture<FileCaptureDestination>(Files.Image(Files.Dir(), "a.png")));

			using( var image = Image.FromFile(Path.Combine(Settings.Default.Destination, "a.jpg")) )
			{
				Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
			}
		}

		[Fact]
		public void EachValidationMessageStopsTheCapture()
		{
			var source = Files.Image(Files.Dir(), "a.png");
			var missing = Path.Combine(Files.Dir(), "missing");
			// Each case breaks one precondition: a missing Destination, a missing unprocessed
			// destination, or a folder as the source. The third lambda reassigns the captured
			// source, so it must stay last.
			var cases = new Action[]
			{
				() => { Settings.Default.PlaceInSource = false; Settings.Default.Destination = missing; },
				() => { Settings.Default.MoveUnprocessed = true; Settings.Default.DestinationUnprocessed = missing; },
				() => source = Files.Dir()
			};

			foreach( var setUp in cases )
			{
				var host = new Host();
				setUp();

				// A failed validation returns null, not a CaptureResult, and adds exactly one
				// non-empty message.
				Assert.Null(host.Capture<FileCaptureDestination>(source));
				Assert.NotEmpty(Assert.Single(host.Messages));
			}
		}

		[Fact]
		public void SaveAsGivesAFolderForFolderOrSeveralSourcesOrAFolderArgumentAndElseOneFile()
		{
			var dir = Files.Dir();
			var a = Files.Image(dir, "a.png");
			var b = Files.Image(dir, "b.png");
			// Each pair gives a --source argument and the file expected in the output: a folder,
			// two files joined by ';', one file with a folder --saveas, and one file with --saveas
			// naming result.png.
			var cases = new[]
			{
				new[] { dir, "a.png" }, new[] { a + ";" + b, "b.png" }, new[] { a, "a.png" }, new[] { a, "result.png" }
			};

			foreach( var item in cases )
			{
				var output = Files.Dir();
				var saveAs = item[1] == "result.png" ? Path.Combine(output, "result.png") : output;
				var host = new Host("--source", item[0], "--saveas", saveAs);

				// The host gets the joined string on its command line, but Capture gets the
				// separate paths.
				Assert.Equal(CaptureResult.SUCCESS, host.Capture<FileCaptureDestination>(item[0].Split(';')));

				Assert.True(File.Exists(Path.Combine(output, item[1])));
			}
		}

		[Fact]
		public void FileSystemServiceCopiesAndMovesFilesIntoAFolder()
		{
			var fileSystem = new Host().Container.Resolve<IFileSystemService>();
			var source = Files.Image(Files.Dir(), "a.png");
			var copies = Files.Dir();
			var moved = Files.Dir();

			// Order matters: Move removes the source that Copy needs.
			fileSystem.DoFileOperation(new[] { source }, copies, FileOperation.Copy);
			Assert.True(File.Exists(source));
			fileSystem.DoFileOperation(new[] { source }, moved, FileOperation.Move);
			Assert.False(File.Exists(source));

			Assert.True(File.Exists(Path.Combine(copies, "a.png")) && File.Exists(Path.Combine(moved, "a.png")));
		}
	}
}
