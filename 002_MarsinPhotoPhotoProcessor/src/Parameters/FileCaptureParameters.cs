/*
 * Capture parameters for file destinations. Prepare collects the files, runs validation and then
 * builds the target, which is created even when validation failed.
 */
using System.Collections.Generic;
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.CaptureDestinations;
using Mars.inPhoto.PhotoProcessor.Targets;

namespace Mars.inPhoto.PhotoProcessor.Parameters
{
	[ServiceKey(Key = typeof ( FileCaptureDestination ), Service = typeof ( ICaptureParameters ))]
	internal class FileCaptureParameters : CaptureParameters, IService
	{
		public FileTargetFactory TargetFactory { get; set; }

		public override void Prepare(IEnumerable<string> items)
		{
			Files = SelectedFiles.Collect(items);
			Validate();

			Target = TargetFactory.Create();
		}
	}
}
