using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace SELDAVIK.XUpdater.GUI
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[DebuggerNonUserCode]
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
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("SELDAVIK.XUpdater.GUI.frmDialogNetworkSettings.Resources", typeof(frmDialogNetworkSettings_Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string Adapter_name
		{
			get { return ResourceManager.GetString("Adapter_name", resourceCulture); }
		}

		internal static string Error
		{
			get { return ResourceManager.GetString("Error", resourceCulture); }
		}

		internal static string Network_settings
		{
			get { return ResourceManager.GetString("Network_settings", resourceCulture); }
		}

		internal static string Preparing_for_restart
		{
			get { return ResourceManager.GetString("Preparing_for_restart", resourceCulture); }
		}

		internal static string The_entered_IP_address_is_not_valid
		{
			get { return ResourceManager.GetString("The_entered_IP_address_is_not_valid", resourceCulture); }
		}

		internal static string The_entered_IP_addresses_must_differ_front_and_rear
		{
			get { return ResourceManager.GetString("The_entered_IP_addresses_must_differ_front_and_rear", resourceCulture); }
		}

		internal static string The_entered_gateway_address_is_not_valid
		{
			get { return ResourceManager.GetString("The_entered_gateway_address_is_not_valid", resourceCulture); }
		}

		internal static string The_entered_subnet_mask_is_not_valid
		{
			get { return ResourceManager.GetString("The_entered_subnet_mask_is_not_valid", resourceCulture); }
		}

		internal static string The_new_settings_take_effect_after_a_restart_of_the_modulebrbrDo_you_want_to_restart_the_module_now
		{
			get { return ResourceManager.GetString("The_new_settings_take_effect_after_a_restart_of_the_modulebrbrDo_you_want_to_restart_the_module_now", resourceCulture); }
		}
	}
}
