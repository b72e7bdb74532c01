/*
 * Saves to one fixed path taken from the command line and ignores each file's name.
 */
using Mars.Common.Logging;
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.Properties;
using Mars.inPhoto.Core.Cli;

namespace Mars.inPhoto.PhotoProcessor.Targets
{
	[ServiceMeta(RegisterSelf = true)]
	public class DestinationFileTarget : FileSystemFileTarget
	{
		private readonly FileSystemArgument destination;

		public DestinationFileTarget(string destination) : this(new FileSystemArgument(destination))
		{
		}

		public DestinationFileTarget(FileSystemArgument destination)
		{
			this.destination = destination;
		}

		protected override string GetTargetPath(string fileName, string sourceFile)
		{
			return destination.Path;
		}

		protected override bool ShouldOverwriteFile(string destPath)
		{
			// Replaces the interactive overwrite prompt with the OverwriteExistingImage setting
			// and logs refusals as errors, so a second file sent to the same path is skipped
			// unless overwriting is enabled.
			if( Settings.Default.OverwriteExistingImage )
			{
				return true;
			}

			Log.ErrorFormat("Can not save processed image. File already exists: {0}", destPath);
			return false;
		}
	}
}
