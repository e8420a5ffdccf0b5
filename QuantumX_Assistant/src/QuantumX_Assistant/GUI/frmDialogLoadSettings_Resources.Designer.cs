namespace SELDAVIK.QuantumX_Assistant.GUI {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmDialogLoadSettings_Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal frmDialogLoadSettings_Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.frmDialogLoadSettings.Resources", typeof(frmDialogLoadSettings_Resources).Assembly);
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
        
        internal static string Compare_settings {
            get {
                return ResourceManager.GetString("Compare_settings", resourceCulture);
            }
        }
        
        internal static string Compare_the_settings_of_two_modules {
            get {
                return ResourceManager.GetString("Compare_the_settings_of_two_modules", resourceCulture);
            }
        }
        
        internal static string Do_you_want_to_load_another_settings_file_and_lose_the_current_assignments {
            get {
                return ResourceManager.GetString("Do_you_want_to_load_another_settings_file_and_lose_the_current_assignments", resourceCulture);
            }
        }
        
        internal static string Error_loading_from_0 {
            get {
                return ResourceManager.GetString("Error_loading_from_0", resourceCulture);
            }
        }
        
        internal static string No_name {
            get {
                return ResourceManager.GetString("No_name", resourceCulture);
            }
        }
        
        internal static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        internal static string The_file_is_not_a_module_settings_file_no_Device_tag_found {
            get {
                return ResourceManager.GetString("The_file_is_not_a_module_settings_file_no_Device_tag_found", resourceCulture);
            }
        }
    }
}
