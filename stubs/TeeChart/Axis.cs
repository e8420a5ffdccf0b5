// Stand-in for the TeeChart chart library: a chart axis with its scale, position and drawing (Steema.TeeChart.Axis).
using System;
using System.Drawing;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
	public class AxisLabels
	{
		public bool OnAxis { get; set; }
		public ChartFont Font { get; } = new ChartFont();
		public string ValueFormat { get; set; } = "#,##0.###";
	}

	/// <summary>Text of a chart title or an axis title.</summary>
	public class Title
	{
		public string Text { get; set; } = string.Empty;
		public ChartFont Font { get; } = new ChartFont();
		public int Angle { get; set; }
	}

	/// <summary>
	/// An axis: value range (set or automatic from the series on it), pixel position inside the chart
	/// rectangle (start and end in percent of it) and the conversion between values and pixels.
	/// </summary>
	public class Axis
	{
		internal Chart m_Chart;
		/// <summary>Pixel of the axis line across its direction (x of a vertical axis, y of a horizontal one).</summary>
		internal int m_Position;

		public Axis()
		{
		}

		public bool Visible { get; set; } = true;
		public bool Horizontal { get; set; }
		public bool OtherSide { get; set; }
		public bool Logarithmic { get; set; }
		public bool Automatic { get; set; } = true;
		public bool AutomaticMinimum { get; set; } = true;
		public bool AutomaticMaximum { get; set; } = true;
		public double Minimum { get; set; }
		public double Maximum { get; set; } = 1;
		/// <summary>Distance between two labels, 0 for an automatic one.</summary>
		public double Increment { get; set; }
		public double StartPosition { get; set; }
		public double EndPosition { get; set; } = 100;
		public double RelativePosition { get; set; }
		/// <summary>Pixels kept free between the axis ends and the smallest and largest value.</summary>
		public int MinimumOffset { get; set; }
		public int MaximumOffset { get; set; }
		public AxisLabels Labels { get; } = new AxisLabels();
		public ChartPen AxisPen { get; } = new ChartPen();
		public ChartPen Grid { get; } = new ChartPen { Color = Color.Gray, Style = System.Drawing.Drawing2D.DashStyle.Dot };
		public Title Title { get; } = new Title();
		public int IStartPos { get; internal set; }
		public int IEndPos { get; internal set; }
		public int IAxisSize => IEndPos - IStartPos;

		public double MaxXValue => SeriesRange(true, true);
		public double MinYValue => SeriesRange(false, false);
		public double MaxYValue => SeriesRange(false, true);

		/// <summary>Sets a fixed range.</summary>
		public void SetMinMax(double min, double max)
		{
			this.Automatic = false;
			this.AutomaticMinimum = false;
			this.AutomaticMaximum = false;
			this.Minimum = Math.Min(min, max);
			this.Maximum = Math.Max(min, max);
		}

		/// <summary>Sets the automatic ends of the range from the values of the series on this axis.</summary>
		public void AdjustMaxMin()
		{
			double min = double.MaxValue;
			double max = double.MinValue;
			foreach (Series s in UsingSeries())
			{
				ValueList values = this.Horizontal ? s.XValues : s.YValues;
				if (values.GetRange(out double lo, out double hi))
				{
					min = Math.Min(min, lo);
					max = Math.Max(max, hi);
				}
			}
			if (min > max)
			{
				return;
			}
			if (min == max)
			{
				min -= 1;
				max += 1;
			}
			if (this.Automatic || this.AutomaticMinimum) this.Minimum = min;
			if (this.Automatic || this.AutomaticMaximum) this.Maximum = max;
		}

		/// <summary>Horizontal pixel of a value.</summary>
		public int CalcXPosValue(double value)
		{
			return ToPixel(IStartPos + MinimumOffset + Fraction(value) * PixelRange());
		}

		/// <summary>Vertical pixel of a value (larger values higher up).</summary>
		public int CalcYPosValue(double value)
		{
			return ToPixel(IEndPos - MinimumOffset - Fraction(value) * PixelRange());
		}

		/// <summary>Value at a pixel along the axis.</summary>
		public double CalcPosPoint(int pixel)
		{
			double range = PixelRange();
			double f = range == 0 ? 0 : (this.Horizontal ? pixel - IStartPos - MinimumOffset : IEndPos - MinimumOffset - pixel) / range;
			if (IsLog())
			{
				return Math.Pow(10, Math.Log10(Minimum) + f * (Math.Log10(Maximum) - Math.Log10(Minimum)));
			}
			return Minimum + f * (Maximum - Minimum);
		}

		/// <summary>Rounded pixel, kept within drawable bounds (NaN at the axis start).</summary>
		private int ToPixel(double pixel)
		{
			return double.IsNaN(pixel) ? IStartPos : (int)Math.Round(Math.Max(-100000, Math.Min(100000, pixel)));
		}

		private double PixelRange()
		{
			return IEndPos - IStartPos - MinimumOffset - MaximumOffset;
		}

		private bool IsLog()
		{
			return this.Logarithmic && this.Minimum > 0 && this.Maximum > this.Minimum;
		}

		private double Fraction(double value)
		{
			if (IsLog())
			{
				return value <= 0 ? 0 : (Math.Log10(value) - Math.Log10(Minimum)) / (Math.Log10(Maximum) - Math.Log10(Minimum));
			}
			return Maximum == Minimum ? 0.5 : (value - Minimum) / (Maximum - Minimum);
		}

		private System.Collections.Generic.IEnumerable<Series> UsingSeries()
		{
			if (m_Chart == null)
			{
				yield break;
			}
			foreach (Series s in m_Chart.Series)
			{
				if (s.Visible && (this.Horizontal ? s.GetHorizAxis : s.GetVertAxis) == this)
				{
					yield return s;
				}
			}
		}

		private double SeriesRange(bool x, bool max)
		{
			double result = max ? double.MinValue : double.MaxValue;
			foreach (Series s in UsingSeries())
			{
				if ((x ? s.XValues : s.YValues).GetRange(out double lo, out double hi))
				{
					result = max ? Math.Max(result, hi) : Math.Min(result, lo);
				}
			}
			return Math.Abs(result) == double.MaxValue ? (max ? Maximum : Minimum) : result;
		}

		/// <summary>Values at which labels and grid lines are drawn.</summary>
		private System.Collections.Generic.List<double> TickValues()
		{
			var ticks = new System.Collections.Generic.List<double>();
			double span = Maximum - Minimum;
			if (!(span > 0) || double.IsInfinity(span))
			{
				return ticks;
			}
			double step = this.Increment;
			int maxCount = Math.Max(2, Math.Abs(IAxisSize) / (this.Horizontal ? 60 : 25));
			if (step <= 0 || span / step > maxCount)
			{
				// Nice step of 1, 2 or 5 times a power of ten.
				double raw = span / maxCount;
				double p = Math.Pow(10, Math.Floor(Math.Log10(raw)));
				step = raw <= p ? p : raw <= 2 * p ? 2 * p : raw <= 5 * p ? 5 * p : 10 * p;
			}
			double first = Math.Ceiling(Minimum / step) * step;
			for (int i = 0; i <= maxCount + 1; i++)
			{
				double v = first + i * step;
				if (v > Maximum + step * 1e-9)
				{
					break;
				}
				ticks.Add(Math.Abs(v) < step * 1e-9 ? 0 : v);
			}
			return ticks;
		}

		/// <summary>Draws the axis line, grid, labels and title.</summary>
		internal void Draw(Graphics g, Rectangle chartRect)
		{
			Font font = this.Labels.Font.DrawingFont;
			using (Pen axisPen = this.AxisPen.CreatePen())
			using (Pen gridPen = this.Grid.CreatePen())
			using (Brush labelBrush = new SolidBrush(this.Labels.Font.Color))
			using (Brush titleBrush = new SolidBrush(this.Title.Font.Color))
			{
				if (this.Horizontal)
				{
					g.DrawLine(axisPen, IStartPos, m_Position, IEndPos, m_Position);
				}
				else
				{
					g.DrawLine(axisPen, m_Position, IStartPos, m_Position, IEndPos);
				}
				foreach (double v in TickValues())
				{
					string text = v.ToString(this.Labels.ValueFormat);
					SizeF size = g.MeasureString(text, font);
					if (this.Horizontal)
					{
						int x = CalcXPosValue(v);
						if (this.Grid.Visible) g.DrawLine(gridPen, x, chartRect.Top, x, chartRect.Bottom);
						g.DrawLine(axisPen, x, m_Position, x, m_Position + 4);
						g.DrawString(text, font, labelBrush, x - size.Width / 2, m_Position + 5);
					}
					else
					{
						int y = CalcYPosValue(v);
						if (this.Grid.Visible) g.DrawLine(gridPen, chartRect.Left, y, chartRect.Right, y);
						int tick = this.OtherSide ? 4 : -4;
						g.DrawLine(axisPen, m_Position, y, m_Position + tick, y);
						g.DrawString(text, font, labelBrush, this.OtherSide ? m_Position + 5 : m_Position - 5 - size.Width, y - size.Height / 2);
					}
				}
				if (string.IsNullOrEmpty(this.Title.Text))
				{
					return;
				}
				SizeF titleSize = g.MeasureString(this.Title.Text, this.Title.Font.DrawingFont);
				if (this.Horizontal)
				{
					g.DrawString(this.Title.Text, this.Title.Font.DrawingFont, titleBrush, (IStartPos + IEndPos - titleSize.Width) / 2, m_Position + 20);
				}
				else
				{
					var state = g.Save();
					g.TranslateTransform(this.OtherSide ? m_Position + 50 : m_Position - 50 - titleSize.Height, (IStartPos + IEndPos + titleSize.Width) / 2);
					g.RotateTransform(-90);
					g.DrawString(this.Title.Text, this.Title.Font.DrawingFont, titleBrush, 0, 0);
					g.Restore(state);
				}
			}
		}
	}
}
