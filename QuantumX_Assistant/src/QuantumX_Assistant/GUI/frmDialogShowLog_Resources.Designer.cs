namespace SELDAVIK.QuantumX_Assistant.GUI {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmDialogShowLog_Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal frmDialogShowLog_Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.frmDialogShowLog.Resources", typeof(frmDialogShowLog_Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        internal static string Error_parsing_log_file {
            get {
                return ResourceManager.GetString("Error_parsing_log_file", resourceCulture);
            }
        }
        
        internal static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        internal static string No_log_file_available {
            get {
                return ResourceManager.GetString("No_log_file_available", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap vbCritical16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("vbCritical16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap vbExclamation16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("vbExclamation16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap vbInformation16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("vbInformation16", resourceCulture)));
            }
        }
    }
}
