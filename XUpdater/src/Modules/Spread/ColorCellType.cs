/*
 * Paints a grid cell as a colour swatch. It fills the cell background, then draws a Color value as
 * a smaller filled box with a black outline.
 */
using System.Drawing;
using System.Windows.Forms;

#region NameSpaceFarpoint

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Appearance = FarPoint.Win.Spread.Appearance;

#endregion

namespace SELDAVIK.Modules.Spread
{
    public class ColorCellType : ImageCellType
    {
        #region Overrides

        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            // A null graphics returns before Save, so there is no state to restore.
            if (g == null)
                return;

            // Create graphics
            System.Drawing.Drawing2D.GraphicsState originalState = g.Save();

            // The clip keeps both fills inside the cell, and the Restore at the end removes it
            // again.
            g.IntersectClip(r);

            // With no appearance the background is the system button face colour. Otherwise the
            // selection state picks BackColor or SelectionBackColor.
            if (appearance == null)
            {
                using (System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(
                    System.Drawing.Color.FromKnownColor(
                        (System.Drawing.KnownColor.ButtonFace))))
                {
                    g.FillRectangle(solidBrush, r);
                }
            }
            else if (!isSelected)
            {
                using (System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(
                    appearance.BackColor))
                {
                    g.FillRectangle(solidBrush, r);
                }
            }
            else
            {
                using (System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(
                    appearance.SelectionBackColor))
                {
                    g.FillRectangle(solidBrush, r);
                }
            }

            // Any value that is not a Color leaves the swatch brush at Color.Empty.
            System.Drawing.Color brushColor = System.Drawing.Color.Empty;
            if (value is System.Drawing.Color)
                brushColor = (System.Drawing.Color)value;

            // The box is inset 2 pixels on each side and then made 1 pixel smaller, because
            // DrawRectangle covers width+1 by height+1 pixels. A 20x16 cell gives a 15x11 box at
            // offset (2,2).
            r.Inflate(-2, -2);
            r.Width = r.Width - 1;
            r.Height = r.Height - 1;

            using (SolidBrush b = new SolidBrush(brushColor))
            {
                g.FillRectangle(b, r);
                g.DrawRectangle(Pens.Black, r);
            }

            // Restore previous graphics setting
            g.Restore(originalState);
        }
        #endregion
    }
}
