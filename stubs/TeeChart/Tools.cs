// Stand-in for the TeeChart chart library: cursor and marker line tools drawn over the chart (Steema.TeeChart.Tools).
using System;
using System.Drawing;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart.Tools
{
	public enum CursorToolStyles { Horizontal, Vertical, Both }

	/// <summary>A tool drawn over the chart after the series.</summary>
	public abstract class Tool
	{
		internal Chart m_Chart;

		public bool Active { get; set; } = true;
		public ChartPen Pen { get; } = new ChartPen();

		internal abstract void Draw(Graphics g, Rectangle chartRect);

		internal void DrawLine(Graphics g, int x0, int y0, int x1, int y1)
		{
			using (Pen p = this.Pen.CreatePen())
			{
				g.DrawLine(p, x0, y0, x1, y1);
			}
		}
	}

	public class CursorChangeEventArgs : EventArgs
	{
		public Series Series { get; set; }
		public int SnapPoint { get; set; }
		public double XValue { get; set; }
		public double YValue { get; set; }
	}

	public delegate void CursorChangeEventHandler(object sender, CursorChangeEventArgs e);

	/// <summary>
	/// A cursor: a vertical line at XValue and/or a horizontal line at YValue on the axes of its series.
	/// The chart moves it with the mouse and raises Change.
	/// </summary>
	public class CursorTool : Tool
	{
		public CursorTool(Chart chart)
		{
			m_Chart = chart;
		}

		public bool Snap { get; set; }
		public CursorToolStyles Style { get; set; } = CursorToolStyles.Both;
		public bool UseChartRect { get; set; }
		public Series Series { get; set; }
		public double XValue { get; set; }
		public double YValue { get; set; }

		public event CursorChangeEventHandler Change;

		private Axis HorizAxis => Series?.GetHorizAxis ?? m_Chart?.Axes.Bottom;
		private Axis VertAxis => Series?.GetVertAxis ?? m_Chart?.Axes.Left;

		/// <summary>Index of the point nearest to the cursor in pixels (-1 without points); distance in pixels.</summary>
		public int NearestPoint(CursorToolStyles style, out double distance)
		{
			distance = double.MaxValue;
			int best = -1;
			if (Series == null)
			{
				return best;
			}
			int cx = HorizAxis.CalcXPosValue(XValue);
			int cy = VertAxis.CalcYPosValue(YValue);
			for (int i = 0; i < Series.Count; i++)
			{
				double dx = HorizAxis.CalcXPosValue(Series.XValues[i]) - cx;
				double dy = VertAxis.CalcYPosValue(Series.YValues[i]) - cy;
				double d = style == CursorToolStyles.Vertical ? Math.Abs(dx) : style == CursorToolStyles.Horizontal ? Math.Abs(dy) : Math.Sqrt(dx * dx + dy * dy);
				if (d < distance)
				{
					distance = d;
					best = i;
				}
			}
			return best;
		}

		/// <summary>With Snap on, moves the cursor onto the nearest point and returns its index; otherwise -1.</summary>
		public int SnapToPoint()
		{
			if (!Snap)
			{
				return -1;
			}
			int index = NearestPoint(CursorToolStyles.Vertical, out double distance);
			if (index >= 0)
			{
				XValue = Series.XValues[index];
				YValue = Series.YValues[index];
			}
			return index;
		}

		/// <summary>Which cursor line lies within 3 pixels of a point: 1 vertical, 2 horizontal, 0 none.</summary>
		internal int HitLine(Point p)
		{
			if (!Active || HorizAxis == null || VertAxis == null) return 0;
			if (Style != CursorToolStyles.Horizontal && Math.Abs(HorizAxis.CalcXPosValue(XValue) - p.X) <= 3) return 1;
			if (Style != CursorToolStyles.Vertical && Math.Abs(VertAxis.CalcYPosValue(YValue) - p.Y) <= 3) return 2;
			return 0;
		}

		/// <summary>Moves the dragged line to a point and raises Change.</summary>
		internal void MoveTo(int line, Point p)
		{
			if (line == 1) XValue = HorizAxis.CalcPosPoint(p.X); else YValue = VertAxis.CalcPosPoint(p.Y);
			int snap = SnapToPoint();
			Change?.Invoke(this, new CursorChangeEventArgs { Series = Series, SnapPoint = snap, XValue = XValue, YValue = YValue });
		}

		internal override void Draw(Graphics g, Rectangle chartRect)
		{
			if (HorizAxis == null || VertAxis == null) return;
			if (Style != CursorToolStyles.Horizontal)
			{
				int x = HorizAxis.CalcXPosValue(XValue);
				DrawLine(g, x, chartRect.Top, x, chartRect.Bottom);
			}
			if (Style != CursorToolStyles.Vertical)
			{
				int y = VertAxis.CalcYPosValue(YValue);
				DrawLine(g, chartRect.Left, y, chartRect.Right, y);
			}
		}
	}

	/// <summary>A line across the chart at Value of its axis.</summary>
	public class ColorLine : Tool
	{
		public Axis Axis { get; set; }
		public double Value { get; set; }
		public bool AllowDrag { get; set; } = true;
		public bool Draw3D { get; set; }

		internal override void Draw(Graphics g, Rectangle chartRect)
		{
			if (Axis == null) return;
			if (Axis.Horizontal)
			{
				int x = Axis.CalcXPosValue(Value);
				DrawLine(g, x, chartRect.Top, x, chartRect.Bottom);
			}
			else
			{
				int y = Axis.CalcYPosValue(Value);
				DrawLine(g, chartRect.Left, y, chartRect.Right, y);
			}
		}
	}
}
