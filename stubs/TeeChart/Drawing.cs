// Stand-in for the TeeChart chart library: pens, fonts, brushes and the canvas (Steema.TeeChart.Drawing).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart.Drawing
{
	/// <summary>Pen settings of a chart element.</summary>
	public class ChartPen
	{
		public Color Color { get; set; } = Color.Black;
		public int Width { get; set; } = 1;
		public DashStyle Style { get; set; } = DashStyle.Solid;
		/// <summary>Transparency in percent (0 opaque, 100 invisible).</summary>
		public int Transparency { get; set; }
		public bool Visible { get; set; } = true;

		internal Pen CreatePen()
		{
			int alpha = 255 * (100 - Math.Max(0, Math.Min(100, Transparency))) / 100;
			return new Pen(Color.FromArgb(alpha * Color.A / 255, Color), Width) { DashStyle = Style };
		}
	}

	/// <summary>Font and text colour of a chart element.</summary>
	public class ChartFont
	{
		public Color Color { get; set; } = Color.Black;
		internal Font DrawingFont { get; set; } = new Font(FontFamily.GenericSansSerif, 8.25f);
	}

	/// <summary>Fill of a chart element.</summary>
	public class ChartBrush
	{
		public Color Color { get; set; } = Color.Gray;
		public bool Visible { get; set; } = true;
	}

	/// <summary>Canvas the chart and its series draw on, wrapping a GDI+ Graphics.</summary>
	public class Graphics3D
	{
		private Point m_Pos;

		public Graphics3D(Graphics g)
		{
			this.Graphics = g;
		}

		internal Graphics Graphics { get; }
		public ChartPen Pen { get; set; } = new ChartPen();
		public ChartFont Font { get; set; } = new ChartFont();

		public void MoveTo(int x, int y)
		{
			m_Pos = new Point(x, y);
		}

		public void LineTo(int x, int y)
		{
			if (this.Pen.Visible)
			{
				using (Pen p = this.Pen.CreatePen())
				{
					this.Graphics.DrawLine(p, m_Pos.X, m_Pos.Y, x, y);
				}
			}
			m_Pos = new Point(x, y);
		}

		public void ClipRectangle(int left, int top, int right, int bottom)
		{
			this.Graphics.SetClip(Rectangle.FromLTRB(left, top, right + 1, bottom + 1));
		}

		public void ClearClipRegions()
		{
			this.Graphics.ResetClip();
		}

		public float TextHeight(string text)
		{
			return this.Graphics.MeasureString(text ?? string.Empty, this.Font.DrawingFont).Height;
		}

		public void TextOut(ChartFont font, int x, int y, string text)
		{
			using (Brush b = new SolidBrush(font.Color))
			{
				this.Graphics.DrawString(text, font.DrawingFont, b, x, y);
			}
		}
	}

	/// <summary>Canvas used to find the points under the mouse; the stand-in chart never draws on it.</summary>
	public class Graphics3DHotSpot : Graphics3D
	{
		public Graphics3DHotSpot(Graphics g) : base(g)
		{
		}
	}
}
