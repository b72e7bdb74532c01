// Stand-in for the host framework's capture destinations (Mars.inPhoto.Core.CaptureDestinations).
// The TWAIN client is a device and is not rebuilt: SendToTwain only reports the image it would hand
// over.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Mars.inPhoto.Core.CaptureDestinations
{
	public class FileCaptureDestination : ICaptureDestination
	{
	}

	public class ClipboardCaptureDestination : ICaptureDestination
	{
		public void SendToClipboard(Image image)
		{
			// Mono's clipboard keeps the image it is given, and the caller disposes its own.
			var copy = new Bitmap(image);
			var thread = new Thread(() => Clipboard.SetImage(copy));
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
		}
	}

	public class TwainCaptureDestination : ICaptureDestination
	{
		public static void SendToTwain(string path)
		{
			using( var image = Image.FromFile(path) )
			{
				Console.Out.WriteLine("Sent to TWAIN: {0} ({1}x{2})", path, image.Width, image.Height);
			}
		}
	}
}
