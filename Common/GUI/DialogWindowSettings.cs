using System;
using System.Configuration;
using System.Linq;
using System.Reflection;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// Where the dialogs derived from frmDialogTemplate keep their window size, location and state:
	/// keys "&lt;dialog name&gt;_Size", "_Location" and "_WindowState" of the running program's own
	/// settings (Store: by default Properties.Settings.Default of the entry assembly; a host can set
	/// another). A program defines the keys of the dialogs it wants remembered; as in any settings
	/// class a key it doesn't define throws, and the template then leaves that part of the window as
	/// it is. The template reaches it as Settings.Default[key].
	/// </summary>
	public sealed class DialogWindowSettings
	{
		private static readonly DialogWindowSettings s_Default = new DialogWindowSettings();
		private static SettingsBase s_Store;
		private static bool s_IsStoreSearched;

		public static DialogWindowSettings Default
		{
			get { return s_Default; }
		}

		public static SettingsBase Store
		{
			get
			{
				if (s_Store == null && !s_IsStoreSearched)
				{
					s_IsStoreSearched = true;
					s_Store = FindProgramSettings(Assembly.GetEntryAssembly());
				}
				return s_Store;
			}
			set
			{
				s_Store = value;
				s_IsStoreSearched = true;
			}
		}

		public object this[string propertyName]
		{
			get { return GetStore(propertyName)[propertyName]; }
			set { GetStore(propertyName)[propertyName] = value; }
		}

		private static SettingsBase GetStore(string propertyName)
		{
			SettingsBase store = Store;
			if (store == null)
				throw new SettingsPropertyNotFoundException(propertyName);
			return store;
		}

		/// <summary>
		/// Default instance of the assembly's settings class (derived from ApplicationSettingsBase,
		/// with a static Default; "*.Properties.Settings" first).
		/// </summary>
		public static SettingsBase FindProgramSettings(Assembly assembly)
		{
			if (assembly == null)
				return null;
			Type[] types;
			try
			{
				types = assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				types = ex.Types.Where(t => t != null).ToArray();
			}
			foreach (Type type in types.Where(t => typeof(ApplicationSettingsBase).IsAssignableFrom(t))
										.OrderBy(t => t.FullName.EndsWith(".Properties.Settings") ? 0 : 1))
			{
				PropertyInfo pi = type.GetProperty("Default", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
				SettingsBase settings = pi?.GetValue(null, null) as SettingsBase;
				if (settings != null)
					return settings;
			}
			return null;
		}
	}
}
