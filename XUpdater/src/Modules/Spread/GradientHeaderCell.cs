/*
 * Paints a button-like header cell. The background comes from the Windows "Button" visual-style
 * theme when one is active, otherwise from a solid color or a diagonal gradient. On top go an
 * optional picture, the text in any Spread text orientation, a dotted focus rectangle and, for
 * unthemed cells, a raised or sunken edge. DoPaint measures the text, lays out picture and text as
 * one block by buttonTextAlign, then shifts the block by the alignments inside the cell less its
 * shadow border.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using FarPoint.Win;
using FarPoint.Win.Spread;

namespace SELDAVIK.Modules.Spread
{
	internal static class GradientHeaderCell
	{
		/// <summary>
		/// Created once and shared by every DoPaint call; its handle is checked for zero before
		/// use.
		/// </summary>
		private static VisualStyleTheme m_Theme = new VisualStyleTheme("Button");

		public static void DoPaint(Graphics g, Rectangle r, Color backColor1, Color backColor2, Color foreColor, Font font, HorizontalAlignment halign, VerticalAlignment valign, bool pressed, bool focus, string text, ButtonTextAlign buttonTextAlign, TextOrientation textOrientation, bool wordWrap, int shadowSize, Color shadowDarkColor, Color shadowLightColor, Image pictUp, Image pictDown, bool bLocked, HotkeyPrefix prefix, VisualStyles style, bool mouseOver)
		{
			Image pict = null;
			float x = 0f;
			float y = 0f;
			float width = 0f;
			float height = 0f;
			float tx = 0f;
			float ty = 0f;
			float tw = 0f;
			float th = 0f;
			float w = 0f;
			float h = 0f;
			SizeF textSize = SizeF.Empty;
			StringFormat sf = null;
			bool b = false;
			PlatformID os = Environment.OSVersion.Platform;
			Version platformVersion = Environment.OSVersion.Version;
			Version windowsNTVersion = new Version("5.1.2600.0");
			// The theme is tried only on Win32NT 5.1.2600 or later, with the style not Off and the
			// theme active; b records whether the themed background was drawn and also suppresses
			// the shadow edge.
			if (platformVersion >= windowsNTVersion && os == PlatformID.Win32NT)
			{
				b = ((style != VisualStyles.Off) && m_Theme.IsThemeActive);
				if (b && m_Theme.hTheme.Equals(IntPtr.Zero))
				{
					b = false;
				}
				if (b)
				{
					VisualStyle.RECT myRect;
					myRect.left = r.X;
					myRect.top = r.Y;
					myRect.bottom = r.Y + r.Height;
					myRect.right = r.X + r.Width;
					VisualStyle.RECT myRect2;
					myRect2.left = Convert.ToInt32(g.ClipBounds.X);
					myRect2.top = Convert.ToInt32(g.ClipBounds.Y);
					myRect2.bottom = Convert.ToInt32(g.ClipBounds.Bottom);
					myRect2.right = Convert.ToInt32(g.ClipBounds.Right);
					// GetHdc must be paired with ReleaseHdc before the Graphics is used again.
					// Pressed maps to state 3, hover to 2, otherwise 1; the clip bounds are the
					// second rectangle.
					IntPtr dcHandle = g.GetHdc();
					int stateId = 0;
					if (pressed)
					{
						stateId = 3;
					}
					else
					{
						if (mouseOver)
						{
							stateId = 2;
						}
						else
						{
							stateId = 1;
						}
					}
					// Device-context coordinates are already in pixels, so the rectangles go as they are.
					VisualStyle.DrawThemeBackground(m_Theme.hTheme, dcHandle, 1, stateId, ref myRect, ref myRect2);
					g.ReleaseHdc(dcHandle);
					// ResetClip drops any clip the caller set, so afterward the clip is exactly r.
					g.ResetClip();
					g.IntersectClip(r);
				}
			}
			if (!b)
			{
				if (backColor2.IsEmpty)
				{
					using (SolidBrush sb1 = new SolidBrush(backColor1))
					{
						g.FillRectangle(sb1, r);
					}
				}
				else
				{
					// The brush spans r grown one pixel on each side, and r is restored before
					// filling, so both gradient ends lie just outside the painted area: for r =
					// (0, 0, 100, 20) the brush spans (-1, -1, 102, 22).
					r.Inflate(1, 1);
					using (Brush b1 = new LinearGradientBrush(r, backColor1, backColor2, LinearGradientMode.ForwardDiagonal))
					{
						r.Inflate(-1, -1);
						g.FillRectangle(b1, r);
					}
				}
			}
			// The down picture is used only when pressed and present, otherwise pictUp, which may
			// be null; dist adds a 2-pixel gap only when there is a picture.
			if (pressed && pictDown != null)
			{
				width = pictDown.Width;
				height = pictDown.Height;
				pict = pictDown;
			}
			else
			{
				if (pictUp != null)
				{
					width = pictUp.Width;
					height = pictUp.Height;
					pict = pictUp;
				}
			}
			int dist = (pict != null) ? 2 : 0;
			if (!String.IsNullOrEmpty(text))
			{
				if (wordWrap)
				{
					sf = new StringFormat();
				}
				else
				{
					sf = new StringFormat(StringFormatFlags.NoWrap);
				}
				sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				if (halign == HorizontalAlignment.Center)
				{
					sf.LineAlignment = StringAlignment.Center;
				}
				else if (halign == HorizontalAlignment.Right)
				{
					sf.LineAlignment = StringAlignment.Far;
				}
				sf.HotkeyPrefix = prefix;
				// Text room is the cell less twice the shadow size, less the picture and its gaps
				// on its side: an 80-pixel cell, shadow 1 and a 16-pixel picture beside the text
				// give 78 - (16 + 4) = 58.
				float tempW = r.Width - 2 * shadowSize;
				float tempH = r.Height - 2 * shadowSize;
				if ((width > 0) && buttonTextAlign == ButtonTextAlign.TextRightPictLeft || buttonTextAlign == ButtonTextAlign.TextLeftPictRight)
				{
					tempW -= (width + 2 * dist);
				}
				else if (width > 0)
				{
					tempH -= (height + 2 * dist);
				}
				RectangleF tempR = new RectangleF(0, 0, tempW, tempH);
				textSize = ElementWindowless.GetRotatedTextSize(g, text, font, tempR, textOrientation, wordWrap, prefix, StringTrimming.None);
				tw = textSize.Width;
				th = textSize.Height;
				// For horizontal text, tw ends as the MeasureString width plus 1 (plus 1, then the
				// difference of the two measurements). Without word wrap the measuring width is
				// Int16.MaxValue, leaving the line unwrapped.
				if ((textOrientation != TextOrientation.TextTopDown) && (textOrientation != TextOrientation.TextTopDownRTL))
				{
					int w1 = 0;
					switch (textOrientation)
					{
						case TextOrientation.TextHorizontal:
						case TextOrientation.TextHorizontalFlipped:
							tw += 1;
							w1 = wordWrap ? (int)Math.Ceiling(tempR.Width) : Int16.MaxValue;
							break;
						case TextOrientation.TextVertical:
						case TextOrientation.TextVerticalFlipped:
							w1 = wordWrap ? r.Height : Int16.MaxValue;
							break;
					}
					SizeF textSize1 = g.MeasureString(text, font, w1, sf);
					if (textOrientation == TextOrientation.TextHorizontal || textOrientation == TextOrientation.TextHorizontalFlipped)
					{
						tw += (textSize1.Width - textSize.Width);
					}
					else
					{
						th += (textSize1.Width - textSize.Height);
					}
				}
			}
			// Layout runs in the cell shrunk by twice the shadow size per side; r is grown back by
			// the same amount before drawing.
			r.Inflate(-2 * shadowSize, -2 * shadowSize);
			// Each case sets the block size w × h and the picture (x, y) and text (tx, ty)
			// origins, centering the smaller item across the block.
			switch (buttonTextAlign)
			{
				case ButtonTextAlign.TextBottomPictTop:
					w = Math.Max(width, tw);
					h = height + th + dist;
					x = r.X + (w - width) / 2;
					tx = r.X + (w - tw) / 2;
					y = r.Y + dist;
					ty = y + height + dist;
					break;
				case ButtonTextAlign.TextTopPictBottom:
					w = Math.Max(width, tw);
					h = height + th + dist;
					x = r.X + (w - width) / 2;
					tx = r.X + (w - tw) / 2;
					ty = r.Y;
					y = ty + th + dist;
					break;
				case ButtonTextAlign.TextLeftPictRight:
					w = tw + width + dist;
					h = Math.Max(height, th);
					tx = r.X;
					x = tx + tw + dist;
					y = r.Y + (h - height) / 2;
					ty = r.Y + (h - th) / 2;
					break;
				case ButtonTextAlign.TextRightPictLeft:
					w = tw + width + dist;
					h = Math.Max(height, th);
					x = r.X + dist;
					tx = x + width + dist;
					y = r.Y + (h - height) / 2;
					ty = r.Y + (h - th) / 2;
					break;
			}
			// Center adds half the spare space, Right or Bottom all of it; an 80-pixel inner width
			// and a 50-pixel block move both items 15 pixels right.
			if (halign == HorizontalAlignment.Center)
			{
				x = x + (r.Width - w) / 2;
				tx = tx + (r.Width - w) / 2;
			}
			else if (halign == HorizontalAlignment.Right)
			{
				x = x + (r.Width - w);
				tx = tx + (r.Width - w);
			}
			if (valign == VerticalAlignment.Center)
			{
				y = y + (r.Height - h) / 2;
				ty = ty + (r.Height - h) / 2;
			}
			else if (valign == VerticalAlignment.Bottom)
			{
				y = y + (r.Height - h);
				ty = ty + (r.Height - h);
			}
			r.Inflate(2 * shadowSize, 2 * shadowSize);
			if (pict != null)
			{
				RectangleF rf1 = new RectangleF((int)x, (int)y, (int)width, (int)height);
				g.DrawImage(pict, rf1);
			}
			if (!String.IsNullOrEmpty(text))
			{
				// A pressed button's text shifts one pixel right and down.
				if (pressed)
				{
					tx = tx + 1;
					ty = ty + 1;
				}
				RectangleF rf2 = new RectangleF(tx, ty, tw, th);
				// Multi-line text aligned Center or Right gets its box widened by one space's
				// width less a pixel, and it always ends with a newline.
				if (text.IndexOf("\n") != -1)
				{
					if (halign == HorizontalAlignment.Right || halign == HorizontalAlignment.Center)
					{
						rf2.Width += g.MeasureString(" ", font, int.MaxValue, sf).Width - 1;
					}
					if (!text.EndsWith("\n"))
					{
						text = text + "\n";
					}
				}
				// Locked text is drawn first in the light system color one pixel right and down,
				// then in foreColor on top.
				if (bLocked)
				{
					ElementWindowless.DrawRotatedText(g, text, font, System.Drawing.SystemColors.ControlLightLight, new RectangleF(rf2.Left + 1, rf2.Top + 1, rf2.Width, rf2.Height), halign, VerticalAlignment.Top, textOrientation, wordWrap, prefix, StringTrimming.None, r.Height, false);
				}
				ElementWindowless.DrawRotatedText(g, text, font, foreColor, rf2, halign, valign, textOrientation, wordWrap, prefix, StringTrimming.None, r.Height, false);
				// The focus box is fitted to the text only for the top-down orientations. When
				// text is taller than the box, f is negative: height 20 and text 30, centered,
				// give f = -5, so Y rises 5 and height becomes 25.
				if (focus && !bLocked)
				{
					using (SolidBrush sb = new SolidBrush(System.Drawing.Color.Black))
					{
						using (Pen p = new Pen(sb, 1.0f))
						{
							p.DashStyle = DashStyle.Dot;
							float f = 0f;
							if (textOrientation == TextOrientation.TextTopDown)
							{
								if (halign == HorizontalAlignment.Center)
								{
									rf2.Offset(rf2.Width / 2 - textSize.Width / 2, 0);
								}
								else if (halign == HorizontalAlignment.Right)
								{
									rf2.Offset(rf2.Width - textSize.Width, 0);
								}
								if (!wordWrap)
								{
									rf2.Width = textSize.Width;
								}
								if (valign == VerticalAlignment.Center)
								{
									f = rf2.Height / 2 - textSize.Height / 2;
									rf2.Y += (int)f;
									if (f < 0)
									{
										rf2.Height -= (int)f;
									}
								}
								else if (valign == VerticalAlignment.Bottom)
								{
									f = rf2.Height - textSize.Height;
									rf2.Y += f;
									if (f < 0)
									{
										rf2.Height -= f;
									}
								}
							}
							else if (textOrientation == TextOrientation.TextTopDownRTL)
							{
								if (wordWrap)
								{
									if (halign == HorizontalAlignment.Left)
									{
										rf2.Offset(textSize.Width - rf2.Width, 0);
									}
									else if (halign == HorizontalAlignment.Center)
									{
										rf2.Offset(textSize.Width / 2 - rf2.Width / 2, 0);
									}
								}
								else
								{
									if (halign == HorizontalAlignment.Center)
									{
										rf2.Offset(rf2.Width / 2 - textSize.Width / 2, 0);
									}
									else if (halign == HorizontalAlignment.Right)
									{
										rf2.Offset(rf2.Width - textSize.Width, 0);
									}
									rf2.Width = textSize.Width;
								}
								if (valign == VerticalAlignment.Center)
								{
									f = rf2.Height / 2 - textSize.Height / 2;
									rf2.Y += (int)f;
									if (f < 0)
									{
										rf2.Height -= (int)f;
									}
								}
								else if (valign == VerticalAlignment.Bottom)
								{
									f = rf2.Height - textSize.Height;
									rf2.Y += f;
									if (f < 0)
									{
										rf2.Height -= f;
									}
								}
							}
							g.DrawRectangle(p, rf2.X, rf2.Y, rf2.Width, rf2.Height);
						}
					}
				}
			}
			// Drawn only without a theme. Ring j is inset j - 1 pixels; top and left use the light
			// pen and bottom and right the dark one, swapped when pressed, so shadow 2 draws two
			// nested rings.
			if (shadowSize > 0 && !b)
			{
				using (Pen p1 = new Pen(shadowLightColor))
				{
					using (Pen p2 = new Pen(shadowDarkColor))
					{
						for (int j = 1; j <= shadowSize; j++)
						{
							g.DrawLine(pressed ? p2 : p1, r.X + j - 1, r.Y + j - 1, r.X + r.Width - j, r.Y + j - 1);
							g.DrawLine(pressed ? p2 : p1, r.X + j - 1, r.Y + j - 1, r.X + j - 1, r.Y + r.Height - j);
							g.DrawLine(pressed ? p1 : p2, r.X + j - 1, r.Y + r.Height - j, r.X + r.Width - j, r.Y + r.Height - j);
							g.DrawLine(pressed ? p1 : p2, r.X + r.Width - j, r.Y + j - 1, r.X + r.Width - j, r.Y + r.Height - j);
						}
					}
				}
			}
			if (sf != null)
			{
				sf.Dispose();
			}
		}
	}
}
