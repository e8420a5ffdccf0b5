/*
 * Paints a two-tone rounded button into a rectangle using the gradient colors of the
 * "OrangeWithBackground" button entry in the current Office 2007 color table, and measures the
 * size such a button needs for its text. Paint splits the rectangle into a shorter top band and a
 * taller bottom band and fills each with its own gradient through rounded paths, which
 * GetButtonPath builds from the corner boxes GetPathArc returns. It then optionally strokes a
 * rounded border and hands the text to PaintText. GetPreferredSize scales the font with zoom as
 * PaintText does and adds the shared m_Padding on both sides. The short Paint overload draws
 * background and border only, with no text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;
using FarPoint.Win.Spread;
using Appearance = FarPoint.Win.Spread.Appearance;

namespace SELDAVIK.Modules
{
    internal static class DotNetBarButton
    {
        /// <summary>
        /// Padding in pixels that GetPreferredSize adds on each side, so width and height each grow
        /// by twice this value; it is public and mutable, so any change affects every later
        /// measurement.
        /// </summary>
        public static int m_Padding = 2;

        /// <summary>
        /// Selects which outline GetButtonPath builds: the top band with rounded upper corners, the
        /// bottom band with rounded lower corners, or the whole button with four rounded corners.
        /// </summary>
        private enum eRectSegment
        {
            Top,
            Bottom,
            Whole
        }

        /// <summary>
        /// Identifies the corner whose quarter circle GetPathArc returns.
        /// </summary>
        private enum eArcPosition
        {
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight
        }

        /// <summary>
        /// Bounding box and angles for one GraphicsPath.AddArc call; angles are in degrees,
        /// measured clockwise from the positive x-axis as GDI+ uses them.
        /// </summary>
        private struct PathArc
        {
            public int X;
            public int Y;
            public int Width;
            public int Height;
            public float StartAngle;
            public float SweepAngle;

            public PathArc(int x, int y, int width, int height, float startAngle, float sweepAngle)
            {
                X = x;
                Y = y;
                Width = width;
                Height = height;
                StartAngle = startAngle;
                SweepAngle = sweepAngle;
            }
        }

        public static void Paint(Graphics g, Rectangle rect, bool isLocked, bool isHover, float zoomFactor)
        {
            // The null appearance is never read here, because Paint reaches PaintText, the one
            // place that reads it, only when text is non-empty.
            Paint(g, rect, null, null, false, isLocked, isHover, zoomFactor, true);
        }

        public static void Paint(Graphics g, Rectangle rect, Appearance appearance, string text, bool isSelected, bool isLocked, bool isHover, float zoomFactor, bool isDrawBorder)
        {
            // The caller's smoothing mode is saved and put back at the end, since anti-aliasing is
            // switched on only for drawing the rounded shapes.
            var lastSmoothingMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The as-cast yields null unless the global renderer is an Office2007Renderer, and
            // reading ColorTable then throws, so this method requires that renderer to be active.
            Office2007ColorTable colorTable = (GlobalManager.Renderer as Office2007Renderer).ColorTable;
            Color topStartColor, topEndColor, bottomStartColor, bottomEndColor;
            int topAngle, bottomAngle;

            const int arcDiameter = 3;

            Rectangle topRect = rect;
            Rectangle bottomRect = rect;

            // The top band takes the height divided by 2.7, truncated, and the bottom band gets
            // the rest: for a height of 27 the top is 10 pixels and the bottom starts 10 pixels
            // down with height 17, so the two bands always add up to the full height.
            topRect.Height = (int)(topRect.Height / 2.7f);

            bottomRect.Y = bottomRect.Y + topRect.Height;
            bottomRect.Height = bottomRect.Height - topRect.Height;

            // Hover or selection wins over locked, and locked wins over the default colors; a
            // locked button under the mouse therefore gets the hover gradient, with the white wash
            // added below.
            if (isHover || isSelected)
            {
                topStartColor = colorTable.ButtonItemColors["OrangeWithBackground"].MouseOver.TopBackground.Start;
                topEndColor = colorTable.ButtonItemColors["OrangeWithBackground"].MouseOver.TopBackground.End;
                topAngle = colorTable.ButtonItemColors["OrangeWithBackground"].MouseOver.TopBackground.GradientAngle;
                bottomStartColor = colorTable.ButtonItemColors["OrangeWithBackground"].MouseOver.BottomBackground.Start;
                bottomEndColor = colorTable.ButtonItemColors["OrangeWithBackground"].MouseOver.BottomBackground.End;
                bottomAngle = colorTable.ButtonItemColors["OrangeWithBackground"].MouseOver.BottomBackground.GradientAngle;
            }
            else if (isLocked)
            {
                topStartColor = colorTable.ButtonItemColors["OrangeWithBackground"].Disabled.TopBackground.Start;
                topEndColor = colorTable.ButtonItemColors["OrangeWithBackground"].Disabled.TopBackground.End;
                topAngle = colorTable.ButtonItemColors["OrangeWithBackground"].Disabled.TopBackground.GradientAngle;
                bottomStartColor = colorTable.ButtonItemColors["OrangeWithBackground"].Disabled.BottomBackground.Start;
                bottomEndColor = colorTable.ButtonItemColors["OrangeWithBackground"].Disabled.BottomBackground.End;
                bottomAngle = colorTable.ButtonItemColors["OrangeWithBackground"].Disabled.BottomBackground.GradientAngle;
            }
            else
            {
                topStartColor = colorTable.ButtonItemColors["OrangeWithBackground"].Default.TopBackground.Start;
                topEndColor = colorTable.ButtonItemColors["OrangeWithBackground"].Default.TopBackground.End;
                topAngle = colorTable.ButtonItemColors["OrangeWithBackground"].Default.TopBackground.GradientAngle;
                bottomStartColor = colorTable.ButtonItemColors["OrangeWithBackground"].Default.BottomBackground.Start;
                bottomEndColor = colorTable.ButtonItemColors["OrangeWithBackground"].Default.BottomBackground.End;
                bottomAngle = colorTable.ButtonItemColors["OrangeWithBackground"].Default.BottomBackground.GradientAngle;
            }

            using (LinearGradientBrush topGradientBrush = GetLinearGradientBrush(topRect, topStartColor, topEndColor, topAngle))
            using (LinearGradientBrush bottomGradientBrush = GetLinearGradientBrush(bottomRect, bottomStartColor, bottomEndColor, bottomAngle))
            {
                // Corner size scales with zoom and is truncated: at zoom 1.5 the value 3 becomes
                // 4. With no border a value of 0 is passed, which GetPathArc raises to 1, giving
                // nearly square corners.
                var diameter = arcDiameter;
                if (zoomFactor != 1)
                    diameter = (int)(arcDiameter * zoomFactor);
                DrawButtonBackground(g, topGradientBrush, topRect, bottomGradientBrush, bottomRect, isDrawBorder ? diameter : 0);
                // A white fill at alpha 175 of 255 washes out the whole rectangle for locked
                // buttons; it is painted before the border, so the border keeps its full color.
                if (isLocked)
                    using (Brush lockedBrush = new SolidBrush(Color.FromArgb(175, Color.White)))
                        g.FillRectangle(lockedBrush, rect);
            }

            // The border always uses the Default state's outer border gradient, a 1-pixel pen and
            // the unscaled corner value.
            if (isDrawBorder)
            {
                topStartColor = colorTable.ButtonItemColors["OrangeWithBackground"].Default.OuterBorder.Start;
                topEndColor = colorTable.ButtonItemColors["OrangeWithBackground"].Default.OuterBorder.End;
                topAngle = colorTable.ButtonItemColors["OrangeWithBackground"].Default.OuterBorder.GradientAngle;
                DrawButtonBorder(g, rect, topStartColor, topEndColor, topAngle, 1, arcDiameter);
            }
            if (!string.IsNullOrEmpty(text))
                PaintText(g, rect, appearance, text, isSelected, isLocked, zoomFactor);
            g.SmoothingMode = lastSmoothingMode;
        }

        /// <summary>
        /// Draws text inside r with the appearance's alignment, font and colors; appearance must be
        /// non-null whenever text is non-empty.
        /// </summary>
        public static void PaintText(Graphics g, Rectangle r, Appearance appearance, string text, bool isSelected, bool isLocked, float zoomFactor)
        {
            var displayRect = r;

            if (string.IsNullOrEmpty(text))
                return;

            // Text stays on one line and is cut with an ellipsis at a word boundary when too long.
            // TextFormatFlags.Default is zero, so OR-ing it changes nothing and leaves left or top
            // placement, which is the default.
            TextFormatFlags textFormatFlags = TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis;

            switch (appearance.HorizontalAlignment)
            {
                case CellHorizontalAlignment.General:
                case CellHorizontalAlignment.Left:
                    textFormatFlags |= TextFormatFlags.Default;
                    break;
                case CellHorizontalAlignment.Center:
                    textFormatFlags |= TextFormatFlags.HorizontalCenter;
                    break;
                case CellHorizontalAlignment.Right:
                    textFormatFlags |= TextFormatFlags.Right;
                    break;
                default:
                    textFormatFlags |= TextFormatFlags.Default;
                    break;
            }

            switch (appearance.VerticalAlignment)
            {
                case CellVerticalAlignment.General:
                case CellVerticalAlignment.Top:
                    textFormatFlags |= TextFormatFlags.Default;
                    break;
                case CellVerticalAlignment.Center:
                    textFormatFlags |= TextFormatFlags.VerticalCenter;
                    break;
                case CellVerticalAlignment.Bottom:
                    textFormatFlags |= TextFormatFlags.Bottom;
                    break;
                default:
                    textFormatFlags |= TextFormatFlags.Default;
                    break;
            }

            Font font = appearance.Font;
            // When zoomed, a scaled copy of the font is built, for example 9 pt at zoom 1.5
            // becomes 13.5 pt; only this copy is disposed after drawing, never the appearance's
            // own font.
            if (zoomFactor != 1)
                font = new Font(font.FontFamily, font.Size * zoomFactor, font.Style);
            Color foreColor = appearance.ForeColor;
            // Selection color wins over the locked color; a locked cell uses LockForeColor unless
            // it is Color.Empty, and then dark gray.
            if (isSelected)
                foreColor = appearance.SelectionForeColor;
            else if (isLocked)
                foreColor = appearance.LockForeColor != Color.Empty ? appearance.LockForeColor : Color.DarkGray;

            TextRenderer.DrawText(g, text, font, displayRect, foreColor, textFormatFlags);
            
            if (zoomFactor != 1)
            {
                font.Dispose();
                font = null;
            }
        }

        /// <summary>
        /// Returns the measured text size of the value plus m_Padding on every side; a null, empty
        /// or non-string value yields just the padding, 4 by 4 with the default of 2. For example,
        /// text measuring 40 by 15 gives 44 by 19.
        /// </summary>
        public static Size GetPreferredSize(Graphics g, Size size, Appearance appearance, object value, float zoomFactor)
        {
            var stringValue = value as string;

            var twicePadding = m_Padding + m_Padding;
            if (string.IsNullOrEmpty(stringValue))
                return new Size(twicePadding, twicePadding);

            TextFormatFlags textFormatFlags = TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis;

            switch (appearance.HorizontalAlignment)
            {
                case CellHorizontalAlignment.General:
                case CellHorizontalAlignment.Left:
                    textFormatFlags |= TextFormatFlags.Default;
                    break;
                case CellHorizontalAlignment.Center:
                    textFormatFlags |= TextFormatFlags.HorizontalCenter;
                    break;
                case CellHorizontalAlignment.Right:
                    textFormatFlags |= TextFormatFlags.Right;
                    break;
                default:
                    textFormatFlags |= TextFormatFlags.Default;
                    break;
            }

            switch (appearance.VerticalAlignment)
            {
                case CellVerticalAlignment.Top:
                case CellVerticalAlignment.General:
                    textFormatFlags |= TextFormatFlags.Default;
                    break;
                case CellVerticalAlignment.Center:
                    textFormatFlags |= TextFormatFlags.VerticalCenter;
                    break;
                case CellVerticalAlignment.Bottom:
                    textFormatFlags |= TextFormatFlags.Bottom;
                    break;
                default:
                    textFormatFlags |= TextFormatFlags.Default;
                    break;
            }

            Font font = appearance.Font;
            if (zoomFactor != 1)
                font = new Font(font.FontFamily, font.Size * zoomFactor, font.Style);

            // Measurement uses the same zoom-scaled font as PaintText, so the preferred size
            // follows the zoom; the scaled copy is disposed right after.
            var result = Size.Round(TextRenderer.MeasureText(stringValue, font));

            if (zoomFactor != 1)
            {
                font.Dispose();
                font = null;
            }
            result.Width += twicePadding;
            result.Height += twicePadding;
            return result;
        }

        /// <summary>
        /// Width and height below 1 are raised to 1 because a LinearGradientBrush cannot be built
        /// on an empty rectangle. The brush rectangle is then moved up one pixel and made one pixel
        /// taller, so the gradient starts one pixel above the area it fills.
        /// </summary>
        private static LinearGradientBrush GetLinearGradientBrush(Rectangle rect, Color color1, Color color2, int angle)
        {
            if (rect.Width <= 0)
                rect.Width = 1;
            if (rect.Height <= 0)
                rect.Height = 1;
            return new LinearGradientBrush(new Rectangle(rect.X, rect.Y - 1, rect.Width, rect.Height + 1), color1, color2, angle);
        }

        private static void DrawButtonBackground(Graphics g, Brush brush1, Rectangle rect1, Brush brush2, Rectangle rect2, int arcDiameter)
        {
            // Both bands lose one pixel of width and the bottom band one of height, because the
            // paths run to Right and Bottom, which lie one pixel past the last pixel inside the
            // rectangle; the top band keeps its height and so reaches the row where the bottom
            // band begins.
            var width = rect1.Width;
            width -= 1;
            rect1.Width = width;

            width = rect2.Width;
            width -= 1;
            rect2.Width = width;

            width = rect2.Height;
            width -= 1;
            rect2.Height = width;

            using (GraphicsPath path1 = GetButtonPath(rect1, arcDiameter, eRectSegment.Top))
                g.FillPath(brush1, path1);

            using (GraphicsPath path2 = GetButtonPath(rect2, arcDiameter, eRectSegment.Bottom))
                g.FillPath(brush2, path2);
        }

        private static GraphicsPath GetButtonPath(Rectangle rect, int arcDiameter, eRectSegment rectSegment)
        {
            GraphicsPath path = new GraphicsPath();

            // Consecutive AddArc calls in one figure are joined by straight lines, so each outline
            // has rounded corners where arcs are added and square corners elsewhere;
            // CloseAllFigures adds the closing edge back to the first arc.
            switch (rectSegment)
            {
                case eRectSegment.Top:
                    AddArcToPath(path, rect, arcDiameter, eArcPosition.TopLeft);
                    AddArcToPath(path, rect, arcDiameter, eArcPosition.TopRight);
                    // The top band's square bottom edge runs right to left, continuing clockwise
                    // from the top-right arc.
                    path.AddLine(rect.Right, rect.Bottom, rect.X, rect.Bottom);
                    break;
                case eRectSegment.Bottom:
                    AddArcToPath(path, rect, arcDiameter, eArcPosition.BottomRight);
                    AddArcToPath(path, rect, arcDiameter, eArcPosition.BottomLeft);
                    // The bottom band goes from the bottom-right arc to the bottom-left arc and
                    // then along its top edge from left to right, again clockwise.
                    path.AddLine(rect.X, rect.Y, rect.Right, rect.Y);
                    break;
                case eRectSegment.Whole:
                    AddArcToPath(path, rect, arcDiameter, eArcPosition.TopLeft);
                    AddArcToPath(path, rect, arcDiameter, eArcPosition.TopRight);
                    AddArcToPath(path, rect, arcDiameter, eArcPosition.BottomRight);
                    AddArcToPath(path, rect, arcDiameter, eArcPosition.BottomLeft);
                    break;
            }

            path.CloseAllFigures();

            return path;
        }

        private static void AddArcToPath(GraphicsPath path, Rectangle rect, int arcDiameter, eArcPosition arcPos)
        {
            PathArc arc = GetPathArc(rect, arcDiameter, arcPos);

            path.AddArc(arc.X, arc.Y, arc.Width, arc.Height, arc.StartAngle, arc.SweepAngle);
        }

        /// <summary>
        /// The arc box is twice the given value on each side, so the value acts as the corner
        /// radius: with 3 and a rectangle at (0,0) sized 50 by 20, the top-right box is 6 by 6 at x
        /// 44, y 0. A value of 0 is raised to 1 so AddArc never gets an empty box.
        /// </summary>
        private static PathArc GetPathArc(Rectangle rect, int arcDiameter, eArcPosition arcPos)
        {
            if (arcDiameter == 0)
                arcDiameter = 1;

            int _arcSquareDimension = arcDiameter * 2;

            // Each corner is a 90-degree sweep starting at 180 for top-left, 270 for top-right, 0
            // for bottom-right and 90 for bottom-left, so the arcs follow the outline clockwise.
            switch (arcPos)
            {
                case eArcPosition.TopLeft:
                    return new PathArc(
                          rect.X,
                          rect.Y,
                          _arcSquareDimension,
                          _arcSquareDimension,
                          180,
                          90
                      );
                case eArcPosition.TopRight:
                    return new PathArc(
                           rect.Right - _arcSquareDimension,
                           rect.Y,
                           _arcSquareDimension,
                           _arcSquareDimension,
                           270,
                           90
                       );
                case eArcPosition.BottomLeft:
                    return new PathArc(
                           rect.X,
                           rect.Bottom - _arcSquareDimension,
                           _arcSquareDimension,
                           _arcSquareDimension,
                           90,
                           90
                       );
                // BottomRight, the one position not listed above, ends up here.
                default:
                    return new PathArc(
                           rect.Right - _arcSquareDimension,
                           rect.Bottom - _arcSquareDimension,
                           _arcSquareDimension,
                           _arcSquareDimension,
                           0,
                           90
                       );
            };
        }

        /// <summary>
        /// Returns without drawing when both colors are empty or when any size, the corner value or
        /// the pen width is not positive.
        /// </summary>
        private static void DrawButtonBorder(Graphics g, Rectangle rect, Color color1, Color color2, int angle, int penWidth, int arcDiameter)
        {
            if ((color1.IsEmpty && color2.IsEmpty) || (rect.Width <= 0 || rect.Height <= 0 || arcDiameter <= 0 || penWidth <= 0))
                return;

            // The outline rectangle is one pixel narrower and shorter so the stroke stays within
            // rect.
            Rectangle normalizedRect = rect;
            normalizedRect.Width--;
            normalizedRect.Height--;

            using (GraphicsPath path = GetButtonPath(normalizedRect, arcDiameter, eRectSegment.Whole))
            {
                // With only color1, a plain 1-pixel pen draws the path. With both colors, the path
                // is widened into an outline penWidth wide and filled with a gradient across the
                // whole rect. When only color1 is empty, neither branch runs and nothing is drawn.
                if (color2.IsEmpty)
                    using (Pen p = new Pen(color1))
                        g.DrawPath(p, path);
                else if (!color1.IsEmpty)
                {
                    using (Pen widePen = new Pen(color1, penWidth))
                        path.Widen(widePen);

                    using (LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color2, angle))
                        g.FillPath(brush, path);
                }
            }
        }
    }
}
