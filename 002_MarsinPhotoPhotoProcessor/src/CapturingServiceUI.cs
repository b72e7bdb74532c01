/*
 * Asks through the messaging service whether an existing file may be overwritten, using the
 * FileExists resource text with the path inserted.
 */
using Mars.inPhoto.Core;
using Mars.inPhoto.Core.Services;
using Mars.inPhoto.PhotoProcessor.Properties;

namespace Mars.inPhoto.PhotoProcessor
{
	internal class CapturingServiceUI : ICapturingServiceUI, IService
	{
		public IMessagingService MessagingService { get; set; }

		public bool ShouldOverwriteFile(string filePath)
		{
			return MessagingService.Question(string.Format(Resources.FileExists, filePath));
		}
	}
}
