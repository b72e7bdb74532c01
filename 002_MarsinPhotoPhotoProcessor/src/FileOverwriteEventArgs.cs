using System;

namespace Mars.inPhoto.PhotoProcessor
{
	/// <summary>
	/// Carries the question and the answer for one overwrite prompt.
	/// </summary>
	public class FileOverwriteEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the path to be overwritten.
		/// </summary>
		public string FileName { get; set; }

		/// <summary>
		/// True if the file should be overwritten,
		/// false otherwise.
		/// </summary>
		public bool ShouldOverwrite { get; set; }
	}
}
