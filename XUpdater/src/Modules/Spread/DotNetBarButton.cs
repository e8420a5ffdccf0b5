/*
 * Paints an Office-2007-style button in a Spread cell, using the "OrangeWithBackground" button
 * colors of the DotNetBar global renderer, and measures the size such a button needs for its text.
 * Paint splits the rectangle into a shorter top band and a taller bottom band. It fills each band
 * with its own gradient along a path rounded on its outer corners, then can add a rounded gradient
 * border and draw the cell text on top. The private helpers turn a rectangle, a corner size and a
 * segment choice into a closed GraphicsPath.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using FarPoint.Win.Spread;

namespace SELDAVIK.Modules.Spread
{
	internal static class DotNetBarButton
	{
		/// <summary>
		/// Added to both sides of the measured text in GetPreferredSize, so each dimension grows by
		/// twice this value; it is public and static, so a change affects every caller.
		/// </summary>
		public static int m_Padding = 2;

		#region Nested Items

		private enum eRectSegment
		{
			Top,
			Bottom,
			Whole
		}

		private enum eArcPosition
		{
			TopLeft,
			TopRight,
			BottomLeft,
			BottomRight
		}

		/// <summary>
		/// Bounding box and angles go straight to GraphicsPath.AddArc; angles are in degrees,
		/// clockwise from the positive x axis as in GDI+.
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
				this.X = x;
				this.Y = y;
				this.Width = width;
				this.Height = height;
				this.StartAngle = startAngle;
				this.SweepAngle = sweepAngle;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Draws a bordered button with no text, so the null appearance is never read, because
		/// PaintText is skipped when text is empty.
		/// </summary>
		public static void Paint(Graphics g, Rectangle rect, bool isHover, float zoomFactor)
		{
			Paint(g, rect, null, null, false, false, isHover, zoomFactor, true);
		}

		/// <summary>
		/// Needs GlobalManager.Renderer to be an Office2007Renderer; with any other renderer the
		/// 'as' cast yields null and reading ColorTable throws. Smoothing is switched to
		/// anti-aliasing for the rounded edges and restored before returning.
		/// </summary>
		public static void Paint(Graphics g, Rectangle rect, FarPoint.Win.Spread.Appearance appearance, string text, bool isSelected, bool isLocked, bool isHover, float zoomFactor, bool isDrawBorder)
		{
			SmoothingMode originalSmoothingMode = g.SmoothingMode;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			Office2007Renderer renderer = DevComponents.DotNetBar.Rendering.GlobalManager.Renderer as Office2007Renderer;
			Office2007ColorTable renderColorTable = renderer.ColorTable;

			Color c1, c2, c3, c4;
			int a, b;
			int diameter = 3;

			// The top band takes height / 2.7, truncated, and the bottom band takes the rest; for
			// a 20-pixel cell the top is 7 pixels (20 / 2.7 = 7.4) and the bottom starts 7 pixels
			// down, 13 high.
			Rectangle r1 = rect, r2 = rect;
			r1.Height = (int)(r1.Height / 2.7f);
			r2.Y += r1.Height;
			r2.Height -= r1.Height;

			// Selected cells use the mouse-over colors, so a selected button looks hovered.
			if (isHover || isSelected)
			{
				c1 = renderColorTable.ButtonItemColors["OrangeWithBackground"].MouseOver.TopBackground.Start;
				c2 = renderColorTable.ButtonItemColors["OrangeWithBackground"].MouseOver.TopBackground.End;
				a = renderColorTable.ButtonItemColors["OrangeWithBackground"].MouseOver.TopBackground.GradientAngle;

				c3 = renderColorTable.ButtonItemColors["OrangeWithBackground"].MouseOver.BottomBackground.Start;
				c4 = renderColorTable.ButtonItemColors["OrangeWithBackground"].MouseOver.BottomBackground.End;
				b = renderColorTable.ButtonItemColors["OrangeWithBackground"].MouseOver.BottomBackground.GradientAngle;
			}
			else
			{
				c1 = renderColorTable.ButtonItemColors["OrangeWithBackground"].Default.TopBackground.Start;
				c2 = renderColorTable.ButtonItemColors["OrangeWithBackground"].Default.TopBackground.End;
				a = renderColorTable.ButtonItemColors["OrangeWithBackground"].Default.TopBackground.GradientAngle;

				c3 = renderColorTable.ButtonItemColors["OrangeWithBackground"].Default.BottomBackground.Start;
				c4 = renderColorTable.ButtonItemColors["OrangeWithBackground"].Default.BottomBackground.End;
				b = renderColorTable.ButtonItemColors["OrangeWithBackground"].Default.BottomBackground.GradientAngle;
			}

			using (System.Drawing.Drawing2D.LinearGradientBrush b1 = GetLinearGradientBrush(r1, c1, c2, a))
			{
				using (System.Drawing.Drawing2D.LinearGradientBrush b2 = GetLinearGradientBrush(r2, c3, c4, b))
				{
					// Only the fill corners scale with zoom; the border below keeps the unscaled
					// 3. At zoom 1.5 the fill gets 4 (4.5 truncated).
					int aliasedDiameter = diameter;
					if (zoomFactor != 1)
					{
						aliasedDiameter = (int)(((float)diameter) * zoomFactor);
					}

					// Without a border the corner size passed is 0, which GetPathArc raises to 1,
					// so the fill keeps nearly square corners.
					DrawButtonBackground(g, b1, r1, b2, r2, isDrawBorder ? aliasedDiameter : 0);
				}
			}

			// The border always takes the Default colors, so hovering changes only the fill.
			if (isDrawBorder)
			{
				c1 = renderColorTable.ButtonItemColors["OrangeWithBackground"].Default.OuterBorder.Start;
				c2 = renderColorTable.ButtonItemColors["OrangeWithBackground"].Default.OuterBorder.End;
				a = renderColorTable.ButtonItemColors["OrangeWithBackground"].Default.OuterBorder.GradientAngle;

				DrawButtonBorder(g, rect, c1, c2, a, 1, diameter);
			}

			if (!String.IsNullOrEmpty(text))
			{
				PaintText(g, rect, appearance, text, isSelected, isLocked, zoomFactor);
			}

			g.SmoothingMode = originalSmoothingMode;
		}

		/// <summary>
		/// appearance must be non-null here. Text stays on one line and is cut with an ellipsis;
		/// Left, General and unlisted alignments add no flag, leaving TextRenderer at left/top.
		/// </summary>
		public static void PaintText(Graphics g, Rectangle r, FarPoint.Win.Spread.Appearance appearance, string text, bool isSelected, bool isLocked, float zoomFactor)
		{
			Rectangle rect = r;
			if (String.IsNullOrEmpty(text))
			{
				return;
			}
			TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis;
			switch (appearance.HorizontalAlignment)
			{
				// Left
				// General
				case CellHorizontalAlignment.Left:
				case CellHorizontalAlignment.General:
					flags = flags;
					break;

				// Middle
				case CellHorizontalAlignment.Center:
					flags |= TextFormatFlags.HorizontalCenter;
					break;

				case CellHorizontalAlignment.Right:
					flags |= TextFormatFlags.Right;
					break;

				default:
					flags = flags;
					break;
			}
			switch (appearance.VerticalAlignment)
			{
				// Top
				// General
				case CellVerticalAlignment.Top:
				case CellVerticalAlignment.General:
					flags = flags;
					break;

				// Middle
				case CellVerticalAlignment.Center:
					flags |= TextFormatFlags.VerticalCenter;
					break;

				// Bottom
				case CellVerticalAlignment.Bottom:
					flags |= TextFormatFlags.Bottom;
					break;

				default:
					flags = flags;
					break;
			}
			Font f = appearance.Font;
			if (zoomFactor != 1)
			{
				f = new Font(f.FontFamily, f.Size * zoomFactor, f.Style);
			}
			Color color = appearance.ForeColor;
			if (isSelected)
			{
				color = appearance.SelectionForeColor;
			}
			else if (isLocked)
			{
				color = appearance.LockForeColor;
			}
			TextRenderer.DrawText(g, text, f, rect, color, flags);
		}

		/// <summary>
		/// Only string values are measured; null, empty or non-string values return just the
		/// padding, (4, 4) with the default of 2, and text measuring 40 × 13 returns 44 × 17.
		/// </summary>
		public static Size GetPreferredSize(Graphics g, Size size, FarPoint.Win.Spread.Appearance appearance, object value, float zoomFactor)
		{
			string text = value as string;
			int paddingHorTotal = m_Padding + m_Padding;
			if (String.IsNullOrEmpty(text))
			{
				return new Size(paddingHorTotal, paddingHorTotal);
			}
			TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis;
			switch (appearance.HorizontalAlignment)
			{
				// Left
				// General
				case CellHorizontalAlignment.Left:
				case CellHorizontalAlignment.General:
					flags = flags;
					break;

				// Middle
				case CellHorizontalAlignment.Center:
					flags |= TextFormatFlags.HorizontalCenter;
					break;
				case CellHorizontalAlignment.Right:
					flags |= TextFormatFlags.Right;
					break;

				default:
					flags = flags;
					break;
			}

			switch (appearance.VerticalAlignment)
			{
				// Top
				// General
				case CellVerticalAlignment.Top:
				case CellVerticalAlignment.General:
					flags = flags;
					break;

				// Middle
				case CellVerticalAlignment.Center:
					flags |= TextFormatFlags.VerticalCenter;
					break;

				// Bottom
				case CellVerticalAlignment.Bottom:
					flags |= TextFormatFlags.Bottom;
					break;

				default:
					flags = flags;
					break;
			}

			Font f = appearance.Font;
			if (zoomFactor != 1)
			{
				f = new Font(f.FontFamily, f.Size * zoomFactor, f.Style);
			}
			// The text is measured in the zoomed font, so the result scales with zoom, while the
			// padding added after it does not.
			Size size2 = Size.Round(TextRenderer.MeasureText(text, f));
			size2.Width += paddingHorTotal;
			size2.Height += paddingHorTotal;
			return size2;
		}

		#endregion

		#region Private Members

		/// <summary>
		/// A band can have no area, e.g. the top band of a 2-pixel cell (2 / 2.7 truncates to 0);
		/// each side is raised to 1 because GDI+ cannot build a gradient brush over an empty
		/// rectangle. The brush starts one pixel above the band and is one pixel taller, so the
		/// band's top row lies inside the gradient rather than on its edge.
		/// </summary>
		private static LinearGradientBrush GetLinearGradientBrush(Rectangle rect, Color color1, Color color2, int angle)
		{
			if (rect.Width <= 0)
			{
				rect.Width = 1;
			}
			if (rect.Height <= 0)
			{
				rect.Height = 1;
			}
			return new LinearGradientBrush(new Rectangle(rect.X, rect.Y - 1, rect.Width, rect.Height + 1), color1, color2, angle);
		}

		/// <summary>
		/// Paths reach rect.Right and rect.Bottom, so a pixel is trimmed from both widths and the
		/// bottom band's height to keep the fill inside the cell. The top band keeps its full
		/// height, so its flat bottom meets the bottom band's flat top on the same line.
		/// </summary>
		private static void DrawButtonBackground(Graphics g, Brush brush1, Rectangle rect1, Brush brush2, Rectangle rect2, int arcDiameter)
		{
			rect1.Width -= 1;
			rect2.Width -= 1;
			rect2.Height -= 1; ;
			using (GraphicsPath path = DotNetBarButton.GetButtonPath(rect1, arcDiameter, DotNetBarButton.eRectSegment.Top))
			{
				g.FillPath(brush1, path);
			}
			using (GraphicsPath path2 = DotNetBarButton.GetButtonPath(rect2, arcDiameter, DotNetBarButton.eRectSegment.Bottom))
			{
				g.FillPath(brush2, path2);
			}
		}

		/// <summary>
		/// Each AddArc joins the previous point with a straight line, and CloseAllFigures joins the
		/// end back to the start. Top ends with a line along the bottom edge and Bottom with one
		/// along the top edge, so each band is rounded only on its outer side; Whole rounds all
		/// four corners.
		/// </summary>
		private static GraphicsPath GetButtonPath(Rectangle rect, int arcDiameter, eRectSegment rectSegment)
		{
			GraphicsPath path = new GraphicsPath();
			switch (rectSegment)
			{
				case DotNetBarButton.eRectSegment.Top:
					DotNetBarButton.AddArcToPath(path, rect, arcDiameter, DotNetBarButton.eArcPosition.TopLeft);
					DotNetBarButton.AddArcToPath(path, rect, arcDiameter, DotNetBarButton.eArcPosition.TopRight);
					path.AddLine(rect.Right, rect.Bottom, rect.X, rect.Bottom);
					break;

				case DotNetBarButton.eRectSegment.Bottom:
					DotNetBarButton.AddArcToPath(path, rect, arcDiameter, DotNetBarButton.eArcPosition.BottomRight);
					DotNetBarButton.AddArcToPath(path, rect, arcDiameter, DotNetBarButton.eArcPosition.BottomLeft);
					path.AddLine(rect.X, rect.Y, rect.Right, rect.Y);
					break;

				case DotNetBarButton.eRectSegment.Whole:
					DotNetBarButton.AddArcToPath(path, rect, arcDiameter, DotNetBarButton.eArcPosition.TopLeft);
					DotNetBarButton.AddArcToPath(path, rect, arcDiameter, DotNetBarButton.eArcPosition.TopRight);
					DotNetBarButton.AddArcToPath(path, rect, arcDiameter, DotNetBarButton.eArcPosition.BottomRight);
					DotNetBarButton.AddArcToPath(path, rect, arcDiameter, DotNetBarButton.eArcPosition.BottomLeft);
					break;
			}
			path.CloseAllFigures();
			return path;
		}

		private static void AddArcToPath(GraphicsPath path, Rectangle rect, int arcDiameter, eArcPosition arcPos)
		{
			PathArc pa = DotNetBarButton.GetPathArc(rect, arcDiameter, arcPos);
			path.AddArc(pa.X, pa.Y, pa.Width, pa.Height, pa.StartAngle, pa.SweepAngle);
		}

		/// <summary>
		/// The corner value acts as a radius: the arc's box is twice it, so 3 gives a 6 × 6 square.
		/// Zero is raised to 1. The fall-through return is the bottom-right corner.
		/// </summary>
		private static PathArc GetPathArc(Rectangle rect, int arcDiameter, eArcPosition arcPos)
		{
			if (arcDiameter == 0)
			{
				arcDiameter = 1;
			}
			int width = arcDiameter * 2;
			switch (arcPos)
			{
				case DotNetBarButton.eArcPosition.TopLeft:
					return new DotNetBarButton.PathArc(rect.X, rect.Y, width, width, 180f, 90f);

				case DotNetBarButton.eArcPosition.TopRight:
					return new DotNetBarButton.PathArc(rect.Right - width, rect.Y, width, width, 270f, 90f);

				case DotNetBarButton.eArcPosition.BottomLeft:
					return new DotNetBarButton.PathArc(rect.X, rect.Bottom - width, width, width, 90f, 90f);
			}
			return new DotNetBarButton.PathArc(rect.Right - width, rect.Bottom - width, width, width, 0f, 90f);
		}

		/// <summary>
		/// Draws nothing when both colors are empty, the rectangle has no area, or the corner size
		/// or pen width is not positive. The path is built one pixel smaller in width and height so
		/// its right and bottom edges stay inside rect.
		/// </summary>
		private static void DrawButtonBorder(Graphics g, Rectangle rect, Color color1, Color color2, int angle, int penWidth, int arcDiameter)
		{
			if ((color1.IsEmpty && color2.IsEmpty) || rect.Width <= 0 || rect.Height <= 0 || arcDiameter <= 0 || penWidth <= 0)
			{
				return;
			}

			Rectangle rect2 = rect;
			rect2.Width -= 1;
			rect2.Height -= 1;
			using (GraphicsPath path = DotNetBarButton.GetButtonPath(rect2, arcDiameter, DotNetBarButton.eRectSegment.Whole))
			{
				// With only the first color, a one-pixel pen strokes the path. With both, the path
				// is widened by the pen width and filled with a gradient over the full rect. With
				// only the second color, nothing is drawn.
				if (color2.IsEmpty)
				{
					using (Pen pen = new Pen(color1))
					{
						g.DrawPath(pen, path);
					}
				}
				else if (!(color1.IsEmpty))
				{
					using (Pen p = new Pen(color1, (float)penWidth))
					{
						path.Widen(p);
					}
					using (LinearGradientBrush lgb = new LinearGradientBrush(rect, color1, color2, (float)angle))
					{
						g.FillPath(lgb, path);
					}
				}
			}
		}
		#endregion
	}
}
