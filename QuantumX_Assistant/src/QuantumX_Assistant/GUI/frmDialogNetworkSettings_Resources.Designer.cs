using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	internal class frmDialogNetworkSettings_Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal frmDialogNetworkSettings_Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.frmDialogNetworkSettings.Resources", typeof(frmDialogNetworkSettings_Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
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

		internal static string Adapter_name => ResourceManager.GetString("Adapter_name", resourceCulture);

		internal static string Due_to_the_new_DHCP_setting_it_might_take_some_time_bruntil_the_new_IP_address_is_obtained_by_the_module => ResourceManager.GetString("Due_to_the_new_DHCP_setting_it_might_take_some_time_bruntil_the_new_IP_address_is_obtained_by_the_module", resourceCulture);

		internal static string Network_settings => ResourceManager.GetString("Network_settings", resourceCulture);

		internal static string Not_available => ResourceManager.GetString("Not_available", resourceCulture);

		internal static string Preparing_for_restart => ResourceManager.GetString("Preparing_for_restart", resourceCulture);

		internal static string The_adapter_position_could_not_be_identifiedbrAssuming_backplane_side_adapter_for_now => ResourceManager.GetString("The_adapter_position_could_not_be_identifiedbrAssuming_backplane_side_adapter_for_now", resourceCulture);

		internal static string The_entered_gateway_address_is_not_valid => ResourceManager.GetString("The_entered_gateway_address_is_not_valid", resourceCulture);

		internal static string The_entered_IP_address_is_not_valid => ResourceManager.GetString("The_entered_IP_address_is_not_valid", resourceCulture);

		internal static string The_entered_IP_address_must_differ_from_the_computer_settings_below => ResourceManager.GetString("The_entered_IP_address_must_differ_from_the_computer_settings_below", resourceCulture);

		internal static string The_entered_IP_address_must_not_start_with_169254_reserved_for_APIPA => ResourceManager.GetString("The_entered_IP_address_must_not_start_with_169254_reserved_for_APIPA", resourceCulture);

		internal static string The_entered_IP_address_must_not_start_with_24_or_25_reserved_for_IPoverFireWire => ResourceManager.GetString("The_entered_IP_address_must_not_start_with_24_or_25_reserved_for_IPoverFireWire", resourceCulture);

		internal static string The_entered_IP_addresses_must_be_in_different_subnets => ResourceManager.GetString("The_entered_IP_addresses_must_be_in_different_subnets", resourceCulture);

		internal static string The_entered_IP_addresses_must_differ_front_and_rear => ResourceManager.GetString("The_entered_IP_addresses_must_differ_front_and_rear", resourceCulture);

		internal static string The_entered_subnet_mask_is_not_valid => ResourceManager.GetString("The_entered_subnet_mask_is_not_valid", resourceCulture);

		internal static string The_new_settings_take_effect_after_a_restart_of_the_modulebrbrDo_you_want_to_restart_the_module_now => ResourceManager.GetString("The_new_settings_take_effect_after_a_restart_of_the_modulebrbrDo_you_want_to_restart_the_module_now", resourceCulture);
	}
}
