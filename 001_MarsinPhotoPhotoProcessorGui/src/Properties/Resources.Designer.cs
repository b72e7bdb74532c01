namespace Mars.inPhoto.PhotoProcessor.Gui.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Mars.inPhoto.PhotoProcessor.Gui.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap Folder {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Folder", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap Picture {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Picture", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap InaccessiblePicture {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("InaccessiblePicture", resourceCulture)));
            }
        }
    }
}
