// Stand-in for the maker's SELDAVIK.DeviceComponents library (not available): the common base of every
// device object. ConvertToXML/ConvertFromXML and Clone work generically over the public read/write
// properties by reflection, so each object class is a plain list of properties; property grids
// expand each object into the properties that its XML holds.
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace SELDAVIK.DeviceComponents
{
	/// <summary>An object that can be written to and read from the library's XML.</summary>
	public interface IXmlParamSupport
	{
		string ConvertToXML();
		void ConvertFromXML(string xml);
	}

	public static class XmlParamSupportExtensions
	{
		/// <summary>Takes over each source object into the target object at the same index.</summary>
		public static void ConvertFromXML(this IXmlParamSupport[] targets, IXmlParamSupport[] sources)
		{
			for (int i = 0; i < targets.Length && i < sources.Length; i++)
			{
				targets[i].ConvertFromXML(sources[i].ConvertToXML());
			}
		}
	}
}

namespace SELDAVIK.DeviceComponents.BaseClasses
{
	[Serializable]
	[TypeConverter(typeof(XmlParamConverter))]
	public abstract class XmlParamBase : ICloneable, IXmlParamSupport
	{
		#region XML
		/// <summary>The object as an XML element named after its class.</summary>
		public string ConvertToXML()
		{
			return ToElement(GetType().Name, this, GetType()).ToString();
		}

		/// <summary>Takes over every property found in the XML (as written by ConvertToXML).</summary>
		public void ConvertFromXML(string xml)
		{
			if (string.IsNullOrEmpty(xml))
			{
				return;
			}
			ReadElement(XElement.Parse(xml), this);
		}

		/// <summary>The XML; the flag (asked by some callers) changes nothing here.</summary>
		public string ConvertToXML(bool flag)
		{
			return ConvertToXML();
		}

		public void ConvertFromXML(string xml, bool flag)
		{
			ConvertFromXML(xml);
		}

		public object Clone()
		{
			XmlParamBase copy = (XmlParamBase)Activator.CreateInstance(GetType(), true);
			copy.ConvertFromXML(ConvertToXML());
			return copy;
		}

		/// <summary>Which properties go into the XML; a selector class writes only its active part.</summary>
		protected virtual bool IsSerialized(PropertyInfo property)
		{
			return true;
		}

		internal static IEnumerable<PropertyInfo> SerializedProperties(object obj)
		{
			XmlParamBase param = obj as XmlParamBase;
			return obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && p.GetSetMethod(true) != null)
				.Where(p => param == null || param.IsSerialized(p));
		}

		public static XElement ToElement(string name, object value, Type declared)
		{
			XElement element = new XElement(name);
			if (value == null)
			{
				return element;
			}
			Type type = value.GetType();
			if (type != declared && Nullable.GetUnderlyingType(declared) != type)
			{
				element.SetAttributeValue("type", type.FullName + ", " + type.Assembly.GetName().Name);
			}
			if (IsSimple(type))
			{
				element.Value = ToText(value);
			}
			else if (value is byte[] bytes)
			{
				element.Value = Convert.ToBase64String(bytes);
			}
			else if (value is IList list)
			{
				Type itemType = ItemType(type);
				foreach (object item in list)
				{
					element.Add(item == null ? new XElement("null") : ToElement(itemType.IsGenericType ? "Item" : itemType.Name, item, itemType));
				}
			}
			else if (value is IDictionary dictionary)
			{
				Type[] types = type.GetGenericArguments();
				foreach (DictionaryEntry entry in dictionary)
				{
					element.Add(new XElement("Entry", ToElement("Key", entry.Key, types[0]), ToElement("Value", entry.Value, types[1])));
				}
			}
			else
			{
				foreach (PropertyInfo property in SerializedProperties(value))
				{
					object propertyValue = property.GetValue(value, null);
					if (propertyValue != null)
					{
						element.Add(ToElement(property.Name, propertyValue, property.PropertyType));
					}
				}
			}
			return element;
		}

		public static object FromElement(XElement element, Type declared, object existing)
		{
			XAttribute typeAttribute = element.Attribute("type");
			Type type = typeAttribute != null ? (Type.GetType(typeAttribute.Value) ?? declared) : declared;
			Type nullable = Nullable.GetUnderlyingType(type);
			if (nullable != null)
			{
				type = nullable;
			}
			if (IsSimple(type))
			{
				return FromText(element.Value, type);
			}
			if (type == typeof(byte[]))
			{
				return Convert.FromBase64String(element.Value);
			}
			if (typeof(IDictionary).IsAssignableFrom(type))
			{
				Type[] types = type.GetGenericArguments();
				IDictionary dictionary = (IDictionary)Activator.CreateInstance(type);
				foreach (XElement entry in element.Elements("Entry"))
				{
					dictionary[FromElement(entry.Element("Key"), types[0], null)] = FromElement(entry.Element("Value"), types[1], null);
				}
				return dictionary;
			}
			if (type.IsArray || typeof(IList).IsAssignableFrom(type))
			{
				Type itemType = ItemType(type);
				List<XElement> items = element.Elements().ToList();
				IList existingList = existing as IList;
				IList list = type.IsArray ? Array.CreateInstance(itemType, items.Count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < items.Count; i++)
				{
					object old = existingList != null && i < existingList.Count ? existingList[i] : null;
					object item = items[i].Name.LocalName == "null" ? null : FromElement(items[i], itemType, old);
					if (type.IsArray)
					{
						list[i] = item;
					}
					else
					{
						list.Add(item);
					}
				}
				return list;
			}
			object target = existing != null && existing.GetType() == type ? existing : Activator.CreateInstance(type, true);
			ReadElement(element, target);
			return target;
		}

