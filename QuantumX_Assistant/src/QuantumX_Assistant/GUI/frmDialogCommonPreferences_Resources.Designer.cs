namespace SELDAVIK.QuantumX_Assistant.GUI {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmDialogCommonPreferences_Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal frmDialogCommonPreferences_Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.frmDialogCommonPreferences.Resources", typeof(frmDialogCommonPreferences_Resources).Assembly);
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
        
        internal static string Error_selecting_the_directory_0 {
            get {
                return ResourceManager.GetString("Error_selecting_the_directory_0", resourceCulture);
            }
        }
        
        internal static string Select_directory {
            get {
                return ResourceManager.GetString("Select_directory", resourceCulture);
            }
        }
        
        internal static string Select_the_directory_holding_the_binary_TEDS_templatesnThis_is_by_default_the_directory_TEDS_in_the_installation_directory {
            get {
                return ResourceManager.GetString("Select_the_directory_holding_the_binary_TEDS_templatesnThis_is_by_default_the_directory_TEDS_in_the_installation_directory", resourceCulture);
            }
        }
    }
}
