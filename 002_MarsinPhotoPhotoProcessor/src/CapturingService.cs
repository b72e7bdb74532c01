using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.Processing;
using Mars.inPhoto.PhotoProcessor.Properties;

namespace Mars.inPhoto.PhotoProcessor
{
	/// <summary>
	/// Runs one Worker per capture on a task, with parameters and format taken from the settings.
	/// </summary>
	internal class CapturingService : ICapturingService, IService
	{
		private readonly Subject<CaptureResult> completed = new Subject<CaptureResult>();

		public IImageProcessor ImageProcessor { get; set; }

		public IFileSystemService FileSystemService { get; set; }

		public ICapturingServiceUI UI { get; set; }

		public IObservable<CaptureResult> Completed
		{
			get { return completed; }
		}

		public void Capture(string[] files, IFileTarget target)
		{
			var settings = Settings.Default;
			var parameters = new Worker.Parameters(files, target, settings.MoveUnprocessed, settings.DestinationUnprocessed,
			                                       settings.Remove, settings.RemoveToRecycle);
			// Format 0 keeps each file's own format; n picks the n-th destination extension.
			var converter = settings.DestinationFormat == 0
			                	? ImageFormatConverter.Default
			                	: new ImageFormatConverter(ImageFormatConverter.DestExtensions[settings.DestinationFormat - 1]);

			var worker = new Worker(parameters, ImageProcessor, converter, FileSystemService);
			worker.QueryFileOverwrite += (s, e) => e.ShouldOverwrite = UI.ShouldOverwriteFile(e.FileName);
			worker.Completed += (s, e) => completed.OnNext(e.Data);
			Task.Factory.StartNew(worker.Execute);
		}
	}
}
