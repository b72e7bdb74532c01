/*
 * Capture parameters for the clipboard destination: Prepare collects and validates the selected
 * files, then targets the injected clipboard file target.
 */
using System.Collections.Generic;
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.CaptureDestinations;
using Mars.inPhoto.PhotoProcessor.Targets;

namespace Mars.inPhoto.PhotoProcessor.Parameters
{
	/// <summary>
	/// The registration is keyed by destination type, so resolving ICaptureParameters for the
	/// clipboard destination yields this class.
	/// </summary>
	[ServiceKey(Key = typeof ( ClipboardCaptureDestination ), Service = typeof ( ICaptureParameters ))]
	internal class ClipboardCaptureParameters : CaptureParameters, IService
	{
		public ClipboardFileTarget ClipboardTarget { get; set; }

		public override void Prepare(IEnumerable<string> items)
		{
			Files = SelectedFiles.Collect(items);
			Validate();

			Target = ClipboardTarget;
		}
	}
}
