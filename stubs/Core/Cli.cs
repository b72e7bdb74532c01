// Stand-in for the host framework's command line (Mars.inPhoto.Core.Cli, .CommandLine): path
// arguments and the service parsing --source, --saveas and --mask.
using System;
using System.IO;

namespace Mars.inPhoto.Core.Cli
{
	public class CommandLineParameters
	{
		public string Source { get; set; }

		public string SaveAs { get; set; }

		public string Mask { get; set; }
	}

	/// <summary>
	/// A path argument; several paths are separated by ';'.
	/// </summary>
	public class FileSystemArgument
	{
		public FileSystemArgument(string argument)
		{
			Path = argument ?? string.Empty;
		}

		public string Path { get; private set; }

		public bool IsEmpty
		{
			get { return Path.Length == 0; }
		}

		public bool IsExistingDirectory
		{
			get { return Directory.Exists(Path); }
		}

		/// <summary>
		/// An existing folder, or a path ending with a separator.
		/// </summary>
		public bool IsDirectory
		{
			get
			{
				return IsExistingDirectory || Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ||
				       Path.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString());
			}
		}

		public bool IsMulty
		{
			get { return Paths.Length > 1; }
		}

		public string[] Paths
		{
			get { return Path.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries); }
		}
	}
}

namespace Mars.inPhoto.Core.CommandLine
{
	using Mars.inPhoto.Core.Cli;

	public interface ICommandLineService<T>
	{
		T Parameters { get; }
	}

	public class CommandLineService : ICommandLineService<CommandLineParameters>
	{
		public CommandLineService(string[] args)
		{
			Parameters = new CommandLineParameters();
			for( var i = 0; i + 1 < args.Length; i++ )
			{
				switch( args[i].ToLowerInvariant() )
				{
					case "--source":
						Parameters.Source = args[++i];
						break;
					case "--saveas":
						Parameters.SaveAs = args[++i];
						break;
					case "--mask":
						Parameters.Mask = args[++i];
						break;
				}
			}
		}

		public CommandLineParameters Parameters { get; private set; }
	}
}
