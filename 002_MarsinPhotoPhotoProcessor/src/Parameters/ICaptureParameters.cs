/*
 * Defines the prepared input for a capture: the file list, the target and a validity flag.
 * CaptureParametersFactory resolves the implementation registered under the destination's runtime
 * type and calls Prepare before returning it, so callers always receive filled parameters.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.Cli;
using Mars.inPhoto.Core.CommandLine;
using Mars.inPhoto.Core.Processing;
using Mars.inPhoto.Core.CaptureDestinations;
using Mars.inPhoto.Core.Services;
using Mars.inPhoto.PhotoProcessor.Properties;
using Mars.inPhoto.PhotoProcessor.Targets;

namespace Mars.inPhoto.PhotoProcessor.Parameters
{
	public interface ICaptureParameters
	{
		string[] Files { get; }
		IFileTarget Target { get; }
		bool IsValid { get; }

		void Prepare(IEnumerable<string> items);
	}

	public abstract class CaptureParameters : ICaptureParameters
	{
		public IMessagingService MessagingService { get; set; }

		protected CaptureParameters()
		{
		}

		public bool IsValid
		{
			get;
			protected set;
		}

		public string[] Files
		{
			get;
			protected set;
		}

		public IFileTarget Target
		{
			get;
			protected set;
		}

		/// <summary>
		/// The checks run in order and stop at the first failure, which shows a message and leaves
		/// IsValid false. Files must already be set, and an empty list also counts as a failure.
		/// </summary>
		protected virtual void Validate()
		{
			var settings = Settings.Default;

			if( !settings.PlaceInSource && !Directory.Exists(settings.Destination) )
			{
				MessagingService.Exclamation(Resources.DestinationNotFound);
				return;
			}

			if( settings.MoveUnprocessed && !Directory.Exists(settings.DestinationUnprocessed) )
			{
				MessagingService.Exclamation(Resources.UnprocessedDestinationNotFound);
				return;
			}

			if( !Files.Any() )
			{
				MessagingService.Info(Resources.NothingToProcess);
				return;
			}

			IsValid = true;
		}

		public abstract void Prepare(IEnumerable<string> items);
	}

	[ServiceMeta(RegisterSelf = true)]
	public class CaptureParametersFactory : IService
	{
		private readonly ILifetimeScope scope;

		public CaptureParametersFactory(ILifetimeScope scope)
		{
			this.scope = scope;
		}

		public ICaptureParameters Create(ICaptureDestination destination, IEnumerable<string> items)
		{
			// If a destination type has no keyed registration, Autofac throws here.
			var parameters = scope.ResolveKeyed<ICaptureParameters>(destination.GetType());
			parameters.Prepare(items);
			return parameters;
		}
	}
}
