using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace SELDAVIK.XUpdater.XAPI
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[DebuggerNonUserCode]
	internal class clQXFrameworkUtilites_Resource
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal clQXFrameworkUtilites_Resource()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("SELDAVIK.XUpdater.XAPI.clQXFrameworkUtilites.Resource", typeof(clQXFrameworkUtilites_Resource).Assembly);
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

		internal static string _0__Parameter_must_not_be_0
		{
			get { return ResourceManager.GetString("_0__Parameter_must_not_be_0", resourceCulture); }
		}

		internal static string _0__Parameter_must_not_be_null_or_empty
		{
			get { return ResourceManager.GetString("_0__Parameter_must_not_be_null_or_empty", resourceCulture); }
		}
	}
}
