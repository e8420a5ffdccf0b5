// Stand-in for the FarPoint Spread library: the FarPoint.Win.Spread.CellType namespace. A cell type formats
// and parses a cell's value, paints the cell and hands out the control that edits it; the suite's own
// cell types plug in by overriding these virtual members. Written from the suite's calls only.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace FarPoint.Win.Spread.CellType
{
	/// <summary>Paints a cell (cell types and header renderers).</summary>
	public interface IRenderer
	{
		void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor);
		Size GetPreferredSize(Graphics g, Size size, Appearance appearance, object value, float zoomFactor);
	}

	/// <summary>What a combo cell stores: here always the item's text.</summary>
	public enum EditorValue { String }

	/// <summary>The general cell type: text of the value, edited in a text box.</summary>
	public class BaseCellType : IRenderer
	{
		GeneralEditor m_TextEditor;

		public bool ReadOnly { get; set; }

		/// <summary>Static cells are shown only: never edited.</summary>
		public bool Static { get; set; }

		public virtual string Format(object obj)
		{
			return obj == null ? string.Empty : Convert.ToString(obj, CultureInfo.CurrentCulture);
		}

		public virtual object Parse(string s)
		{
			return s;
		}

		/// <summary>The control that edits a cell of this type, or null when it is not edited in place.</summary>
		public virtual Control GetEditorControl(Appearance appearance, float zoomFactor)
		{
			if (m_TextEditor == null)
				m_TextEditor = new GeneralEditor { BorderStyle = BorderStyle.None };
			if (appearance != null)
			{
				m_TextEditor.Font = appearance.Font;
				m_TextEditor.BackColor = appearance.BackColor;
				m_TextEditor.ForeColor = appearance.ForeColor;
			}
			m_TextEditor.ReadOnly = ReadOnly;
			return m_TextEditor;
		}

		public virtual object GetEditorValue()
		{
			return m_TextEditor == null ? null : Parse(m_TextEditor.Text);
		}

		public virtual void SetEditorValue(object value)
		{
			if (m_TextEditor != null)
				m_TextEditor.Text = Format(value);
		}

		/// <summary>Opens the editor's drop-down part, for editors that have one.</summary>
		public virtual void ShowSubEditor()
		{
		}

		/// <summary>The object that takes a click at (x, y) straight away (without entering edit mode first), or null.</summary>
		public virtual object IsReservedLocation(Graphics g, int x, int y, Rectangle rc, Appearance appearance, object value, float zoomFactor)
		{
			return null;
		}

		public virtual Size GetPreferredSize(Graphics g, Size size, Appearance appearance, object value, float zoomFactor)
		{
			Font font = appearance?.Font ?? Control.DefaultFont;
			SizeF s = g.MeasureString(Format(value), font);
			return new Size((int)Math.Ceiling(s.Width * zoomFactor) + 6, (int)Math.Ceiling(s.Height * zoomFactor) + 4);
		}

		/// <summary>Fills the background (selection, lock or normal colour) and draws the formatted value.</summary>
		public virtual void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
		{
			PaintBackground(g, r, appearance, isSelected, isLocked);
			if (value != null)
				PaintText(g, r, appearance, Format(value), isSelected, isLocked, zoomFactor);
		}

		internal static void PaintBackground(Graphics g, Rectangle r, Appearance appearance, bool isSelected, bool isLocked)
		{
			Color back = appearance.BackColor;
			if (isSelected && !appearance.SelectionBackColor.IsEmpty)
				back = appearance.SelectionBackColor;
			else if (isLocked && !appearance.LockBackColor.IsEmpty)
				back = appearance.LockBackColor;
			if (back.IsEmpty)
				return;
			using (SolidBrush b = new SolidBrush(back))
				g.FillRectangle(b, r);
		}

		internal static void PaintText(Graphics g, Rectangle r, Appearance appearance, string text, bool isSelected, bool isLocked, float zoomFactor)
		{
			if (string.IsNullOrEmpty(text))
				return;
			Color fore = appearance.ForeColor;
			if (isSelected && !appearance.SelectionForeColor.IsEmpty)
				fore = appearance.SelectionForeColor;
			else if (isLocked && !appearance.LockForeColor.IsEmpty)
				fore = appearance.LockForeColor;
			Font font = appearance.Font ?? Control.DefaultFont;
			bool zoomed = zoomFactor != 1f;
			if (zoomed)
				font = new Font(font.FontFamily, font.Size * zoomFactor, font.Style);
			Rectangle inner = Rectangle.Inflate(r, -2, -1);
			ElementWindowless.DrawRotatedText(g, text, font, fore, inner, ToHorizontalAlignment(appearance.HorizontalAlignment),
				ToVerticalAlignment(appearance.VerticalAlignment), TextOrientation.TextHorizontal, false, System.Drawing.Text.HotkeyPrefix.None, StringTrimming.EllipsisCharacter, r.Height);
			if (zoomed)
				font.Dispose();
		}

		protected static HorizontalAlignment ToHorizontalAlignment(CellHorizontalAlignment alignment)
		{
			return alignment == CellHorizontalAlignment.Center ? HorizontalAlignment.Center
				: alignment == CellHorizontalAlignment.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
		}

		protected static VerticalAlignment ToVerticalAlignment(CellVerticalAlignment alignment)
		{
			return alignment == CellVerticalAlignment.Top ? VerticalAlignment.Top
				: alignment == CellVerticalAlignment.Bottom ? VerticalAlignment.Bottom : VerticalAlignment.Center;
		}
	}

	/// <summary>Text cells.</summary>
	public class TextCellType : BaseCellType
	{
		public bool WordWrap { get; set; }
		public bool Multiline { get; set; }
		public int MaxLength { get; set; } = 255;

		public override Control GetEditorControl(Appearance appearance, float zoomFactor)
		{
			TextBox box = (TextBox)base.GetEditorControl(appearance, zoomFactor);
			box.MaxLength = MaxLength;
			box.Multiline = Multiline;
			return box;
		}
	}

	/// <summary>Number cells: values are doubles, shown with DecimalPlaces digits when FixedPoint.</summary>
	public class NumberCellType : BaseCellType
	{
		public int DecimalPlaces { get; set; } = 2;
		public bool FixedPoint { get; set; } = true;

		public override string Format(object obj)
		{
			if (obj == null)
				return string.Empty;
			try
			{
				double d = Convert.ToDouble(obj, CultureInfo.CurrentCulture);
				return FixedPoint ? d.ToString("F" + DecimalPlaces, CultureInfo.CurrentCulture) : d.ToString(CultureInfo.CurrentCulture);
			}
			catch (Exception ex) when (ex is FormatException || ex is InvalidCastException)
			{
				return obj.ToString();
			}
		}

		/// <summary>The number typed, else null.</summary>
		public override object Parse(string s)
		{
			return double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out double d) ? (object)d : null;
		}
	}

	/// <summary>Images drawn for a check box cell in each of its states.</summary>
	public class CheckBoxPicture
	{
		public Image False { get; set; }
		public Image FalseDisabled { get; set; }
		public Image FalsePressed { get; set; }
		public Image True { get; set; }
		public Image TrueDisabled { get; set; }
		public Image TruePressed { get; set; }
	}

	/// <summary>Check box cells: a click toggles the value between true and false (the caption is not drawn).</summary>
	public class CheckBoxCellType : BaseCellType
	{
		FpCheckBox m_Editor;

		public bool ThreeState { get; set; }
		public string Caption { get; set; } = string.Empty;
		public ButtonTextAlign TextAlign { get; set; } = ButtonTextAlign.TextRightPicture;
		public CheckBoxPicture Picture { get; } = new CheckBoxPicture();

		internal static bool IsChecked(object value)
		{
			if (value is bool b)
				return b;
			if (value == null)
				return false;
			try
			{
				return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
			}
			catch (Exception ex) when (ex is FormatException || ex is InvalidCastException)
			{
				return bool.TryParse(value.ToString(), out bool v) && v;
			}
		}

		public override Control GetEditorControl(Appearance appearance, float zoomFactor)
		{
			return m_Editor ?? (m_Editor = new FpCheckBox());
		}

		public override object GetEditorValue()
		{
			return m_Editor?.Checked ?? false;
		}

		public override void SetEditorValue(object value)
		{
			GetEditorControl(null, 1f);
			m_Editor.Checked = IsChecked(value);
		}

		public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
		{
			PaintBackground(g, r, appearance, isSelected, isLocked);
			bool on = IsChecked(value);
			Image img = on ? (isLocked ? Picture.TrueDisabled : null) ?? Picture.True : (isLocked ? Picture.FalseDisabled : null) ?? Picture.False;
			Size box = img?.Size ?? new Size(13, 13);
			Rectangle rb = new Rectangle(r.X + (r.Width - box.Width) / 2, r.Y + (r.Height - box.Height) / 2, box.Width, box.Height);
			if (img != null)
				g.DrawImage(img, rb);
			else
				ControlPaint.DrawCheckBox(g, rb, (on ? ButtonState.Checked : ButtonState.Normal) | (isLocked ? ButtonState.Inactive : 0) | ButtonState.Flat);
		}
	}

	/// <summary>Drop-down list cells; the value is the chosen item's text.</summary>
	public class ComboBoxCellType : BaseCellType
	{
		ComboBox m_Editor;

		public string[] Items { get; set; } = new string[0];
		public bool Editable { get; set; }
		public EditorValue EditorValue { get; set; } = EditorValue.String;
		public ButtonAlign ButtonAlign { get; set; } = ButtonAlign.Right;
		public int MaxDrop { get; set; } = 8;
		public AutoSearch AutoSearch { get; set; }

		/// <summary>Empties the item list.</summary>
		public void Clear()
		{
			Items = new string[0];
		}

		public override void ShowSubEditor()
		{
			if (m_Editor != null && m_Editor.Parent != null)
				m_Editor.DroppedDown = true;
		}

		public override Control GetEditorControl(Appearance appearance, float zoomFactor)
		{
			if (m_Editor == null)
				m_Editor = new ComboBox();
			m_Editor.DropDownStyle = Editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			m_Editor.MaxDropDownItems = Math.Max(1, MaxDrop);
			m_Editor.Items.Clear();
			m_Editor.Items.AddRange(Items);
			// Typed characters complete to the first matching item (the editable editor only).
			m_Editor.AutoCompleteMode = Editable && AutoSearch == AutoSearch.MultipleCharacter ? AutoCompleteMode.Append : AutoCompleteMode.None;
			m_Editor.AutoCompleteSource = AutoCompleteSource.ListItems;
			if (appearance?.Font != null)
				m_Editor.Font = appearance.Font;
			return m_Editor;
		}

		public override object GetEditorValue()
		{
			return m_Editor?.Text;
		}

		public override void SetEditorValue(object value)
		{
			if (m_Editor == null)
				return;
			string text = Format(value);
			int i = Array.IndexOf(Items, text);
			if (i >= 0)
				m_Editor.SelectedIndex = i;
			else if (Editable)
				m_Editor.Text = text;
		}

		public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
		{
			int w = appearance.DrawSecondaryButton ? (int)(SystemInformation.VerticalScrollBarWidth * zoomFactor) : 0;
			Rectangle button = new Rectangle(ButtonAlign == ButtonAlign.Left ? r.Left : r.Right - w, r.Top, w, r.Height);
			Rectangle text = new Rectangle(ButtonAlign == ButtonAlign.Left ? r.Left + w : r.Left, r.Top, r.Width - w, r.Height);
			PaintBackground(g, r, appearance, isSelected, isLocked);
			PaintText(g, text, appearance, Format(value), isSelected, isLocked, zoomFactor);
			if (w > 0)
				ControlPaint.DrawComboButton(g, button, isLocked ? ButtonState.Inactive : ButtonState.Normal);
		}
	}

	/// <summary>Image cells: the value (an Image) drawn centred; no editor.</summary>
	public class ImageCellType : BaseCellType
	{
		public RenderStyle Style { get; set; } = RenderStyle.Normal;

		public override Control GetEditorControl(Appearance appearance, float zoomFactor)
		{
			return null;
		}

		public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
		{
			PaintBackground(g, r, appearance, isSelected, isLocked);
			if (value is Image img)
				new Picture(img, Style, Color.Empty, HorizontalAlignment.Center, VerticalAlignment.Center).Paint(g, r);
		}
	}
}
