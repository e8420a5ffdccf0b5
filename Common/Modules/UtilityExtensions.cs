using System;

namespace SELDAVIK.Modules.Utilities
{
	/// <summary>
	/// CUtil's text helpers written as extension calls, as the updater's code uses them
	/// (value.GetLocalizedEnumText(), name.ReplaceAny(...), xml.GetNicelyFormattedXmlString()).
	/// </summary>
	public static class UtilityExtensions
	{
		public static string GetLocalizedEnumText(this Enum value)
		{
			return CUtil.GetLocalizedEnumText(value);
		}

		public static string ReplaceAny(this string text, string characters, char replacement)
		{
			return CUtil.ReplaceAny(text, characters, replacement);
		}

		public static string GetNicelyFormattedXmlString(this string xmlString)
		{
			return CUtil.GetNicelyFormattedXmlString(xmlString);
		}
	}
}
