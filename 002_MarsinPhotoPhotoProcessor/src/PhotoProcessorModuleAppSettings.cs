/*
 * Registers the photo processor module with the profile system. The constructor names eleven
 * Settings properties and adds them as global-profile config settings, and ModuleSettings points
 * to Settings.Default as their store. The callbacks read by the base class raise the static
 * events, passing the profile name for changes and updates.
 */
using System;
using System.Configuration;
using Mars.Common.Profiles;
using Mars.inPhoto.PhotoProcessor.Properties;

namespace Mars.inPhoto.PhotoProcessor
{
    public class PhotoProcessorModuleAppSettings : ModuleAppSettings
    {
        /// <summary>
        /// Shared with PhotoProcessorSettingsProvider, so the settings and their provider register
        /// under the same module id.
        /// </summary>
        internal const string ThisModuleId = "PhotoProcessor";

        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check when nothing
        /// has subscribed.
        /// </summary>
        public static event EventHandler<Common.Tools.EventArgs<string>> ProfileChanged = (s, e) => { };
        public static event EventHandler<Common.Tools.EventArgs<string>> ProfileUpdated = (s, e) => { };
        public static event EventHandler ProfileSaving = (s, e) => { };
        public static event EventHandler LatestProfileModified = (s, e) => { };

        public PhotoProcessorModuleAppSettings()
        {
            var settings = PropertiesFor<Settings>()
                .Property(_ => _.Path)
                .Property(_ => _.Destination)
                .Property(_ => _.Overwrite)
                .Property(_ => _.Remove)
                .Property(_ => _.RemoveToRecycle)
                .Property(_ => _.PlaceInSource)
                .Property(_ => _.MoveUnprocessed)
                .Property(_ => _.DestinationUnprocessed)
                .Property(_ => _.DestinationFormat)
                .Property(_ => _.ProcessSubfolders)
                .Property(_ => _.ExtensionsFilter)
                .GetNames();

            AddConfigSettings(settings, SettingsType.GlobalProfile);
        }

        public override string ModuleId => PhotoProcessorModuleAppSettings.ThisModuleId;

        public override ApplicationSettingsBase ModuleSettings => Settings.Default;

        /// <summary>
        /// The events are static, so every instance raises them to the same subscribers, with
        /// itself as sender.
        /// </summary>
        public override Action<string> ProfileChangedCallback => name => ProfileChanged(this, new Common.Tools.EventArgs<string> { Data = name });
        public override Action<string> ProfileUpdatedCallback => name => ProfileUpdated(this, new Common.Tools.EventArgs<string> { Data = name });
        public override Action ProfileSavingCallback => () => ProfileSaving(this, EventArgs.Empty);
        public override Action LatestProfileModifiedCallback => () => LatestProfileModified(this, EventArgs.Empty);
    }
}
