/*
 * Saves each file into a fixed directory under the accepted file's own name, not the source file's
 * name.
 */
using System.IO;
using Mars.Common.Tools;
using Mars.inPhoto.Core;

namespace Mars.inPhoto.PhotoProcessor.Targets
{
	[ServiceMeta(RegisterSelf = true)]
	public class DirectoryFileTarget : FileSystemFileTarget
	{
		private readonly string destination;

		public DirectoryFileTarget(string destination)
		{
			this.destination = destination;
		}

		protected override string GetTargetPath(string fileName, string sourceFile)
		{
			// For example, destination "C:\out" and file "C:\tmp\a.jpg" give "C:\out\a.jpg".
			return IOUtils.CombinePath(destination, Path.GetFileName(fileName));
		}
	}
}
