// Stand-in for the face-correction engine (ImageProcessorModule). The engine is not rebuilt: an
// unreadable file cannot be detected, an image of one colour has no face, and any other image counts
// as corrected and is left as it is. Algorithms, the processing window and its settings are plain
// placeholders.
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using Mars.Common.Profiles;

namespace ImageProcessorModule
{
	public enum ImageProcessorResult
	{
		Success,
		AlreadyCorrect,
		FaceNotFound,
		DetectionTimedOut,
		CouldNotDetect
	}

	public enum ImageProcessorMode
	{
		Always,
		Never,
		OnError
	}

	public static class ImageProcessor
	{
		public static ImageProcessorResult InstantProcessImage(string workingFile, string sourceFile, ImageProcessorMode mode, bool instant)
		{
			Bitmap image;
			try
			{
				image = new Bitmap(workingFile);
			}
			catch( Exception )
			{
				return ImageProcessorResult.CouldNotDetect;
			}

			using( image )
			{
				var first = image.GetPixel(0, 0);
				for( var y = 0; y < image.Height; y++ )
				{
					for( var x = 0; x < image.Width; x++ )
					{
						if( image.GetPixel(x, y) != first )
						{
							return ImageProcessorResult.Success;
						}
					}
				}
			}

			return ImageProcessorResult.FaceNotFound;
		}

		public static void Configure()
		{
		}
	}

	/// <summary>
	/// Keeps an image's property items (EXIF tags) and writes them into another file as far as its
	/// format allows.
	/// </summary>
	public class ImageMetadataContainer
	{
		private System.Drawing.Imaging.PropertyItem[] tags = new System.Drawing.Imaging.PropertyItem[0];

		public void LoadTags(string fileName)
		{
			using( var image = Image.FromFile(fileName) )
			{
				tags = image.PropertyItems;
			}
		}

		public void RestoreTags(string fileName)
		{
			if( tags.Length == 0 )
			{
				return;
			}

			using( var memory = new MemoryStream() )
			{
				using( var image = Image.FromFile(fileName) )
				{
					foreach( var tag in tags )
					{
						try
						{
							image.SetPropertyItem(tag);
						}
						catch( Exception )
						{
							// The format has no place for this tag.
						}
					}

					image.Save(memory, image.RawFormat);
				}

				File.WriteAllBytes(fileName, memory.ToArray());
			}
		}
	}

	public interface IImageProcessingAlgorithm
	{
		string Name { get; }

		void ResetSettings();
	}

	public class IDImageProcessing : IImageProcessingAlgorithm
	{
		public string Name
		{
			get { return "ID photo"; }
		}

		public void ResetSettings()
		{
		}

		public override string ToString()
		{
			return Name;
		}
	}

	public class ObjectImageProcessing : IImageProcessingAlgorithm
	{
		public string Name
		{
			get { return "Object"; }
		}

		public void ResetSettings()
		{
		}

		public override string ToString()
		{
			return Name;
		}
	}

	public static class ImageProcessorForm
	{
		public static void ResetStartPosition()
		{
		}
	}
}

namespace ImageProcessorModule.Properties
{
	[SettingsProvider(typeof( CoreSettingsProvider ))]
	public sealed class Settings : ApplicationSettingsBase
	{
		public static Settings Default { get; } = (Settings)Synchronized(new Settings());

		[UserScopedSetting, DefaultSettingValue("ID photo")]
		public string ImageProcessingType { get { return (string)this["ImageProcessingType"]; } set { this["ImageProcessingType"] = value; } }
	}
}
