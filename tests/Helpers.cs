using System;
using System.Drawing;
using ImageFormatConverter = Mars.inPhoto.PhotoProcessor.ImageFormatConverter;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Mars.inPhoto.PhotoProcessor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	static class Files
	{
		/// <summary>
		/// Before any test reads a setting: settings files and the trash go into a temporary
		/// folder of the run's own, not the user's.
		/// </summary>
		[ModuleInitializer]
		internal static void KeepSettingsAndTrashApart()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir("config"));
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Dir("data"));
		}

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

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// The compiler's marker for a module initializer, which .NET Framework does not define.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	sealed class ModuleInitializerAttribute : Attribute
	{
	}
}
