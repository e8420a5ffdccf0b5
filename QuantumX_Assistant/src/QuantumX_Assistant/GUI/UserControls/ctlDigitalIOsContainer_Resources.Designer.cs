namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode()]
    internal class ctlDigitalIOsContainer_Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ctlDigitalIOsContainer_Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.UserControls.ctlDigitalIOsContainer.Resources", typeof(ctlDigitalIOsContainer_Resources).Assembly);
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

        internal static string Digital_IO_pin_settings_0 {
            get {
                return ResourceManager.GetString("Digital_IO_pin_settings_0", resourceCulture);
            }
        }

        internal static string Do_you_really_want_to_paste_all_0_names_from_the_clipboardbrto_the_channels_succeeding_the_active_cellbrbrLocked_cells_will_be_skipped {
            get {
                return ResourceManager.GetString("Do_you_really_want_to_paste_all_0_names_from_the_clipboardbrto_the_channels_succeeding_the_active_cellbrbrLocked_cells_will_be_skipped", resourceCulture);
            }
        }

        internal static string Drop {
            get {
                return ResourceManager.GetString("Drop", resourceCulture);
            }
        }

        internal static string Edit_the_settings_of_0 {
            get {
                return ResourceManager.GetString("Edit_the_settings_of_0", resourceCulture);
            }
        }

        internal static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }

        internal static string Pin_information {
            get {
                return ResourceManager.GetString("Pin_information", resourceCulture);
            }
        }

        internal static string Set_pin_type {
            get {
                return ResourceManager.GetString("Set_pin_type", resourceCulture);
            }
        }

        internal static string Set_signal_reference {
            get {
                return ResourceManager.GetString("Set_signal_reference", resourceCulture);
            }
        }

        internal static string Show_pin_details {
            get {
                return ResourceManager.GetString("Show_pin_details", resourceCulture);
            }
        }

        internal static string Sources {
            get {
                return ResourceManager.GetString("Sources", resourceCulture);
            }
        }

        internal static string The_signal_reference_is_not_set_for_isochronous_data_transfer {
            get {
                return ResourceManager.GetString("The_signal_reference_is_not_set_for_isochronous_data_transfer", resourceCulture);
            }
        }

        internal static string Unable_to_set_the_signal_reference_source_object_not_found {
            get {
                return ResourceManager.GetString("Unable_to_set_the_signal_reference_source_object_not_found", resourceCulture);
            }
        }
    }
}
