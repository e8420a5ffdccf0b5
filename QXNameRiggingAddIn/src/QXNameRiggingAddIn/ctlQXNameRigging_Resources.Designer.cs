namespace SELDAVIK.QXNameRiggingAddIn {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ctlQXNameRigging_Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ctlQXNameRigging_Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELDAVIK.QXNameRiggingAddIn.ctlQXNameRigging_Resources", typeof(ctlQXNameRigging_Resources).Assembly);
                    resourceMan = temp;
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
        
        /// <summary>
        ///   Looks up a localized string similar to Connector not available for rigging.
        /// </summary>
        internal static string Connector_not_available_for_rigging {
            get {
                return ResourceManager.GetString("Connector_not_available_for_rigging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter signal name.
        /// </summary>
        internal static string Enter_signal_name {
            get {
                return ResourceManager.GetString("Enter_signal_name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name rigging.
        /// </summary>
        internal static string NameRigging {
            get {
                return ResourceManager.GetString("NameRigging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name rigging stopped because there are no more free connectors available.
        /// </summary>
        internal static string Name_rigging_stopped_because_there_are_no_more_free_connectors_available {
            get {
                return ResourceManager.GetString("Name_rigging_stopped_because_there_are_no_more_free_connectors_available", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No single full row selected to be rigged without plug detection.
        /// </summary>
        internal static string No_single_full_row_selected_to_be_rigged_without_plug_detection {
            get {
                return ResourceManager.GetString("No_single_full_row_selected_to_be_rigged_without_plug_detection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No unused A-In connectors free.
        /// </summary>
        internal static string No_unused_A_In_connectors_free {
            get {
                return ResourceManager.GetString("No_unused_A_In_connectors_free", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a signal name to be assigned to the hardware.
        /// </summary>
        internal static string Please_enter_a_signal_name_to_be_assigned_to_the_hardware {
            get {
                return ResourceManager.GetString("Please_enter_a_signal_name_to_be_assigned_to_the_hardware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TEDS chip no longer available.
        /// </summary>
        internal static string TDES_chip_no_longer_available {
            get {
                return ResourceManager.GetString("TDES_chip_no_longer_available", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The entered signal name '{0}' is not valid.
        /// </summary>
        internal static string The_entered_signal_name_0_is_not_valid {
            get {
                return ResourceManager.GetString("The_entered_signal_name_0_is_not_valid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The module could not interpret the TEDS.
        /// </summary>
        internal static string The_module_could_not_interpret_the_TEDS {
            get {
                return ResourceManager.GetString("The_module_could_not_interpret_the_TEDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The read binary TEDS image differs from the database content.
        /// </summary>
        internal static string The_read_binary_TEDS_image_differs_from_the_database_content {
            get {
                return ResourceManager.GetString("The_read_binary_TEDS_image_differs_from_the_database_content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is a TEDS chip available, but no binary parameter set for writing.
        /// </summary>
        internal static string There_is_a_TEDS_chip_available_but_no_binary_parameter_set_for_writing {
            get {
                return ResourceManager.GetString("There_is_a_TEDS_chip_available_but_no_binary_parameter_set_for_writing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no TEDS chip available, but the connector is set to 'TEDS required'.
        /// </summary>
        internal static string There_is_no_TEDS_chip_available_but_the_connector_is_set_to_TEDS_required {
            get {
                return ResourceManager.GetString("There_is_no_TEDS_chip_available_but_the_connector_is_set_to_TEDS_required", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To write a TEDS RFID on a {0}, the surrounding connectors must be free.
        /// </summary>
        internal static string To_write_a_TEDS_RFID_on_a_0_the_surrounding_connectors_must_be_free {
            get {
                return ResourceManager.GetString("To_write_a_TEDS_RFID_on_a_0_the_surrounding_connectors_must_be_free", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to set the channel name, entry in grid not found ({0}, connector {1}).
        /// </summary>
        internal static string Unable_to_set_the_channel_name__entry_in_grid_not_found_0_1 {
            get {
                return ResourceManager.GetString("Unable_to_set_the_channel_name__entry_in_grid_not_found_0_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You don't have the user right to write to TEDS.
        /// </summary>
        internal static string You_dont_have_the_user_right_to_write_to_TEDS {
            get {
                return ResourceManager.GetString("You_dont_have_the_user_right_to_write_to_TEDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You don't have the user right to write to the amplifier.
        /// </summary>
        internal static string You_dont_have_the_user_right_to_write_to_the_amplifier {
            get {
                return ResourceManager.GetString("You_dont_have_the_user_right_to_write_to_the_amplifier", resourceCulture);
            }
        }
    }
}
