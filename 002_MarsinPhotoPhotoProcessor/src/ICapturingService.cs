/*
 * Contract for a service that captures files into a target and publishes capture results as an
 * observable.
 */
using System;

using Mars.inPhoto.Core;
using Mars.inPhoto.Core.Processing;

namespace Mars.inPhoto.PhotoProcessor
{
	public interface ICapturingService : IService
	{
		void Capture(string[] files, IFileTarget target);

		IObservable<CaptureResult> Completed { get; }
	}
}
