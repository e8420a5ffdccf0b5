using System;
using System.Drawing;
using System.Windows.Forms;


#region NameSpaceFarpoint

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Appearance = FarPoint.Win.Spread.Appearance;

#endregion

namespace SELDAVIK.Modules.Spread
{
	/// <summary>
	/// Represents a cell type that can display the image and the text.
	/// </summary>
	public class ImageTextCellType : BaseCellType
	{
		/// <summary>
		/// Specifies the imageText position.
		/// </summary>
		public enum eImagePosition
		{
			/// <summary>
			/// ImageText is displayed above the Text.
			/// </summary>
			Above,
			/// <summary>
			/// ImageText is displayed on the left side of the Text.
			/// </summary>
			Left,			
			/// <summary>
			/// ImageText is displayed below of the Text.
			/// </summary>
			Below,			
			/// <summary>
			/// ImageText is displayed on the right side of the Text.
			/// </summary>
			Right
		}

		#region Data

		/// <summary>
		/// Inset applied on every side of the cell. It is not scaled by zoom.
		/// </summary>
		int m_Padding = 2;
		/// <summary>
		/// Gap between image and text, used only when both are present. It is not scaled by zoom.
		/// </summary>
		int m_ImageTextPadding = 4;
		eImagePosition m_ImagePosition = eImagePosition.Left;

		#endregion



		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageTextCellType"/> class.
		/// </summary>
		public ImageTextCellType()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the padding.
		/// </summary>
		/// <value>The padding.</value>
		public int Padding
		{
			get { return m_Padding; }
			set { m_Padding = value; }
		}

		/// <summary>
		/// Gets or sets the image text padding.
		/// <remarks>In case both Image and Text value is display this specifies the space to be left between the Image and Text.</remarks>
		/// </summary>
		/// <value>The image text padding.</value>
		public int ImageTextPadding
		{
			get { return m_ImageTextPadding; }
			set { m_ImageTextPadding = value; }
		}

		/// <summary>
		/// Gets or sets the position of the imageTextInfo image.
		/// <remarks>Default is ImageTextCellType.ImagePosition.Left</remarks>
		/// </summary>
		/// <value>The position of the image.</value>
		public eImagePosition ImagePosition
		{
			get { return m_ImagePosition; }
			set { m_ImagePosition = value; }
		}


		#endregion

		#region Overrides


		/// <summary>
		/// Gets the editor control.
		/// </summary>
		/// <param name="appearance">The appearance.</param>
		/// <param name="zoomFactor">The zoom factor.</param>
		/// <returns></returns>
		public override Control GetEditorControl(Appearance appearance, float zoomFactor)
		{
			// The cell is display-only, so no editor is created and the editor value is always
			// null.
			return null;
		}

		/// <summary>
		/// When overridden in a derived class, gets the type of the editor value.
		/// </summary>
		/// <returns></returns>
		public override object GetEditorValue()
		{
			return null;
		}

		/// <summary>
		/// When overridden in a derived class, sets the type of the editor value.
		/// </summary>
		/// <param name="value">The value.</param>
		public override void SetEditorValue(object value)
		{
		}


		/// <summary>
		/// Converts a string representation back to the underlying object.
		/// </summary>
		/// <param name="s">The string to convert.</param>
		/// <returns></returns>
		public override object Parse(string s)
		{			

			// Parsing always yields null, so typed or pasted text never becomes an ImageText.
			return null;
		}

		/// <summary>
		/// Converts an object to its displayable representation.
		/// </summary>
		/// <param name="obj">The object to format.</param>
		/// <returns></returns>
		public override string Format(object obj)
		{
			// A value that is not an ImageText, including null, formats as empty text.
			ImageText info = obj as ImageText;
			if (info == null)
				return string.Empty;

			return info.Text;
		}


