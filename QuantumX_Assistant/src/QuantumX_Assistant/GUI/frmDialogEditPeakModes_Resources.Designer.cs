namespace SELDAVIK.QuantumX_Assistant.GUI {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmDialogEditPeakModes_Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal frmDialogEditPeakModes_Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.frmDialogEditPeakModes.Resources", typeof(frmDialogEditPeakModes_Resources).Assembly);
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
        
        internal static string Source_signal_0 {
            get {
                return ResourceManager.GetString("Source_signal_0", resourceCulture);
            }
        }
        
        internal static string isochronous {
            get {
                return ResourceManager.GetString("isochronous", resourceCulture);
            }
        }
    }
}
