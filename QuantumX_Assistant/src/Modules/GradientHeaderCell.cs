/*
 * Paints a spreadsheet header cell as a push button: the themed Windows button background when
 * visual styles apply, otherwise a solid or diagonal-gradient fill, followed by an optional
 * picture and text laid out as one block, the text itself, a dotted focus box, a sort indicator
 * and bevel shadows. All of this happens in the single DoPaint call, which shares one static theme
 * handle, m_Theme, with every other call. When the themed path runs, the Graphics clip is narrowed
 * to the cell, and the StringFormat built for the text is disposed at the end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using FarPoint.Win;
using FarPoint.Win.Spread;

namespace SELDAVIK.Modules
{
	internal static class GradientHeaderCell
	{
		/// <summary>
		/// Paints in layers: background, picture, text with its optional locked copy and focus box,
		/// sort indicator, then shadows, so later layers lie on top of earlier ones.
		/// </summary>
		public static void DoPaint(Graphics g, Rectangle r, Color backColor1, Color backColor2, Color foreColor, Font font, FarPoint.Win.HorizontalAlignment halign, FarPoint.Win.VerticalAlignment valign, bool pressed, bool focus, string text, ButtonTextAlign buttonTextAlign, TextOrientation textOrientation, bool wordWrap, int shadowSize, Color shadowDarkColor, Color shadowLightColor, Image pictUp, Image pictDown, bool bLocked, System.Drawing.Text.HotkeyPrefix prefix, VisualStyles style, bool mouseOver, SortState sortState)
		{
			Image pict = null;
			float pictX=0, pictY=0, textX=0, textY=0, textW=0, textH=0, blockW=0, blockH=0, pictW=0, pictH=0, pictPadding=0;
			SizeF sizeF = SizeF.Empty;
			StringFormat format = null;
			bool bVisualStyles = false;

			System.PlatformID os = Environment.OSVersion.Platform;
			Version osVersion = Environment.OSVersion.Version;
			Version vWinXP = new Version("5.1.2600.0");
			// Themed drawing is tried only on Windows NT platforms at version 5.1.2600 or later,
			// that is Windows XP onward, and only when styles are not turned off, theming is
			// active and the theme handle is non-zero.
			if ((osVersion >= vWinXP) && (os == PlatformID.Win32NT))
			{
				bVisualStyles = (style != (VisualStyles.Off)) && m_Theme.IsThemeActive;
				if (bVisualStyles)
				{
					if (m_Theme.hTheme.Equals(IntPtr.Zero)) bVisualStyles = false;
				}
				if (bVisualStyles)
				{
					FarPoint.Win.VisualStyle.RECT rectStruct = new FarPoint.Win.VisualStyle.RECT(); 
					rectStruct.left = r.X;
					rectStruct.top = r.Y;
					rectStruct.bottom = r.Y + r.Height;
					rectStruct.right = r.X + r.Width;

					FarPoint.Win.VisualStyle.RECT rectClipStruct = new FarPoint.Win.VisualStyle.RECT(); 
					rectClipStruct.left = Convert.ToInt32(g.ClipBounds.X);
					rectClipStruct.top = Convert.ToInt32(g.ClipBounds.Y);
					rectClipStruct.bottom = Convert.ToInt32(g.ClipBounds.Bottom);
					rectClipStruct.right = Convert.ToInt32(g.ClipBounds.Right);

					// While the device context is held, the Graphics object must not draw, so it
					// is released right after the themed background is painted.
					IntPtr hdc = g.GetHdc();
					// Pressed takes precedence over hot, and hot over normal.
					int state = pressed ? PBS_PRESSED : mouseOver ? PBS_HOT : PBS_NORMAL;

					// Device-context coordinates are already in pixels, so the rectangles go as they are.
					FarPoint.Win.VisualStyle.DrawThemeBackground(m_Theme.hTheme, hdc, BP_PUSHBUTTON, state, ref rectStruct, ref rectClipStruct);

					g.ReleaseHdc(hdc);
					// The clip is reset and then limited to the cell, replacing any clip the
					// caller had, so all later drawing stays inside r.
					g.ResetClip();
					g.IntersectClip(r);
				}
			}

			if (!bVisualStyles)
			{
				if (backColor2 == Color.Empty)
				{
					using (SolidBrush brush = new SolidBrush(backColor1))
					{
						g.FillRectangle(brush, r);
					}
				}
				else
				{
					// The brush rectangle is one pixel larger than the fill on each side, which
					// also keeps it non-empty for a zero-sized cell; r is shrunk back before
					// filling so the fill covers exactly the cell.
					r.Inflate(1,1);
					using (LinearGradientBrush brush	= new LinearGradientBrush(r, backColor1, backColor2, LinearGradientMode.ForwardDiagonal))
					{
						r.Inflate(-1,-1);
						g.FillRectangle(brush, r);
					}
				}
			}

			// The down image is used only while pressed and only if set; otherwise the up image,
			// if any.
			if (pressed && pictDown != null)
			{
				pictW = (float)pictDown.Width;
				pictH = (float)pictDown.Height;
				pict = pictDown;
			}
			else if (pictUp != null)
			{
				pictW = (float)pictUp.Width;
				pictH = (float)pictUp.Height;
				pict = pictUp;
			}

			// Two pixels of padding are used around the picture, and only when a picture exists.
			pictPadding = (pict != null) ? 2 : 0;

			if (!String.IsNullOrEmpty(text))
			{
				if (wordWrap)
					format = new StringFormat();
				else
					format = new StringFormat(StringFormatFlags.NoWrap);
				format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				if (halign == (FarPoint.Win.HorizontalAlignment.Center))
					format.LineAlignment = StringAlignment.Center;
				else if (halign == (FarPoint.Win.HorizontalAlignment.Right))
					format.LineAlignment = StringAlignment.Far;
				
				// Hotkey prefix
				format.HotkeyPrefix	= prefix;

				// The space for text is the cell less twice the shadow size in each direction, for
				// example 80 minus 2 for a shadow of 1, reduced further by the picture and its
				// padding along the axis the picture shares with the text.
				float stringFormatWidth	= (float)r.Width-2 * shadowSize;
				float stringFormatHeight= (float)r.Height-2 * shadowSize;
			
				if ((pictW > 0 && buttonTextAlign == ButtonTextAlign.TextRightPicture) || buttonTextAlign == ButtonTextAlign.TextLeftPicture)
					stringFormatWidth  += -pictW-2*pictPadding;
				else if (pictW > 0)
					stringFormatHeight += -pictH-2*pictPadding;
				
				RectangleF stringFormatRect = new RectangleF(0,0,stringFormatWidth,stringFormatHeight);
				
				sizeF = ElementWindowless.GetRotatedTextSize(g, text, font, stringFormatRect, textOrientation, wordWrap, prefix,StringTrimming.None);

				textW = sizeF.Width;
				textH = sizeF.Height;


				// For horizontal and vertical-character orientations the text is measured again
				// with MeasureString at the wrap width, or 32767 when not wrapping, and the
				// difference from the rotated measurement is added to the width for horizontal
				// text or to the height for vertical text; horizontal text also gains one pixel of
				// width.
				if ((textOrientation != TextOrientation.DownFacing) && (textOrientation != TextOrientation.UpFacing))
				{
					int	width = 0;
					switch (textOrientation)
					{
						case (TextOrientation.Horizontal):
							textW++;
							width	= (wordWrap) ? (int)Math.Ceiling(stringFormatRect.Width) : 32767;
							break;

						case (TextOrientation.HorizontalASCII):
							textW++;
							width	= (wordWrap) ? (int)Math.Ceiling(stringFormatRect.Width) : 32767;
							break;

						case (TextOrientation.VerticalAll):
							width	= (wordWrap) ? r.Height : 32767;
							break;

						case (TextOrientation.VerticalASCII):
							width	= (wordWrap) ? r.Height : 32767;
							break;
					}

					SizeF textSize = g.MeasureString(text, font, width, format);

					if (textOrientation == (TextOrientation.Horizontal) || textOrientation == (TextOrientation.HorizontalASCII))
						textW	+= textSize.Width - sizeF.Width;
					else
						textH	+= textSize.Width - sizeF.Height;
				}

			}

			Rectangle dispRect = r;
			// A negative Inflate shrinks every side, so a shadow of 1 turns an 80 by 20 cell into
			// 76 by 16.
			dispRect.Inflate(-2 * shadowSize, -2 * shadowSize);
		
			// When a sort state is shown and the area is wider than 16 pixels, its right 16 pixels
			// are kept free for the indicator.
			int indicatorWidth = 16;
			if (sortState != SortState.None && dispRect.Width > indicatorWidth )
				dispRect.Width -= indicatorWidth;

			// Each case places picture and text as one block at the top-left of the display area,
			// centering the narrower item across the block; the alignment steps below then shift
			// the whole block by the free space.
			switch (buttonTextAlign)
			{
				case ButtonTextAlign.TextBelowPicture:
					blockW = Math.Max(pictW, textW);
					blockH = pictH+textH+pictPadding;
					pictX = dispRect.X + (blockW-pictW)/2;
					textX = dispRect.X + (blockW-textW)/2;
					pictY = dispRect.Y + pictPadding;
					textY = pictY + pictH+pictPadding;
					break;

				case ButtonTextAlign.TextAbovePicture:
					blockW = Math.Max(pictW, textW);
					blockH = pictH+textH+pictPadding;
					pictX = dispRect.X + (blockW-pictW)/2;
					textX = dispRect.X + (blockW-textW)/2;
					textY = dispRect.Y;
					pictY = textY+textH+pictPadding;
					break;

				case ButtonTextAlign.TextLeftPicture:
					blockW = textW+pictW+pictPadding;
					blockH = Math.Max(pictH, textH);
					textX = dispRect.X;
					pictX = textX+textW+pictPadding;
					pictY = dispRect.Y + (blockH-pictH)/2;
					textY = dispRect.Y + (blockH-textH)/2;
					break;

				case ButtonTextAlign.TextRightPicture:
					blockW = textW+pictW+pictPadding;
					blockH = Math.Max(pictH, textH);
					pictX = dispRect.X + pictPadding;
					textX = pictX+pictW+pictPadding;
					pictY = dispRect.Y + (blockH-pictH)/2;
					textY = dispRect.Y + (blockH-textH)/2;
					break;
			}

			// Example: centered in a 76-pixel-wide area, a 40-pixel block moves right by 18.
			if (halign == FarPoint.Win.HorizontalAlignment.Center)
			{
				pictX	+= (dispRect.Width-blockW)/2; 
				textX	+= (dispRect.Width-blockW)/2;
			}
			else if (halign == FarPoint.Win.HorizontalAlignment.Right)
			{
				pictX	+= dispRect.Width-blockW; 
				textX	+= dispRect.Width-blockW;
			}

			if (valign == FarPoint.Win.VerticalAlignment.Center)
			{
				pictY	+= (dispRect.Height-blockH)/2; 
				textY	+= (dispRect.Height-blockH)/2;
			}
			else if (valign == FarPoint.Win.VerticalAlignment.Bottom)
			{
				pictY	+= dispRect.Height-blockH; 
				textY	+= dispRect.Height-blockH;
			}

			// A block larger than the area would get a negative shift, so positions are clamped to
			// the area's left and top edges and any overflow extends right and down.
			if (pictX < dispRect.X) pictX = dispRect.X;
			if (pictY < dispRect.Y) pictY = dispRect.Y;
			if (textX < dispRect.X) textX = dispRect.X;
			if (textY < dispRect.Y) textY = dispRect.Y;

			if (pict != null)
			{
				// The image is drawn at its own size, with coordinates truncated to whole pixels.
				RectangleF imageFormatRect = new RectangleF((int)pictX, (int)pictY, (int)pictW, (int)pictH);
				g.DrawImage(pict, imageFormatRect);
			}
			
			if (!String.IsNullOrEmpty(text))
			{
				// Pressed text moves one pixel right and down, matching the sunken look of the
				// pressed button.
				if (pressed)
				{
					textX++;
					textY++;
				}
				RectangleF textFormatRect = new RectangleF(textX, textY, textW, textH);

				// Multi-line text gets a trailing newline if it lacks one, and for right or
				// centered alignment the text box widens by the width of one space less one pixel.
				if (text.IndexOf("\n") != -1)
				{
					if (halign == FarPoint.Win.HorizontalAlignment.Right || halign == FarPoint.Win.HorizontalAlignment.Center)
					{
						textFormatRect.Width += (g.MeasureString(" ", font, int.MaxValue, format).Width-1);
					}

					if (!text.EndsWith("\n"))
						text += "\n";
				}

				// Locked text first gets a copy in the light system color, offset one pixel down
				// and right, and the normal text is drawn over it, giving an engraved look.
				if (bLocked)
				{
					ElementWindowless.DrawRotatedText(g, text, font, SystemColors.ControlLightLight, new RectangleF(textFormatRect.Left+1, 
						textFormatRect.Top+1, textFormatRect.Width, textFormatRect.Height), 
						halign, 
						FarPoint.Win.VerticalAlignment.Top, textOrientation,
						wordWrap,prefix,
						StringTrimming.None,
						r.Height,false);
				}

				ElementWindowless.DrawRotatedText(g, text, font, foreColor, textFormatRect, 
											halign, 
											valign, textOrientation,
											wordWrap,prefix,
											StringTrimming.None,
											r.Height,false);

				// The focus box starts as the text box. For down- or up-facing text it is moved
				// and resized to the measured rotated size according to alignment; when the text
				// is taller than the box the offset is negative, which moves the box up and grows
				// its height by the same amount.
				if (focus && !bLocked)
				{
					using (SolidBrush brush = new SolidBrush(Color.Black))
					{
						using (Pen pen = new Pen(brush, 1f))
						{
							pen.DashStyle = DashStyle.Dot;

							float deltaYOffset		= 0;

							//if Vertical Text check the alignment and use the special case to shift the Clip Rectangle over to match the text
							if (textOrientation == TextOrientation.DownFacing)
							{
								if (halign == (FarPoint.Win.HorizontalAlignment.Center))
									textFormatRect.Offset(((textFormatRect.Width/2) - (sizeF.Width/2)), 0);
								else if (halign == (FarPoint.Win.HorizontalAlignment.Right))
									textFormatRect.Offset((textFormatRect.Width - (sizeF.Width)), 0);

								if (!wordWrap)
									textFormatRect.Width = sizeF.Width;

								//vertical alignment
								if (valign == (FarPoint.Win.VerticalAlignment.Center))
								{
									deltaYOffset = (textFormatRect.Height/2) - (sizeF.Height/2);
									textFormatRect.Y += (int)deltaYOffset;
									if (deltaYOffset < 0)
										textFormatRect.Height -= (int) deltaYOffset;
								}
								else if (valign == (FarPoint.Win.VerticalAlignment.Bottom))
								{
									deltaYOffset = textFormatRect.Height - sizeF.Height;
									textFormatRect.Y += deltaYOffset;
									if (deltaYOffset < 0)
										textFormatRect.Height -= deltaYOffset;
								}
							}
							else if (textOrientation == TextOrientation.UpFacing)
							{
								if (wordWrap)
								{
									if (halign == FarPoint.Win.HorizontalAlignment.Left)
										textFormatRect.Offset((sizeF.Width - textFormatRect.Width), 0);
									else if (halign == FarPoint.Win.HorizontalAlignment.Center)
										textFormatRect.Offset((sizeF.Width/2) - (textFormatRect.Width/ 2), 0);
								}
								else
								{
									if (halign == (FarPoint.Win.HorizontalAlignment.Center))
										textFormatRect.Offset(((textFormatRect.Width/2) - (sizeF.Width/2)), 0);
									else if (halign == (FarPoint.Win.HorizontalAlignment.Right))
										textFormatRect.Offset(textFormatRect.Width - sizeF.Width, 0);

									textFormatRect.Width = sizeF.Width;
								}

								//vertical alignment
								if (valign == (FarPoint.Win.VerticalAlignment.Center))
								{
									deltaYOffset = (textFormatRect.Height/2) - (sizeF.Height/2);
									textFormatRect.Y += (int)deltaYOffset;
									if (deltaYOffset < 0)
										textFormatRect.Height -= (int) deltaYOffset;
								}
								else if (valign == (FarPoint.Win.VerticalAlignment.Bottom))
								{
									deltaYOffset = textFormatRect.Height - sizeF.Height;
									textFormatRect.Y += deltaYOffset;
									if (deltaYOffset < 0)
										textFormatRect.Height -= deltaYOffset;
								}
							}

							g.DrawRectangle(pen, textFormatRect.X, textFormatRect.Y, textFormatRect.Width, textFormatRect.Height);
						}
					}
				}
			}

			if (sortState != SortState.None)
			{
				// The indicator is a 16-pixel square at the right edge of the whole cell, centered
				// vertically; Math.Max pins it to the left or top edge when the cell is smaller.
				// For a cell at (0,0) sized 100 by 20 it lands at x 84, y 2.
				var sortIndicatorRect = new Rectangle(r.X + Math.Max(0, (r.Width - indicatorWidth)), r.Y + Math.Max(0, ((r.Height - indicatorWidth) / 2)), indicatorWidth, indicatorWidth);
				if (sortState == SortState.Ascending)
				{
					if (SELDAVIKHeaderRenderer.AscendingSortIndicator != null)
					{
						g.DrawImage(SELDAVIKHeaderRenderer.AscendingSortIndicator, sortIndicatorRect);
					}
					else
					{
						// Without an indicator image, a chevron is drawn inside an 8-pixel square,
						// pointing up for ascending and down for descending.
						sortIndicatorRect.Inflate(-4, -4);
						g.DrawLines(Pens.Black, new[]
						{
							new Point(sortIndicatorRect.Left, sortIndicatorRect.Bottom),
							new Point(sortIndicatorRect.Left + sortIndicatorRect.Width / 2, sortIndicatorRect.Top),
							new Point(sortIndicatorRect.Right, sortIndicatorRect.Bottom)
						});
					}
				}
				else
				{
					if (SELDAVIKHeaderRenderer.DescendingSortIndicator != null)
					{
						g.DrawImage(SELDAVIKHeaderRenderer.DescendingSortIndicator, sortIndicatorRect);
					}
					else
					{
						sortIndicatorRect.Inflate(-4, -4);
						g.DrawLines(Pens.Black, new[]
						{
							new Point(sortIndicatorRect.Left, sortIndicatorRect.Top),
							new Point(sortIndicatorRect.Left + sortIndicatorRect.Width / 2, sortIndicatorRect.Bottom),
							new Point(sortIndicatorRect.Right, sortIndicatorRect.Top)
						});
					}
				}
			}

			//Draw Shadows only if not using Visual Styles
			if ((shadowSize > 0) && (!bVisualStyles))
			{
				using (Pen penLight = new Pen( shadowLightColor ))
				{
					using (Pen penDark = new Pen( shadowDarkColor ))
					{
						// Upper and left lines use the light pen and lower and right lines the
						// dark pen, swapped while pressed, so the cell looks raised or sunken.
						Pen penUpper = (pressed) ? penDark : penLight;
						Pen penLower = (pressed) ? penLight : penDark;

						// Each pass draws one ring one pixel further in; the first lies on the
						// cell's outermost pixels, since endX and endY are the last column and row
						// inside r.
						for (int shadow = 1 ; shadow <= shadowSize ; shadow++)
						{
							int startX	= r.X+shadow-1;
							int endX	= r.X+r.Width-shadow;
							int startY	= r.Y+shadow-1;
							int endY	= r.Y+r.Height-shadow;
						
							g.DrawLine(penUpper, startX, startY, endX, startY);
							g.DrawLine(penUpper, startX, startY, startX, endY);
							g.DrawLine(penLower, startX, endY, endX, endY);
							g.DrawLine(penLower, endX, startY, endX, endY);
						}
					}
				}
			}

			// The StringFormat exists only when text was non-empty, hence the null check.
			if (format != null) {format.Dispose();format = null;}
		}

		/// <summary>
		/// Part and state identifiers passed to DrawThemeBackground for the theme's Button class:
		/// the push-button part and its normal, hot and pressed states.
		/// </summary>
		private const int BP_PUSHBUTTON = 1;
		private const int PBS_NORMAL = 1;
		private const int PBS_HOT = 2;
		private const int PBS_PRESSED = 3;

		/// <summary>
		/// Opened once when the class is first used and shared by every DoPaint call; its hTheme is
		/// checked against zero before any themed drawing.
		/// </summary>
		private static							VisualStyleTheme m_Theme = new VisualStyleTheme("Button");
	}
}
