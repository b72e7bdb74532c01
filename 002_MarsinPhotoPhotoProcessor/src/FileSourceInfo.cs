/*
 * Represents a chosen set of files as a camera source whose Sources list is collected from the
 * given entries and mask.
 */
using System.Linq;
using Mars.inPhoto.Core;
using Mars.inPhoto.PhotoProcessor.Parameters;

namespace Mars.inPhoto.PhotoProcessor
{
	public class FileSourceInfo : ICameraInfo
	{
		public static ICameraInfo FromEntries(string[] entries, string mask)
		{
			return new FileSourceInfo(entries, mask);
		}

		private FileSourceInfo(string[] entries, string mask)
		{
			// Name is the first entry plus "...", or just "..." when entries is empty; ID is the
			// string form of Name's hash code.
			Name = entries.FirstOrDefault() + "...";
			ID = string.Format("{0}", Name.GetHashCode());

			Sources = SelectedFiles.Collect(entries, mask);
		}

		public string[] Sources { get; private set; }

		public string Name
		{
			get;
			private set;
		}

		public string ID
		{
			get;
			private set;
		}

		public override string ToString()
		{
			return string.Format("{0}", Name);
		}
	}
}
