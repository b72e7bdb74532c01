namespace Mars.inPhoto.PhotoProcessor.Properties {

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
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsProvider(typeof(PhotoProcessorSettingsProvider))]
        public string Destination {
            get {
                return ((string)(this["Destination"]));
            }
            set {
                this["Destination"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Configuration.SettingsProvider(typeof(PhotoProcessorSettingsProvider))]
        public int Overwrite {
            get {
                return ((int)(this["Overwrite"]));
            }
            set {
                this["Overwrite"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.SettingsProvider(typeof(PhotoProcessorSettingsProvider))]
        public bool Remove {
            get {
                return ((bool)(this["Remove"]));
            }
            set {
                this["Remove"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.SettingsProvider(typeof(PhotoProcessorSettingsProvider))]
        public bool PlaceInSource {
            get {
                return ((bool)(this["PlaceInSource"]));
            }
            set {
                this["PlaceInSource"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Configuration.SettingsProvider(typeof(PhotoProcessorSettingsProvider))]
        public int DestinationFormat {
            get {
                return ((int)(this["DestinationFormat"]));
            }
            set {
                this["DestinationFormat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsProvider(typeof(PhotoProcessorSettingsProvider))]
        public string DestinationUnprocessed {
            get {
                return ((string)(this["DestinationUnprocessed"]));
            }
            set {
                this["DestinationUnprocessed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.SettingsProvider(typeof(PhotoProcessorSettingsProvider))]
        public bool MoveUnprocessed {
            get {
                return ((bool)(this["MoveUnprocessed"]));
            }
            set {
                this["MoveUnprocessed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.SettingsProvider(typeof(PhotoProcessorSettingsProvider))]
        public bool RemoveToRecycle {
            get {
                return ((bool)(this["RemoveToRecycle"]));
            }
            set {
                this["RemoveToRecycle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("shell:///Personal")]
        [global::System.Configuration.SettingsProvider(typeof(PhotoProcessorSettingsProvider))]
        public string Path {
            get {
                return ((string)(this["Path"]));
            }
            set {
                this["Path"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.SettingsProvider(typeof(PhotoProcessorSettingsProvider))]
        public bool ProcessSubfolders {
            get {
                return ((bool)(this["ProcessSubfolders"]));
            }
            set {
                this["ProcessSubfolders"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsProvider(typeof(PhotoProcessorSettingsProvider))]
        public string[] ExtensionsFilter {
            get {
                return ((string[])(this["ExtensionsFilter"]));
            }
            set {
                this["ExtensionsFilter"] = value;
            }
        }
    }
}
