using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// Texts of the shared library (Properties/Resources.resx, manifest name
	/// SELDAVIK.Properties.Resources). The same resource set also holds the button texts of
	/// eMsgBoxButtons ("eMsgBoxButtons_YesNo" = "&amp;Yes;&amp;No"), which SELDAVIKEnumTypeConverter
	/// finds by its ".Properties.Resources" name.
	/// </summary>
	internal static class Common_Resources
	{
		private static ResourceManager m_ResourceManager;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (m_ResourceManager == null)
					m_ResourceManager = new ResourceManager("SELDAVIK.Properties.Resources", typeof(Common_Resources).Assembly);
				return m_ResourceManager;
			}
		}

		internal static CultureInfo Culture { get; set; }

		internal static string There_are_only_the_following_patterns_allowed
		{
			get { return ResourceManager.GetString("There_are_only_the_following_patterns_allowed", Culture); }
		}

		internal static string frmAbout_Version
		{
			get { return ResourceManager.GetString("frmAbout_Version", Culture); }
		}

		internal static string frmAbout_Close
		{
			get { return ResourceManager.GetString("frmAbout_Close", Culture); }
		}

		private static Bitmap s_Question2;

		/// <summary>Image of frmDialogTemplate's help button (16 x 16 question mark).</summary>
		internal static Bitmap Question2
		{
			get
			{
				if (s_Question2 == null)
					s_Question2 = new Bitmap(SystemIcons.Question.ToBitmap(), new Size(16, 16));
				return s_Question2;
			}
		}

		internal static string Yes { get { return ResourceManager.GetString("Yes", Culture); } }
		internal static string No { get { return ResourceManager.GetString("No", Culture); } }
		internal static string On { get { return ResourceManager.GetString("On", Culture); } }
		internal static string Off { get { return ResourceManager.GetString("Off", Culture); } }
	}
}
