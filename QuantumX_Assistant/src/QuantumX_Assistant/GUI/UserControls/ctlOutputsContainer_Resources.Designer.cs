namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode()]
    internal class ctlOutputsContainer_Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ctlOutputsContainer_Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.UserControls.ctlOutputsContainer.Resources", typeof(ctlOutputsContainer_Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string _0_additional_sources {
            get {
                return ResourceManager.GetString("_0_additional_sources", resourceCulture);
            }
        }

        internal static string _0_of_1_sources_not_available_continue_question {
            get {
                return ResourceManager.GetString("_0_of_1_sources_not_available_continue_question", resourceCulture);
            }
        }

        internal static string _1_additional_source {
            get {
                return ResourceManager.GetString("_1_additional_source", resourceCulture);
            }
        }

        internal static string Activate_signal {
            get {
                return ResourceManager.GetString("Activate_signal", resourceCulture);
            }
        }

        internal static string Assign {
            get {
                return ResourceManager.GetString("Assign", resourceCulture);
            }
        }

        internal static string Assign_multiple_sources {
            get {
                return ResourceManager.GetString("Assign_multiple_sources", resourceCulture);
            }
        }

        internal static string Assign_slot_number {
            get {
                return ResourceManager.GetString("Assign_slot_number", resourceCulture);
            }
        }

        internal static string Assign_source {
            get {
                return ResourceManager.GetString("Assign_source", resourceCulture);
            }
        }

        internal static string Assign_subslot_numbers {
            get {
                return ResourceManager.GetString("Assign_subslot_numbers", resourceCulture);
            }
        }

        internal static string Assign_the_source_as_a_CAN_signal_for_the_message {
            get {
                return ResourceManager.GetString("Assign_the_source_as_a_CAN_signal_for_the_message", resourceCulture);
            }
        }

        internal static string Assign_the_source_replacing_all_existing_CAN_signals_in_the_message {
            get {
                return ResourceManager.GetString("Assign_the_source_replacing_all_existing_CAN_signals_in_the_message", resourceCulture);
            }
        }

        internal static string Assign_the_sources_as_multiple_CAN_signals_per_message {
            get {
                return ResourceManager.GetString("Assign_the_sources_as_multiple_CAN_signals_per_message", resourceCulture);
            }
        }

        internal static string Assign_the_sources_individually_or_summarized {
            get {
                return ResourceManager.GetString("Assign_the_sources_individually_or_summarized", resourceCulture);
            }
        }

        internal static string Assign_the_sources_to_separate_CAN_messages {
            get {
                return ResourceManager.GetString("Assign_the_sources_to_separate_CAN_messages", resourceCulture);
            }
        }

        internal static string Assigning_slot_number {
            get {
                return ResourceManager.GetString("Assigning_slot_number", resourceCulture);
            }
        }

        internal static string Assigning_subslot_numbers {
            get {
                return ResourceManager.GetString("Assigning_subslot_numbers", resourceCulture);
            }
        }

        internal static string At_least_one_signal_reference_is_not_set_for_isochronous_data_transfer {
            get {
                return ResourceManager.GetString("At_least_one_signal_reference_is_not_set_for_isochronous_data_transf" +
                        "er", resourceCulture);
            }
        }

        internal static string Channel_information {
            get {
                return ResourceManager.GetString("Channel_information", resourceCulture);
            }
        }

        internal static string Currently_there_are_0_sources_inaccessible {
            get {
                return ResourceManager.GetString("Currently_there_are_0_sources_inaccessible", resourceCulture);
            }
        }

        internal static string Currently_there_is_one_source_inaccessible {
            get {
                return ResourceManager.GetString("Currently_there_is_one_source_inaccessible", resourceCulture);
            }
        }

        internal static string Deactivate_signal {
            get {
                return ResourceManager.GetString("Deactivate_signal", resourceCulture);
            }
        }

        internal static string Do_you_really_want_to_paste_all_0_names_from_the_clipboardbrto_the_channels_succeeding_the_active_cellbrbrLocked_cells_will_be_skipped {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_paste_all_0_names_from_the_clipboardbrto_the_c" +
                        "hannels_succeeding_the_active_cellbrbrLocked_cells_will_be_skipped", resourceCulture);
            }
        }

        internal static string Do_you_want_to_continue_ {
            get {
                return ResourceManager.GetString("Do_you_want_to_continue_", resourceCulture);
            }
        }

        internal static string Do_you_want_to_continue_without_that_information {
            get {
                return ResourceManager.GetString("Do_you_want_to_continue_without_that_information", resourceCulture);
            }
        }

        internal static string Drop {
            get {
                return ResourceManager.GetString("Drop", resourceCulture);
            }
        }

        internal static string Edit_PROFINET_port_settings {
            get {
                return ResourceManager.GetString("Edit_PROFINET_port_settings", resourceCulture);
            }
        }

        internal static string Edit_signal_generator {
            get {
                return ResourceManager.GetString("Edit_signal_generator", resourceCulture);
            }
        }

        internal static string Edit_signal_generator_0 {
            get {
                return ResourceManager.GetString("Edit_signal_generator_0", resourceCulture);
            }
        }

        internal static string Edit_the_EtherCAT_settings {
            get {
                return ResourceManager.GetString("Edit_the_EtherCAT_settings", resourceCulture);
            }
        }

        internal static string Edit_the_Profinet_settings {
            get {
                return ResourceManager.GetString("Edit_the_Profinet_settings", resourceCulture);
            }
        }

        internal static string Edit_the_settings_of_0 {
            get {
                return ResourceManager.GetString("Edit_the_settings_of_0", resourceCulture);
            }
        }

        internal static string EtherCAT_transmit_channel_0 {
            get {
                return ResourceManager.GetString("EtherCAT_transmit_channel_0", resourceCulture);
            }
        }

        internal static string Export_CANDBC {
            get {
                return ResourceManager.GetString("Export_CANDBC", resourceCulture);
            }
        }

        internal static string Export_to_PROFINET_GSD_file {
            get {
                return ResourceManager.GetString("Export_to_PROFINET_GSD_file", resourceCulture);
            }
        }

        internal static string Export_to_XCP_A2L_file {
            get {
                return ResourceManager.GetString("Export_to_XCP_A2L_file", resourceCulture);
            }
        }

        internal static string File_exported {
            get {
                return ResourceManager.GetString("File_exported", resourceCulture);
            }
        }

        internal static string Flash_LED {
            get {
                return ResourceManager.GetString("Flash_LED", resourceCulture);
            }
        }

        internal static string Map_the_source_into_free_space {
            get {
                return ResourceManager.GetString("Map_the_source_into_free_space", resourceCulture);
            }
        }

        internal static string No_active_XCP_on_Ethernet_memory_mapping_entries_found_for_assignment {
            get {
                return ResourceManager.GetString("No_active_XCP_on_Ethernet_memory_mapping_entries_found_for_assignmen" +
                        "t", resourceCulture);
            }
        }

        internal static string No_active_XCP_on_Ethernet_memory_mapping_entries_found_for_export {
            get {
                return ResourceManager.GetString("No_active_XCP_on_Ethernet_memory_mapping_entries_found_for_export", resourceCulture);
            }
        }

        internal static string No_CAN_signal_found {
            get {
                return ResourceManager.GetString("No_CAN_signal_found", resourceCulture);
            }
        }

        internal static string No_CAN_signals_found_for_assignment {
            get {
                return ResourceManager.GetString("No_CAN_signals_found_for_assignment", resourceCulture);
            }
        }

        internal static string No_CAN_signals_found_for_export {
            get {
                return ResourceManager.GetString("No_CAN_signals_found_for_export", resourceCulture);
            }
        }

        internal static string No_file_exported {
            get {
                return ResourceManager.GetString("No_file_exported", resourceCulture);
            }
        }

        internal static string No_PROFINET_signals_found_for_export {
            get {
                return ResourceManager.GetString("No_PROFINET_signals_found_for_export", resourceCulture);
            }
        }

        internal static string No_source_assignment_possiblebrbecause_the_EtherCAT_mapping_is_set_to_Auto {
            get {
                return ResourceManager.GetString("No_source_assignment_possiblebrbecause_the_EtherCAT_mapping_is_set_t" +
                        "o_Auto", resourceCulture);
            }
        }

        internal static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }

        internal static string Please_enter_the_desired_slot_number_to_change_it_for_all_selected_channels {
            get {
                return ResourceManager.GetString("Please_enter_the_desired_slot_number_to_change_it_for_all_selected_c" +
                        "hannels", resourceCulture);
            }
        }

        internal static string Please_enter_the_desired_slot_number_with_which_the_assignment_will_start {
            get {
                return ResourceManager.GetString("Please_enter_the_desired_slot_number_with_which_the_assignment_will_" +
                        "start", resourceCulture);
            }
        }

        internal static string Please_select_which_source_reference_should_be_removed {
            get {
                return ResourceManager.GetString("Please_select_which_source_reference_should_be_removed", resourceCulture);
            }
        }

        internal static string Please_specify_the_first_memory_address_to_be_assigned {
            get {
                return ResourceManager.GetString("Please_specify_the_first_memory_address_to_be_assigned", resourceCulture);
            }
        }

        internal static string Please_specify_the_first_message_ID_to_be_assigned {
            get {
                return ResourceManager.GetString("Please_specify_the_first_message_ID_to_be_assigned", resourceCulture);
            }
        }

        internal static string Profinet_transmit_channel_0 {
            get {
                return ResourceManager.GetString("Profinet_transmit_channel_0", resourceCulture);
            }
        }

        internal static string Remove_all_source_references {
            get {
                return ResourceManager.GetString("Remove_all_source_references", resourceCulture);
            }
        }

        internal static string Remove_source {
            get {
                return ResourceManager.GetString("Remove_source", resourceCulture);
            }
        }

        internal static string Set_additional_connector_type {
            get {
                return ResourceManager.GetString("Set_additional_connector_type", resourceCulture);
            }
        }

        internal static string Set_signal_reference {
            get {
                return ResourceManager.GetString("Set_signal_reference", resourceCulture);
            }
        }

        internal static string Set_XCP_on_Ethernet_activation {
            get {
                return ResourceManager.GetString("Set_XCP_on_Ethernet_activation", resourceCulture);
            }
        }

        internal static string Show_channel_details {
            get {
                return ResourceManager.GetString("Show_channel_details", resourceCulture);
            }
        }

        internal static string Signal_reference_will_not_be_set_due_to_inactive_signal_generator {
            get {
                return ResourceManager.GetString("Signal_reference_will_not_be_set_due_to_inactive_signal_generator", resourceCulture);
            }
        }

        internal static string Some_names_where_skipped_because_the_target_cells_have_been_locked_eg_inactive_channel {
            get {
                return ResourceManager.GetString("Some_names_where_skipped_because_the_target_cells_have_been_locked_e" +
                        "g_inactive_channel", resourceCulture);
            }
        }

        internal static string Sources {
            get {
                return ResourceManager.GetString("Sources", resourceCulture);
            }
        }

        internal static string Syncmanager_layout_setting_changedbrPlease_reboot_the_module_manually_to_activate_the_setting {
            get {
                return ResourceManager.GetString("Syncmanager_layout_setting_changedbrPlease_reboot_the_module_manuall" +
                        "y_to_activate_the_setting", resourceCulture);
            }
        }

        internal static string The_LED_of_additional_connector_1_module_0_is_now_blinking_red {
            get {
                return ResourceManager.GetString("The_LED_of_additional_connector_1_module_0_is_now_blinking_red", resourceCulture);
            }
        }

        internal static string The_signal_reference_is_not_set_for_isochronous_data_transfer {
            get {
                return ResourceManager.GetString("The_signal_reference_is_not_set_for_isochronous_data_transfer", resourceCulture);
            }
        }

        internal static string The_source_can_be_assigned_as_a_CAN_signal_for_the_message {
            get {
                return ResourceManager.GetString("The_source_can_be_assigned_as_a_CAN_signal_for_the_message", resourceCulture);
            }
        }

        internal static string The_source_can_be_assigned_as_the_only_CAN_signal_Or_it_can_be_mapped_into_available_free_space {
            get {
                return ResourceManager.GetString("The_source_can_be_assigned_as_the_only_CAN_signal_Or_it_can_be_mappe" +
                        "d_into_available_free_space", resourceCulture);
            }
        }

        internal static string The_source_is_already_assigned_to_the_messagebrDo_you_want_to_reassign_it {
            get {
                return ResourceManager.GetString("The_source_is_already_assigned_to_the_messagebrDo_you_want_to_reassi" +
                        "gn_it", resourceCulture);
            }
        }

        internal static string There_are_active_channels_that_would_be_overwritten_br_br_Do_you_want_to_proceed {
            get {
                return ResourceManager.GetString("There_are_active_channels_that_would_be_overwritten_br_br_Do_you_wa" +
                        "nt_to_proceed", resourceCulture);
            }
        }

        internal static string There_are_duplicate_slot__subslot_combinations {
            get {
                return ResourceManager.GetString("There_are_duplicate_slot__subslot_combinations", resourceCulture);
            }
        }

        internal static string This_action_will_reassign_all_subslot_numbers_of_the_selected_slotsbrDo_you_want_to_proceed {
            get {
                return ResourceManager.GetString("This_action_will_reassign_all_subslot_numbers_of_the_selected_slotsb" +
                        "rDo_you_want_to_proceed", resourceCulture);
            }
        }

        internal static string Unable_to_find_the_PROFINET_GSD_template {
            get {
                return ResourceManager.GetString("Unable_to_find_the_PROFINET_GSD_template", resourceCulture);
            }
        }

        internal static string Unable_to_find_the_XCP_A2L_template {
            get {
                return ResourceManager.GetString("Unable_to_find_the_XCP_A2L_template", resourceCulture);
            }
        }

        internal static string Unable_to_set_the_signal_reference_source_object_not_found {
            get {
                return ResourceManager.GetString("Unable_to_set_the_signal_reference_source_object_not_found", resourceCulture);
            }
        }
    }
}
