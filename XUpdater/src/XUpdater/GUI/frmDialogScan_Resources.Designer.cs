using System.Diagnostics;
using System.ComponentModel;
using System.CodeDom.Compiler;

namespace SELDAVIK.XUpdater.GUI {
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
    internal class frmDialogScan_Resources {

        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal frmDialogScan_Resources() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELDAVIK.XUpdater.GUI.frmDialogScan.Resources", typeof(frmDialogScan_Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Do_you_want_to_try_the_remaining_adapters {
            get {
                return ResourceManager.GetString("Do_you_want_to_try_the_remaining_adapters", resourceCulture);
            }
        }
        
        internal static string Edit_file {
            get {
                return ResourceManager.GetString("Edit_file", resourceCulture);
            }
        }
        
        internal static string Edit_IP_address_file {
            get {
                return ResourceManager.GetString("Edit_IP_address_file", resourceCulture);
            }
        }
        
        internal static string Enter_descriptions_and_IP_addresses_separated_by_tabulators_one_IP_per_linebrYou_may_precede_lines_with_a_semicolon__to_mark_them_as_unused_comment_line {
            get {
                return ResourceManager.GetString("Enter_descriptions_and_IP_addresses_separated_by_tabulators_one_IP_per_linebrYo" +
                        "u_may_precede_lines_with_a_semicolon__to_mark_them_as_unused_comment_line", resourceCulture);
            }
        }
        
        internal static string Error_reading_network_settings {
            get {
                return ResourceManager.GetString("Error_reading_network_settings", resourceCulture);
            }
        }
        
        internal static string File_not_found {
            get {
                return ResourceManager.GetString("File_not_found", resourceCulture);
            }
        }
        
        internal static string filling_lists {
            get {
                return ResourceManager.GetString("filling_lists", resourceCulture);
            }
        }
        
        internal static string Flash_LED {
            get {
                return ResourceManager.GetString("Flash_LED", resourceCulture);
            }
        }
        
        internal static string Found_01 {
            get {
                return ResourceManager.GetString("Found_01", resourceCulture);
            }
        }
        
        internal static string Invalid_UUID {
            get {
                return ResourceManager.GetString("Invalid_UUID", resourceCulture);
            }
        }
        
        internal static string Load_IP_addresses_from_file {
            get {
                return ResourceManager.GetString("Load_IP_addresses_from_file", resourceCulture);
            }
        }
        
        internal static string loading {
            get {
                return ResourceManager.GetString("loading", resourceCulture);
            }
        }
        
        internal static string Not_a_valid_IP_address {
            get {
                return ResourceManager.GetString("Not_a_valid_IP_address", resourceCulture);
            }
        }
        
        internal static string Rescan {
            get {
                return ResourceManager.GetString("Rescan", resourceCulture);
            }
        }
        
        internal static string setting_states {
            get {
                return ResourceManager.GetString("setting_states", resourceCulture);
            }
        }
        
        internal static string Tabulator_missing {
            get {
                return ResourceManager.GetString("Tabulator_missing", resourceCulture);
            }
        }
        
        internal static string The_last_selection_of_network_adapters_is_not_available_anymore {
            get {
                return ResourceManager.GetString("The_last_selection_of_network_adapters_is_not_available_anymore", resourceCulture);
            }
        }
        
        internal static string The_last_selection_of_network_adapters_is_not_completely_available_anymore {
            get {
                return ResourceManager.GetString("The_last_selection_of_network_adapters_is_not_completely_available_anymore", resourceCulture);
            }
        }
        
        internal static string The_system_LED_of_module_0_is_now_blinking_orange {
            get {
                return ResourceManager.GetString("The_system_LED_of_module_0_is_now_blinking_orange", resourceCulture);
            }
        }
        
        internal static string The_system_LED_of_Module_0_not_blinking {
            get {
                return ResourceManager.GetString("The_system_LED_of_Module_0_not_blinking", resourceCulture);
            }
        }
        
        internal static string There_are_only_the_following_patterns_allowed {
            get {
                return ResourceManager.GetString("There_are_only_the_following_patterns_allowed", resourceCulture);
            }
        }
        
        internal static string There_are_only_the_following_patterns_for_uuids_allowed {
            get {
                return ResourceManager.GetString("There_are_only_the_following_patterns_for_uuids_allowed", resourceCulture);
            }
        }
    }
}