		private static void ReadElement(XElement element, object target)
		{
			Dictionary<string, PropertyInfo> properties = target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanRead && p.GetSetMethod(true) != null && p.GetIndexParameters().Length == 0).ToDictionary(p => p.Name);
			foreach (XElement child in element.Elements())
			{
				if (properties.TryGetValue(child.Name.LocalName, out PropertyInfo property))
				{
					property.SetValue(target, FromElement(child, property.PropertyType, property.GetValue(target, null)), null);
				}
			}
		}

		private static Type ItemType(Type listType)
		{
			if (listType.IsArray)
			{
				return listType.GetElementType();
			}
			return listType.IsGenericType ? listType.GetGenericArguments()[0] : typeof(object);
		}

		private static bool IsSimple(Type type)
		{
			type = Nullable.GetUnderlyingType(type) ?? type;
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
				|| type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid);
		}

		private static string ToText(object value)
		{
			switch (value)
			{
				case DateTime time: return time.ToString("o", CultureInfo.InvariantCulture);
				case double number: return number.ToString("R", CultureInfo.InvariantCulture);
				case float number: return number.ToString("R", CultureInfo.InvariantCulture);
				case Enum enumValue: return NameOf(enumValue);
				case IFormattable formattable: return formattable.ToString(null, CultureInfo.InvariantCulture);
				default: return value.ToString();
			}
		}

		/// <summary>The name of an enum value; of names that share a value, the first declared one.</summary>
		public static string NameOf(Enum value)
		{
			FieldInfo field = value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => Equals(f.GetValue(null), value));
			return field != null ? field.Name : value.ToString();
		}

		private static object FromText(string text, Type type)
		{
			if (type.IsEnum)
			{
				return Enum.Parse(type, text);
			}
			if (type == typeof(string))
			{
				return text;
			}
			if (type == typeof(DateTime))
			{
				return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			}
			if (type == typeof(TimeSpan))
			{
				return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
			}
			if (type == typeof(Guid))
			{
				return Guid.Parse(text);
			}
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
		#endregion
	}

	/// <summary>Expands an object in property grids into the properties of its XML (of a selector class, the active part).</summary>
	public class XmlParamConverter : ExpandableObjectConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			HashSet<string> names = new HashSet<string>(XmlParamBase.SerializedProperties(value).Select(p => p.Name));
			return new PropertyDescriptorCollection(base.GetProperties(context, value, attributes).Cast<PropertyDescriptor>().Where(p => names.Contains(p.Name)).ToArray());
		}
	}

	/// <summary>Names the kind a part property belongs to when its name differs from the kind.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class PartOfAttribute : Attribute
	{
		public PartOfAttribute(string kind)
		{
			Kind = kind;
		}

		public string Kind { get; }
	}

	/// <summary>
	/// An object that holds one part per kind (a property named after a value of TEnum, or that name
	/// followed by "Channel"/"Connector") of which ActiveType selects one: ActiveObject is that part,
	/// parts are created on first use, and only the active part goes into the XML.
	/// </summary>
	[Serializable]
	public abstract class ActiveTypeBase<TEnum> : XmlParamBase where TEnum : struct, Enum
	{
		private readonly Dictionary<string, object> m_Parts = new Dictionary<string, object>();

		public TEnum ActiveType { get; set; }

		public object ActiveObject
		{
			get
			{
				PropertyInfo part = GetType().GetProperties().FirstOrDefault(IsActivePart);
				return part?.GetValue(this, null);
			}
		}

		protected T Part<T>([System.Runtime.CompilerServices.CallerMemberName] string name = null) where T : class, new()
		{
			if (!m_Parts.TryGetValue(name, out object part))
			{
				part = new T();
				m_Parts[name] = part;
			}
			return (T)part;
		}

		protected void SetPart(object value, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
		{
			m_Parts[name] = value;
		}

		private static string KindOfPart(PropertyInfo property)
		{
			PartOfAttribute partOf = (PartOfAttribute)Attribute.GetCustomAttribute(property, typeof(PartOfAttribute));
			if (partOf != null)
			{
				return partOf.Kind;
			}
			string propertyName = property.Name;
			foreach (string kind in Enum.GetNames(typeof(TEnum)))
			{
				if (propertyName == kind || propertyName == kind + "Channel" || propertyName == kind + "Connector")
				{
					return kind;
				}
			}
			return null;
		}

		private bool IsActivePart(PropertyInfo property)
		{
			string kind = KindOfPart(property);
			return kind != null && Convert.ToInt64(Enum.Parse(typeof(TEnum), kind)) == Convert.ToInt64(ActiveType);
		}

		protected override bool IsSerialized(PropertyInfo property)
		{
			return KindOfPart(property) == null || IsActivePart(property);
		}
	}
}
