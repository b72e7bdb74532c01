/*
 * Keeps the set of file extensions the user allows and persists it in application settings.
 * Extensions can be read or set as positions in the static list of supported source extensions,
 * and each assignment is saved at once. IsFileAllowed checks a path's extension against the set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mars.inPhoto.PhotoProcessor.Properties;

namespace Mars.inPhoto.PhotoProcessor
{
	public class FileItemFilter
	{
		private static readonly List<string> imageExtensions = new List<string>(ImageFormatConverter.SourceExtensions);
		
		private List<string> allowedExtensions;

		#region Properties (3) 

		public static IEnumerable<string> ImageExtensions
		{
			get { return FileItemFilter.imageExtensions; }
		}

		public List<string> AllowedExtensions
		{
			get
			{ 
				return allowedExtensions;
			}
			private set
			{
				allowedExtensions = value;
				Save();
			}
		}

		public IEnumerable<int> AllowedExtensionsIndices
		{
			// An allowed extension that is missing from the supported list maps to -1.
			get { return allowedExtensions.Select(ext => FileItemFilter.imageExtensions.IndexOf(ext)).ToList(); }
			set { SetAllowedExtensionsIndices(value); }
		}

		#endregion Properties 

		#region Constructors (1) 

		/// <summary>
		/// When no filter is stored, every supported source extension is allowed.
		/// </summary>
		public FileItemFilter()
		{
			var ext = Settings.Default.ExtensionsFilter ?? imageExtensions.ToArray();
			allowedExtensions = new List<string>(ext);
		}

		private void Save()
		{
			Settings.Default.ExtensionsFilter = allowedExtensions.ToArray();
			Settings.Default.Save();
		}

		#endregion Constructors 

		#region Methods (3) 

		public bool IsExtensionAllowed(string extension)
		{
			// The extension is lowercased before lookup, so ".JPG" matches ".jpg"; null is treated
			// as an empty extension.
			return AllowedExtensions.Contains((extension ?? "").ToLowerInvariant());
		}

		public bool IsFileAllowed(string file)
		{
			return IsExtensionAllowed(Path.GetExtension(file));
		}

		#endregion Methods 

		#region Methods (2) 

		private void SetAllowedExtensionsIndices(IEnumerable<int> indices)
		{
			// Each index picks from the supported list, so 2 and 4 give ".jpg" and ".png". An
			// index out of range throws before anything is assigned or saved.
			AllowedExtensions = indices.Select(index => FileItemFilter.imageExtensions[index]).ToList();
		}

		#endregion Methods 
	}
}
