namespace Mars.inPhoto.PhotoProcessor.Gui.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.SettingsProvider(typeof(PhotoProcessorSettingsProvider))]
        public bool ShowFileExtension {
            get {
                return ((bool)(this["ShowFileExtension"]));
            }
            set {
                this["ShowFileExtension"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.SettingsProvider(typeof(PhotoProcessorSettingsProvider))]
        public bool ShowProcessingStatistics {
            get {
                return ((bool)(this["ShowProcessingStatistics"]));
            }
            set {
                this["ShowProcessingStatistics"] = value;
            }
        }
    }
}
