// Stand-in for the Windows shell library's item (GongSolutions.Shell.ShellItem): a file-system
// path, or a special folder named as shell:///Name (e.g. shell:///Personal).
using System;
using System.IO;

namespace GongSolutions.Shell
{
	public class ShellItem
	{
		private const string SpecialFolderPrefix = "shell:///";

		public ShellItem(string path)
		{
			FileSystemPath = path.StartsWith(SpecialFolderPrefix)
				? Environment.GetFolderPath((Environment.SpecialFolder)Enum.Parse(typeof( Environment.SpecialFolder ), path.Substring(SpecialFolderPrefix.Length)))
				: Path.GetFullPath(path);
		}

		public string FileSystemPath { get; private set; }

		public bool IsFolder
		{
			get { return Directory.Exists(FileSystemPath); }
		}

		public string DisplayName
		{
			get { return Path.GetFileName(FileSystemPath.TrimEnd(Path.DirectorySeparatorChar)); }
		}
	}
}