		/// <summary>
		/// Computes the preferred size for the cell.
		/// </summary>
		/// <param name="g">The graphics device to draw on.</param>
		/// <param name="size">The size of the drawing region.</param>
		/// <param name="appearance">Appearance settings for the cell.</param>
		/// <param name="value">The value to use for the calculation.</param>
		/// <param name="zoomFactor">The Zoom Factor for drawing the cell.</param>
		/// <returns></returns>
		public override System.Drawing.Size GetPreferredSize(System.Drawing.Graphics g, System.Drawing.Size size, Appearance appearance, object value, float zoomFactor)
		{
			// Get the width of text
			System.Drawing.Size preferredSize = new System.Drawing.Size(0, 0);
			ImageText info = value as ImageText;
			// With nothing to show, the size is 0x0, without any padding added.
			if (info == null)
				return preferredSize;

			if (info.Image == null && String.IsNullOrEmpty(info.Text))
				return preferredSize;

			// Get the text
			TextFormatFlags stringFormatFlags = TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis;

			// These alignment flags mirror PaintCell so measured and painted text agree. General
			// behaves like Left here, and like Top in the vertical switch.
			switch (appearance.HorizontalAlignment)
			{
				case (CellHorizontalAlignment.Left):
				case (CellHorizontalAlignment.General):
					stringFormatFlags = stringFormatFlags;
					break;
				case (CellHorizontalAlignment.Center):
					stringFormatFlags |= System.Windows.Forms.TextFormatFlags.HorizontalCenter;
					break;
				case (CellHorizontalAlignment.Right):
					stringFormatFlags |= System.Windows.Forms.TextFormatFlags.Right;
					break;
				default:
					stringFormatFlags = stringFormatFlags;
					break;
			}

			switch (appearance.VerticalAlignment)
			{
				case (CellVerticalAlignment.Top):
				case (CellVerticalAlignment.General):
					stringFormatFlags = stringFormatFlags;
					break;
				case (CellVerticalAlignment.Center):
					stringFormatFlags |= System.Windows.Forms.TextFormatFlags.VerticalCenter;
					break;
				case (CellVerticalAlignment.Bottom):
					stringFormatFlags |= System.Windows.Forms.TextFormatFlags.Bottom;
					break;
				default:
					stringFormatFlags = stringFormatFlags;
					break;
			}
			// Zoom scales the font size. For example, a 10pt font at zoom 2 measures at 20pt.
			Font displayFont = appearance.Font;
			if (zoomFactor != 1.0f)
			{
				displayFont = new Font(displayFont.FontFamily, displayFont.Size * zoomFactor, displayFont.Style);
			}


			// Get the width of text
			Size textWidth = Size.Round(TextRenderer.MeasureText(info.Text, displayFont, new Size(1024, 768), stringFormatFlags));
			// textWidth holds the full size, width and height, of the single-line text measured
			// within 1024x768.
			int imageWidth = 0;
			int imageHeight = 0;
			if (info.Image != null)
			{
				imageWidth = info.Image.Width;
				imageHeight = info.Image.Height;
				if (zoomFactor != 1.0f)
				{
					// Image size scales with zoom and is truncated. For example, 17px at 1.25
					// gives 21px.
					imageWidth = (int) (imageWidth * zoomFactor);
					imageHeight = (int)(imageHeight * zoomFactor);
				}
			}

			// Stacked positions add the heights and take the wider width. Side-by-side positions
			// add the widths and take the taller height. For example, a 16x16 image left of 60x13
			// text with gap 4 gives 80x16.
			if (info.Image != null && !String.IsNullOrEmpty(info.Text))
			{
				// Text and image
				switch (m_ImagePosition)
				{
					case eImagePosition.Above:
					case eImagePosition.Below:
						preferredSize.Width = Math.Max(imageWidth, textWidth.Width);
						preferredSize.Height = imageHeight + m_ImageTextPadding + textWidth.Height;
						break;
					case eImagePosition.Left:
					case eImagePosition.Right:
						preferredSize.Width = imageWidth + this.m_ImageTextPadding + textWidth.Width;
						preferredSize.Height = Math.Max(imageHeight, textWidth.Height);
						break;
				}
			}
			else if (info.Image != null)
			{
				// Only Image
				preferredSize.Width = imageWidth;
				preferredSize.Height = imageHeight;
			}
			else
			{
				// Only text
				preferredSize = textWidth;
			}

			// Padding counts on both sides, so the default of 2 adds 4 to each dimension. For
			// example, 80x16 becomes 84x20.
			preferredSize.Width += 2 * this.m_Padding;
			preferredSize.Height += 2 * this.m_Padding;

			return preferredSize;
		}

