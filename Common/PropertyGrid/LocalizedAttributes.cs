using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// Looks up the texts of the property grids by key ("clOptions.FirmwarePath.DisplayName"): in
	/// the given resource class (a generated Resources class with a static ResourceManager), or,
	/// without one, in ResourceManager: by default the program's "*.Properties.Resources". A key
	/// that is not found is shown as it is.
	/// </summary>
	public static class Info
	{
		private static ResourceManager s_ResourceManager;
		private static bool s_IsSearched;

		/// <summary>Resources of the keys that name no resource class.</summary>
		public static ResourceManager ResourceManager
		{
			get
			{
				if (s_ResourceManager == null && !s_IsSearched)
				{
					s_IsSearched = true;
					s_ResourceManager = FindPropertiesResources(Assembly.GetEntryAssembly());
				}
				return s_ResourceManager;
			}
			set
			{
				s_ResourceManager = value;
				s_IsSearched = true;
			}
		}

		public static string GetLocalizedString(string key)
		{
			return GetLocalizedString(key, null);
		}

		public static string GetLocalizedString(string key, Type resourceType)
		{
			if (string.IsNullOrEmpty(key))
				return key;
			ResourceManager rm = resourceType != null ? GetResourceManager(resourceType) : ResourceManager;
			string text = null;
			try
			{
				text = rm?.GetString(key);
			}
			catch (MissingManifestResourceException) { }
			return text ?? key;
		}

		/// <summary>
		/// The static ResourceManager property of a generated resource class.
		/// </summary>
		public static ResourceManager GetResourceManager(Type resourceType)
		{
			PropertyInfo pi = resourceType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			return pi?.GetValue(null, null) as ResourceManager;
		}

		private static ResourceManager FindPropertiesResources(Assembly assembly)
		{
			string name = assembly?.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(".Properties.Resources.resources"));
			return name == null ? null : new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly);
		}
	}

	/// <summary>
	/// Display name of a property or enum member, looked up by key (see Info).
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		private readonly string m_Key;
		private readonly Type m_ResourceType;

		public LocalizedDisplayNameAttribute(string key) : this(key, null)
		{
		}

		public LocalizedDisplayNameAttribute(string key, Type resourceType) : base(key)
		{
			m_Key = key;
			m_ResourceType = resourceType;
		}

		public string Key
		{
			get { return m_Key; }
		}

		public override string DisplayName
		{
			get { return Info.GetLocalizedString(m_Key, m_ResourceType); }
		}
	}

	/// <summary>
	/// Description of a property, looked up by key (see Info).
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private readonly string m_Key;
		private readonly Type m_ResourceType;

		public LocalizedDescriptionAttribute(string key) : this(key, null)
		{
		}

		public LocalizedDescriptionAttribute(string key, Type resourceType) : base(key)
		{
			m_Key = key;
			m_ResourceType = resourceType;
		}

		public override string Description
		{
			get { return Info.GetLocalizedString(m_Key, m_ResourceType); }
		}
	}

	/// <summary>
	/// Category of a property, looked up by key (see Info).
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public class LocalizedCategoryAttribute : CategoryAttribute
	{
		private readonly Type m_ResourceType;

		public LocalizedCategoryAttribute(string key) : this(key, null)
		{
		}

		public LocalizedCategoryAttribute(string key, Type resourceType) : base(key)
		{
			m_ResourceType = resourceType;
		}

		protected override string GetLocalizedString(string value)
		{
			return Info.GetLocalizedString(value, m_ResourceType);
		}
	}

	/// <summary>
	/// Place of a property in the lists of SELDAVIKExpandableObjectConverter (ascending; properties
	/// without one come after, by display name).
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class SELDAVIKPropertyOrderAttribute : Attribute
	{
		private readonly int m_Order;

		public SELDAVIKPropertyOrderAttribute(int order)
		{
			m_Order = order;
		}

		public int Order
		{
			get { return m_Order; }
		}
	}
}
