// Stand-in for the host framework's processing types (Mars.inPhoto.Core.Processing): capture
// results and writing the resolution into an image's EXIF data.
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;

namespace Mars.inPhoto.Core.Processing
{
	public enum CaptureResult
	{
		SUCCESS,
		CANCELED,
		DETECTION_ERROR
	}

	public static class CaptureResultExtensions
	{
		public static bool IsSuccessful(this CaptureResult result)
		{
			return result == CaptureResult.SUCCESS;
		}
	}
}

namespace Mars.inPhoto.Core.Processing.Exif
{
	public static class ExifHelper
	{
		private const int XResolution = 0x011A;
		private const int YResolution = 0x011B;
		private const int ResolutionUnit = 0x0128;
		private const short Rational = 5;
		private const short Short = 3;
		private const short Inch = 2;

		public static void SetImageResolution(Bitmap image, int resolution)
		{
			var rational = new byte[8];
			System.BitConverter.GetBytes(resolution).CopyTo(rational, 0);
			System.BitConverter.GetBytes(1).CopyTo(rational, 4);
			SetProperty(image, XResolution, Rational, rational);
			SetProperty(image, YResolution, Rational, rational);
			SetProperty(image, ResolutionUnit, Short, System.BitConverter.GetBytes(Inch));
		}

		private static void SetProperty(Image image, int id, short type, byte[] value)
		{
			// PropertyItem has no public constructor.
			var item = (PropertyItem)FormatterServices.GetUninitializedObject(typeof( PropertyItem ));
			item.Id = id;
			item.Type = type;
			item.Len = value.Length;
			item.Value = value;
			image.SetPropertyItem(item);
		}
	}
}
