namespace SELDAVIK.QuantumX_Assistant.GUI {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmDialogEditEtherCAT_Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal frmDialogEditEtherCAT_Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.frmDialogEditEtherCAT.Resources", typeof(frmDialogEditEtherCAT_Resources).Assembly);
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
        
        internal static string ESI_file_written {
            get {
                return ResourceManager.GetString("ESI_file_written", resourceCulture);
            }
        }
        
        internal static string Error_exporting_ESI_file_br0 {
            get {
                return ResourceManager.GetString("Error_exporting_ESI_file_br0", resourceCulture);
            }
        }
        
        internal static string Export_ESI_file {
            get {
                return ResourceManager.GetString("Export_ESI_file", resourceCulture);
            }
        }
        
        internal static string No_matching_tags_TxPdo_found_in_XML {
            get {
                return ResourceManager.GetString("No_matching_tags_TxPdo_found_in_XML", resourceCulture);
            }
        }
        
        internal static string There_are_0_ambiguous_signal_names {
            get {
                return ResourceManager.GetString("There_are_0_ambiguous_signal_names", resourceCulture);
            }
        }
        
        internal static string You_exported_an_ESI_file_and_made_changes_since_then {
            get {
                return ResourceManager.GetString("You_exported_an_ESI_file_and_made_changes_since_then", resourceCulture);
            }
        }
        
        internal static string You_exported_an_ESI_file_but_want_to_discard_all_changes_made {
            get {
                return ResourceManager.GetString("You_exported_an_ESI_file_but_want_to_discard_all_changes_made", resourceCulture);
            }
        }
        
        internal static string _isochronous {
            get {
                return ResourceManager.GetString("_isochronous", resourceCulture);
            }
        }
    }
}
