/*
 * Display-only spreadsheet cell type that shows an ImageText value as an image plus a single line
 * of text, laid out by ImagePosition and the appearance's alignment. GetPreferredSize and
 * PaintCell use the same text flags, zoom scaling and padding. This keeps the reported size
 * matched to what is painted. PaintCell fills the background and computes image and text offsets
 * from Padding and ImageTextPadding. It then draws the scaled image and the text in a color chosen
 * from selection and lock state. There is no editor, and Parse yields null.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using Appearance = FarPoint.Win.Spread.Appearance;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// cell with image
	/// </summary>
	public class ImageTextCellType : BaseCellType
	{
		/// <summary>
		/// Where the image sits relative to the text. ImageOnly stops PaintCell from drawing text,
		/// but GetPreferredSize still sizes for the text when there is no image.
		/// </summary>
		public enum eImagePosition
		{
			Above,
			Left,
			Below,
			Right,
			ImageOnly
		}

		#region Memberdeclaration

		/// <summary>
		/// Margin in pixels on each side of the content. It is added twice to each preferred
		/// dimension and is the starting offset for image and text in PaintCell.
		/// </summary>
		private int m_Padding = 2;
		/// <summary>
		/// Gap in pixels between image and text, applied only when both are present.
		/// </summary>
		private int m_ImageTextPadding = 4;
		private eImagePosition m_ImagePosition = eImagePosition.Left;

		#endregion

		#region ctor

		public ImageTextCellType()
		: base()
		{
		}

		#endregion

		#region Propertys

		public int Padding
		{
			get { return m_Padding; }
			set { m_Padding = value; }
		}

		public int ImageTextPadding
		{
			get { return m_ImageTextPadding; }
			set { m_ImageTextPadding = value; }
		}

		public eImagePosition ImagePosition
		{
			get { return m_ImagePosition; }
			set { m_ImagePosition = value; }
		}

		#endregion

		#region methods


		/// <summary>
		/// Returning null gives the spreadsheet no editor for this cell; the other editor members
		/// below pair with this by doing nothing.
		/// </summary>
		public override Control GetEditorControl(Appearance appearance, float zoomFactor)
		{
			// no editor control
			return null;
		}

		public override object GetEditorValue()
		{
			// no editor control
			return null;
		}

		public override void SetEditorValue(object value)
		{
			// no editor control
		}

		/// <summary>
		/// Typed or pasted text is never turned into an ImageText; every string parses to null.
		/// </summary>
		public override object Parse(string s)
		{
			return null;
		}

		/// <summary>
		/// Only the text part of an ImageText is formatted; null or any other value type gives an
		/// empty string.
		/// </summary>
		public override string Format(object obj)
		{
			ImageText imageText = obj as ImageText;
			if (imageText == null)
				return string.Empty;

			return imageText.Text;
		}

		/// <summary>
		/// Reports zero for a missing or empty value. Otherwise it combines the measured text and
		/// the zoom-scaled image by position, then adds padding. For example, a 16x16 image, 50x13
		/// text, Left, ImageTextPadding 4 and Padding 2 give (16+4+50)x16, then 74x20.
		/// </summary>
		public override System.Drawing.Size GetPreferredSize(System.Drawing.Graphics g, System.Drawing.Size size, Appearance appearance, object value, float zoomFactor)
		{
			System.Drawing.Size sizePreferred = new System.Drawing.Size(0, 0);
			ImageText ci = value as ImageText;
			if (ci == null)
				return sizePreferred;

			if (ci.Image == null && string.IsNullOrEmpty(ci.Text))
				return sizePreferred;

			// The same flags as PaintCell, so the measured text matches the drawn text.
			TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis;
			switch (appearance.HorizontalAlignment)
			{
				case CellHorizontalAlignment.General:
				case CellHorizontalAlignment.Left:
					flags |= TextFormatFlags.Default;
					break;
				case CellHorizontalAlignment.Center:
					flags |= TextFormatFlags.HorizontalCenter;
					break;
				case CellHorizontalAlignment.Right:
					flags |= TextFormatFlags.Right;
					break;
				default:
					flags |= TextFormatFlags.Default;
					break;
			}
			switch (appearance.VerticalAlignment)
			{
				case CellVerticalAlignment.General:
				case CellVerticalAlignment.Top:
					flags |= TextFormatFlags.Default;
					break;
				case CellVerticalAlignment.Center:
					flags |= TextFormatFlags.VerticalCenter;
					break;
				case CellVerticalAlignment.Bottom:
					flags |= TextFormatFlags.Bottom;
					break;
				default:
					flags |= TextFormatFlags.Default;
					break;
			}

			Font sFont = appearance.Font;
			// A scaled font is created only when zoomed; the appearance font itself is left alone.
			if (zoomFactor != 1f)
				sFont = new Font(sFont.FontFamily, sFont.Size * zoomFactor, sFont.Style);

			// Text is measured against a fixed 1024x768 bound, not the cell size.
			System.Drawing.Size s = System.Drawing.Size.Round(TextRenderer.MeasureText(ci.Text, sFont, new System.Drawing.Size(1024, 768), flags));

			// Only the locally created zoom font is disposed; the appearance still owns its font.
			if (zoomFactor != 1f)
			{
				sFont.Dispose();
				sFont = null;
			}

			int iImageWidth = 0;
			int iImageHeight = 0;
			if (ci.Image != null)
			{
				iImageWidth = ci.Image.Width;
				iImageHeight = ci.Image.Height;
				if (zoomFactor != 1f)
				{
					iImageWidth = (int)(iImageWidth * zoomFactor);
					iImageHeight = (int)(iImageHeight * zoomFactor);
				}
			}

			// ImageOnly with both parts present reports just the image size.
			if (ci.Image != null && string.IsNullOrEmpty(ci.Text) == false)
			{
				switch (m_ImagePosition)
				{
					case eImagePosition.Above:
					case eImagePosition.Below:
						sizePreferred.Width = Math.Max(iImageWidth, s.Width);
						sizePreferred.Height = iImageHeight + m_ImageTextPadding + s.Height;
						break;
					case eImagePosition.Left:
					case eImagePosition.Right:
						sizePreferred.Width = iImageWidth + m_ImageTextPadding + s.Width;
						sizePreferred.Height = Math.Max(iImageHeight, s.Height);
						break;
					default:
						sizePreferred.Width = iImageWidth;
						sizePreferred.Height = iImageHeight;
						break;
				}
			}
			else if (ci.Image != null)
			{
				sizePreferred.Width = iImageWidth;
				sizePreferred.Height = iImageHeight;
			}
			else
				sizePreferred = s;

			// Padding applies on both sides, so 2 adds 4 to each dimension.
			sizePreferred.Width += 2 * m_Padding;
			sizePreferred.Height += 2 * m_Padding;
			return sizePreferred;
		}

		/// <summary>
		/// The background is drawn for every value. Image and text are then placed with offsets
		/// relative to the cell origin. delX and delY hold negative amounts by which the text
		/// rectangle shrinks to make room for the image.
		/// </summary>
		public override void PaintCell(System.Drawing.Graphics g, System.Drawing.Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
		{
			GraphicsState gState = g.Save();
			g.IntersectClip(r);
			Rectangle rectOrg = r;

			// background
			Color cBackground = appearance.BackColor;
			// Selection color wins over the lock color; the lock color is used only when it is
			// set.
			if (isSelected)
				cBackground = appearance.SelectionBackColor;
			else if (isLocked)
			{
				if (!appearance.LockBackColor.IsEmpty)
					cBackground = appearance.LockBackColor;
			}

			using (SolidBrush bruBackground = new SolidBrush(cBackground))
			{
				g.FillRectangle(bruBackground, r);
			}

			ImageText ci = value as ImageText;
			// Nothing more is drawn for a non-ImageText value, or for an imageless value that is
			// either ImageOnly or has no text. The graphics state is restored before returning.
			if (ci == null || (ci.Image == null && (m_ImagePosition == eImagePosition.ImageOnly || string.IsNullOrEmpty(ci.Text))))
			{
				g.Restore(gState);
				return;
			}

			TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis;
			switch (appearance.HorizontalAlignment)
			{
				case CellHorizontalAlignment.General:
				case CellHorizontalAlignment.Left:
					flags |= TextFormatFlags.Default;
					break;
				case CellHorizontalAlignment.Center:
					flags |= TextFormatFlags.HorizontalCenter;
					break;
				case CellHorizontalAlignment.Right:
					flags |= TextFormatFlags.Right;
					break;
				default:
					flags |= TextFormatFlags.Default;
					break;
			}
			switch (appearance.VerticalAlignment)
			{
				case CellVerticalAlignment.General:
				case CellVerticalAlignment.Top:
					flags |= TextFormatFlags.Default;
					break;
				case CellVerticalAlignment.Center:
					flags |= TextFormatFlags.VerticalCenter;
					break;
				case CellVerticalAlignment.Bottom:
					flags |= TextFormatFlags.Bottom;
					break;
				default:
					flags |= TextFormatFlags.Default;
					break;
			}

			Font fApp = appearance.Font;
			if (zoomFactor != 1f)
				fApp = new Font(fApp.FontFamily, fApp.Size * zoomFactor, fApp.Style);

			// Text may use the cell width minus padding on both sides and the full cell height.
			System.Drawing.Size sTextMax = new System.Drawing.Size(r.Width - 2 * m_Padding, r.Height);
			System.Drawing.Size sText = System.Drawing.Size.Round(TextRenderer.MeasureText(ci.Text, fApp, sTextMax, flags));

			// These start at the padding corner. The cases below move the image or shift the text
			// past it.
			int textX = m_Padding;
			int textY = m_Padding;
			int imageX = m_Padding;
			int imageY = m_Padding;

			int delX = 0;
			int delY = 0;

			int iImageWidth = 0;
			int iImageHeight = 0;
			if (ci.Image != null)
			{
				iImageWidth = ci.Image.Width;
				iImageHeight = ci.Image.Height;
				if (zoomFactor != 1f)
				{
					iImageWidth = (int)(iImageWidth * zoomFactor);
					iImageHeight = (int)(iImageHeight * zoomFactor);
				}
			}

			// HorizontalAlignment

			switch (appearance.HorizontalAlignment)
			{
				case CellHorizontalAlignment.General:
				case CellHorizontalAlignment.Left:
					if (ci.Image != null)
					{
						switch (m_ImagePosition)
						{
							case eImagePosition.Left:
								if (string.IsNullOrEmpty(ci.Text) == false)
								{
									// Example: a 16 px image with gap 4 gives delX = -20, so the
									// text starts at x = 2 + 20 = 22.
									delX -= (iImageWidth + m_ImageTextPadding);
									textX += -delX;
								}
								break;
							case eImagePosition.Right:
								// The image is pinned to the right edge inside the padding, e.g.
								// 100 - 16 - 2 = 82 for a 100 px cell.
								imageX = r.Width - iImageWidth - m_Padding;
								break;
						}
					}
					break;
				case CellHorizontalAlignment.Center:
					if (ci.Image != null)
					{
						switch (m_ImagePosition)
						{
							case eImagePosition.Above:
							case eImagePosition.Below:
							case eImagePosition.ImageOnly:
								// Centered horizontally, e.g. (100 - 16) / 2 = 42.
								imageX = (r.Width - iImageWidth) / 2;
								break;
							case eImagePosition.Left:
								if (string.IsNullOrEmpty(ci.Text) == false)
								{
									delX -= (iImageWidth + m_ImageTextPadding);
									textX += -delX;
								}
								break;
							case eImagePosition.Right:
								// The image goes to the right edge; delX then narrows the text
								// rectangle without moving its start, so centered text stays left
								// of the image.
								imageX = r.Width - iImageWidth - m_Padding;
								if (string.IsNullOrEmpty(ci.Text) == false)
								{
									delX -= (iImageWidth + m_ImageTextPadding);
								}
								break;
						}
					}
					else
						textX = m_Padding;

					break;
				case CellHorizontalAlignment.Right:
					if (ci.Image != null)
					{
						switch (m_ImagePosition)
						{
							case eImagePosition.Above:
							case eImagePosition.Below:
							case eImagePosition.ImageOnly:
								imageX = r.Width - iImageWidth - m_Padding;
								break;
							case eImagePosition.Right:
								imageX = r.Width - iImageWidth - m_Padding;
								if (string.IsNullOrEmpty(ci.Text) == false)
								{
									delX -= (iImageWidth + m_ImageTextPadding);
								}
								break;
							default:
								if (string.IsNullOrEmpty(ci.Text) == false)
								{
									delX -= (iImageWidth + m_ImageTextPadding);
									textX += -delX;
								}
								break;
						}
					}
					else
						textX = m_Padding;

					break;
				default:
					break;
			}

			// VerticalAlignment

			switch (appearance.VerticalAlignment)
			{
				case CellVerticalAlignment.General:
				case CellVerticalAlignment.Top:
					if (ci.Image != null)
					{
						switch (m_ImagePosition)
						{
							case eImagePosition.Above:
								if (string.IsNullOrEmpty(ci.Text) == false)
								{
									// The text moves below the image by its height plus the gap,
									// and delY shortens the text rectangle by the same amount.
									delY = -iImageHeight - m_ImageTextPadding;
									textY += -delY;
								}
								break;
							case eImagePosition.Below:
								// The image is pinned to the bottom edge inside the padding; the
								// text keeps its top offset.
								imageY = r.Height - iImageHeight - m_Padding;
								break;
						}
					}
					else
						textY = m_Padding;
					break;
				case CellVerticalAlignment.Center:
					if (ci.Image != null)
					{
						switch (m_ImagePosition)
						{
							case eImagePosition.Above:
								break;
							case eImagePosition.Below:
								imageY = r.Height - iImageHeight - m_Padding;
								break;
							default:
								// Left, Right and ImageOnly images are centered vertically, e.g.
								// (20 - 16) / 2 = 2 in a 20 px cell.
								imageY = (r.Height - iImageHeight) / 2;
								break;
						}
					}
					else
						textY = m_Padding;

					break;
				case CellVerticalAlignment.Bottom:
					if (ci.Image != null)
					{
						switch (m_ImagePosition)
						{
							case eImagePosition.Above:
								break;
							case eImagePosition.Below:
							case eImagePosition.ImageOnly:
								// Every position except Above puts the image on the bottom edge
								// inside the padding.
								imageY = r.Height - iImageHeight - m_Padding;
								break;
							default:
								imageY = r.Height - iImageHeight - m_Padding;
								break;
						}
					}
					break;
				default:
					break;
			}

			// draw image

			if (ci.Image != null)
			{
				// The offsets are relative, so they are added to the cell's own location.
				r.Offset(imageX, imageY);
				g.DrawImage(ci.Image, r.Location.X, r.Location.Y, iImageWidth, iImageHeight);
			}

			if (m_ImagePosition != eImagePosition.ImageOnly && string.IsNullOrEmpty(ci.Text) == false)
			{
				rectOrg.Offset(textX, textY);
				// Subtracting a negative delX widens the deduction. With a 100 px cell, Padding 2
				// and delX = -20, the width is 100 - (4 + 20) = 76, ending at 22 + 76 = 98.
				rectOrg.Width -= 2 * m_Padding - delX;
				rectOrg.Height -= 2 * m_Padding - delY;

				Color cRGB = ci.ForeColor;
				// The text color comes from selection, then lock state (dark gray when no lock
				// color is set), then the ImageText's own color, then the appearance fore color
				// when that is Empty.
				if (isSelected)
					cRGB = appearance.SelectionForeColor;
				else if (isLocked)
					cRGB = appearance.LockForeColor.IsEmpty ? Color.DarkGray : appearance.LockForeColor;
				else if (cRGB == Color.Empty)
					cRGB = appearance.ForeColor;

				// draw text
				TextRenderer.DrawText(g, ci.Text, fApp, rectOrg, cRGB, flags);
			}

			// Disposes only the zoom font created above, matching GetPreferredSize.
			if (zoomFactor != 1f)
			{
				fApp.Dispose();
				fApp = null;
			}

			g.Restore(gState);
		}

		#endregion
	}
}
