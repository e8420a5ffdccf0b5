namespace SELDAVIK.QuantumX_Assistant.GUI {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmDialogEditFunction_Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal frmDialogEditFunction_Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.frmDialogEditFunction.Resources", typeof(frmDialogEditFunction_Resources).Assembly);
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
        
        internal static string Enter_the_new_output_signal_name {
            get {
                return ResourceManager.GetString("Enter_the_new_output_signal_name", resourceCulture);
            }
        }
        
        internal static string Source_0 {
            get {
                return ResourceManager.GetString("Source_0", resourceCulture);
            }
        }
        
        internal static string Source_signal_0 {
            get {
                return ResourceManager.GetString("Source_signal_0", resourceCulture);
            }
        }
        
        internal static string _0__1_not_supported {
            get {
                return ResourceManager.GetString("_0__1_not_supported", resourceCulture);
            }
        }
        
        internal static string _0_must_be_in_the_range_of_1_2 {
            get {
                return ResourceManager.GetString("_0_must_be_in_the_range_of_1_2", resourceCulture);
            }
        }
        
        internal static string isochronous {
            get {
                return ResourceManager.GetString("isochronous", resourceCulture);
            }
        }
    }
}
