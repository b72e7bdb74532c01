/*
 * Converts image files between GDI+ formats, keyed by file extension. A converter for an extension
 * re-encodes any file with a different extension, writes it beside the original with the new
 * extension, deletes the original and copies the metadata tags across. The static format table
 * also supplies the source and destination extension lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Mars.Common.Tools;
using Mars.inPhoto.Core;
using ImageProcessorModule;


namespace Mars.inPhoto.PhotoProcessor
{
	public class ImageFormatConverter : IImageFormatConverter
	{
		/// <summary>
		/// Default has an empty extension, so its Convert returns every file name unchanged.
		/// </summary>
		public static ImageFormatConverter Default = new ImageFormatConverter();

		/// <summary>
		/// The first extension of each entry is the one written; the others are extra names
		/// accepted as input, so SourceExtensions has seven entries and DestExtensions five.
		/// </summary>
		private static readonly List<ImageFormatInfo> formats = new List<ImageFormatInfo>
		{
			new ImageFormatInfo(ImageFormat.Bmp, ".bmp"),
			new ImageFormatInfo(ImageFormat.Gif, ".gif"),
			new ImageFormatInfo(ImageFormat.Jpeg, ".jpg", ".jpeg"),
			new ImageFormatInfo(ImageFormat.Png, ".png"),
			new ImageFormatInfo(ImageFormat.Tiff, ".tif", ".tiff"),
		};

		private readonly ImageFormat imageFormat;
		private readonly string extension;
		private ImageFormatConverter()
		{
			extension = string.Empty;
		}

		public ImageFormatConverter(string extension)
			: this(GetFormatInfo(extension))
		{
		}

		public ImageFormatConverter(ImageFormatInfo format)
		{
			this.extension = format.Extension;
			this.imageFormat = format.ImageFormat;
		}

		#region IImageFormatConverter Members

		/// <summary>
		/// With a ".jpg" converter, "a.jpeg" is saved as JPEG to "a.jpg" and "a.jpeg" is deleted,
		/// while "b.JPG" is returned as is because the extension check ignores case.
		/// </summary>
		public string Convert(string fileName)
		{
			if( ShouldLeaveSourceFileIntact(fileName) )
			{
				return fileName;
			}

			// Tags are read before the source is deleted and written to the new file afterwards.
			var imt = new ImageMetadataContainer();
			imt.LoadTags(fileName);

			var newName = string.Empty;
			using( var image = Image.FromFile(fileName) )
			{
				newName = GetNewName(fileName);
				image.Save(newName, imageFormat);
				// Image.FromFile keeps the file locked until the image is disposed, so disposal
				// must come before the delete.
				image.Dispose();
				File.Delete(fileName);
			}
			imt.RestoreTags(newName);
			
			return newName;
		}

		#endregion

		protected bool ShouldLeaveSourceFileIntact(string fileName)
		{
			var shouldLeaveSourceFileIntactForLackOfExtension = this.extension == string.Empty;
			var shouldLeaveSourceFileIntactDueToSameExtension =
				string.Compare(Path.GetExtension(fileName), this.extension,
				               StringComparison.InvariantCultureIgnoreCase
					) == 0;

			if( !shouldLeaveSourceFileIntactForLackOfExtension )
			{
				return shouldLeaveSourceFileIntactDueToSameExtension;
			}

			return true;
		}

		private string GetNewName(string fileName)
		{
			return IOUtils.ChangeExtension(fileName, this.extension);
		}

		private static ImageFormatInfo GetFormatInfo(string extension)
		{
			// Matching is exact and case-sensitive: ".jpeg" resolves to the JPEG entry, whose
			// output extension is ".jpg", while ".JPEG" throws ApplicationException.
			Predicate<ImageFormatInfo> matchExtension = x => x.Match(extension);

			if( !formats.Exists(matchExtension) )
			{
				throw new ApplicationException(string.Format("Image format is not supported: {0}",
				                                             extension));
			}

			return formats.Find(matchExtension);
		}

		public static ImageFormatInfo[] Infos
		{
			get
			{
				return formats.ToArray();
			}
		}

		public static string[] DestExtensions
		{
			get
			{
				return formats.Select(x => x.Extension).ToArray();
			}
		}

		public static string[] SourceExtensions
		{
			get
			{
				return formats.SelectMany(x => x.SourceExtensions).ToArray();
			}
		}

		[System.Diagnostics.DebuggerDisplay("{Extension}")]
		public class ImageFormatInfo
		{
			public string[] SourceExtensions { get; private set; }

			public ImageFormat ImageFormat { get; private set; }

			public string Extension { get; private set; }

			public ImageFormatInfo(ImageFormat format, string extension, params string[] sourceExtensions)
			{
				Extension = extension;
				ImageFormat = format;
				SourceExtensions = new[] {extension}.Concat(sourceExtensions).ToArray();
			}

			public bool Match(string extension)
			{
				return SourceExtensions.Contains(extension);
			}
		}
	}
}
