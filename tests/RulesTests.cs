/*
 * Checks ImageFormatConverter, which rewrites an image in the target extension's format, and
 * SelectedFiles.Collect, which expands files and folders into the images the FileItemFilter and
 * subfolder setting allow.
 */
using System;
using System.Drawing;
using ImageFormatConverter = Mars.inPhoto.PhotoProcessor.ImageFormatConverter;
using System.Drawing.Imaging;
using System.IO;
using Mars.inPhoto.PhotoProcessor;
using Mars.inPhoto.PhotoProcessor.Parameters;
using Xunit;

namespace Tests
{
	public class ImageFormatConverterTests
	{
		[Fact]
		public void ConvertsToTheTargetFormatAndDeletesTheSource()
		{
			var source = Files.Image(Files.Dir(), "a.bmp");

			// Converting to .png gives the same path with a .png extension and deletes the .bmp.
			var result = new ImageFormatConverter(".png").Convert(source);

			Assert.Equal(Path.ChangeExtension(source, ".png"), result);
			Assert.False(File.Exists(source));
			using( var image = Image.FromFile(result) )
			{
				Assert.Equal(ImageFormat.Png, image.RawFormat);
			}
		}

		[Fact]
		public void LeavesAFileThatHasTheExtensionInAnyCase()
		{
			var source = Files.Image(Files.Dir(), "a.PNG");

			// The extension match ignores case, so a.PNG comes back unchanged and is kept.
			Assert.Equal(source, new ImageFormatConverter(".png").Convert(source));
			Assert.True(File.Exists(source));
		}

		[Fact]
		public void JpegAliasGivesJpgAndOtherExtensionsAreRefused()
		{
			var source = Files.Image(Files.Dir(), "a.jpeg");

			Assert.Equal(Path.ChangeExtension(source, ".jpg"), new ImageFormatConverter(".jpeg").Convert(source));
			// An unsupported extension is refused at construction, before any file is touched.
			Assert.Throws<ApplicationException>(() => new ImageFormatConverter(".webp"));
		}
	}

	public class SelectedFilesTests
	{
		private static string MakeTree(out string a, out string b)
		{
			// The discarded filter exists only to run its setter, which later assertions show
			// persists to the settings; this resets the allowed indices to 0 and 4.
			new FileItemFilter { AllowedExtensionsIndices = new[] { 0, 4 } };
			var dir = Files.Dir();
			a = Files.Image(dir, "a.png");
			b = Files.Image(dir, "sub/b.bmp");
			File.WriteAllText(Path.Combine(dir, "c.txt"), "text");
			return dir;
		}

		[Fact]
		public void SubfoldersSettingDecidesWhetherFoldersAreSearched()
		{
			string a, b;
			var dir = MakeTree(out a, out b);

			// a appears once although it is named directly and through the folder; only the
			// recursive call reaches sub/b.bmp.
			Assert.Equal(new[] { a, b }, SelectedFiles.Collect(new[] { dir, a }, true));
			Assert.Equal(new[] { a }, SelectedFiles.Collect(new[] { dir, a }, false));
		}

		[Fact]
		public void MaskSelectsFilesInsideFolders()
		{
			string a, b;
			var dir = MakeTree(out a, out b);
			Mars.inPhoto.PhotoProcessor.Properties.Settings.Default.ProcessSubfolders = true;

			// This mask overload takes recursion from ProcessSubfolders, which is set just above.
			Assert.Equal(new[] { b }, SelectedFiles.Collect(new[] { dir }, "b*"));
		}

		[Fact]
		public void FilterIsKeptInTheSettingsFileAndDropsOtherExtensions()
		{
			string a, b;
			var dir = MakeTree(out a, out b);

			new FileItemFilter { AllowedExtensionsIndices = new[] { 4 } };

			Assert.Equal(new[] { 4 }, new FileItemFilter().AllowedExtensionsIndices);
			// Index 4 maps to ".png", so b.bmp is dropped.
			Assert.Equal(new[] { ".png" }, new Mars.inPhoto.PhotoProcessor.Properties.Settings().ExtensionsFilter);
			Assert.True(new FileItemFilter().IsFileAllowed("X.PNG"));
			Assert.Equal(new[] { a }, SelectedFiles.Collect(new[] { a, b }, true));
		}
	}
}
