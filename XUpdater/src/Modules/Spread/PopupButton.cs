/*
 * Paints the popup button at the right end of a Spread cell: a DotNetBarButton background with the
 * "popUp" image centered on it, and computes that button's rectangle and zoom-scaled width.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using FarPoint.Win;
using FarPoint.Win.Spread;

namespace SELDAVIK.Modules.Spread
{
    internal static class PopupButton
    {
        /// <summary>
        /// Loaded from the resources tied to IElement on first use and reused after; it stays null
        /// while loading fails, so each paint tries again.
        /// </summary>
        private static Image m_PopupButtonImage;

        public static void Paint(Graphics g, Rectangle rect, bool isHover, float zoomFactor)
        {
            SmoothingMode originalSmoothingMode = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            DotNetBarButton.Paint(g, rect, isHover, zoomFactor);
            // Any failure to load or draw the image is swallowed, leaving only the plain button.
            try
            {
                if (m_PopupButtonImage == null)
                {
                    System.Resources.ResourceManager manager1 = new System.Resources.ResourceManager(typeof(IElement));
                    if (manager1 != null)
                    {
                        m_PopupButtonImage = manager1.GetObject("popUp") as Image;
                        manager1 = null;
                    }
                }
                if (m_PopupButtonImage != null)
                {
                    Picture picture = new Picture(m_PopupButtonImage, RenderStyle.Tile, Color.Magenta,
                                                  FarPoint.Win.HorizontalAlignment.Center, FarPoint.Win.VerticalAlignment.Center);
                    rect.Inflate(-1, -1);
                    picture.Paint(g, rect);
                    picture = null;
                }
            }
            catch
            {
            }

            g.SmoothingMode = originalSmoothingMode;
        }

        public static Rectangle GetButtonRectangle(ref Rectangle r, float zoomFactor)
        {
            int buttonWidth = GetButtonWidth(zoomFactor);
            // Sits one pixel in from the right, top and bottom edges; with a 17-pixel scroll bar,
            // zoom 1 and r = (0, 0, 100, 20) the result is (83, 1, 16, 18).
            Rectangle rect = new Rectangle(r.X + r.Width - (buttonWidth + 1), r.Y + 1, buttonWidth, r.Height - 2);
            return rect;
        }

        public static int GetButtonWidth(float zoomFactor)
        {
            int buttonWidth = SystemInformation.VerticalScrollBarWidth - 1;
            if (zoomFactor != 1)
            {
                buttonWidth = (int)(buttonWidth * zoomFactor);
            }
            return buttonWidth;
        }
    }
}
