namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls {
  /// <summary>
  ///   A strongly-typed resource class, for looking up localized strings, etc.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  internal class ctlGraphContainer_Resources {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;

    internal ctlGraphContainer_Resources() {
    }
    
    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
      get {
        if (object.ReferenceEquals(resourceMan, null)) {
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.UserControls.ctlGraphContainer.Resources", typeof(ctlGraphContainer_Resources).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }
    
    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture {
      get {
        return resourceCulture;
      }
      set {
        resourceCulture = value;
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to 1/0ms Ethernet packetrate.
    /// </summary>
    internal static string _1__0ms_Ethernet_packetrate {
      get {
        return ResourceManager.GetString("_1__0ms_Ethernet_packetrate", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Choose all signals for the first layer.
    /// </summary>
    internal static string Choose_all_signals_for_the_first_layer {
      get {
        return ResourceManager.GetString("Choose_all_signals_for_the_first_layer", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Choose all signals for the second layer.
    /// </summary>
    internal static string Choose_all_signals_for_the_second_layer {
      get {
        return ResourceManager.GetString("Choose_all_signals_for_the_second_layer", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Choose all signals for the third layer.
    /// </summary>
    internal static string Choose_all_signals_for_the_third_layer {
      get {
        return ResourceManager.GetString("Choose_all_signals_for_the_third_layer", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Choose the signals for the first layer.
    /// </summary>
    internal static string Choose_the_signals_for_the_first_layer {
      get {
        return ResourceManager.GetString("Choose_the_signals_for_the_first_layer", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Choose the signals for the second layer.
    /// </summary>
    internal static string Choose_the_signals_for_the_second_layer {
      get {
        return ResourceManager.GetString("Choose_the_signals_for_the_second_layer", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Choose the signals for the third layer.
    /// </summary>
    internal static string Choose_the_signals_for_the_third_layer {
      get {
        return ResourceManager.GetString("Choose_the_signals_for_the_third_layer", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Custom Colors.
    /// </summary>
    internal static string Custom_Colors {
      get {
        return ResourceManager.GetString("Custom_Colors", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Do you really want to reset the curve colors to default.
    /// </summary>
    internal static string Do_you_really_want_to_reset_the_curve_colors_to_default {
      get {
        return ResourceManager.GetString("Do_you_really_want_to_reset_the_curve_colors_to_default", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Enter the new title text.
    /// </summary>
    internal static string Enter_the_new_title_text {
      get {
        return ResourceManager.GetString("Enter_the_new_title_text", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Ethernet packetrate.
    /// </summary>
    internal static string Ethernet_packetrate {
      get {
        return ResourceManager.GetString("Ethernet_packetrate", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to More values than curves received.
    /// </summary>
    internal static string GetDaqValues__More_values_than_curves_received {
      get {
        return ResourceManager.GetString("GetDaqValues__More_values_than_curves_received", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Layer 1 (left).
    /// </summary>
    internal static string Layer_1_left {
      get {
        return ResourceManager.GetString("Layer_1_left", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Layer 1 (right).
    /// </summary>
    internal static string Layer_1_right {
      get {
        return ResourceManager.GetString("Layer_1_right", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Layer 2 (left).
    /// </summary>
    internal static string Layer_2_left {
      get {
        return ResourceManager.GetString("Layer_2_left", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Layer 2 (right).
    /// </summary>
    internal static string Layer_2_right {
      get {
        return ResourceManager.GetString("Layer_2_right", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Layer 3 (left).
    /// </summary>
    internal static string Layer_3_left {
      get {
        return ResourceManager.GetString("Layer_3_left", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Layer 3 (right).
    /// </summary>
    internal static string Layer_3_right {
      get {
        return ResourceManager.GetString("Layer_3_right", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Right.
    /// </summary>
    internal static string LegendPosition_right {
      get {
        return ResourceManager.GetString("LegendPosition_right", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Top.
    /// </summary>
    internal static string LegendPosition_top {
      get {
        return ResourceManager.GetString("LegendPosition_top", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Please enter a positive number.
    /// </summary>
    internal static string Please_enter_a_positive_number {
      get {
        return ResourceManager.GetString("Please_enter_a_positive_number", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Please specify the Ethernet- packetrate in ms.
    /// </summary>
    internal static string Please_specify_the_Ethernet_packetrate_in_ms {
      get {
        return ResourceManager.GetString("Please_specify_the_Ethernet_packetrate_in_ms", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Click into the graph to change settings or drag and drop modules, channels or sensors from the &apos;Modules&apos; / &apos;Sensors&apos; tab onto the graph.
    /// </summary>
    internal static string QXAssistant_Plots_click_to_edit {
      get {
        return ResourceManager.GetString("QXAssistant_Plots_click_to_edit", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Reset.
    /// </summary>
    internal static string Reset {
      get {
        return ResourceManager.GetString("Reset", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Save.
    /// </summary>
    internal static string Save {
      get {
        return ResourceManager.GetString("Save", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Select the curve color &lt;br&gt; Right click for a menu.
    /// </summary>
    internal static string Select_the_curve_color_brRight_click_for_a_menu {
      get {
        return ResourceManager.GetString("Select_the_curve_color_brRight_click_for_a_menu", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Select the signal to be used for the x-axis.
    /// </summary>
    internal static string Select_the_signal_to_be_used_for_the_xaxis {
      get {
        return ResourceManager.GetString("Select_the_signal_to_be_used_for_the_xaxis", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Select the signals for the right axis.
    /// </summary>
    internal static string Select_the_signals_for_the_right_axis {
      get {
        return ResourceManager.GetString("Select_the_signals_for_the_right_axis", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Select the trigger signal.
    /// </summary>
    internal static string Select_the_trigger_signal {
      get {
        return ResourceManager.GetString("Select_the_trigger_signal", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Select this to use the time axis.
    /// </summary>
    internal static string Select_this_to_use_the_time_axis {
      get {
        return ResourceManager.GetString("Select_this_to_use_the_time_axis", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Start measurement.
    /// </summary>
    internal static string Start_measurement {
      get {
        return ResourceManager.GetString("Start_measurement", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to The chosen extension {0} is not supported &lt;br&gt; Please try another one.
    /// </summary>
    internal static string The_chosen_extension_0_is_not_supportedbrPlease_try_another_one {
      get {
        return ResourceManager.GetString("The_chosen_extension_0_is_not_supportedbrPlease_try_another_one", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to The file is write-protected! &lt;br&gt; Do you want to overwrite it?.
    /// </summary>
    internal static string The_file_is_write_protectedbrDo_you_want_to_overwrite_it {
      get {
        return ResourceManager.GetString("The_file_is_write_protectedbrDo_you_want_to_overwrite_it", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to The modules loaded contain a mix of firmware versions that might break the synchronization.
    /// </summary>
    internal static string The_modules_loaded_contain_a_mix_of_firmware_versions_that_might_break_the_synchronization {
      get {
        return ResourceManager.GetString("The_modules_loaded_contain_a_mix_of_firmware_versions_that_might_break_the_synchr" +
                "onization", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to The selected curves must be of the same kind in Y/X-mode.
    /// </summary>
    internal static string The_selected_curves_must_be_of_the_same_kind_in_yx_mode {
      get {
        return ResourceManager.GetString("The_selected_curves_must_be_of_the_same_kind_in_yx_mode", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to The selected curves must not have 
    ///different sample rates in Y/X-mode.
    /// </summary>
    internal static string The_selected_curves_must_not_havebrdifferent_sample_rates_in_yx_mode {
      get {
        return ResourceManager.GetString("The_selected_curves_must_not_havebrdifferent_sample_rates_in_yx_mode", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to The selected signals and time window result in too many values to be displayed.
    /// </summary>
    internal static string The_selected_signals_and_time_window_result_in_too_many_values_to_be_displayed {
      get {
        return ResourceManager.GetString("The_selected_signals_and_time_window_result_in_too_many_values_to_be_displayed", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to The systems decimal format differs from the program settings, 
    ///so that the wrong decimal format may be written for other applications. &lt;br&gt;
    ///Do you want to use the system format?.
    /// </summary>
    internal static string The_systems_decimal_format_differs_from_the_program_settingsbrso_that_the_wrong_decimal_format_may_be_written_for_other_applicationsbrDo_you_want_to_use_the_system_format {
      get {
        return ResourceManager.GetString("The_systems_decimal_format_differs_from_the_program_settingsbrso_that_the_wrong_" +
                "decimal_format_may_be_written_for_other_applicationsbrDo_you_want_to_use_the_syst" +
                "em_format", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Time in seconds.
    /// </summary>
    internal static string Time_in_seconds {
      get {
        return ResourceManager.GetString("Time_in_seconds", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Triggered.
    /// </summary>
    internal static string Triggered {
      get {
        return ResourceManager.GetString("Triggered", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Triggered - waiting for data.
    /// </summary>
    internal static string Triggered_waiting_for_data {
      get {
        return ResourceManager.GetString("Triggered_waiting_for_data", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Triggering is active but no curve is selected.
    /// </summary>
    internal static string Triggering_is_active_but_no_curve_is_selected {
      get {
        return ResourceManager.GetString("Triggering_is_active_but_no_curve_is_selected", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Unable to deserialize the trigger settings.
    /// </summary>
    internal static string Unable_to_deserialize_the_trigger_settings_ {
      get {
        return ResourceManager.GetString("Unable_to_deserialize_the_trigger_settings_", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Unable to serialize the trigger settings.
    /// </summary>
    internal static string Unable_to_serialize_the_trigger_settings_ {
      get {
        return ResourceManager.GetString("Unable_to_serialize_the_trigger_settings_", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Waiting for trigger.
    /// </summary>
    internal static string Waiting_for_trigger {
      get {
        return ResourceManager.GetString("Waiting_for_trigger", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to X-axis.
    /// </summary>
    internal static string X_axis {
      get {
        return ResourceManager.GetString("X_axis", resourceCulture);
      }
    }
  }
}
