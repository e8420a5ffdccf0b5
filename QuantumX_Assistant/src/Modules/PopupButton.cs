using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FarPoint.Win;

namespace SELDAVIK.Modules
{
    /// <summary>
    /// The popup button at the right edge of the popup cell types: a DotNetBar-style button with the
    /// popup image, greyed while the cell is locked. (The updater's copy has no locked state.)
    /// </summary>
    internal static class PopupButton
    {
        public static void Paint(Graphics g, Rectangle rect, bool isLocked, bool isHover, float zoomFactor)
        {
            SmoothingMode originalSmoothingMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            DotNetBarButton.Paint(g, rect, isLocked, isHover, zoomFactor);
            Image image = SELDAVIK.QuantumX_Assistant.Properties.Resources.popUp;
            if (image != null)
            {
                rect.Inflate(-1, -1);
                if (isLocked)
                    ControlPaint.DrawImageDisabled(g, image, rect.X + (rect.Width - image.Width) / 2, rect.Y + (rect.Height - image.Height) / 2, Color.Transparent);
                else
                    new Picture(image, RenderStyle.Tile, Color.Magenta, FarPoint.Win.HorizontalAlignment.Center, FarPoint.Win.VerticalAlignment.Center).Paint(g, rect);
            }
            g.SmoothingMode = originalSmoothingMode;
        }

        /// <summary> The button sits one pixel inside the right, top and bottom edges of r. </summary>
        public static Rectangle GetButtonRectangle(ref Rectangle r, float zoomFactor)
        {
            int buttonWidth = GetButtonWidth(zoomFactor);
            return new Rectangle(r.X + r.Width - (buttonWidth + 1), r.Y + 1, buttonWidth, r.Height - 2);
        }

        /// <summary> The system scroll bar width less one, scaled by the zoom. </summary>
        public static int GetButtonWidth(float zoomFactor)
        {
            int buttonWidth = SystemInformation.VerticalScrollBarWidth - 1;
            if (zoomFactor != 1)
                buttonWidth = (int)(buttonWidth * zoomFactor);
            return buttonWidth;
        }
    }
}
