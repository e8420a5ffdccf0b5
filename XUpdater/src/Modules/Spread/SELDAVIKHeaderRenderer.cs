/*
 * Renders spread header cells as buttons with a two-colour gradient, reusing the button's picture,
 * text orientation, word wrap and hotkey settings. PaintCell resolves the two background colours
 * and the text colour from its own properties, the appearance, and the selection and lock flags,
 * and then hands everything to GradientHeaderCell.DoPaint. GetPreferredSize measures with the
 * button sizing routine, using the same zoom-scaled font.
 */
using System;
using System.Drawing;

#region NameSpaceFarpoint

using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

#endregion


namespace SELDAVIK.Modules.Spread
{
	public class SELDAVIKHeaderRenderer : FarPoint.Win.FpButton, FarPoint.Win.Spread.CellType.IRenderer
	{
		private FarPoint.Win.ButtonTextAlign m_ButtonTextAlign = FarPoint.Win.ButtonTextAlign.TextLeftPictRight;
		private Color m_BackColor1 = Color.Empty;
		private Color m_BackColor2 = Color.Empty;

		#region PublicProperties

		public FarPoint.Win.ButtonTextAlign ButtonTextAlign
		{
			get { return m_ButtonTextAlign; }
			set { m_ButtonTextAlign = value; }
		}
		public Color BackColor1
		{
			get { return m_BackColor1; }
			set { m_BackColor1 = value; }
		}
		public Color BackColor2
		{
			get
			{
				return m_BackColor2;
			}
			set
			{
				m_BackColor2 = value;
			}
		}

		#endregion

		#region PublicMethods

		public void PaintCell(System.Drawing.Graphics g, System.Drawing.Rectangle r, FarPoint.Win.Spread.Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
		{
			// An empty or negative rectangle returns before the graphics state is saved, so
			// nothing is drawn.
			if ((r.Width <= 0) || (r.Height <= 0))
				return;

			// Get the text for the value
			string text = String.Empty;
			if (value != null)
				text = value.ToString();

			// Setup the graphics
			System.Drawing.Drawing2D.GraphicsState originalState = g.Save();
			g.IntersectClip(r);
			System.Drawing.Font font = appearance.Font;
			// At any zoom other than 1 a scaled font is created here. It is disposed only under
			// the same condition at the end, because otherwise the appearance's own font is in
			// use.
			if (zoomFactor != 1)
			{
				float size = font.Size * zoomFactor;
				font = new System.Drawing.Font(font.FontFamily, size, font.Style);
			}

			System.Drawing.Color backgroundColor1 = appearance.BackColor;
			System.Drawing.Color backgroundColor2 = System.Drawing.Color.Empty;
			System.Drawing.Color foregroundColor = appearance.ForeColor;

			// BackColor2 is read only when BackColor1 is set, so setting BackColor2 alone changes
			// nothing.
			if (!m_BackColor1.IsEmpty)
			{
				backgroundColor1 = m_BackColor1;

				if (!m_BackColor2.IsEmpty)
					backgroundColor2 = m_BackColor2;
			}

			// A non-empty selection colour replaces the first colour and clears the second, so the
			// second is then derived from the selection colour below.
			if (isSelected)
			{
				System.Drawing.Color sbc = appearance.SelectionBackColor;
				if (!sbc.IsEmpty)
				{
					backgroundColor1 = appearance.SelectionBackColor;
					backgroundColor2 = System.Drawing.Color.Empty;
				}

				System.Drawing.Color sfc = appearance.SelectionForeColor;
				if (!sfc.IsEmpty)
				{
					foregroundColor = appearance.SelectionForeColor;
				}
			}
			// This runs after the selection branch, so a locked cell always gets the control
			// colours. The second background colour is left as it stands.
			if (isLocked)
			{
				backgroundColor1 = System.Drawing.SystemColors.Control;
				foregroundColor = System.Drawing.SystemColors.ControlDark;
			}

			// With no second colour, the first is darkened to 85 percent per channel to form the
			// gradient end. For example, (200,100,40) becomes (170,85,34).
			if (backgroundColor2.IsEmpty)
			{
				float factor = 0.85f;
				backgroundColor2 = System.Drawing.Color.FromArgb(
					Math.Min((int)(backgroundColor1.R * factor), 255),
					Math.Min((int)(backgroundColor1.G * factor), 255),
					Math.Min((int)(backgroundColor1.B * factor), 255));
			}


			// Paint the cell 
			GradientHeaderCell.DoPaint(g, r,
				backgroundColor1, backgroundColor2, foregroundColor, font,
				ToHorizontalAlignment(appearance.HorizontalAlignment),
				ToVerticalAlignment(appearance.VerticalAlignment),
				false, false, text,
				m_ButtonTextAlign, this.TextOrientation, this.WordWrap,
				0, SystemColors.ControlDark, SystemColors.ControlLight,
				this.Picture, this.PictureDown, isLocked, this.HotkeyPrefix, VisualStyles.Off, false);

			// restore state
			g.Restore(originalState);

			if (zoomFactor != 1)
			{
				font.Dispose();
				font = null;
			}
		}

		/// <summary>
		/// Both overflow queries return false, so header text neither spills into neighbouring
		/// cells nor takes their overflow.
		/// </summary>
		public bool CanBeOverflown()
		{
			return false;
		}

		public bool CanOverflow()
		{
			return false;
		}

		public Size GetPreferredSize(System.Drawing.Graphics g, Size size, FarPoint.Win.Spread.Appearance appearance, object value, float zoomFactor)
		{
			string text = String.Empty;
			if (value != null)
				text = value.ToString();

			// Get the font
			System.Drawing.Font font = appearance.Font;
			if (zoomFactor != 1)
			{
				float fontSize = font.Size * zoomFactor;
				font = new System.Drawing.Font(font.FontFamily, fontSize, font.Style);
			}

			return FarPoint.Win.FpButton.GetPreferredSize((Graphics) g, size, (Font) font, text, String.Empty, m_ButtonTextAlign, WordWrap, 0, Picture, PictureDown);
		}

		#region IRender Members

		/// <summary>
		/// General and any other unmatched value map to Center, so headers centre their text by
		/// default.
		/// </summary>
		protected virtual HorizontalAlignment ToHorizontalAlignment(FarPoint.Win.Spread.CellHorizontalAlignment alignment)
		{
			switch (alignment)
			{
				case FarPoint.Win.Spread.CellHorizontalAlignment.Left:
					return HorizontalAlignment.Left;
				case FarPoint.Win.Spread.CellHorizontalAlignment.Center:
					return HorizontalAlignment.Center;
				case FarPoint.Win.Spread.CellHorizontalAlignment.Right:
					return HorizontalAlignment.Right;
				default:
					return HorizontalAlignment.Center;
			}
		}

		protected virtual VerticalAlignment ToVerticalAlignment(FarPoint.Win.Spread.CellVerticalAlignment alignment)
		{
			switch (alignment)
			{
				case FarPoint.Win.Spread.CellVerticalAlignment.Top:
					return VerticalAlignment.Top;
				case FarPoint.Win.Spread.CellVerticalAlignment.Center:
					return VerticalAlignment.Center;
				case FarPoint.Win.Spread.CellVerticalAlignment.Bottom:
					return VerticalAlignment.Bottom;
				default:
					return VerticalAlignment.Center;
			}
		}

		#endregion

		public SELDAVIKHeaderRenderer()
		{

		}

		#endregion
	}
}
