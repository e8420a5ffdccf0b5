// Stand-in for the FarPoint Spread library: the FarPoint.Win namespace (alignments, text orientation,
// borders, pictures, the plain button base of header renderers and the text drawing helpers).
// Written from the suite's calls only; plain GDI+ drawing.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace FarPoint.Win
{
	public enum HorizontalAlignment { Left, Right, Center }

	public enum VerticalAlignment { Top, Bottom, Center }

	public enum ButtonAlign { Right, Left }

	/// <summary>How a combo cell's editor finds an item from the typed characters.</summary>
	public enum AutoSearch { None, SingleCharacter, MultipleCharacter }

	public enum VisualStyles { Off }

	public enum RenderStyle { Normal, Tile }

	public enum BevelBorderType { Raised }

	/// <summary>Where a button's text sits relative to its picture; the short and long names are the same places.</summary>
	public enum ButtonTextAlign
	{
		TextBelowPicture, TextAbovePicture, TextLeftPicture, TextRightPicture, Left, Center, Top,
		TextBottomPictTop = TextBelowPicture, TextBottomPictureTop = TextBelowPicture,
		TextTopPictBottom = TextAbovePicture,
		TextLeftPictRight = TextLeftPicture, TextLeftPictureRight = TextLeftPicture,
		TextRightPictLeft = TextRightPicture,
	}

	/// <summary>Text direction; the vertical and rotated kinds are drawn turned by 90 degrees.</summary>
	public enum TextOrientation
	{
		TextHorizontal, TextHorizontalFlipped, TextVertical, TextVerticalFlipped, TextTopDown, TextTopDownRTL,
		TextRotateRight, VerticalDownUp, Up, FacingRight, DownFacing, UpFacing, HorizontalASCII, VerticalAll, VerticalASCII,
		Horizontal = TextHorizontal,
	}

	/// <summary>Marker of the drawable elements (its type also anchors the library's resources).</summary>
	public interface IElement { }

	/// <summary>A cell or row border: the base of the line, complex and bevel borders.</summary>
	public abstract class Border
	{
		/// <summary>Draws the border on the inside edges of r.</summary>
		internal abstract void Paint(Graphics g, Rectangle r);

		internal static void Line(Graphics g, Color color, int width, Point a, Point b)
		{
			if (color.IsEmpty || width <= 0)
				return;
			using (Pen pen = new Pen(color, width))
				g.DrawLine(pen, a, b);
		}
	}

	/// <summary>Lines of one colour and thickness on the chosen sides.</summary>
	public class LineBorder : Border
	{
		readonly Color m_Color;
		readonly int m_Thickness;
		readonly bool m_Left, m_Top, m_Right, m_Bottom;

		public LineBorder(Color color, int thickness, bool left, bool top, bool right, bool bottom)
		{
			m_Color = color; m_Thickness = thickness; m_Left = left; m_Top = top; m_Right = right; m_Bottom = bottom;
		}

		internal override void Paint(Graphics g, Rectangle r)
		{
			int h = m_Thickness / 2;
			if (m_Left) Line(g, m_Color, m_Thickness, new Point(r.Left + h, r.Top), new Point(r.Left + h, r.Bottom - 1));
			if (m_Top) Line(g, m_Color, m_Thickness, new Point(r.Left, r.Top + h), new Point(r.Right - 1, r.Top + h));
			if (m_Right) Line(g, m_Color, m_Thickness, new Point(r.Right - 1 - h, r.Top), new Point(r.Right - 1 - h, r.Bottom - 1));
			if (m_Bottom) Line(g, m_Color, m_Thickness, new Point(r.Left, r.Bottom - 1 - h), new Point(r.Right - 1, r.Bottom - 1 - h));
		}
	}

	/// <summary>A raised 3-D edge.</summary>
	public class BevelBorder : Border
	{
		public BevelBorder(BevelBorderType type)
		{
		}

		internal override void Paint(Graphics g, Rectangle r)
		{
			Color light = SystemColors.ControlLightLight, dark = SystemColors.ControlDark;
			Line(g, light, 1, new Point(r.Left, r.Top), new Point(r.Right - 1, r.Top));
			Line(g, light, 1, new Point(r.Left, r.Top), new Point(r.Left, r.Bottom - 1));
			Line(g, dark, 1, new Point(r.Left, r.Bottom - 1), new Point(r.Right - 1, r.Bottom - 1));
			Line(g, dark, 1, new Point(r.Right - 1, r.Top), new Point(r.Right - 1, r.Bottom - 1));
		}
	}

	/// <summary>An image placed in a rectangle: aligned or tiled; the transparent colour is keyed out.</summary>
	public class Picture
	{
		readonly Image m_Image;
		readonly RenderStyle m_Style;
		readonly Color m_TransparentColor;
		readonly HorizontalAlignment m_AlignHorz;
		readonly VerticalAlignment m_AlignVert;

		public Picture(Image image, RenderStyle style, Color transparentColor, HorizontalAlignment alignHorz, VerticalAlignment alignVert)
		{
			m_Image = image; m_Style = style; m_TransparentColor = transparentColor; m_AlignHorz = alignHorz; m_AlignVert = alignVert;
		}

		public void Paint(Graphics g, Rectangle r)
		{
			if (m_Image == null || r.Width <= 0 || r.Height <= 0)
				return;
			using (System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes())
			{
				if (!m_TransparentColor.IsEmpty)
					attr.SetColorKey(m_TransparentColor, m_TransparentColor);
				int w = m_Image.Width, h = m_Image.Height;
				if (m_Style == RenderStyle.Tile)
				{
					var state = g.Save();
					g.IntersectClip(r);
					for (int y = r.Top; y < r.Bottom; y += h)
						for (int x = r.Left; x < r.Right; x += w)
							g.DrawImage(m_Image, new Rectangle(x, y, w, h), 0, 0, w, h, GraphicsUnit.Pixel, attr);
					g.Restore(state);
				}
				else
				{
					int x = m_AlignHorz == HorizontalAlignment.Left ? r.Left : m_AlignHorz == HorizontalAlignment.Right ? r.Right - w : r.Left + (r.Width - w) / 2;
					int y = m_AlignVert == VerticalAlignment.Top ? r.Top : m_AlignVert == VerticalAlignment.Bottom ? r.Bottom - h : r.Top + (r.Height - h) / 2;
					g.DrawImage(m_Image, new Rectangle(x, y, w, h), 0, 0, w, h, GraphicsUnit.Pixel, attr);
				}
			}
		}
	}

	/// <summary>Text drawing helpers: horizontal text, or text turned by 90 degrees for the vertical orientations.</summary>
	public static class ElementWindowless
	{
		static bool IsTurned(TextOrientation o)
		{
			return o == TextOrientation.TextVertical || o == TextOrientation.TextVerticalFlipped || o == TextOrientation.TextTopDown
				|| o == TextOrientation.TextTopDownRTL || o == TextOrientation.TextRotateRight || o == TextOrientation.VerticalDownUp
				|| o == TextOrientation.Up || o == TextOrientation.UpFacing || o == TextOrientation.DownFacing || o == TextOrientation.FacingRight
				|| o == TextOrientation.VerticalAll || o == TextOrientation.VerticalASCII;
		}

		static StringFormat MakeFormat(HorizontalAlignment h, VerticalAlignment v, bool wordWrap, HotkeyPrefix prefix, StringTrimming trimming)
		{
			StringFormat f = wordWrap ? new StringFormat() : new StringFormat(StringFormatFlags.NoWrap);
			f.Alignment = h == HorizontalAlignment.Left ? StringAlignment.Near : h == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Center;
			f.LineAlignment = v == VerticalAlignment.Top ? StringAlignment.Near : v == VerticalAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
			f.HotkeyPrefix = prefix;
			f.Trimming = trimming;
			return f;
		}

		public static SizeF GetRotatedTextSize(Graphics g, string text, Font font, RectangleF r, TextOrientation orientation, bool wordWrap, HotkeyPrefix prefix, StringTrimming trimming)
		{
			using (StringFormat f = MakeFormat(HorizontalAlignment.Left, VerticalAlignment.Top, wordWrap, prefix, trimming))
			{
				bool turned = IsTurned(orientation);
				SizeF s = g.MeasureString(text ?? string.Empty, font, (int)Math.Max(1, turned ? r.Height : r.Width), f);
				return turned ? new SizeF(s.Height, s.Width) : s;
			}
		}

		public static void DrawRotatedText(Graphics g, string text, Font font, Color color, RectangleF r, HorizontalAlignment alignH, VerticalAlignment alignV, TextOrientation orientation, bool wordWrap, HotkeyPrefix prefix, StringTrimming trimming, float height)
		{
			DrawRotatedText(g, text, font, color, r, alignH, alignV, orientation, wordWrap, prefix, trimming, height, false);
		}

		public static void DrawRotatedText(Graphics g, string text, Font font, Color color, RectangleF r, HorizontalAlignment alignH, VerticalAlignment alignV, TextOrientation orientation, bool wordWrap, HotkeyPrefix prefix, StringTrimming trimming, float height, bool rightToLeft)
		{
			if (string.IsNullOrEmpty(text) || font == null)
				return;
			using (StringFormat f = MakeFormat(alignH, alignV, wordWrap, prefix, trimming))
			using (SolidBrush b = new SolidBrush(color))
			{
				if (rightToLeft)
					f.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
				if (!IsTurned(orientation))
				{
					g.DrawString(text, font, b, r, f);
					return;
				}
				var state = g.Save();
				g.TranslateTransform(r.Left, r.Bottom);
				g.RotateTransform(-90);
				g.DrawString(text, font, b, new RectangleF(0, 0, r.Height, r.Width), f);
				g.Restore(state);
			}
		}
	}

	/// <summary>A push button's settings: the base of the suite's header renderers.</summary>
	public class FpButton : Control
	{
		public Color BackColor2 { get; set; } = Color.Empty;
		public TextOrientation TextOrientation { get; set; }
		public bool WordWrap { get; set; }
		public Image Picture { get; set; }
		public Image PictureDown { get; set; }
		public HotkeyPrefix HotkeyPrefix { get; set; } = HotkeyPrefix.None;

		/// <summary>The size that fits text and picture laid out by align, plus the shadow on each side.</summary>
		public static Size GetPreferredSize(Graphics g, Size size, Font font, string text, string textDown, ButtonTextAlign align, bool wordWrap, int shadowSize, Image picture, Image pictureDown)
		{
			SizeF t = string.IsNullOrEmpty(text) ? SizeF.Empty : g.MeasureString(text, font, wordWrap && size.Width > 0 ? size.Width : int.MaxValue);
			Image p = picture ?? pictureDown;
			int pw = p?.Width ?? 0, ph = p?.Height ?? 0, pad = p != null && !t.IsEmpty ? 2 : 0;
			int w, h;
			if (align == ButtonTextAlign.TextBelowPicture || align == ButtonTextAlign.TextAbovePicture || align == ButtonTextAlign.Top)
			{
				w = Math.Max(pw, (int)Math.Ceiling(t.Width));
				h = ph + pad + (int)Math.Ceiling(t.Height);
			}
			else
			{
				w = pw + pad + (int)Math.Ceiling(t.Width);
				h = Math.Max(ph, (int)Math.Ceiling(t.Height));
			}
			return new Size(w + 2 * shadowSize + 2, h + 2 * shadowSize + 2);
		}

	}

	/// <summary>A check box control: the editing control handed out for check box cells.</summary>
	public class FpCheckBox : CheckBox
	{
	}

	/// <summary>Draws a visual-style element; with no themes here it draws the classic look of buttons and combo buttons.</summary>
	public class FpVisualStyleRenderer
	{
		readonly System.Windows.Forms.VisualStyles.VisualStyleElement m_Element;

		public FpVisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement element)
		{
			m_Element = element;
		}

		public void DrawBackground(Graphics g, Rectangle r)
		{
			bool disabled = m_Element.State == 4;
			if (m_Element.ClassName == System.Windows.Forms.VisualStyles.VisualStyleElement.ComboBox.DropDownButton.Normal.ClassName)
				ControlPaint.DrawComboButton(g, r, disabled ? ButtonState.Inactive : ButtonState.Normal);
			else
				ControlPaint.DrawButton(g, r, disabled ? ButtonState.Inactive : ButtonState.Normal);
		}
	}

	/// <summary>A theme handle of the named window class; no theme is active here, so the handle stays zero.</summary>
	public class VisualStyleTheme
	{
		public VisualStyleTheme(string className)
		{
		}
		public IntPtr hTheme => IntPtr.Zero;
		public bool IsThemeActive => false;
	}

	/// <summary>Theme drawing entry points; only reached with an active theme, which this stand-in never reports.</summary>
	public static class VisualStyle
	{
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		public static int DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int partId, int stateId, ref RECT rect, ref RECT clipRect)
		{
			return hTheme == IntPtr.Zero ? -1 : 0;
		}
	}
}
