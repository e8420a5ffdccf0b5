/*
 * Two cell types that can show a missing value as a red "<null>" marker while a static switch is
 * on. The number cell type treats its nested TNull sentinel as missing and turns the appearance
 * colours red around the base painting. The combo box cell type treats a plain null as missing and
 * draws the marker itself on top of what the base painted. Each class has its own static switch,
 * which is off by default and applies to every instance of that class at once.
 */
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

namespace SELDAVIK.Modules
{
    public class NullableNumberCellType : NumberCellType
    {
        /// <summary>
        /// Marks a missing number. NullValue is a shared instance, but the checks below test only
        /// the type, so any TNull instance is treated the same way.
        /// </summary>
        public class TNull
        {
            public static readonly TNull NullValue = new TNull();

            public TNull()
            {
            }
        }

        /// <summary>
        /// Static, so setting it changes how every NullableNumberCellType paints and formats.
        /// </summary>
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

        public override void PaintCell(System.Drawing.Graphics g, System.Drawing.Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            // The appearance is changed in place below, so its colours are saved here and put back
            // after painting; without that, the red would remain on the appearance after this
            // call.
            System.Drawing.Color foreColor = appearance.ForeColor;
            System.Drawing.Color lockForeColor = appearance.LockForeColor;
            // Both the normal and the locked fore colours are set, so the marker is red whether or
            // not the cell is locked.
            if (value is TNull tNull && ms_DisplayNullValues)
            {
                appearance.ForeColor = System.Drawing.Color.Red;
                appearance.LockForeColor = System.Drawing.Color.Red;
            }
            base.PaintCell(g, r, appearance, value, isSelected, isLocked, zoomFactor);
            // The same test is repeated, so colours are restored only when they were changed
            // above.
            if (value is TNull tNull2 && ms_DisplayNullValues)
            {
                appearance.ForeColor = foreColor;
                appearance.LockForeColor = lockForeColor;
            }
        }

        /// <summary>
        /// Returns the marker only when the switch is on; otherwise a TNull value goes to the base
        /// number formatting.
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

    public class NullableComboBoxCellType : DisableableComboBoxCellType
    {
        /// <summary>
        /// Separate from the number cell type's switch, so each must be turned on by itself.
        /// </summary>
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

        public override void PaintCell(System.Drawing.Graphics g, System.Drawing.Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            // The base is painted first, and the marker is then drawn over it.
            base.PaintCell(g, r, appearance, value, isSelected, isLocked, zoomFactor);
            if (value == null && ms_DisplayNullValues)
            {
                string text = "<null>";
                // The text area leaves room for the popup button: a 100 px cell with a 16 px
                // button gives 100 - 16 + 1 = 85 px.
                System.Drawing.RectangleF layoutRectangle = new System.Drawing.RectangleF(r.X, r.Y, r.Width - PopupButton.GetButtonWidth(zoomFactor) + 1, r.Height);
                System.Drawing.Drawing2D.GraphicsState gstate = g.Save();
                System.Drawing.Font font = appearance.Font;
                // Only a font created for a zoom other than 1 is disposed afterwards; at zoom 1
                // the appearance's own font is used and left alone.
                if (zoomFactor != 1f)
                {
                    float emSize = font.Size * zoomFactor;
                    font = new System.Drawing.Font(font.FontFamily, emSize, font.Style);
                }
                FarPoint.Win.HorizontalAlignment horizontalAlign = ToHorizontalAlignment(appearance.HorizontalAlignment);
                FarPoint.Win.VerticalAlignment verticalAlign = ToVerticalAlignment(appearance.VerticalAlignment);
                ElementWindowless.DrawRotatedText(g, text, font, System.Drawing.Color.Red, layoutRectangle, horizontalAlign, verticalAlign, TextOrientation.TextHorizontal, false, System.Drawing.Text.HotkeyPrefix.None, System.Drawing.StringTrimming.None, r.Height);
                if (zoomFactor != 1f)
                {
                    font.Dispose();
                    font = null;
                }
                g.Restore(gstate);
            }
        }

        /// <summary>
        /// With the switch on, null gives the marker; strings are returned unchanged without base
        /// formatting; any other value goes to the base.
        /// </summary>
        public override string Format(object obj)
        {
            if (obj == null && ms_DisplayNullValues)
            {
                return "<null>";
            }
            if (obj is string)
            {
                return obj as string;
            }
            return base.Format(obj);
        }
    }
}