		/// <summary>
		/// Paints the cell.
		/// </summary>
		/// <param name="g">The graphics.</param>
		/// <param name="r">The paint rect.</param>
		/// <param name="appearance">The appearance.</param>
		/// <param name="value">The value.</param>
		/// <param name="isSelected">if set to <c>true</c> [is selected].</param>
		/// <param name="isLocked">if set to <c>true</c> [is locked].</param>
		/// <param name="zoomFactor">The zoom factor.</param>
		public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
		{			
			System.Drawing.Drawing2D.GraphicsState originalState = g.Save();

			// Set clipping so we don't draw outside edges of paint rect
			g.IntersectClip(r);

			// paintBounds is a copy of r used for the text. Image and text positions below are
			// offsets from the cell's top-left corner.
			Rectangle paintBounds = r;


			// Paint the background
			if (!isSelected)
			{
				if (!isLocked)
					using (SolidBrush brush = new SolidBrush(appearance.BackColor))
						g.FillRectangle(brush, r);
				else
					using (SolidBrush brush = new SolidBrush(appearance.LockBackColor))
						g.FillRectangle(brush, r);
			}
			else
			{
				using (SolidBrush brush = new SolidBrush(appearance.SelectionBackColor))
					g.FillRectangle(brush, r);
			}

			// Draw the text and image
			ImageText info = value as ImageText;
			// Restore here because this early return skips the restore at the end.
			if (info == null || (info.Image == null && String.IsNullOrEmpty(info.Text)))
			{
				g.Restore(originalState);
				return;
			}

			// Get the proper string format flags

			#region StringFormatFlags

			TextFormatFlags stringFormatFlags = TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis;

			Font displayFont = appearance.Font;

			switch (appearance.HorizontalAlignment)
			{
				case (FarPoint.Win.Spread.CellHorizontalAlignment.Left):
				case (FarPoint.Win.Spread.CellHorizontalAlignment.General):
					stringFormatFlags = stringFormatFlags;
					break;
				case (FarPoint.Win.Spread.CellHorizontalAlignment.Center):
					stringFormatFlags |= System.Windows.Forms.TextFormatFlags.HorizontalCenter;
					break;
				case (FarPoint.Win.Spread.CellHorizontalAlignment.Right):
					stringFormatFlags |= System.Windows.Forms.TextFormatFlags.Right;
					break;
				default:
					stringFormatFlags = stringFormatFlags;
					break;
			}

			switch (appearance.VerticalAlignment)
			{
				case (FarPoint.Win.Spread.CellVerticalAlignment.Top):
				case (FarPoint.Win.Spread.CellVerticalAlignment.General):
					stringFormatFlags = stringFormatFlags;
					break;
				case (FarPoint.Win.Spread.CellVerticalAlignment.Center):
					stringFormatFlags |= System.Windows.Forms.TextFormatFlags.VerticalCenter;
					break;
				case (FarPoint.Win.Spread.CellVerticalAlignment.Bottom):
					stringFormatFlags |= System.Windows.Forms.TextFormatFlags.Bottom;
					break;
				default:
					stringFormatFlags = stringFormatFlags;
					break;
			}
			if (zoomFactor != 1.0f)
			{
				displayFont = new Font(displayFont.FontFamily, displayFont.Size * zoomFactor, displayFont.Style);
			}

			#endregion

			// Get the size of text
			Size textSize = new Size(paintBounds.Width - 2 * this.m_Padding, paintBounds.Height);
			// Text is measured against the cell width minus both paddings. The format flags place
			// the text within its box.
			Size preferredSize = Size.Round(TextRenderer.MeasureText(info.Text, displayFont, textSize, stringFormatFlags));

			#region GetPaintPosition


			// Every position starts at the top-left padding. The switches below move only what the
			// alignment and image position require.
			int imageX = m_Padding, imageY = m_Padding;
			int textX = m_Padding, textY = m_Padding;

			// These offsets are zero or negative. They shrink the text box by the space the image
			// takes beside or above it.
			int stringOffSetX = 0;
			int stringOffSetY = 0;

			int imageWidth = 0;
			int imageHeight = 0;
			if (info.Image != null)
			{
				imageWidth = info.Image.Width;
				imageHeight = info.Image.Height;
				if (zoomFactor != 1.0f)
				{
					imageWidth = (int)(imageWidth * zoomFactor);
					imageHeight = (int)(imageHeight * zoomFactor);
				}
			}

			//calculate the X Position
			switch (appearance.HorizontalAlignment)
			{

				case FarPoint.Win.Spread.CellHorizontalAlignment.General:
				case FarPoint.Win.Spread.CellHorizontalAlignment.Left:
					{
						if (info.Image != null)
						{
							switch (m_ImagePosition)
							{
								case eImagePosition.Above:
								case eImagePosition.Below:
									imageX = m_Padding;
									break;
								case eImagePosition.Right:
									// With the image on the right, it sits against the right
									// padding.
									imageX = paintBounds.Width - imageWidth - m_Padding;
									break;
								case eImagePosition.Left:
									{
										//image and text
										if (!String.IsNullOrEmpty(info.Text))
										{
											// The text starts after the image plus the gap, and
											// its box narrows by the same amount. For example, a
											// 16px image with gap 4 and padding 2 puts the text at
											// x=22.
											stringOffSetX -= (imageWidth + m_ImageTextPadding);
											textX += -stringOffSetX;
										}
										break;
									}
							}
						}
						else
						{
							textX = m_Padding;
						}

						break;
					}
				case FarPoint.Win.Spread.CellHorizontalAlignment.Center:
					{
						if (info.Image != null)
						{
							switch (m_ImagePosition)
							{
								case eImagePosition.Above:
								case eImagePosition.Below:
									// The image is centred across the full cell width; padding is
									// not applied.
									imageX = (paintBounds.Width - imageWidth) / 2;
									break;
								case eImagePosition.Right:
									imageX = paintBounds.Width - imageWidth - m_Padding;
									if (!String.IsNullOrEmpty(info.Text))
										stringOffSetX -= (imageWidth + m_ImageTextPadding);
									break;
								case eImagePosition.Left:
									if (!String.IsNullOrEmpty(info.Text))
									{
										stringOffSetX -= (imageWidth + m_ImageTextPadding);
										textX += -stringOffSetX;
									}
									break;
							}
						}
						else
						{
							// The centre flag centres the text within the padded box.
							textX = m_Padding;
						}

						break;
					}

				case FarPoint.Win.Spread.CellHorizontalAlignment.Right:
					{
						//image and text
						if (info.Image != null)
						{
							switch (m_ImagePosition)
							{
								case (eImagePosition.Above):
								case (eImagePosition.Below):
									imageX = paintBounds.Width - imageWidth - m_Padding;
									break;
								case eImagePosition.Right:
									imageX = paintBounds.Width - imageWidth - m_Padding;
									if (!String.IsNullOrEmpty(info.Text))
									{
										// The text box loses the image width and the gap, so
										// right-aligned text ends before the image.
										stringOffSetX -= (imageWidth + m_ImageTextPadding);
									}
									break;
								case ImageTextCellType.eImagePosition.Left:
									{
										if (!String.IsNullOrEmpty(info.Text))
										{
											stringOffSetX -= (imageWidth + m_ImageTextPadding);
											textX += -stringOffSetX;
										}
										break;
									}
							}
						}
						else
						{
							// The right flag places the text against the right padding.
							textX = m_Padding;
						}

						break;
					}
			}

			switch (appearance.VerticalAlignment)
			{
				case FarPoint.Win.Spread.CellVerticalAlignment.Top:
				case FarPoint.Win.Spread.CellVerticalAlignment.General:
					{
						//only image
						if (info.Image != null)
						{
							switch (m_ImagePosition)
							{
								case eImagePosition.Right:
								case eImagePosition.Left:
									break;

								case eImagePosition.Above:
									if (!String.IsNullOrEmpty(info.Text))
									{
										// The text moves down by the image height plus the gap,
										// and its box loses the same height. For example, a 16px
										// image with gap 4 and padding 2 puts the text at y=22.
										stringOffSetY = -imageHeight - m_ImageTextPadding;
										textY += -stringOffSetY;
									}
									break;

								case eImagePosition.Below:
									// The image sits against the bottom padding.
									imageY = paintBounds.Height - imageHeight - m_Padding;
									break;
							}
						}
						else
						{
							textY = m_Padding;
						}

						break;
					}
				case FarPoint.Win.Spread.CellVerticalAlignment.Center:
					{
						//only image
						if (info.Image != null)
						{
							switch (m_ImagePosition)
							{
								case eImagePosition.Above:
									break;
								case eImagePosition.Below:
									imageY = paintBounds.Height - imageHeight - m_Padding;
									break;
								default:
									// For example, a 24px cell height with a 16px image gives y=4.
									imageY = (paintBounds.Height - imageHeight) / 2;
									break;
							}
						}
						else
						{
							// The vertical-centre flag centres the text within the padded box.
							textY = m_Padding;
						}

						break;
					}
				// Only the image is moved for bottom alignment. The text keeps y at the padding
				// and is bottom-aligned by its format flags.
				case FarPoint.Win.Spread.CellVerticalAlignment.Bottom:
					{
						if (info.Image != null)
						{
							switch (m_ImagePosition)
							{
								case eImagePosition.Above:
									break;
								case eImagePosition.Below:
								case eImagePosition.Right:
									imageY = paintBounds.Height - imageHeight - m_Padding;
									break;
								case eImagePosition.Left:
									imageY = paintBounds.Height - imageHeight - m_Padding;
									break;
							}
						}
						break;
					}
			}

			#endregion

			// Paint the image
			if (info.Image != null)
			{
				// r is a local copy, so offsetting it leaves the caller's rectangle unchanged. The
				// image is drawn at its zoomed size, not its native size.
				r.Offset(imageX, imageY);
				g.DrawImage(info.Image, r.Location.X, r.Location.Y, imageWidth, imageHeight);
			}

			// Paint the string
			if (!String.IsNullOrEmpty(info.Text))
			{
				// Offset
				paintBounds.Offset(textX, textY);

				// Apply the image reservation, then subtract padding twice so the right edge lands
				// at the right padding. For example, width 100, padding 2 and a 20px reservation
				// give x=22 and width 76.
				paintBounds.Width += stringOffSetX;
				paintBounds.Height += stringOffSetY;

				paintBounds.Width -= 2 * this.m_Padding;
				paintBounds.Height -= 2 * this.m_Padding;

				// Selection colour wins over locked, and locked wins over the item's colour. The
				// appearance fore colour is used only when the item colour is Empty.
				Color foreColor = info.ForeColor;
				if (isSelected)
				{
					foreColor = appearance.SelectionForeColor;
				}
				else if (isLocked)
				{
					foreColor = appearance.LockForeColor;
				}
				else if (foreColor == Color.Empty)
				{
					foreColor = appearance.ForeColor;
				}

				TextRenderer.DrawText(g, info.Text, displayFont, paintBounds, foreColor, stringFormatFlags);
			}

			if (zoomFactor != 1.0f)
				displayFont.Dispose();

			// Restore the graphics
			g.Restore(originalState);

		}

		#endregion
	}
}
