// Stand-in for the host framework's core settings (Mars.inPhoto.Core.Properties.Settings): the
// members the module reads, stored through CoreSettingsProvider.
using System.Configuration;
using Mars.Common.Profiles;

namespace Mars.inPhoto.Core.Properties
{
	[SettingsProvider(typeof( CoreSettingsProvider ))]
	public sealed class Settings : ApplicationSettingsBase
	{
		public static Settings Default { get; } = (Settings)Synchronized(new Settings());

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool OverwriteExistingImage { get { return (bool)this["OverwriteExistingImage"]; } set { this["OverwriteExistingImage"] = value; } }

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool SetImageResolution { get { return (bool)this["SetImageResolution"]; } set { this["SetImageResolution"] = value; } }

		[UserScopedSetting, DefaultSettingValue("300")]
		public int ImageResolution { get { return (int)this["ImageResolution"]; } set { this["ImageResolution"] = value; } }

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool HideToTray { get { return (bool)this["HideToTray"]; } set { this["HideToTray"] = value; } }

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool CloseOnCapture { get { return (bool)this["CloseOnCapture"]; } set { this["CloseOnCapture"] = value; } }

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool ShowProfileButton { get { return (bool)this["ShowProfileButton"]; } set { this["ShowProfileButton"] = value; } }

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool ShowCloseButton { get { return (bool)this["ShowCloseButton"]; } set { this["ShowCloseButton"] = value; } }

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool TouchscreenInterface { get { return (bool)this["TouchscreenInterface"]; } set { this["TouchscreenInterface"] = value; } }

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool ShowCaptureToTwainButton { get { return (bool)this["ShowCaptureToTwainButton"]; } set { this["ShowCaptureToTwainButton"] = value; } }

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool ShowCaptureToFileButton { get { return (bool)this["ShowCaptureToFileButton"]; } set { this["ShowCaptureToFileButton"] = value; } }

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool ShowCaptureToClipboardButton { get { return (bool)this["ShowCaptureToClipboardButton"]; } set { this["ShowCaptureToClipboardButton"] = value; } }

		[UserScopedSetting, DefaultSettingValue("False")]
		public bool UseWindows10Theme { get { return (bool)this["UseWindows10Theme"]; } set { this["UseWindows10Theme"] = value; } }

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool EnableImageProcessing { get { return (bool)this["EnableImageProcessing"]; } set { this["EnableImageProcessing"] = value; } }

		[UserScopedSetting, DefaultSettingValue("True")]
		public bool EnableFaceDetection { get { return (bool)this["EnableFaceDetection"]; } set { this["EnableFaceDetection"] = value; } }

		[UserScopedSetting, DefaultSettingValue("2")]
		public int ProcessingWindowMode { get { return (int)this["ProcessingWindowMode"]; } set { this["ProcessingWindowMode"] = value; } }
	}
}
