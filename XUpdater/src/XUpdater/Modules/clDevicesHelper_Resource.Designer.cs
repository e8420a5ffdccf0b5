using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace SELDAVIK.XUpdater.Modules
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[DebuggerNonUserCode]
	internal class clDevicesHelper_Resource
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal clDevicesHelper_Resource()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("SELDAVIK.XUpdater.Modules.clDevicesHelper.Resource", typeof(clDevicesHelper_Resource).Assembly);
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

		internal static string _0_devices_connected
		{
			get { return ResourceManager.GetString("_0_devices_connected", resourceCulture); }
		}

		internal static string Connect
		{
			get { return ResourceManager.GetString("Connect", resourceCulture); }
		}

		internal static string Connecting_0_
		{
			get { return ResourceManager.GetString("Connecting_0_", resourceCulture); }
		}

		internal static string Disconnecting_0_
		{
			get { return ResourceManager.GetString("Disconnecting_0_", resourceCulture); }
		}

		internal static string No_device_found
		{
			get { return ResourceManager.GetString("No_device_found", resourceCulture); }
		}

		internal static string No_devices_connected
		{
			get { return ResourceManager.GetString("No_devices_connected", resourceCulture); }
		}

		internal static string Not_connected
		{
			get { return ResourceManager.GetString("Not_connected", resourceCulture); }
		}

		internal static string Not_connected_no_device_found
		{
			get { return ResourceManager.GetString("Not_connected_no_device_found", resourceCulture); }
		}

		internal static string Scan_for_modules
		{
			get { return ResourceManager.GetString("Scan_for_modules", resourceCulture); }
		}
	}
}
