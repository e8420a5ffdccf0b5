using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace SELDAVIK.XUpdater.GUI
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[DebuggerNonUserCode]
	internal class frmFlash_Resources
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal frmFlash_Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("SELDAVIK.XUpdater.GUI.frmFlash.Resources", typeof(frmFlash_Resources).Assembly);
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

		internal static string Processing_0_Module
		{
			get { return ResourceManager.GetString("Processing_0_Module", resourceCulture); }
		}

		internal static string Wait_for_0
		{
			get { return ResourceManager.GetString("Wait_for_0", resourceCulture); }
		}
	}
}
