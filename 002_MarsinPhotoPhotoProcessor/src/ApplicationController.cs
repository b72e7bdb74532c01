/*
 * Runs capture from files instead of a camera. ConnectCamera stores a FileSourceInfo as the
 * current source and starts the preview callback on a background task. CaptureImage turns that
 * source's files into capture parameters for the chosen destination and hands the files and target
 * to the capturing service. Initialize must run first so that the service's completion
 * notifications reach OnCaptureCompleted.
 */
using System;
using System.Drawing;
using Mars.Common.Logging;
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.Processing;
using Mars.inPhoto.PhotoProcessor.Parameters;
using System.Threading.Tasks;

namespace Mars.inPhoto.PhotoProcessor
{
	public class ApplicationController : ApplicationControllerBase
	{
		public  override string CurrentCameraID
		{
			// Needs a connected source; before ConnectCamera, currentSource is null.
			get { return currentSource.ID; }
		}

		public CaptureParametersFactory CaptureParametersFactory { get; set; }

		public  ICapturingService CapturingService { get; set; }

		private FileSourceInfo currentSource;
		public override bool IsCameraConnected
		{
			get { return currentSource != null; }
		}

		public override void Initialize()
		{
			CapturingService.Completed.Subscribe(OnCaptureCompleted);
		}

		public override void ConnectCamera(ICameraInfo cameraInfo)
		{
			Log.DebugFormat("Source connected: {0}", cameraInfo);
			// Any other ICameraInfo implementation throws InvalidCastException here.
			currentSource = (FileSourceInfo)cameraInfo;
			Task.Factory.StartNew(OnPreviewStarted);
		}

		/// <summary>
		/// Returns true when no capture was started, either because the parameters were invalid or
		/// because preparing or starting threw, and false once the service has taken the files.
		/// </summary>
		public override bool CaptureImage(ICaptureDestination destination)
		{
			Log.DebugFormat("Prepare for capture to: {0}", destination.GetType().Name);
			bool error = true;
			try
			{
				var parameters = PrepareCaptureParameters(destination);
				if( !parameters.IsValid )
				{
					return true;
				}

				CapturingService.Capture(parameters.Files, parameters.Target);

				error = false;
			}
			catch( Exception exception )
			{
				Log.DebugFormat("Error while capturing: {0}", exception);
				return error;
			}

			Log.DebugFormat("Capturing started");
			return false;
		}

		private ICaptureParameters PrepareCaptureParameters(ICaptureDestination destination)
		{
			return CaptureParametersFactory.Create(destination, currentSource.Sources);
		}

		public override void UpdateAeAf()
		{
		}

		public void SetLiveViewSize(Size size)
		{
		}

		public override void Stop()
		{
		}

		public override void Pause()
		{
		}

		public override void Resume()
		{
		}
	}
}
