/*
 * Chooses where processed files go: from the command line if SaveAs is given, otherwise from
 * settings. Targets are built through injected factory delegates.
 */
using System;
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.Cli;
using Mars.inPhoto.PhotoProcessor.Properties;
using Mars.inPhoto.PhotoProcessor.Services;
using Mars.inPhoto.PhotoProcessor.Targets;

namespace Mars.inPhoto.PhotoProcessor.Parameters
{
	using ICommandLine = Core.CommandLine.ICommandLineService<Core.Cli.CommandLineParameters>;

	[ServiceMeta(RegisterSelf = true)]
	internal class FileTargetFactory : IService
	{
		public Func<OriginalFileTarget> OriginalFileTarget { get; set; }

		public Func<string, DirectoryFileTarget> DirectoryFileTarget { get; set; }

		public Func<string, DestinationFileTarget> DestinationFileTarget { get; set; }

		public ICommandLine CommandLine { get; set; }


		public IFileTarget Create()
		{
			// When SaveAs is given, a source that is an existing directory or several items, or a
			// destination that is a directory, gives a directory target. Only a single source
			// saved to a file path gets a fixed-path target, which puts every file at that one
			// path.
			var destinationArgument = new FileSystemArgument(CommandLine.Parameters.SaveAs);
			if( !destinationArgument.IsEmpty )
			{
				var sourceArgument = new FileSystemArgument(CommandLine.Parameters.Source);
				if( sourceArgument.IsExistingDirectory )
				{
					return DirectoryFileTarget(destinationArgument.Path);
				}

				if( sourceArgument.IsMulty )
				{
					return DirectoryFileTarget(destinationArgument.Path);
				}

				if( destinationArgument.IsDirectory )
				{
					return DirectoryFileTarget(destinationArgument.Path);
				}

				return DestinationFileTarget(destinationArgument.Path);
			}

			// Without SaveAs, PlaceInSource selects the target beside the originals; otherwise the
			// configured destination directory is used.
			var settings = Settings.Default;
			return settings.PlaceInSource
			       	? (IFileTarget)OriginalFileTarget()
			       	: DirectoryFileTarget(settings.Destination);
		}
	}
}
