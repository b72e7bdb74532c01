using System.Collections.Generic;

namespace Mars.inPhoto.PhotoProcessor.Parameters
{
	/// <summary>
	/// Collects the files and target for a run; IsValid tells whether it may start.
	/// </summary>
	public interface ICaptureParameters
	{
		string[] Files { get; }
		IFileTarget Target { get; }
		bool IsValid { get; }

		void Prepare(IEnumerable<string> items);
	}
}
