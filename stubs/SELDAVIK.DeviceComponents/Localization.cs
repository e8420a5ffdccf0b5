// Stand-in for the maker's SELDAVIK.DeviceComponents library (not available): enum texts for the
// property grids, the sensor-commons interface and the library's trace hook.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace SELDAVIK.DeviceComponents
{
	/// <summary>Shows enum values with their display texts in property grids.</summary>
	public class LocalizedEnumConverter<T> : EnumConverter
	{
		public LocalizedEnumConverter() : base(typeof(T))
		{
		}

		public string GetLocalizedString(T value)
		{
			return ((Enum)(object)value).GetLocalizedEnumText();
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is Enum enumValue)
			{
				return enumValue.GetLocalizedEnumText();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string text)
			{
				foreach (Enum candidate in Enum.GetValues(typeof(T)))
				{
					if (candidate.GetLocalizedEnumText() == text)
					{
						return candidate;
					}
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
	}

	public static class LocalizationHelper
	{
		/// <summary>Unit texts that are not the value name.</summary>
		private static readonly Dictionary<ePhysicalUnits, string> s_UnitTexts = new Dictionary<ePhysicalUnits, string>
		{
			{ ePhysicalUnits.mV_V, "mV/V" }, { ePhysicalUnits.um_m, "µm/m" }, { ePhysicalUnits.m_per_s, "m/s" },
			{ ePhysicalUnits.m_per_s_2, "m/s²" }, { ePhysicalUnits.deg_m, "°/m" }, { ePhysicalUnits.deg_m_s, "°/m/s" },
			{ ePhysicalUnits.Deg_C, "°C" }, { ePhysicalUnits.Ohm, "Ω" }, { ePhysicalUnits.none, "" }, { ePhysicalUnits.unitlessratio, "" }
		};

		/// <summary>The text of a unit ("mV/V", "°C", ...).</summary>
		public static string GetPhysicalUnitString(ePhysicalUnits unit)
		{
			return s_UnitTexts.TryGetValue(unit, out string text) ? text : unit.ToString();
		}

		/// <summary>
		/// The unit of a text as GetPhysicalUnitString or the enum text (GetLocalizedEnumText) gives it;
		/// other texts give ePhysicalUnits.none.
		/// </summary>
		public static ePhysicalUnits GetPhysicalUnit(string text, bool noErrorLog)
		{
			foreach (ePhysicalUnits unit in Enum.GetValues(typeof(ePhysicalUnits)))
			{
				if (string.Equals(GetPhysicalUnitString(unit), text, StringComparison.Ordinal)
					|| string.Equals(unit.GetLocalizedEnumText(), text, StringComparison.Ordinal))
				{
					return unit;
				}
			}
			if (!noErrorLog)
			{
				CUtil.TraceSource?.TraceEvent(TraceEventType.Warning, 0, "Unknown physical unit '{0}'.", text);
			}
			return ePhysicalUnits.none;
		}

		/// <summary>The display text of an enum value (its name; '_' shown as a blank).</summary>
		public static string GetLocalizedEnumText(this Enum value)
		{
			return value == null ? string.Empty : BaseClasses.XmlParamBase.NameOf(value).Replace('_', ' ');
		}
	}

	public static class CUtil
	{
		/// <summary>Where the library writes its trace (set by the application).</summary>
		public static TraceSource TraceSource { get; set; }

		/// <summary>Whether CAN identifiers are shown in hex (else decimal).</summary>
		public static bool CanIDsInHex { get; set; } = true;

		/// <summary>A CAN identifier (any integer, or null) as text: hex with 0x, or decimal.</summary>
		public static string GetCanIdentifier(object identifier)
		{
			if (identifier == null)
			{
				return string.Empty;
			}
			ulong value = Convert.ToUInt64(identifier, System.Globalization.CultureInfo.InvariantCulture);
			return CanIDsInHex ? "0x" + value.ToString("X") : value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Sets a private field of an object; an object without that field gets the property of the
		/// same name (without its "m" prefix) set instead.
		/// </summary>
		public static void SetPrivateFieldValue(object target, string fieldName, object value)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
				{
					field.SetValue(target, value);
					return;
				}
			}
			PropertyInfo property = target.GetType().GetProperty(fieldName.StartsWith("m") ? fieldName.Substring(1) : fieldName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			if (property == null)
			{
				throw new MissingFieldException(target.GetType().Name, fieldName);
			}
			property.SetValue(target, value, null);
		}

		/// <summary>A module UUID from its text (hex digits, blanks and a 0x prefix allowed).</summary>
		public static ulong ParseUuid(string text)
		{
			string digits = (text ?? string.Empty).Replace(" ", string.Empty).Replace("-", string.Empty).Replace(":", string.Empty);
			if (digits.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				digits = digits.Substring(2);
			}
			return ulong.Parse(digits, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
