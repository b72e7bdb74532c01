using System.Drawing;
using ImageFormatConverter = Mars.inPhoto.PhotoProcessor.ImageFormatConverter;
using System.IO;
using System.Linq;
using Mars.inPhoto.PhotoProcessor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	static class Files
	{
		public static string Dir(params string[] parts)
		{
			var dir = Path.Combine(new[] { Path.GetTempPath(), "pp-tests", Path.GetRandomFileName() }.Concat(parts).ToArray());
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// An 8x8 white image in the format of its extension, with a black square unless plain.
		/// </summary>
		public static string Image(string dir, string name, bool plain = false)
		{
			var path = Path.Combine(dir, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using( var bitmap = new Bitmap(8, 8) )
			{
				using( var graphics = Graphics.FromImage(bitmap) )
				{
					graphics.Clear(Color.White);
					if( !plain )
					{
						graphics.FillRectangle(Brushes.Black, 2, 2, 3, 3);
					}
				}

				var extension = Path.GetExtension(name).ToLowerInvariant();
				bitmap.Save(path, ImageFormatConverter.Infos.First(x => x.Match(extension)).ImageFormat);
			}

			return path;
		}
	}
}
