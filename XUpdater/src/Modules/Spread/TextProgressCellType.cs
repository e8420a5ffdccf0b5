using System;
using System.Drawing;
using System.Drawing.Drawing2D;


#region NameSpaceFarpoint

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

#endregion

namespace SELDAVIK.Modules.Spread
{
	/// <summary>
	/// Represents a cell type that shows its value as a progress bar with a text and the value,
	/// e.g. "rootfs(z) 45%".
	/// </summary>
	public class TextProgressCellType : BaseCellType
	{
		/// <summary>
		/// Specifies how the bar colour runs.
		/// </summary>
		public enum GradientMode
		{
			/// <summary>
			/// From the border colour at the top to the centre colour at the bottom.
			/// </summary>
			Vertical,
			/// <summary>
			/// From the border colour at top and bottom to the centre colour in the middle.
			/// </summary>
			VerticalCenter,
			/// <summary>
			/// From the border colour at the left to the centre colour at the right.
			/// </summary>
			Horizontal,
			/// <summary>
			/// From the border colour at left and right to the centre colour in the middle.
			/// </summary>
			HorizontalCenter
		}

		#region Data

		Color m_ColorBackGround = Color.White;
		Color m_ColorBarBorder = Color.SteelBlue;
		Color m_ColorBarCenter = Color.LightSteelBlue;
		GradientMode m_GradientStyle = GradientMode.VerticalCenter;
		bool m_ColorsXP = false;
		/// <summary>
		/// Width of a bar segment and gap between segments; 0 draws one solid bar.
		/// </summary>
		int m_SteepWidth = 0;
		int m_SteepDistance = 0;
		int m_Minimum = 0;
		int m_Maximum = 100;
		int m_Position = 0;
		bool m_PercentageSignEnabled = true;
		string m_Text = string.Empty;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TextProgressCellType"/> class.
		/// </summary>
		public TextProgressCellType()
		{
		}

		#endregion

		#region Properties

		public Color ColorBackGround
		{
			get { return m_ColorBackGround; }
			set { m_ColorBackGround = value; }
		}

		public Color ColorBarBorder
		{
			get { return m_ColorBarBorder; }
			set { m_ColorBarBorder = value; }
		}

		public Color ColorBarCenter
		{
			get { return m_ColorBarCenter; }
			set { m_ColorBarCenter = value; }
		}

		public GradientMode GradientStyle
		{
			get { return m_GradientStyle; }
			set { m_GradientStyle = value; }
		}

		/// <summary>
		/// Gets or sets whether the bar is drawn in segments (width and gap 8 and 2 unless
		/// SteepWidth and SteepDistance are set).
		/// </summary>
		public bool ColorsXP
		{
			get { return m_ColorsXP; }
			set { m_ColorsXP = value; }
		}

		public int SteepWidth
		{
			get { return m_SteepWidth; }
			set { m_SteepWidth = value; }
		}

		public int SteepDistance
		{
			get { return m_SteepDistance; }
			set { m_SteepDistance = value; }
		}

		public int Minimum
		{
			get { return m_Minimum; }
			set { m_Minimum = value; }
		}

		public int Maximum
		{
			get { return m_Maximum; }
			set { m_Maximum = value; }
		}

		/// <summary>
		/// Gets or sets the value shown when the cell holds none.
		/// </summary>
		public int Position
		{
			get { return m_Position; }
			set { m_Position = value; }
		}

		/// <summary>
		/// Gets or sets whether a '%' follows the value.
		/// </summary>
		public bool PercentageSignEnabled
		{
			get { return m_PercentageSignEnabled; }
			set { m_PercentageSignEnabled = value; }
		}

		/// <summary>
		/// Gets or sets the text shown before the value.
		/// </summary>
		public string Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}

		#endregion

		#region Overrides

		/// <summary>
		/// The cell is display-only, so no editor is created.
		/// </summary>
		public override System.Windows.Forms.Control GetEditorControl(Appearance appearance, float zoomFactor)
		{
			return null;
		}

		public override object GetEditorValue()
		{
			return null;
		}

		public override string Format(object obj)
		{
			string value = GetValue(obj).ToString() + (m_PercentageSignEnabled ? "%" : string.Empty);
			return string.IsNullOrEmpty(m_Text) ? value : m_Text + " " + value;
		}

		/// <summary>
		/// Paints the background, the bar for the share of the value between Minimum and Maximum,
		/// and the text centred over it.
		/// </summary>
		public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
		{
			using (SolidBrush back = new SolidBrush(m_ColorBackGround))
			{
				g.FillRectangle(back, r);
			}

			Rectangle bar = Rectangle.Inflate(r, -2, -2);
			int range = m_Maximum - m_Minimum;
			double share = range <= 0 ? 0 : Math.Max(0, Math.Min(1, (double)(GetValue(value) - m_Minimum) / range));
			bar.Width = (int)(bar.Width * share);
			if (bar.Width > 0 && bar.Height > 0)
			{
				using (Brush brush = CreateBarBrush(bar))
				{
					int segment = m_SteepWidth > 0 ? m_SteepWidth : (m_ColorsXP ? 8 : 0);
					int gap = m_SteepDistance > 0 ? m_SteepDistance : (m_ColorsXP ? 2 : 0);
					if (segment == 0)
					{
						g.FillRectangle(brush, bar);
					}
					else
					{
						for (int x = bar.Left; x < bar.Right; x += segment + gap)
						{
							g.FillRectangle(brush, x, bar.Top, Math.Min(segment, bar.Right - x), bar.Height);
						}
					}
				}
				using (Pen pen = new Pen(m_ColorBarBorder))
				{
					g.DrawRectangle(pen, bar.Left, bar.Top, bar.Width - 1, bar.Height - 1);
				}
			}

			Font font = appearance.Font ?? System.Windows.Forms.Control.DefaultFont;
			using (StringFormat format = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
			using (SolidBrush fore = new SolidBrush(appearance.ForeColor.IsEmpty ? Color.Black : appearance.ForeColor))
			{
				g.DrawString(Format(value), font, fore, r, format);
			}
		}

		#endregion

		private int GetValue(object value)
		{
			try
			{
				return value == null ? m_Position : Convert.ToInt32(value);
			}
			catch
			{
				return m_Position;
			}
		}

		private Brush CreateBarBrush(Rectangle bar)
		{
			bool vertical = m_GradientStyle == GradientMode.Vertical || m_GradientStyle == GradientMode.VerticalCenter;
			LinearGradientBrush brush = new LinearGradientBrush(bar, m_ColorBarBorder, m_ColorBarCenter, vertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal);
			if (m_GradientStyle == GradientMode.VerticalCenter || m_GradientStyle == GradientMode.HorizontalCenter)
			{
				brush.SetBlendTriangularShape(0.5f);
			}
			return brush;
		}
	}
}
