namespace SELDAVIK.QuantumX_Assistant.GUI {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmMain_Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal frmMain_Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.frmMain.Resources", typeof(frmMain_Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string __Filename_must_not_be_empty {
            get {
                return ResourceManager.GetString("__Filename_must_not_be_empty", resourceCulture);
            }
        }
        
        internal static string __No_container_injected {
            get {
                return ResourceManager.GetString("__No_container_injected", resourceCulture);
            }
        }
        
        internal static string __No_tab_injected {
            get {
                return ResourceManager.GetString("__No_tab_injected", resourceCulture);
            }
        }

        internal static string _0__Setting_CultureInfo_in_user_config_to_1 {
            get {
                return ResourceManager.GetString("_0__Setting_CultureInfo_in_user_config_to_1", resourceCulture);
            }
        }
        
        internal static string Activated_by_another_host_0 {
            get {
                return ResourceManager.GetString("Activated_by_another_host_0", resourceCulture);
            }
        }
        
        internal static string Active_for_this_PC {
            get {
                return ResourceManager.GetString("Active_for_this_PC", resourceCulture);
            }
        }

        internal static string At_least_the_addin_0_has_blocked_the_application_from_exiting {
            get {
                return ResourceManager.GetString("At_least_the_addin_0_has_blocked_the_application_from_exiting", resourceCulture);
            }
        }
        
        internal static string Blink_LED {
            get {
                return ResourceManager.GetString("Blink_LED", resourceCulture);
            }
        }
        
        internal static string Calibration_certificate {
            get {
                return ResourceManager.GetString("Calibration_certificate", resourceCulture);
            }
        }
        
        internal static string Check {
            get {
                return ResourceManager.GetString("Check", resourceCulture);
            }
        }
        
        internal static string Check_signal_names {
            get {
                return ResourceManager.GetString("Check_signal_names", resourceCulture);
            }
        }
        
        internal static string Database {
            get {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }
        
        internal static string Device_parameters {
            get {
                return ResourceManager.GetString("Device_parameters", resourceCulture);
            }
        }

        internal static string Digital_IO {
            get {
                return ResourceManager.GetString("Digital_IO", resourceCulture);
            }
        }
        
        internal static string Displays_the_NTP_quality_parameters_of_the_selected_module {
            get {
                return ResourceManager.GetString("Displays_the_NTP_quality_parameters_of_the_selected_module", resourceCulture);
            }
        }
        
        internal static string Displays_the_PTP_quality_parameters_of_the_selected_module {
            get {
                return ResourceManager.GetString("Displays_the_PTP_quality_parameters_of_the_selected_module", resourceCulture);
            }
        }
        
        internal static string Do_you_really_want_to_deactivate_the_selected_CANsignal {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_deactivate_the_selected_CANsignal", resourceCulture);
            }
        }
        
        internal static string Do_you_really_want_to_exit_QuantumX_Assistant {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_exit_QuantumX_Assistant", resourceCulture);
            }
        }
        
        internal static string Do_you_really_want_to_reboot_the_0_selected_modules {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_reboot_the_0_selected_modules", resourceCulture);
            }
        }

        internal static string Do_you_really_want_to_reset_the_docking_settings {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_reset_the_docking_settings", resourceCulture);
            }
        }
        
        internal static string Do_you_really_want_to_reset_the_preferences {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_reset_the_preferences", resourceCulture);
            }
        }
        
        internal static string Do_you_really_want_to_reset_the_selected_channel_to_its_defaults {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_reset_the_selected_channel_to_its_defaults", resourceCulture);
            }
        }
        
        internal static string Do_you_really_want_to_reset_the_selected_channels_to_their_defaultsnor_deactivate_selected_CANsignals {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_reset_the_selected_channels_to_their_defaultsnor_deactivate_selected" +
                        "_CANsignals", resourceCulture);
            }
        }
        
        internal static string Do_you_really_want_to_reset_the_selected_connectors_to_their_defaultsbrCAN_signals_will_no_longer_be_available {
            get {
                return ResourceManager.GetString(@"Do_you_really_want_to_reset_the_selected_connectors_to_their_defaultsbrCAN_signals_will_no_longer_be_available", resourceCulture);
            }
        }
        
        internal static string Do_you_really_want_to_set_the_factory_settings_of_all_modules {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_set_the_factory_settings_of_all_modules", resourceCulture);
            }
        }
        
        internal static string Do_you_really_want_to_set_the_factory_settings_of_module_0 {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_set_the_factory_settings_of_module_0", resourceCulture);
            }
        }
        
        internal static string Do_you_really_want_to_set_the_system_timebrof_0_to_the_actual_PC_time {
            get {
                return ResourceManager.GetString(@"Do_you_really_want_to_set_the_system_timebrof_0_to_the_actual_PC_time", resourceCulture);
            }
        }
        
        internal static string Do_you_want_the_group_of_0_sensors_to_be_assigned_in_consecutive_orderbrstarting_with_the_first_selected_channel {
            get {
                return ResourceManager.GetString("Do_you_want_the_group_of_0_sensors_to_be_assigned_in_consecutive_orderbrstarting_with_t" +
                        "he_first_selected_channel", resourceCulture);
            }
        }

        internal static string Do_you_want_to_save_the_module_settings_in_the_file_0 {
            get {
                return ResourceManager.GetString("Do_you_want_to_save_the_module_settings_in_the_file_0", resourceCulture);
            }
        }
        
        internal static string Due_to_a_change_in_the_Network_settings_you_need_to_manually_reconnect_the_module_0X12 {
            get {
                return ResourceManager.GetString(@"Due_to_a_change_in_the_Network_settings_you_need_to_manually_reconnect_the_module_0X12", resourceCulture);
            }
        }
        
        internal static string Edit_drift_compensation_parameters_0 {
            get {
                return ResourceManager.GetString("Edit_drift_compensation_parameters_0", resourceCulture);
            }
        }
        
        internal static string Edit_fieldbus_mode {
            get {
                return ResourceManager.GetString("Edit_fieldbus_mode", resourceCulture);
            }
        }
        
        internal static string Edit_fieldbus_mode_0X12 {
            get {
                return ResourceManager.GetString("Edit_fieldbus_mode_0X12", resourceCulture);
            }
        }
        
        internal static string Edit_fieldbus_mode_of_all_marked_modules {
            get {
                return ResourceManager.GetString("Edit_fieldbus_mode_of_all_marked_modules", resourceCulture);
            }
        }
        
        internal static string Edit_fieldbus_mode_of_module_0_1X12 {
            get {
                return ResourceManager.GetString("Edit_fieldbus_mode_of_module_0_1X12", resourceCulture);
            }
        }
        
        internal static string Edit_overloaddetection_modes {
            get {
                return ResourceManager.GetString("Edit_overloaddetection_modes", resourceCulture);
            }
        }
        
        internal static string Edit_sample_rate_domain {
            get {
                return ResourceManager.GetString("Edit_sample_rate_domain", resourceCulture);
            }
        }
        
        internal static string Edit_sample_rate_domain_0X12 {
            get {
                return ResourceManager.GetString("Edit_sample_rate_domain_0X12", resourceCulture);
            }
        }
        
        internal static string Edit_sample_rate_domain_of_all_marked_modules {
            get {
                return ResourceManager.GetString("Edit_sample_rate_domain_of_all_marked_modules", resourceCulture);
            }
        }
        
        internal static string Edit_sample_rate_domain_of_module_0_1X12 {
            get {
                return ResourceManager.GetString("Edit_sample_rate_domain_of_module_0_1X12", resourceCulture);
            }
        }
        
        internal static string Edit_sample_rate_speed_mode {
            get {
                return ResourceManager.GetString("Edit_sample_rate_speed_mode", resourceCulture);
            }
        }
        
        internal static string Edit_sample_rate_speed_mode_0X12 {
            get {
                return ResourceManager.GetString("Edit_sample_rate_speed_mode_0X12", resourceCulture);
            }
        }
        
        internal static string Edit_sample_rate_speed_mode_of_all_marked_modules {
            get {
                return ResourceManager.GetString("Edit_sample_rate_speed_mode_of_all_marked_modules", resourceCulture);
            }
        }
        
        internal static string Edit_sample_rate_speed_mode_of_module_0_1X12 {
            get {
                return ResourceManager.GetString("Edit_sample_rate_speed_mode_of_module_0_1X12", resourceCulture);
            }
        }
        
        internal static string Edit_the_overloaddetection_modes_of_all_marked_modules {
            get {
                return ResourceManager.GetString("Edit_the_overloaddetection_modes_of_all_marked_modules", resourceCulture);
            }
        }
        
        internal static string Edit_the_overloaddetection_modes_of_module_0_1 {
            get {
                return ResourceManager.GetString("Edit_the_overloaddetection_modes_of_module_0_1", resourceCulture);
            }
        }
        
        internal static string Edit_time_source {
            get {
                return ResourceManager.GetString("Edit_time_source", resourceCulture);
            }
        }
        
        internal static string Edit_time_source_0X12 {
            get {
                return ResourceManager.GetString("Edit_time_source_0X12", resourceCulture);
            }
        }
        
        internal static string Edit_time_source_of_all_marked_modules {
            get {
                return ResourceManager.GetString("Edit_time_source_of_all_marked_modules", resourceCulture);
            }
        }
        
        internal static string Edit_time_source_of_module_0_1X12 {
            get {
                return ResourceManager.GetString("Edit_time_source_of_module_0_1X12", resourceCulture);
            }
        }
        
        internal static string Edit_zero_offset_0 {
            get {
                return ResourceManager.GetString("Edit_zero_offset_0", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string Error_editing_the_network_settings_0br1 {
            get {
                return ResourceManager.GetString("Error_editing_the_network_settings_0br1", resourceCulture);
            }
        }
        
        internal static string Error_exporting_data_0 {
            get {
                return ResourceManager.GetString("Error_exporting_data_0", resourceCulture);
            }
        }
        
        internal static string Error_loading_addins_ {
            get {
                return ResourceManager.GetString("Error_loading_addins_", resourceCulture);
            }
        }
        
        internal static string Error_reading_the_SysLog_settings__0 {
            get {
                return ResourceManager.GetString("Error_reading_the_SysLog_settings__0", resourceCulture);
            }
        }
        
        internal static string Error_setting_the_SysLog_level__0 {
            get {
                return ResourceManager.GetString("Error_setting_the_SysLog_level__0", resourceCulture);
            }
        }
        
        internal static string Error_setting_the_SysLog_server_IP__0 {
            get {
                return ResourceManager.GetString("Error_setting_the_SysLog_server_IP__0", resourceCulture);
            }
        }
        
        internal static string Error_status_0 {
            get {
                return ResourceManager.GetString("Error_status_0", resourceCulture);
            }
        }
        
        internal static string ErrorWarningInfo {
            get {
                return ResourceManager.GetString("ErrorWarningInfo", resourceCulture);
            }
        }
        
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        internal static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        internal static string Export_data {
            get {
                return ResourceManager.GetString("Export_data", resourceCulture);
            }
        }
        
        internal static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        internal static string Help_file_not_found {
            get {
                return ResourceManager.GetString("Help_file_not_found", resourceCulture);
            }
        }
        
        internal static string In_the_top_row_the_mode_can_be_set_for_all_channels_at_once {
            get {
                return ResourceManager.GetString("In_the_top_row_the_mode_can_be_set_for_all_channels_at_once", resourceCulture);
            }
        }
        
        internal static string Loading_addin_0_1 {
            get {
                return ResourceManager.GetString("Loading_addin_0_1", resourceCulture);
            }
        }
        
        internal static string Loading_device_definitions {
            get {
                return ResourceManager.GetString("Loading_device_definitions", resourceCulture);
            }
        }
        
        internal static string Lost_the_connection_to_0_devices {
            get {
                return ResourceManager.GetString("Lost_the_connection_to_0_devices", resourceCulture);
            }
        }
        
        internal static string Marked_modules {
            get {
                return ResourceManager.GetString("Marked_modules", resourceCulture);
            }
        }
        
        internal static string Module_error_status {
            get {
                return ResourceManager.GetString("Module_error_status", resourceCulture);
            }
        }
        
        internal static string Module_parameterization_blocked_by_another_application {
            get {
                return ResourceManager.GetString("Module_parameterization_blocked_by_another_application", resourceCulture);
            }
        }
        
        internal static string Module_settings {
            get {
                return ResourceManager.GetString("Module_settings", resourceCulture);
            }
        }
        
        internal static string Modules_are_parameterizable_again {
            get {
                return ResourceManager.GetString("Modules_are_parameterizable_again", resourceCulture);
            }
        }
        
        internal static string Modules_are_parameterizable_again2 {
            get {
                return ResourceManager.GetString("Modules_are_parameterizable_again2", resourceCulture);
            }
        }
        
        internal static string Network_settings {
            get {
                return ResourceManager.GetString("Network_settings", resourceCulture);
            }
        }
        
        internal static string No_certificates_available {
            get {
                return ResourceManager.GetString("No_certificates_available", resourceCulture);
            }
        }
        
        internal static string No_data_to_write {
            get {
                return ResourceManager.GetString("No_data_to_write", resourceCulture);
            }
        }
        
        internal static string No_Sensor {
            get {
                return ResourceManager.GetString("No_Sensor", resourceCulture);
            }
        }
        
        internal static string No_Signal {
            get {
                return ResourceManager.GetString("No_Signal", resourceCulture);
            }
        }
        
        internal static string No_system_overview_available {
            get {
                return ResourceManager.GetString("No_system_overview_available", resourceCulture);
            }
        }
        
        internal static string NTP_quality {
            get {
                return ResourceManager.GetString("NTP_quality", resourceCulture);
            }
        }
        
        internal static string Only_changed_channel_settings_wil_be_assigned {
            get {
                return ResourceManager.GetString("Only_changed_channel_settings_wil_be_assigned", resourceCulture);
            }
        }
        
        internal static string Overloaddetection_modes {
            get {
                return ResourceManager.GetString("Overloaddetection_modes", resourceCulture);
            }
        }
        
        internal static string Overloaddetection_modes_for_0 {
            get {
                return ResourceManager.GetString("Overloaddetection_modes_for_0", resourceCulture);
            }
        }
        
        internal static string Oversteer {
            get {
                return ResourceManager.GetString("Oversteer", resourceCulture);
            }
        }
        
        internal static string Please_specify_the_new_module_name {
            get {
                return ResourceManager.GetString("Please_specify_the_new_module_name", resourceCulture);
            }
        }
        
        internal static string PTP_quality {
            get {
                return ResourceManager.GetString("PTP_quality", resourceCulture);
            }
        }

        internal static string Reboot {
            get {
                return ResourceManager.GetString("Reboot", resourceCulture);
            }
        }
        
        internal static string Reload_module_settings {
            get {
                return ResourceManager.GetString("Reload_module_settings", resourceCulture);
            }
        }
        
        internal static string Remove_sensor {
            get {
                return ResourceManager.GetString("Remove_sensor", resourceCulture);
            }
        }
        
        internal static string Rename_module {
            get {
                return ResourceManager.GetString("Rename_module", resourceCulture);
            }
        }
        
        internal static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }

        internal static string Reset_docking {
            get {
                return ResourceManager.GetString("Reset_docking", resourceCulture);
            }
        }
        
        internal static string Reset_preferences {
            get {
                return ResourceManager.GetString("Reset_preferences", resourceCulture);
            }
        }

        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        internal static string Saving_device_definition {
            get {
                return ResourceManager.GetString("Saving_device_definition", resourceCulture);
            }
        }
        
        internal static string Scan_for_devices {
            get {
                return ResourceManager.GetString("Scan_for_devices", resourceCulture);
            }
        }
        
        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        internal static string Search_for_signal_name {
            get {
                return ResourceManager.GetString("Search_for_signal_name", resourceCulture);
            }
        }
        
        internal static string Sensor_adaptation_0 {
            get {
                return ResourceManager.GetString("Sensor_adaptation_0", resourceCulture);
            }
        }
        
        internal static string Sensor_database {
            get {
                return ResourceManager.GetString("Sensor_database", resourceCulture);
            }
        }
        
        internal static string Set_CANBus_baudrate {
            get {
                return ResourceManager.GetString("Set_CANBus_baudrate", resourceCulture);
            }
        }
        
        internal static string Set_factory_settings {
            get {
                return ResourceManager.GetString("Set_factory_settings", resourceCulture);
            }
        }
        
        internal static string Set_factory_settings_of_module_0 {
            get {
                return ResourceManager.GetString("Set_factory_settings_of_module_0", resourceCulture);
            }
        }

        internal static string Set_system_time {
            get {
                return ResourceManager.GetString("Set_system_time", resourceCulture);
            }
        }

        internal static string Setting_parameters {
            get {
                return ResourceManager.GetString("Setting_parameters", resourceCulture);
            }
        }

        internal static string Show_calibration_certificate {
            get {
                return ResourceManager.GetString("Show_calibration_certificate", resourceCulture);
            }
        }

        internal static string Show_device_parameters {
            get {
                return ResourceManager.GetString("Show_device_parameters", resourceCulture);
            }
        }

        internal static string Show_error_status {
            get {
                return ResourceManager.GetString("Show_error_status", resourceCulture);
            }
        }

        internal static string Show_system_overview {
            get {
                return ResourceManager.GetString("Show_system_overview", resourceCulture);
            }
        }
        
        internal static string Signal_adaptation_0 {
            get {
                return ResourceManager.GetString("Signal_adaptation_0", resourceCulture);
            }
        }
        
        internal static string System_overview {
            get {
                return ResourceManager.GetString("System_overview", resourceCulture);
            }
        }
        
        internal static string The_application_will_be_restarted_automatically {
            get {
                return ResourceManager.GetString("The_application_will_be_restarted_automatically", resourceCulture);
            }
        }
        
        internal static string The_file_is_write_protectednDo_you_want_to_overwrite_it {
            get {
                return ResourceManager.GetString(@"The_file_is_write_protectednDo_you_want_to_overwrite_it", resourceCulture);
            }
        }
        
        internal static string The_given_IP_address_is_not_validbr0 {
            get {
                return ResourceManager.GetString("The_given_IP_address_is_not_validbr0", resourceCulture);
            }
        }
        
        internal static string The_LEDs_of_module_0_are_now_blinking_orange {
            get {
                return ResourceManager.GetString("The_LEDs_of_module_0_are_now_blinking_orange", resourceCulture);
            }
        }
        
        internal static string The_module_0X12_does_not_support_a_fieldbus_mode_setting {
            get {
                return ResourceManager.GetString(@"The_module_0X12_does_not_support_a_fieldbus_mode_setting", resourceCulture);
            }
        }
        
        internal static string The_module_0X12_does_not_support_a_sample_rate_domain_setting {
            get {
                return ResourceManager.GetString(@"The_module_0X12_does_not_support_a_sample_rate_domain_setting", resourceCulture);
            }
        }
        
        internal static string The_module_0X12_does_not_support_a_sample_rate_speed_mode_setting {
            get {
                return ResourceManager.GetString(@"The_module_0X12_does_not_support_a_sample_rate_speed_mode_setting", resourceCulture);
            }
        }
        
        internal static string The_ribbon_has_been_minimized_by_a_double_click {
            get {
                return ResourceManager.GetString("The_ribbon_has_been_minimized_by_a_double_click", resourceCulture);
            }
        }
        
        internal static string The_version_of_the_TEDS_DLL_is_too_old {
            get {
                return ResourceManager.GetString("The_version_of_the_TEDS_DLL_is_too_old", resourceCulture);
            }
        }
        
        internal static string There_are_double_signal_names_available {
            get {
                return ResourceManager.GetString("There_are_double_signal_names_available", resourceCulture);
            }
        }
        
        internal static string There_are_no_errors {
            get {
                return ResourceManager.GetString("There_are_no_errors", resourceCulture);
            }
        }
        
        internal static string There_is_at_least_one_module_whose_fieldbus_mode_can_not_be_changedbrbrDo_you_want_to_proceed {
            get {
                return ResourceManager.GetString("There_is_at_least_one_module_whose_fieldbus_mode_can_not_be_changedbrbrDo_you_want_to_pr" +
                        "oceed", resourceCulture);
            }
        }
        
        internal static string There_is_at_least_one_module_whose_sample_rate_domain_can_not_be_changedbrbrDo_you_want_to_proceed {
            get {
                return ResourceManager.GetString("There_is_at_least_one_module_whose_sample_rate_domain_can_not_be_changedbrbrDo_you_want_" +
                        "to_proceed", resourceCulture);
            }
        }
        
        internal static string There_is_no_row_selected {
            get {
                return ResourceManager.GetString("There_is_no_row_selected", resourceCulture);
            }
        }
        
        internal static string Unable_to_read_the_module_error_status {
            get {
                return ResourceManager.GetString("Unable_to_read_the_module_error_status", resourceCulture);
            }
        }
        
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        internal static string View_settings {
            get {
                return ResourceManager.GetString("View_settings", resourceCulture);
            }
        }
        
        internal static string devices_xml_gzip {
            get {
                return ResourceManager.GetString("devices_xml_gzip", resourceCulture);
            }
        }
        
        internal static string _0_1_2_xml_gzip {
            get {
                return ResourceManager.GetString("_0_1_2_xml_gzip", resourceCulture);
            }
        }
        
        internal static string The_files_will_be_created_in_the_format_ModuleType_DeviceID_TimestampxxmlgzipThey_can_be_imported_and_transferred_from_one_QuantumX_System_to_another {
            get {
                return ResourceManager.GetString("The_files_will_be_created_in_the_format_ModuleType_DeviceID_TimestampxxmlgzipThey_can_be_imported_and_transferred_from_one_QuantumX_System_to_another", resourceCulture);
            }
        }
        
        internal static string The_files_will_be_created_in_the_format_ModuleType_DeviceID_Timestampxxmlgzip2rThey_can_be_imported_and_transferred_from_one_QuantumX_System_to_another {
            get {
                return ResourceManager.GetString("The_files_will_be_created_in_the_format_ModuleType_DeviceID_Timestampxxmlgzip2rThey_can_be_imported_and_transferred_from_one_QuantumX_System_to_another", resourceCulture);
            }
        }
        
        internal static string Module_configuration {
            get {
                return ResourceManager.GetString("Module_configuration", resourceCulture);
            }
        }
        
        internal static string Include_channel_titles_and_comments_in_the_export_file {
            get {
                return ResourceManager.GetString("Include_channel_titles_and_comments_in_the_export_file", resourceCulture);
            }
        }
        
        internal static string Exports_the_complete_module_configuration_of_device_0_1_for_backup_in_xml_format2rWhen_manually_editing_the_file_be_sure_to_keep_its_byte_order_mark {
            get {
                return ResourceManager.GetString("Exports_the_complete_module_configuration_of_device_0_1_for_backup_in_xml_format2rWhen_manually_editing_the_file_be_sure_to_keep_its_byte_order_mark", resourceCulture);
            }
        }
        
        internal static string Exports_the_complete_module_configuration_of_all_devices_for_backup_in_xml_format2rWhen_manually_editing_the_files_be_sure_to_keep_their_byte_order_mark {
            get {
                return ResourceManager.GetString("Exports_the_complete_module_configuration_of_all_devices_for_backup_in_xml_format2rWhen_manually_editing_the_files_be_sure_to_keep_their_byte_order_mark", resourceCulture);
            }
        }
        
        internal static string Exporting_configuration_of_module_0 {
            get {
                return ResourceManager.GetString("Exporting_configuration_of_module_0", resourceCulture);
            }
        }
        
        internal static string Export_configuration_of_device_0 {
            get {
                return ResourceManager.GetString("Export_configuration_of_device_0", resourceCulture);
            }
        }
        
        internal static string Export_configuration_of_all_devices {
            get {
                return ResourceManager.GetString("Export_configuration_of_all_devices", resourceCulture);
            }
        }
        
        internal static string Export_configuration {
            get {
                return ResourceManager.GetString("Export_configuration", resourceCulture);
            }
        }
        
        internal static string All_Files {
            get {
                return ResourceManager.GetString("All_Files", resourceCulture);
            }
        }
    }
}
