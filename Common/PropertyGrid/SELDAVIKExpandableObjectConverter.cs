using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// Which properties the SELDAVIK converters show and let the user change. Names are
	/// "&lt;type name&gt;.&lt;property name&gt;" ("Sensor.PhysicalUnit"); the type is the object's own type,
	/// the declaring type or T of the converter. The lists are shared by all property grids; the
	/// caller clears them when the selection changes.
	/// </summary>
	public static class SELDAVIKExpandableObjectConverterAttributes
	{
		private static bool s_IsReadOnly = true;
		private static readonly List<string> s_ReadOnlyPropertyNames = new List<string>();
		private static readonly List<string> s_HiddenPropertyNames = new List<string>();

		/// <summary>True (the default): every property shown by the converters is read-only.</summary>
		public static bool IsReadOnly
		{
			get { return s_IsReadOnly; }
			set { s_IsReadOnly = value; }
		}

		/// <summary>Properties shown read-only also while IsReadOnly is false.</summary>
		public static List<string> ReadOnlyPropertyNames
		{
			get { return s_ReadOnlyPropertyNames; }
		}

		/// <summary>Properties not shown.</summary>
		public static List<string> HiddenPropertyNames
		{
			get { return s_HiddenPropertyNames; }
		}

		internal static bool Contains(List<string> names, Type converterType, object component, PropertyDescriptor pd)
		{
			if (names.Count == 0)
				return false;
			if (names.Contains(converterType.Name + "." + pd.Name))
				return true;
			if (component != null && names.Contains(component.GetType().Name + "." + pd.Name))
				return true;
			return pd.ComponentType != null && names.Contains(pd.ComponentType.Name + "." + pd.Name);
		}
	}

	/// <summary>
	/// Shows an object as an expandable entry of a property grid: its properties, without the hidden
	/// ones, read-only as SELDAVIKExpandableObjectConverterAttributes says, ordered by
	/// SELDAVIKPropertyOrder.
	/// </summary>
	public class SELDAVIKExpandableObjectConverter<T> : ExpandableObjectConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(value, attributes);
			List<PropertyDescriptor> shown = new List<PropertyDescriptor>();
			List<SELDAVIKPropertyAttributes> order = new List<SELDAVIKPropertyAttributes>();
			foreach (PropertyDescriptor pd in properties)
			{
				if (SELDAVIKExpandableObjectConverterAttributes.Contains(SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames, typeof(T), value, pd))
					continue;
				bool isReadOnly = SELDAVIKExpandableObjectConverterAttributes.IsReadOnly
					|| SELDAVIKExpandableObjectConverterAttributes.Contains(SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames, typeof(T), value, pd);
				shown.Add(isReadOnly && !pd.IsReadOnly ? new ReadOnlyPropertyDescriptor(pd) : pd);

				SELDAVIKPropertyOrderAttribute orderAttribute = (SELDAVIKPropertyOrderAttribute)pd.Attributes[typeof(SELDAVIKPropertyOrderAttribute)];
				order.Add(new SELDAVIKPropertyAttributes(pd.Name, pd.DisplayName)
				{
					Order = orderAttribute != null ? orderAttribute.Order : int.MaxValue,
					IsReadOnly = isReadOnly
				});
			}
			order.Sort();
			return new PropertyDescriptorCollection(shown.ToArray()).Sort(order.Select(o => o.Name).ToArray());
		}
	}

	/// <summary>
	/// A property as it is, but read-only.
	/// </summary>
	internal class ReadOnlyPropertyDescriptor : PropertyDescriptor
	{
		private readonly PropertyDescriptor m_Inner;

		public ReadOnlyPropertyDescriptor(PropertyDescriptor inner)
			: base(inner, new Attribute[] { ReadOnlyAttribute.Yes })
		{
			m_Inner = inner;
		}

		public override bool IsReadOnly { get { return true; } }
		public override Type ComponentType { get { return m_Inner.ComponentType; } }
		public override Type PropertyType { get { return m_Inner.PropertyType; } }
		public override TypeConverter Converter { get { return m_Inner.Converter; } }
		public override bool CanResetValue(object component) { return false; }
		public override object GetValue(object component) { return m_Inner.GetValue(component); }
		public override void ResetValue(object component) { }
		public override void SetValue(object component, object value) { throw new NotSupportedException(Name + " is read-only"); }
		public override bool ShouldSerializeValue(object component) { return m_Inner.ShouldSerializeValue(component); }
		public override object GetEditor(Type editorBaseType) { return m_Inner.GetEditor(editorBaseType); }
	}
}
