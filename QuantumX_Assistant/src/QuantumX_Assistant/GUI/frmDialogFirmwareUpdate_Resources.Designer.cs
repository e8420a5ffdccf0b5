namespace SELDAVIK.QuantumX_Assistant.GUI
{
    using System.ComponentModel;
    using System.Diagnostics;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0"), DebuggerNonUserCode]
    internal class frmDialogFirmwareUpdate_Resources
    {
        private static System.Globalization.CultureInfo resourceCulture;
        private static System.Resources.ResourceManager resourceMan;

        internal frmDialogFirmwareUpdate_Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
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

        internal static string checking_firmware =>
            ResourceManager.GetString("checking_firmware", resourceCulture);

        internal static string Disabled_because_the_firmware_already_contains_the_package_version =>
            ResourceManager.GetString("Disabled_because_the_firmware_already_contains_the_package_version", resourceCulture);

        internal static string Load_firmware =>
            ResourceManager.GetString("Load_firmware", resourceCulture);

        internal static string Module_is_no_longer_available_in_scan =>
            ResourceManager.GetString("Module_is_no_longer_available_in_scan", resourceCulture);

        internal static string There_are_no_updatable_modules_selected =>
            ResourceManager.GetString("There_are_no_updatable_modules_selected", resourceCulture);

        internal static string This__module_is_only_displayed_because_it_has_submodules_which_are_connected =>
            ResourceManager.GetString("This__module_is_only_displayed_because_it_has_submodules_which_are_connected", resourceCulture);

        internal static string This_module_is_in_an_error_condition =>
            ResourceManager.GetString("This_module_is_in_an_error_condition", resourceCulture);

        internal static string Update =>
            ResourceManager.GetString("Update", resourceCulture);

        internal static string Update_confirmation_statement =>
            ResourceManager.GetString("Update_confirmation_statement", resourceCulture);

        internal static string Updates_finished_OK =>
            ResourceManager.GetString("Updates_finished_OK", resourceCulture);

        internal static string Updates_finished_with_0_errors =>
            ResourceManager.GetString("Updates_finished_with_0_errors", resourceCulture);

        internal static string Updates_finished_with_1_error =>
            ResourceManager.GetString("Updates_finished_with_1_error", resourceCulture);

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.frmDialogFirmwareUpdate.Resources", typeof(frmDialogFirmwareUpdate_Resources).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
