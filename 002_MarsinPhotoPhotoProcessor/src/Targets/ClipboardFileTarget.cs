/*
 * Delivers a processed file by loading it as an image and placing it on the clipboard. Accept
 * returns true once the image is sent and does not move the file.
 */
using System.Drawing;
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.CaptureDestinations;
using Mars.inPhoto.PhotoProcessor.Services;

namespace Mars.inPhoto.PhotoProcessor.Targets
{
	[ServiceMeta(RegisterSelf = true)]
	public class ClipboardFileTarget : IFileTarget, IService
	{
		private readonly ClipboardCaptureDestination clipboard;

		public ClipboardFileTarget(ClipboardCaptureDestination clipboard)
		{
			this.clipboard = clipboard;
		}

		public bool Accept(string filePath, string sourceFile)
		{
			using( var img = Image.FromFile(filePath) )
			{
				clipboard.SendToClipboard(img);
			}

			return true;
		}
	}
}
