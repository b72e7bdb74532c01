/*
 * Capture parameters for the TWAIN destination: each Prepare collects and validates the selected
 * files, then targets a new TwainFileTarget.
 */
using System.Collections.Generic;
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.CaptureDestinations;
using Mars.inPhoto.PhotoProcessor.Targets;

namespace Mars.inPhoto.PhotoProcessor.Parameters
{
	[ServiceKey(Key = typeof ( TwainCaptureDestination ), Service = typeof ( ICaptureParameters ))]
	internal class TwainCaptureParameters : CaptureParameters, IService
	{
		public override void Prepare(IEnumerable<string> items)
		{
			Files = SelectedFiles.Collect(items);
			Validate();

			Target = new TwainFileTarget();
		}
	}
}
