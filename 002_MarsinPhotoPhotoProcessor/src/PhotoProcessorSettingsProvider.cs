/*
 * Settings provider bound to the photo processor module id, so Settings properties are stored
 * under that module.
 */
using Mars.Common.Profiles;

namespace Mars.inPhoto.PhotoProcessor
{
    public class PhotoProcessorSettingsProvider: CoreSettingsProvider
    {
        public PhotoProcessorSettingsProvider()
            : base(PhotoProcessorModuleAppSettings.ThisModuleId)
        {
        }
    }
}
