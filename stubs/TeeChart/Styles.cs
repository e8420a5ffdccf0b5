// Stand-in for the TeeChart chart library: series kept by the chart and drawn as polylines (Steema.TeeChart.Styles).
using System;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
	public enum ValueListOrder { None, Ascending, Descending }

	public enum HorizontalAxis { Bottom, Top, Custom, Both }

	public enum VerticalAxis { Left, Right, Custom, Both }

	/// <summary>The X or Y values of a series.</summary>
	public class ValueList
	{
		private double[] m_Values = new double[0];

		public ValueListOrder Order { get; set; } = ValueListOrder.Ascending;
		public int Count => m_Values.Length;
		public double this[int index] => m_Values[index];

		internal void SetValues(double[] values)
		{
			m_Values = (double[])values.Clone();
		}

		/// <summary>Smallest and largest value, false when the list is empty.</summary>
		internal bool GetRange(out double min, out double max)
		{
			min = double.MaxValue;
			max = double.MinValue;
			foreach (double v in m_Values)
			{
				if (double.IsNaN(v) || double.IsInfinity(v)) continue;
				min = Math.Min(min, v);
				max = Math.Max(max, v);
			}
			return min <= max;
		}
	}

	/// <summary>A series of points on a horizontal and a vertical axis.</summary>
	public class Series
	{
		/// <summary>First and last point index to draw, set before each draw (-1 when nothing to draw).</summary>
		protected int firstVisible = -1;
		protected int lastVisible = -1;

		public Chart Chart { get; internal set; }
		public string Title { get; set; } = string.Empty;
		public Color Color { get; set; } = Color.Red;
		public bool Visible { get; set; } = true;
		public bool ShowInLegend { get; set; } = true;
		public bool ColorEach { get; set; }
		public bool IgnoreNulls { get; set; } = true;
		public ValueList XValues { get; } = new ValueList();
		public ValueList YValues { get; } = new ValueList() { Order = ValueListOrder.None };
		public int Count => Math.Min(XValues.Count, YValues.Count);
		public Axis CustomHorizAxis { get; set; }
		public Axis CustomVertAxis { get; set; }
		public HorizontalAxis HorizAxis { get; set; } = HorizontalAxis.Bottom;
		public VerticalAxis VertAxis { get; set; } = VerticalAxis.Left;

		/// <summary>The horizontal axis the series is drawn on.</summary>
		public Axis GetHorizAxis => (HorizAxis == HorizontalAxis.Custom && CustomHorizAxis != null) || Chart == null ? CustomHorizAxis : Chart.Axes.Bottom;

		/// <summary>The vertical axis the series is drawn on.</summary>
		public Axis GetVertAxis => (VertAxis == VerticalAxis.Custom && CustomVertAxis != null) || Chart == null ? CustomVertAxis : Chart.Axes.Left;

		/// <summary>Replaces the points of the series by the given X and Y values.</summary>
		public virtual void Add(double[] xValues, double[] yValues)
		{
			XValues.SetValues(xValues);
			YValues.SetValues(yValues);
			this.Repainted();
		}

		public virtual void Clear()
		{
			XValues.SetValues(new double[0]);
			YValues.SetValues(new double[0]);
			this.Repainted();
		}

		/// <summary>Colour of one point (a null point would be transparent; this series holds none).</summary>
		public Color ValueColor(int index)
		{
			return this.Color;
		}

		internal virtual void Repainted()
		{
			this.Chart?.Invalidate();
		}

		/// <summary>Draws the series on the chart's canvas.</summary>
		internal void DrawSeries()
		{
			this.CalcFirstLastVisibleIndex();
			this.DoBeforeDrawValues();
			this.Draw();
			this.DoAfterDrawValues();
		}

		protected virtual void DoBeforeDrawValues()
		{
		}

		protected virtual void DoAfterDrawValues()
		{
		}

		/// <summary>Draws the points; each series style draws its own way.</summary>
		protected virtual void Draw()
		{
		}

		public virtual void DrawValue(int index)
		{
			this.Chart.Graphics3D.LineTo(GetHorizAxis.CalcXPosValue(XValues[index]), GetVertAxis.CalcYPosValue(YValues[index]));
		}

		/// <summary>
		/// Sets firstVisible and lastVisible: with ascending X values the points inside the horizontal
		/// axis range plus one neighbour on each side, otherwise all points; -1 for an empty series.
		/// </summary>
		private void CalcFirstLastVisibleIndex()
		{
			int count = this.Count;
			firstVisible = count > 0 ? 0 : -1;
			lastVisible = count - 1;
			Axis axis = this.GetHorizAxis;
			if (count == 0 || XValues.Order != ValueListOrder.Ascending || axis == null)
			{
				return;
			}
			while (firstVisible < count - 1 && XValues[firstVisible + 1] < axis.Minimum)
			{
				firstVisible++;
			}
			while (lastVisible > firstVisible && XValues[lastVisible - 1] > axis.Maximum)
			{
				lastVisible--;
			}
		}
	}

	/// <summary>A fast line series: a polyline through its points, optionally as stairs.</summary>
	public class FastLine : Series
	{
		public bool DrawAllPoints { get; set; } = true;
		public bool AutoRepaint { get; set; } = true;
		public bool Stairs { get; set; }
		public bool InvertedStairs { get; set; }

		internal override void Repainted()
		{
			if (this.AutoRepaint)
			{
				base.Repainted();
			}
		}

		/// <summary>Sets the canvas pen to the series colour before the points are drawn.</summary>
		private void PrepareCanvas()
		{
			this.Chart.Graphics3D.Pen = new ChartPen { Color = this.Color };
		}

		protected override void Draw()
		{
			if (firstVisible < 0)
			{
				return;
			}
			this.PrepareCanvas();
			Graphics3D g = this.Chart.Graphics3D;
			int oldX = GetHorizAxis.CalcXPosValue(XValues[firstVisible]);
			int oldY = GetVertAxis.CalcYPosValue(YValues[firstVisible]);
			g.MoveTo(oldX, oldY);
			for (int i = firstVisible + 1; i <= lastVisible; i++)
			{
				int x = GetHorizAxis.CalcXPosValue(XValues[i]);
				int y = GetVertAxis.CalcYPosValue(YValues[i]);
				if (this.Stairs)
				{
					if (this.InvertedStairs) g.LineTo(oldX, y); else g.LineTo(x, oldY);
				}
				g.LineTo(x, y);
				oldX = x;
				oldY = y;
			}
		}
	}
}
