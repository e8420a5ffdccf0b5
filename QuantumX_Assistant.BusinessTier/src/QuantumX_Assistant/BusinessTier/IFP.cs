using System.Globalization;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
{
    /// <summary>
    /// Invariant number formats: "." (Point) or "," (Comma) as decimal separator, whatever the
    /// user's culture.
    /// </summary>
    internal static class IFP
    {
        public static readonly NumberFormatInfo Point = new CultureInfo("en-US", false).NumberFormat;
        public static readonly NumberFormatInfo Comma = new CultureInfo("de-DE", false).NumberFormat;
    }
}
