/*
 * Paints a cell as a color swatch: it fills the cell background, then draws a black-outlined
 * rectangle inset from the edges and filled with the Color held in the cell value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using FarPoint.Win.Spread.CellType;




namespace SELDAVIK.Modules
{
	public class ColorCellType : ImageCellType
	{
		public override void PaintCell(Graphics g, Rectangle r, FarPoint.Win.Spread.Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
		{
			if (g == null)
				return;

			GraphicsState gState = g.Save();
			g.IntersectClip(r);

			// With no appearance, the background falls back to the system ButtonFace color,
			// whatever the selection state.
			if (appearance == null)
			{
				using (Brush bru = new SolidBrush(Color.FromKnownColor(KnownColor.ButtonFace)))
				{
					g.FillRectangle(bru, r);
				}
			}
			else
			{
				if (!isSelected)
				{
					using (Brush bru = new SolidBrush(appearance.BackColor))
					{
						g.FillRectangle(bru, r);
					}
				}
				else
				{
					using (Brush bru = new SolidBrush(appearance.SelectionBackColor))
					{
						g.FillRectangle(bru, r);
					}
				}
			}

			// A value that is not a Color leaves Color.Empty, a transparent brush, so only the
			// black outline shows.
			Color color = Color.Empty;
			if (value is Color)
				color = (Color) value;

			// Example: a 20x10 cell becomes 16x6 after the 2 px inset, then 15x5.
			r.Inflate(-2, -2);
			r.Width -= 1;
			r.Height -= 1;

			using (Brush bru = new SolidBrush(color))
			{
				g.FillRectangle(bru, r);
				g.DrawRectangle(Pens.Black , r);
			}
			g.Restore(gState);
		}
	}
}
