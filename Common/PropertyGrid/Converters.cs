/*
 * Type converters and property descriptors let a PropertyGrid show enums, booleans and lists with
 * readable texts. Enums are shown as display names, booleans as resource words, and lists as one
 * sub-entry per item. The collection converters build a descriptor for each list index. The
 * plain-list descriptor shows the item read-only under its own text and converter. The named-value
 * descriptor writes edits back through INameValuePair and raises ValueChanged so the grid
 * refreshes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// Enum converter with readable texts: a member's [LocalizedDisplayName] (see Info), else its
	/// [Description], else its name. Text is turned back into the member the same way (names too).
	/// The list offers only browsable members.
	/// </summary>
	public class LocalizedEnumConverter<T> : EnumConverter
	{
		public LocalizedEnumConverter() : base(typeof(T))
		{
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// The member is looked up in value.GetType(), not in T, so any enum value passed in is
			// turned into text.
			if (destinationType == typeof(string) && value != null && value.GetType().IsEnum)
				return GetText(value.GetType(), value);
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text != null)
			{
				// Texts are compared exactly and case-sensitively, and the first field that
				// produces the same text wins. Two members with the same display text therefore
				// always come back as the first one.
				foreach (FieldInfo fi in EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					object member = fi.GetValue(null);
					if (text == GetText(EnumType, member))
						return member;
				}
			}
			// Non-string values and texts matching no member fall through to EnumConverter's own
			// parsing of member names.
			return base.ConvertFrom(context, culture, value);
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<object> values = new List<object>();
			foreach (FieldInfo fi in EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				BrowsableAttribute browsable = (BrowsableAttribute)Attribute.GetCustomAttribute(fi, typeof(BrowsableAttribute));
				// A member without [Browsable] counts as browsable, so only an explicit
				// [Browsable(false)] removes it from the drop-down.
				if (browsable == null || browsable.Browsable)
					values.Add(fi.GetValue(null));
			}
			return new StandardValuesCollection(values);
		}

		private static string GetText(Type enumType, object value)
		{
			// GetName is null for a value that is no single defined member, such as a combined
			// flag value or a cast number; ToString then gives its plain text.
			string name = Enum.GetName(enumType, value);
			FieldInfo fi = name == null ? null : enumType.GetField(name, BindingFlags.Public | BindingFlags.Static);
			if (fi == null)
				return value.ToString();
			LocalizedDisplayNameAttribute displayName = (LocalizedDisplayNameAttribute)Attribute.GetCustomAttribute(fi, typeof(LocalizedDisplayNameAttribute));
			// A display-name attribute wins even when its text is empty, whereas an empty
			// Description is skipped in favour of the member name.
			if (displayName != null)
				return displayName.DisplayName;
			DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
			if (description != null && !string.IsNullOrEmpty(description.Description))
				return description.Description;
			return name;
		}
	}

	/// <summary>
	/// A named value: a grid entry whose caption is Name and whose value is Value.
	/// </summary>
	public class NameValuePair<T> : INameValuePair
	{
		private readonly string m_Name;

		public NameValuePair(string name, T value)
		{
			m_Name = name;
			Value = value;
		}

		public string Name
		{
			get { return m_Name; }
		}

		/// <summary>
		/// Value can be set through the interface, so the pair is not fixed after construction;
		/// only Name is.
		/// </summary>
		public T Value { get; set; }

		object INameValuePair.Value
		{
			get { return Value; }
			// Needs a value of type T: another type fails the cast, and so does null when T is a
			// value type.
			set { Value = (T)value; }
		}

		Type INameValuePair.ValueType
		{
			get { return typeof(T); }
		}

		public override string ToString()
		{
			// For example, a pair named "Gain" with value 5 prints "Gain: 5".
			return m_Name + ": " + Value;
		}
	}

	/// <summary>
	/// Untyped access used by NameValuePropertyDescriptor, so one descriptor class serves pairs of
	/// any value type.
	/// </summary>
	public interface INameValuePair
	{
		string Name { get; }
		object Value { get; set; }
		Type ValueType { get; }
	}

	/// <summary>
	/// Boolean shown as the library's "Yes" / "No".
	/// </summary>
	public class SELDAVIKYesNoConverter : BooleanTextConverter
	{
		/// <summary>
		/// The texts are read from the resources when the converter is created, so they follow the
		/// UI culture in effect at that moment.
		/// </summary>
		public SELDAVIKYesNoConverter() : base(Common_Resources.Yes, Common_Resources.No) { }
	}

	/// <summary>
	/// Boolean shown as the library's "On" / "Off".
	/// </summary>
	public class SELDAVIKOnOffConverter : BooleanTextConverter
	{
		public SELDAVIKOnOffConverter() : base(Common_Resources.On, Common_Resources.Off) { }
	}

	public abstract class BooleanTextConverter : BooleanConverter
	{
		private readonly string m_TrueText;
		private readonly string m_FalseText;

		protected BooleanTextConverter(string trueText, string falseText)
		{
			m_TrueText = trueText;
			m_FalseText = falseText;
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is bool)
				return (bool)value ? m_TrueText : m_FalseText;
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			// Only the exact configured texts are recognised here; any other text is left to
			// BooleanConverter, which parses "True" and "False". If both texts were equal, that
			// text would always give true.
			if (text == m_TrueText)
				return true;
			if (text == m_FalseText)
				return false;
			return base.ConvertFrom(context, culture, value);
		}
	}

	/// <summary>
	/// A list shown as an expandable entry with one sub-entry per item, captioned with the item's
	/// text (ToString); the items show their own properties.
	/// </summary>
	public class SELDAVIKCollectionWithNameConverter<T> : CollectionConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is ICollection)
				return string.Format(CultureInfo.CurrentCulture, "({0})", ((ICollection)value).Count);
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			List<PropertyDescriptor> items = new List<PropertyDescriptor>();
			IList list = value as IList;
			// Only an IList gets sub-entries, because each descriptor reads its item by index; any
			// other value shows no children.
			if (list != null)
				for (int i = 0; i < list.Count; i++)
					items.Add(CreateDescriptor(list, i));
			return new PropertyDescriptorCollection(items.ToArray());
		}

		protected virtual PropertyDescriptor CreateDescriptor(IList list, int index)
		{
			return new ListItemPropertyDescriptor(list, index);
		}
	}

	/// <summary>
	/// A list of named values (NameValuePair) shown as one sub-entry per item: caption Name,
	/// editable value Value.
	/// </summary>
	public class SELDAVIKCollectionWithNameValueConverter<T> : SELDAVIKCollectionWithNameConverter<T> where T : INameValuePair
	{
		protected override PropertyDescriptor CreateDescriptor(IList list, int index)
		{
			// Every item must implement INameValuePair, otherwise the cast throws while the grid
			// builds its entries.
			return new NameValuePropertyDescriptor((INameValuePair)list[index], index);
		}
	}

	/// <summary>
	/// Editor of lists that are changed item by item only: no list dialog.
	/// </summary>
	public class SELDAVIKDisabledCollectionEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// None gives the grid no ellipsis button, so the list can only be changed through its
			// expanded items.
			return UITypeEditorEditStyle.None;
		}
	}

	internal class ListItemPropertyDescriptor : PropertyDescriptor
	{
		private readonly IList m_List;
		private readonly int m_Index;

		public ListItemPropertyDescriptor(IList list, int index)
			: base("Item" + index, null)
		{
			m_List = list;
			m_Index = index;
		}

		/// <summary>
		/// The item is read again on every access; if the list has shrunk below the index, the
		/// result is null instead of an exception.
		/// </summary>
		private object Item { get { return m_Index < m_List.Count ? m_List[m_Index] : null; } }

		/// <summary>
		/// A null item gives an empty caption, because Convert.ToString turns null into an empty
		/// string.
		/// </summary>
		public override string DisplayName { get { return Convert.ToString(Item, CultureInfo.CurrentCulture); } }
		public override Type ComponentType { get { return m_List.GetType(); } }
		public override bool IsReadOnly { get { return true; } }
		public override Type PropertyType { get { return Item != null ? Item.GetType() : typeof(object); } }
		/// <summary>
		/// The item's own converter decides whether the entry can expand to show the item's
		/// properties.
		/// </summary>
		public override TypeConverter Converter { get { return Item != null ? TypeDescriptor.GetConverter(Item) : base.Converter; } }
		public override bool CanResetValue(object component) { return false; }
		public override object GetValue(object component) { return Item; }
		public override void ResetValue(object component) { }
		/// <summary>
		/// Writes are ignored, in line with IsReadOnly being true.
		/// </summary>
		public override void SetValue(object component, object value) { }
		public override bool ShouldSerializeValue(object component) { return false; }
	}

	internal class NameValuePropertyDescriptor : PropertyDescriptor
	{
		private readonly INameValuePair m_Item;

		public NameValuePropertyDescriptor(INameValuePair item, int index)
			: base("Item" + index, null)
		{
			m_Item = item;
		}

		public override string DisplayName { get { return m_Item.Name; } }
		/// <summary>
		/// component is not used by GetValue or SetValue, so the declared component type does not
		/// affect reading or writing.
		/// </summary>
		public override Type ComponentType { get { return typeof(IList); } }
		/// <summary>
		/// Read on every query, so all named-value entries switch between read-only and editable
		/// together with that static member.
		/// </summary>
		public override bool IsReadOnly { get { return SELDAVIKExpandableObjectConverterAttributes.IsReadOnly; } }
		public override Type PropertyType { get { return m_Item.ValueType; } }

		/// <summary>The item's own converter when its class names one, else the value type's.</summary>
		public override TypeConverter Converter
		{
			get
			{
				TypeConverterAttribute attribute = (TypeConverterAttribute)Attribute.GetCustomAttribute(m_Item.GetType(), typeof(TypeConverterAttribute));
				// Type.GetType returns null for a name it cannot resolve, and the value type's own
				// converter is then used instead. A new converter instance is created on each
				// access.
				Type converterType = attribute == null ? null : Type.GetType(attribute.ConverterTypeName);
				return converterType != null ? (TypeConverter)Activator.CreateInstance(converterType) : TypeDescriptor.GetConverter(m_Item.ValueType);
			}
		}

		public override bool CanResetValue(object component) { return false; }
		public override object GetValue(object component) { return m_Item.Value; }
		public override void ResetValue(object component) { }
		/// <summary>
		/// Raising ValueChanged lets the grid and any listener see the new value written into the
		/// pair.
		/// </summary>
		public override void SetValue(object component, object value) { m_Item.Value = value; OnValueChanged(component, EventArgs.Empty); }
		public override bool ShouldSerializeValue(object component) { return false; }
	}
}
