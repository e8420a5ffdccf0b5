namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode()]
    internal class ctlChannelsContainer_Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ctlChannelsContainer_Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.UserControls.ctlChannelsContainer.Resources", typeof(ctlChannelsContainer_Resources).Assembly);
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

        internal static string Activate_isochronous_data_transfer {
            get {
                return ResourceManager.GetString("Activate_isochronous_data_transfer", resourceCulture);
            }
        }

        internal static string Activate_signal {
            get {
                return ResourceManager.GetString("Activate_signal", resourceCulture);
            }
        }

        internal static string Adaptation_successfully_updated {
            get {
                return ResourceManager.GetString("Adaptation_successfully_updated", resourceCulture);
            }
        }

        internal static string Attention_0_sensors_will_not_be_assigned_exceeding_module_or_bus_boundaries {
            get {
                return ResourceManager.GetString("Attention_0_sensors_will_not_be_assigned_exceeding_module_or_bus_boundaries", resourceCulture);
            }
        }

        internal static string Attention_One_sensor_will_not_be_assigned_exceeding_module_or_bus_boundaries {
            get {
                return ResourceManager.GetString("Attention_One_sensor_will_not_be_assigned_exceeding_module_or_bus_boundaries", resourceCulture);
            }
        }

        internal static string Auto_adjustment_or_auto_calibration_of_0_connectors_activated {
            get {
                return ResourceManager.GetString("Auto_adjustment_or_auto_calibration_of_0_connectors_activated", resourceCulture);
            }
        }

        internal static string Auto_adjustment_or_auto_calibration_of_0_connectors_deactivated {
            get {
                return ResourceManager.GetString("Auto_adjustment_or_auto_calibration_of_0_connectors_deactivated", resourceCulture);
            }
        }

        internal static string Auto_adjustment_or_auto_calibration_of_0_from_1_connectors_activated {
            get {
                return ResourceManager.GetString("Auto_adjustment_or_auto_calibration_of_0_from_1_connectors_activated", resourceCulture);
            }
        }

        internal static string Auto_adjustment_or_auto_calibration_of_0_from_1_connectors_deactivated {
            get {
                return ResourceManager.GetString("Auto_adjustment_or_auto_calibration_of_0_from_1_connectors_deactivated", resourceCulture);
            }
        }

        internal static string Auto_adjustment_or_auto_calibration_of_no_connector_activated {
            get {
                return ResourceManager.GetString("Auto_adjustment_or_auto_calibration_of_no_connector_activated", resourceCulture);
            }
        }

        internal static string Auto_adjustment_or_auto_calibration_of_no_connector_deactivated {
            get {
                return ResourceManager.GetString("Auto_adjustment_or_auto_calibration_of_no_connector_deactivated", resourceCulture);
            }
        }

        internal static string Auto_adjustment_or_auto_calibration_of_the_connector_activated {
            get {
                return ResourceManager.GetString("Auto_adjustment_or_auto_calibration_of_the_connector_activated", resourceCulture);
            }
        }

        internal static string Auto_adjustment_or_auto_calibration_of_the_connector_deactivated {
            get {
                return ResourceManager.GetString("Auto_adjustment_or_auto_calibration_of_the_connector_deactivated", resourceCulture);
            }
        }

        internal static string Autodetect_fiber_channels {
            get {
                return ResourceManager.GetString("Autodetect_fiber_channels", resourceCulture);
            }
        }

        internal static string Blink_LED {
            get {
                return ResourceManager.GetString("Blink_LED", resourceCulture);
            }
        }

        internal static string Channel_name {
            get {
                return ResourceManager.GetString("Channel_name", resourceCulture);
            }
        }

        internal static string Charge_amplifier_reset_is_enabled {
            get {
                return ResourceManager.GetString("Charge_amplifier_reset_is_enabled", resourceCulture);
            }
        }

        internal static string Connector_information {
            get {
                return ResourceManager.GetString("Connector_information", resourceCulture);
            }
        }

        internal static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }

        internal static string DeActivate_signal {
            get {
                return ResourceManager.GetString("DeActivate_signal", resourceCulture);
            }
        }

        internal static string Deactivate_isochronous_data_transfer {
            get {
                return ResourceManager.GetString("Deactivate_isochronous_data_transfer", resourceCulture);
            }
        }

        internal static string Do_you_really_want_to_paste_all_0_names_from_the_clipboardbrto_the_signals_succeeding_the_active_cellbrbrLocked_cells_will_be_skipped {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_paste_all_0_names_from_the_clipboardbrto_the_signals_succeeding_the_active_cellbrbrLocked_cells_will_be_skipped", resourceCulture);
            }
        }

        internal static string Do_you_really_want_to_reset_CAN_controller_number_0 {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_reset_CAN_controller_number_0", resourceCulture);
            }
        }

        internal static string Do_you_want_the_group_of_0_sensors_to_be_assigned_in_consecutive_orderbrstarting_with_the_first_selected_channel {
            get {
                return ResourceManager.GetString("Do_you_want_the_group_of_0_sensors_to_be_assigned_in_consecutive_orderbrstarting_with_the_first_selected_channel", resourceCulture);
            }
        }

        internal static string Do_you_want_to_update_the_whole_sensor_settingsbrOtherwise_only_the_adaptation_will_be_updated {
            get {
                return ResourceManager.GetString("Do_you_want_to_update_the_whole_sensor_settingsbrOtherwise_only_the_adaptation_will_be_updated", resourceCulture);
            }
        }

        internal static string Do_you_wish_to_proceed__the_reference_wavelength_will_not_be_changed_ {
            get {
                return ResourceManager.GetString("Do_you_wish_to_proceed__the_reference_wavelength_will_not_be_changed_", resourceCulture);
            }
        }

        internal static string Do_you_wish_to_replace_the_reference_wavelength_of_the_channel {
            get {
                return ResourceManager.GetString("Do_you_wish_to_replace_the_reference_wavelength_of_the_channel", resourceCulture);
            }
        }

        internal static string Edit_IRIG_sensor {
            get {
                return ResourceManager.GetString("Edit_IRIG_sensor", resourceCulture);
            }
        }

        internal static string Edit_IRIG_sensor_0 {
            get {
                return ResourceManager.GetString("Edit_IRIG_sensor_0", resourceCulture);
            }
        }

        internal static string Edit_TEDS {
            get {
                return ResourceManager.GetString("Edit_TEDS", resourceCulture);
            }
        }

        internal static string Edit_drift_compensation_parameters {
            get {
                return ResourceManager.GetString("Edit_drift_compensation_parameters", resourceCulture);
            }
        }

        internal static string Edit_drift_compensation_parameters_0 {
            get {
                return ResourceManager.GetString("Edit_drift_compensation_parameters_0", resourceCulture);
            }
        }

        internal static string Edit_sensor {
            get {
                return ResourceManager.GetString("Edit_sensor", resourceCulture);
            }
        }

        internal static string Edit_sensor_adaptation {
            get {
                return ResourceManager.GetString("Edit_sensor_adaptation", resourceCulture);
            }
        }

        internal static string Edit_sensor_adaptation_info {
            get {
                return ResourceManager.GetString("Edit_sensor_adaptation_info", resourceCulture);
            }
        }

        internal static string Edit_signal_settings {
            get {
                return ResourceManager.GetString("Edit_signal_settings", resourceCulture);
            }
        }

        internal static string Edit_signal_settings_info {
            get {
                return ResourceManager.GetString("Edit_signal_settings_info", resourceCulture);
            }
        }

        internal static string Edit_special_parameters {
            get {
                return ResourceManager.GetString("Edit_special_parameters", resourceCulture);
            }
        }

        internal static string Edit_special_parameters_0 {
            get {
                return ResourceManager.GetString("Edit_special_parameters_0", resourceCulture);
            }
        }

        internal static string Edit_test_signal {
            get {
                return ResourceManager.GetString("Edit_test_signal", resourceCulture);
            }
        }

        internal static string Edit_test_signal_0 {
            get {
                return ResourceManager.GetString("Edit_test_signal_0", resourceCulture);
            }
        }

        internal static string Edit_the_EtherCAT_settings {
            get {
                return ResourceManager.GetString("Edit_the_EtherCAT_settings", resourceCulture);
            }
        }

        internal static string Edit_the_drift_compensation_parameters_of_the_active_sensor_type {
            get {
                return ResourceManager.GetString("Edit_the_drift_compensation_parameters_of_the_active_sensor_type", resourceCulture);
            }
        }

        internal static string Edit_zero_offset {
            get {
                return ResourceManager.GetString("Edit_zero_offset", resourceCulture);
            }
        }

        internal static string Edit_zero_offset_0 {
            get {
                return ResourceManager.GetString("Edit_zero_offset_0", resourceCulture);
            }
        }

        internal static string Edit_zero_offset_info {
            get {
                return ResourceManager.GetString("Edit_zero_offset_info", resourceCulture);
            }
        }

        internal static string Enter_the_target_value_which_will_be_used_to_calculate_the_new_zero_value_for_each_of_the_selected_channels {
            get {
                return ResourceManager.GetString("Enter_the_target_value_which_will_be_used_to_calculate_the_new_zero_value_for_each_of_the_selected_channels", resourceCulture);
            }
        }

        internal static string Error_editing_TEDS_ {
            get {
                return ResourceManager.GetString("Error_editing_TEDS_", resourceCulture);
            }
        }

        internal static string Error_status_0 {
            get {
                return ResourceManager.GetString("Error_status_0", resourceCulture);
            }
        }

        internal static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }

        internal static string External_calibration_signal_is_enabled {
            get {
                return ResourceManager.GetString("External_calibration_signal_is_enabled", resourceCulture);
            }
        }

        internal static string Manual_target_value {
            get {
                return ResourceManager.GetString("Manual_target_value", resourceCulture);
            }
        }

        internal static string Manually_configure_optical_channels {
            get {
                return ResourceManager.GetString("Manually_configure_optical_channels", resourceCulture);
            }
        }

        internal static string No_CAN_signal_found {
            get {
                return ResourceManager.GetString("No_CAN_signal_found", resourceCulture);
            }
        }

        internal static string No_TEDS_data_available {
            get {
                return ResourceManager.GetString("No_TEDS_data_available", resourceCulture);
            }
        }

        internal static string Not_assigned {
            get {
                return ResourceManager.GetString("Not_assigned", resourceCulture);
            }
        }

        internal static string Not_enough_CANIn_channels_for_the_CAN_sensors_available_0__1 {
            get {
                return ResourceManager.GetString("Not_enough_CANIn_channels_for_the_CAN_sensors_available_0__1", resourceCulture);
            }
        }

        internal static string Only_channels_without_inhibited_zeroing_may_be_zero_balancedbrAll_those_channels_will_be_ignored {
            get {
                return ResourceManager.GetString("Only_channels_without_inhibited_zeroing_may_be_zero_balancedbrAll_those_channels_will_be_ignored", resourceCulture);
            }
        }

        internal static string Only_signals_with_the_same_output_unit_may_be_zero_balanced {
            get {
                return ResourceManager.GetString("Only_signals_with_the_same_output_unit_may_be_zero_balanced", resourceCulture);
            }
        }

        internal static string Only_valid_signals_eg_no_overload_may_be_zeroed {
            get {
                return ResourceManager.GetString("Only_valid_signals_eg_no_overload_may_be_zeroed", resourceCulture);
            }
        }

        internal static string Only_valid_signals_eg_no_overload_may_be_zeroedbrNow_ignoring_all_invalid_ones_for_this_task {
            get {
                return ResourceManager.GetString("Only_valid_signals_eg_no_overload_may_be_zeroedbrNow_ignoring_all_invalid_ones_for_this_task", resourceCulture);
            }
        }

        internal static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }

        internal static string Please_enter_a_floating_point_number {
            get {
                return ResourceManager.GetString("Please_enter_a_floating_point_number", resourceCulture);
            }
        }

        internal static string Please_specify_the_channel_name_for_the_TEDS {
            get {
                return ResourceManager.GetString("Please_specify_the_channel_name_for_the_TEDS", resourceCulture);
            }
        }

        internal static string Read_sensor_from_TEDS {
            get {
                return ResourceManager.GetString("Read_sensor_from_TEDS", resourceCulture);
            }
        }

        internal static string Renaming_blocked_because_the_name_originates_from_TEDS {
            get {
                return ResourceManager.GetString("Renaming_blocked_because_the_name_originates_from_TEDS", resourceCulture);
            }
        }

        internal static string Reset_CAN_controller {
            get {
                return ResourceManager.GetString("Reset_CAN_controller", resourceCulture);
            }
        }

        internal static string Reset_charge_amplifier {
            get {
                return ResourceManager.GetString("Reset_charge_amplifier", resourceCulture);
            }
        }

        internal static string Sensor_ID_0_not_found_in_the_active_sensor_databases {
            get {
                return ResourceManager.GetString("Sensor_ID_0_not_found_in_the_active_sensor_databases", resourceCulture);
            }
        }

        internal static string Sensor_adaptation_0 {
            get {
                return ResourceManager.GetString("Sensor_adaptation_0", resourceCulture);
            }
        }

        internal static string Sensor_information {
            get {
                return ResourceManager.GetString("Sensor_information", resourceCulture);
            }
        }

        internal static string Sensor_successfully_updated {
            get {
                return ResourceManager.GetString("Sensor_successfully_updated", resourceCulture);
            }
        }

        internal static string Sensor_successfully_written_to_database {
            get {
                return ResourceManager.GetString("Sensor_successfully_written_to_database", resourceCulture);
            }
        }

        internal static string Set_Signal {
            get {
                return ResourceManager.GetString("Set_Signal", resourceCulture);
            }
        }

        internal static string Set_TEDS_usage {
            get {
                return ResourceManager.GetString("Set_TEDS_usage", resourceCulture);
            }
        }

        internal static string Set_all_selected {
            get {
                return ResourceManager.GetString("Set_all_selected", resourceCulture);
            }
        }

        internal static string Set_auto_adjustment_or_auto_calibration {
            get {
                return ResourceManager.GetString("Set_auto_adjustment_or_auto_calibration", resourceCulture);
            }
        }

        internal static string Set_connector_type {
            get {
                return ResourceManager.GetString("Set_connector_type", resourceCulture);
            }
        }

        internal static string Set_decimals {
            get {
                return ResourceManager.GetString("Set_decimals", resourceCulture);
            }
        }

        internal static string Set_sensor {
            get {
                return ResourceManager.GetString("Set_sensor", resourceCulture);
            }
        }

        internal static string Set_sensor_in_selection {
            get {
                return ResourceManager.GetString("Set_sensor_in_selection", resourceCulture);
            }
        }

        internal static string Set_signal_in_selection {
            get {
                return ResourceManager.GetString("Set_signal_in_selection", resourceCulture);
            }
        }

        internal static string Show_connector_information {
            get {
                return ResourceManager.GetString("Show_connector_information", resourceCulture);
            }
        }

        internal static string Show_error_status {
            get {
                return ResourceManager.GetString("Show_error_status", resourceCulture);
            }
        }

        internal static string Show_sensor_information {
            get {
                return ResourceManager.GetString("Show_sensor_information", resourceCulture);
            }
        }

        internal static string Shunt_calibration_is_enabled {
            get {
                return ResourceManager.GetString("Shunt_calibration_is_enabled", resourceCulture);
            }
        }

        internal static string Signal_adaptation_0 {
            get {
                return ResourceManager.GetString("Signal_adaptation_0", resourceCulture);
            }
        }

        internal static string Signal_error_status {
            get {
                return ResourceManager.GetString("Signal_error_status", resourceCulture);
            }
        }

        internal static string Some_names_where_skipped_because_the_target_cells_have_been_locked_eg_inactive_channel {
            get {
                return ResourceManager.GetString("Some_names_where_skipped_because_the_target_cells_have_been_locked_eg_inactive_channel", resourceCulture);
            }
        }

        internal static string TEDS_status {
            get {
                return ResourceManager.GetString("TEDS_status", resourceCulture);
            }
        }

        internal static string Teds_sensor_information {
            get {
                return ResourceManager.GetString("Teds_sensor_information", resourceCulture);
            }
        }

        internal static string The_LED_of_connector_1_module_0_is_now_blinking_red {
            get {
                return ResourceManager.GetString("The_LED_of_connector_1_module_0_is_now_blinking_red", resourceCulture);
            }
        }

        internal static string The_QuantumX_Assistant_is_apparently_running_with_different_access_rights {
            get {
                return ResourceManager.GetString("The_QuantumX_Assistant_is_apparently_running_with_different_access_rights", resourceCulture);
            }
        }

        internal static string The_activation_will_be_aborted_now {
            get {
                return ResourceManager.GetString("The_activation_will_be_aborted_now", resourceCulture);
            }
        }

        internal static string The_assignment_will_be_aborted_now {
            get {
                return ResourceManager.GetString("The_assignment_will_be_aborted_now", resourceCulture);
            }
        }

        internal static string The_drift_compensation_settings_differ_from_the_default_settingsbrbrDo_you {
            get {
                return ResourceManager.GetString("The_drift_compensation_settings_differ_from_the_default_settingsbrbrDo_you", resourceCulture);
            }
        }

        internal static string The_measurement_value_display_shows_the_current_physical_reading {
            get {
                return ResourceManager.GetString("The_measurement_value_display_shows_the_current_physical_reading", resourceCulture);
            }
        }

        internal static string The_sensor_with_ID_0_already_exists_in_the_sensor_database {
            get {
                return ResourceManager.GetString("The_sensor_with_ID_0_already_exists_in_the_sensor_database", resourceCulture);
            }
        }

        internal static string The_value_entered_0_is_not_valid_must_be_between_1_and_8 {
            get {
                return ResourceManager.GetString("The_value_entered_0_is_not_valid_must_be_between_1_and_8", resourceCulture);
            }
        }

        internal static string There_are_more_CAN_signals_than_channels_available_for_this_CAN_Bus {
            get {
                return ResourceManager.GetString("There_are_more_CAN_signals_than_channels_available_for_this_CAN_Bus", resourceCulture);
            }
        }

        internal static string There_are_no_signal_errors {
            get {
                return ResourceManager.GetString("There_are_no_signal_errors", resourceCulture);
            }
        }

        internal static string There_are_only_deactivated_connectors_availablenDo_you_want_to_see_them {
            get {
                return ResourceManager.GetString("There_are_only_deactivated_connectors_availablenDo_you_want_to_see_them", resourceCulture);
            }
        }

        internal static string There_is_a_TEDS_sensor_availablebrDo_you_want_to_transfer_the_binary_TEDS_data_to_TEDS {
            get {
                return ResourceManager.GetString("There_is_a_TEDS_sensor_availablebrDo_you_want_to_transfer_the_binary_TEDS_data_to_TEDS", resourceCulture);
            }
        }

        internal static string There_is_a_TEDS_sensor_availablebrDo_you_want_to_transfer_the_sensor_data_to_TEDS {
            get {
                return ResourceManager.GetString("There_is_a_TEDS_sensor_availablebrDo_you_want_to_transfer_the_sensor_data_to_TEDS", resourceCulture);
            }
        }

        internal static string There_is_no_TEDS_sensor_connected_but_TEDS_is_required {
            get {
                return ResourceManager.GetString("There_is_no_TEDS_sensor_connected_but_TEDS_is_required", resourceCulture);
            }
        }

        internal static string There_is_no_or_a_wrong_TEDS_editor_installed {
            get {
                return ResourceManager.GetString("There_is_no_or_a_wrong_TEDS_editor_installed", resourceCulture);
            }
        }

        internal static string This_connector_is_turned_offbrTo_turn_it_on_please_assign_a_sensor {
            get {
                return ResourceManager.GetString("This_connector_is_turned_offbrTo_turn_it_on_please_assign_a_sensor", resourceCulture);
            }
        }

        internal static string Transfer_to_sensor_database {
            get {
                return ResourceManager.GetString("Transfer_to_sensor_database", resourceCulture);
            }
        }

        internal static string Unable_to_edit_different_types_of_signals_in_one_step {
            get {
                return ResourceManager.GetString("Unable_to_edit_different_types_of_signals_in_one_step", resourceCulture);
            }
        }

        internal static string Unable_to_find_CAN_sensors_to_edit_in_this_release {
            get {
                return ResourceManager.GetString("Unable_to_find_CAN_sensors_to_edit_in_this_release", resourceCulture);
            }
        }

        internal static string Unable_to_find_EtherCAT_signals_to_edit_in_this_release {
            get {
                return ResourceManager.GetString("Unable_to_find_EtherCAT_signals_to_edit_in_this_release", resourceCulture);
            }
        }

        internal static string Unable_to_set_the_sensor_reference_not_found {
            get {
                return ResourceManager.GetString("Unable_to_set_the_sensor_reference_not_found", resourceCulture);
            }
        }

        internal static string Unable_to_set_the_signal_reference_not_found {
            get {
                return ResourceManager.GetString("Unable_to_set_the_signal_reference_not_found", resourceCulture);
            }
        }

        internal static string Unable_to_write_the_sensor_into_the_active_sensor_database {
            get {
                return ResourceManager.GetString("Unable_to_write_the_sensor_into_the_active_sensor_database", resourceCulture);
            }
        }

        internal static string Unexpected_error_trying_to_edit_the_sensor_with_ID_0 {
            get {
                return ResourceManager.GetString("Unexpected_error_trying_to_edit_the_sensor_with_ID_0", resourceCulture);
            }
        }

        internal static string Unexpected_error_trying_to_get_the_sensor_with_ID_0 {
            get {
                return ResourceManager.GetString("Unexpected_error_trying_to_get_the_sensor_with_ID_0", resourceCulture);
            }
        }

        internal static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }

        internal static string Update_adaptation_in_sensor_DB {
            get {
                return ResourceManager.GetString("Update_adaptation_in_sensor_DB", resourceCulture);
            }
        }

        internal static string Update_in_database {
            get {
                return ResourceManager.GetString("Update_in_database", resourceCulture);
            }
        }

        internal static string Update_sensor_in_sensor_DB {
            get {
                return ResourceManager.GetString("Update_sensor_in_sensor_DB", resourceCulture);
            }
        }

        internal static string Writable_sensor_with_ID_0_not_found_in_the_active_sensor_databases {
            get {
                return ResourceManager.GetString("Writable_sensor_with_ID_0_not_found_in_the_active_sensor_databases", resourceCulture);
            }
        }

        internal static string Write_sensor_from_Sensor_Database_to_TEDS {
            get {
                return ResourceManager.GetString("Write_sensor_from_Sensor_Database_to_TEDS", resourceCulture);
            }
        }

        internal static string Write_to_Sensor_Database {
            get {
                return ResourceManager.GetString("Write_to_Sensor_Database", resourceCulture);
            }
        }

        internal static string You_do_not_have_the_access_rights_to_modify_the_amplifier_settings {
            get {
                return ResourceManager.GetString("You_do_not_have_the_access_rights_to_modify_the_amplifier_settings", resourceCulture);
            }
        }

        internal static string Zeroing {
            get {
                return ResourceManager.GetString("Zeroing", resourceCulture);
            }
        }

        internal static string Zeroing_status {
            get {
                return ResourceManager.GetString("Zeroing_status", resourceCulture);
            }
        }

        internal static string _0_Connector_1 {
            get {
                return ResourceManager.GetString("_0_Connector_1", resourceCulture);
            }
        }

        internal static string _0_channels_with_TEDS_could_not_be_overwritten {
            get {
                return ResourceManager.GetString("_0_channels_with_TEDS_could_not_be_overwritten", resourceCulture);
            }
        }

        internal static string _1_channel_with_TEDS_could_not_be_overwritten {
            get {
                return ResourceManager.GetString("_1_channel_with_TEDS_could_not_be_overwritten", resourceCulture);
            }
        }

        internal static string brbrThis_assignment_switches_connector_1_to_CANBus_mode {
            get {
                return ResourceManager.GetString("brbrThis_assignment_switches_connector_1_to_CANBus_mode", resourceCulture);
            }
        }

        internal static string brbrThis_assignment_switches_connector_1_to_analog_mode {
            get {
                return ResourceManager.GetString("brbrThis_assignment_switches_connector_1_to_analog_mode", resourceCulture);
            }
        }
    }
}
