/*
 * Shows this cell type's own TNull sentinel as a red "<null>" marker while the class-wide
 * DisplayNullValues switch is on. It uses the same save, recolour, paint and restore order as the
 * nullable number cell type. Its TNull is a separate nested type from the number cell type's
 * TNull, so a sentinel made for one is not recognised by the other, and its switch is also
 * separate.
 */
using FarPoint.Win;
using FarPoint.Win.Spread;

namespace SELDAVIK.Modules
{
    public class NullableTextPopupCellType : TextPopupCellType
    {
        public class TNull
        {
            public static readonly TNull NullValue = new TNull();

            public TNull()
            {
            }
        }

        private static bool ms_DisplayNullValues;

        public static bool DisplayNullValues
        {
            get
            {
                return ms_DisplayNullValues;
            }
            set
            {
                ms_DisplayNullValues = value;
            }
        }

        public NullableTextPopupCellType()
        {
        }

        /// <summary>
        /// The spread is passed on to the base constructor.
        /// </summary>
        public NullableTextPopupCellType(FpSpread spread) : base(spread)
        {
        }

        public override void PaintCell(System.Drawing.Graphics g, System.Drawing.Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            // Saved so that the red colours set in place can be undone after base painting.
            System.Drawing.Color foreColor = appearance.ForeColor;
            System.Drawing.Color lockForeColor = appearance.LockForeColor;
            if (value is TNull tNull && ms_DisplayNullValues)
            {
                appearance.ForeColor = System.Drawing.Color.Red;
                appearance.LockForeColor = System.Drawing.Color.Red;
            }
            base.PaintCell(g, r, appearance, value, isSelected, isLocked, zoomFactor);
            if (value is TNull tNull2 && ms_DisplayNullValues)
            {
                appearance.ForeColor = foreColor;
                appearance.LockForeColor = lockForeColor;
            }
        }

        /// <summary>
        /// With the switch off, a TNull value goes to the base formatting.
        /// </summary>
        public override string Format(object obj)
        {
            if (obj is TNull tNull && ms_DisplayNullValues)
            {
                return "<null>";
            }
            return base.Format(obj);
        }
    }
}
