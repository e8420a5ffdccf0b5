// Stand-in for the DevComponents control library: single controls (ButtonX, LabelX, ReflectionLabel,
// TextBoxX, ComboBoxEx, CheckBoxX, ProgressBarX, GroupPanel, Line, ListViewEx, RichTextBoxEx,
// IntegerInput, AdvPropertyGrid), SuperTooltip and the Highlighter. Each is the plain Windows Forms
// control it resembles, with the extra settings kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace DevComponents.DotNetBar
{
	public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

	public class CheckBoxChangeEventArgs : EventArgs
	{
		public CheckBoxChangeEventArgs(CheckBoxItem newChecked, eEventSource source) { NewChecked = newChecked; EventSource = source; }
		public bool Cancel { get; set; }
		public CheckBoxItem NewChecked { get; }
		public eEventSource EventSource { get; }
	}

	/// <summary>Control or item that runs a command.</summary>
	public interface ICommandSource
	{
		Command Command { get; set; }
		object CommandParameter { get; set; }
	}

	/// <summary>Object that asks a SuperTooltip to show or hide its tooltip.</summary>
	public interface ISuperTooltipInfoProvider
	{
		event EventHandler DisplayTooltip;
		event EventHandler HideTooltip;
		Rectangle ComponentRectangle { get; }
	}

	public delegate void SuperTooltipEventHandler(object sender, SuperTooltipEventArgs e);

	public class SuperTooltipEventArgs : EventArgs
	{
		public SuperTooltipEventArgs(object source, SuperTooltipInfo info, Point location) { Source = source; TooltipInfo = info; Location = location; }
		public object Source { get; }
		public SuperTooltipInfo TooltipInfo { get; set; }
		public Point Location { get; set; }
		public bool Cancel { get; set; }
	}

	public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

	public class MarkupLinkClickEventArgs : EventArgs
	{
		public MarkupLinkClickEventArgs(string name, string href) { Name = name; HRef = href; }
		public string Name { get; }
		public string HRef { get; }
	}

	/// <summary>Tooltips of controls and items. A control's tooltip shows as a plain tooltip of its
	/// header and body text; BeforeTooltipDisplay runs before it shows and can change or cancel it.</summary>
	/// <summary>The tooltip being shown: the control it is shown on, and its footer text.</summary>
	public class SuperTooltipControl
	{
		public SuperTooltipControl(Control control, string footerText) { Control = control; FooterText = footerText; }

		public Control Control { get; }
		public string FooterText { get; }
	}

	public class SuperTooltip : Component
	{
		readonly Hashtable m_Infos = new Hashtable();
		readonly ToolTip m_ToolTip = new ToolTip();
		object m_Shown;

		public SuperTooltip() { }
		public SuperTooltip(IContainer container) { container?.Add(this); }

		public event SuperTooltipEventHandler BeforeTooltipDisplay;
		public event MarkupLinkClickEventHandler MarkupLinkClick;

		public string LicenseKey { get; set; }
		public Hashtable SuperTooltipInfoTable { get { return m_Infos; } }
		/// <summary>
		/// These placement, size and timing settings are only stored and never read here, so they
		/// change nothing in this stub (TooltipDuration included), while the library uses them to
		/// place, size and time its tooltip.
		/// </summary>
		public bool CheckOnScreenPosition { get; set; } = true;
		public bool CheckTooltipPosition { get; set; } = true;
		public int DelayTooltipHideDuration { get; set; }
		public int TooltipDuration { get; set; }
		public Size MinimumTooltipSize { get; set; }
		public bool PositionBelowControl { get; set; } = true;
		public bool AntiAlias { get; set; }
		public bool ShowTooltipForFocusedControl { get; set; }
		public SuperTooltipControl SuperTooltipControl { get; private set; }

		public bool Enabled
		{
			get { return m_ToolTip.Active; }
			set { m_ToolTip.Active = value; }
		}

		public bool IsTooltipVisible { get { return m_Shown != null; } }

		public void SetSuperTooltip(object component, SuperTooltipInfo info)
		{
			if (component == null)
				return;
			if (info == null)
				m_Infos.Remove(component);
			else
				m_Infos[component] = info;
			Control control = component as Control;
			if (control != null)
				m_ToolTip.SetToolTip(control, info == null ? null : Text(info));
			ISuperTooltipInfoProvider provider = component as ISuperTooltipInfoProvider;
			if (provider != null)
			{
				provider.DisplayTooltip -= Provider_DisplayTooltip;
				provider.HideTooltip -= Provider_HideTooltip;
				if (info != null)
				{
					provider.DisplayTooltip += Provider_DisplayTooltip;
					provider.HideTooltip += Provider_HideTooltip;
				}
			}
		}

		public SuperTooltipInfo GetSuperTooltip(object component)
		{
			return component == null ? null : m_Infos[component] as SuperTooltipInfo;
		}

		void Provider_DisplayTooltip(object sender, EventArgs e) { ShowTooltip(sender); }
		void Provider_HideTooltip(object sender, EventArgs e) { HideTooltip(); }

		public void ShowTooltip(object component) { ShowTooltip(component, Control.MousePosition); }

		public void ShowTooltip(object component, Point screenPosition)
		{
			SuperTooltipInfo info = GetSuperTooltip(component);
			if (info == null)
				return;
			SuperTooltipEventArgs args = new SuperTooltipEventArgs(component, info, screenPosition);
			BeforeTooltipDisplay?.Invoke(this, args);
			if (args.Cancel)
				return;
			Control control = component as Control ?? (component as BaseItem)?.ContainerControl as Control;
			m_Shown = component;
			SuperTooltipControl = control == null ? null : new SuperTooltipControl(control, args.TooltipInfo.FooterText);
			if (control != null && control.IsHandleCreated)
			{
				Point point = control.PointToClient(args.Location);
				m_ToolTip.Show(Text(args.TooltipInfo), control, point.X, point.Y + 20, DelayTooltipHideDuration > 0 ? DelayTooltipHideDuration : 5000);
			}
		}

		public void HideTooltip()
		{
			if (SuperTooltipControl != null && !SuperTooltipControl.Control.IsDisposed)
				m_ToolTip.Hide(SuperTooltipControl.Control);
			m_Shown = null;
			SuperTooltipControl = null;
		}

		internal void RaiseMarkupLinkClick(string name, string href) { MarkupLinkClick?.Invoke(this, new MarkupLinkClickEventArgs(name, href)); }

		static string Text(SuperTooltipInfo info)
		{
			string header = info.HeaderVisible ? Markup.Plain(info.HeaderText) : null;
			string body = Markup.Plain(info.BodyText);
			if (string.IsNullOrEmpty(header))
				return body;
			return string.IsNullOrEmpty(body) ? header : header + Environment.NewLine + body;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_ToolTip.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>Button; with sub items a click opens them as a popup menu; AutoCheckOnClick toggles Checked.</summary>
	/// <summary>Control that shows a popup item (base of ButtonX).</summary>
	public class PopupItemControl : Button
	{
	}

	public class ButtonX : PopupItemControl
	{
		readonly PopupHolder m_Popup = new PopupHolder();
		bool m_Checked;

		public ButtonX() { }

		public event EventHandler CheckedChanged;
		public event EventHandler PopupOpen;

		public SubItemsCollection SubItems { get { return m_Popup.SubItems; } }
		public bool AutoCheckOnClick { get; set; }
		public bool AutoExpandOnClick { get; set; }
		/// <summary>
		/// ColorTable, Style, Shortcuts, KeyTips, SubItemsExpandWidth and the other appearance
		/// settings here are only stored, so they have no visible or keyboard effect in this stub,
		/// unlike the library's button.
		/// </summary>
		public eButtonColor ColorTable { get; set; }
		public eImagePosition ImagePosition { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public ShortcutsCollection Shortcuts { get; } = new ShortcutsCollection();
		public string KeyTips { get; set; }
		public bool ShowSubItems { get; set; } = true;
		public int SubItemsExpandWidth { get; set; }
		public string Tooltip { get; set; }
		public Image ImageFixedSize { get; set; }
		public bool FocusCuesEnabled { get; set; }
		public object CommandParameter { get; set; }
		public bool Expanded { get { return m_Popup.Expanded; } set { m_Popup.Expanded = value; } }

		public bool Checked
		{
			get { return m_Checked; }
			set
			{
				if (m_Checked == value)
					return;
				m_Checked = value;
				// A checked button is shown here only by switching it to FlatStyle.Flat, while the
				// library's button draws its own checked look.
				FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
				CheckedChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		protected override void OnClick(EventArgs e)
		{
			if (AutoCheckOnClick)
				Checked = !Checked;
			// A modal dialog closes after its button's Click handlers have run; Mono closes it as soon as the button
			// hands its DialogResult on, so the handlers run first and the result is handed on after them.
			DialogResult result = DialogResult;
			Form form = FindForm();
			if (s_IsMono && result != DialogResult.None && form != null && form.Modal)
			{
				// A close that a handler starts and a FormClosing handler vetoes keeps the dialog open.
				bool vetoed = false;
				FormClosingEventHandler veto = (s, a) => vetoed |= a.Cancel;
				form.FormClosing += veto;
				DialogResult = DialogResult.None;
				// Its handlers (and the FormClosing of a Close they call) read the form's result, as they do on .NET.
				typeof(Form).GetField("dialog_result", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, result);
				try { base.OnClick(e); } finally { DialogResult = result; form.FormClosing -= veto; }
				if (!form.IsDisposed && !vetoed)
					form.DialogResult = result;
			}
			else
				base.OnClick(e);
			if (m_Popup.HasSubItems)
			{
				PopupOpen?.Invoke(this, EventArgs.Empty);
				m_Popup.ShowMenu(PointToScreen(new Point(0, Height)));
			}
		}

		public void ClosePopup() { m_Popup.ClosePopup(); }

		static readonly bool s_IsMono = Type.GetType("Mono.Runtime") != null;

		/// <summary>Mono's button leaves its text out when it is less than a text line and 8 pixels high (as a button
		/// fitted to its text is): the text is then drawn over the whole button, as the real one draws it.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (s_IsMono && Text.Length > 0 && ClientSize.Height - 8 < TextRenderer.MeasureText(e.Graphics, Text, Font).Height)
				TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
		}

		/// <summary>Holds the sub items of the button and shows them as a menu.</summary>
		sealed class PopupHolder : PopupItem
		{
			internal void ShowMenu(Point screen)
			{
				ContextMenuStrip menu = new ContextMenuStrip();
				ItemViews.FillMenu(menu.Items, SubItems);
				if (menu.Items.Count > 0)
					menu.Show(screen);
			}
		}
	}


	/// <summary>Label; the text markup is shown as plain text.</summary>
	public class LabelX : Label
	{
		string m_Text = "";

		public LabelX() { }

		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		/// <summary>
		/// The border, padding, alignment and word-wrap settings are only stored and never applied
		/// to the Label, so the text keeps the plain Label layout in this stub, unlike the
		/// library's label.
		/// </summary>
		public eBorderType BorderType { get; set; }
		public eBorderSide BorderSide { get; set; }
		public Color SingleLineColor { get; set; }
		public int PaddingBottom { get; set; }
		public int PaddingLeft { get; set; }
		public int PaddingRight { get; set; }
		public int PaddingTop { get; set; }
		public StringAlignment TextLineAlignment { get; set; }
		public StringAlignment TextAlignment { get; set; }
		public bool WordWrap { get; set; }
		public bool AntiAlias { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public object CommandParameter { get; set; }
		public Color HighlightColor { get; set; }
		public eImagePosition ImagePosition { get; set; }

		bool m_Painting;

		/// <summary>The text as set (with markup); the label shows it without markup.</summary>
		public override string Text
		{
			get { return m_Painting ? base.Text : m_Text; }
			set
			{
				m_Text = value ?? "";
				base.Text = Markup.Plain(m_Text);
			}
		}

		/// <summary>The label paints its Text: while it paints, Text is the plain text.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			m_Painting = true;
			try { base.OnPaint(e); }
			finally { m_Painting = false; }
		}
	}

	/// <summary>Description of a button of a text box (kept; the text box shows no extra buttons).</summary>
	public class InputButtonSettings
	{
		bool m_Visible;
		bool m_Enabled = true;
		Image m_Image;
		string m_Text;

		internal event EventHandler Changed;

		public bool Visible { get { return m_Visible; } set { m_Visible = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public Image Image { get { return m_Image; } set { m_Image = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public string Text { get { return m_Text; } set { m_Text = value; Changed?.Invoke(this, EventArgs.Empty); } }
	}
}

namespace DevComponents.DotNetBar.Controls
{
	public delegate void DataNodeEventHandler(object sender, DataNodeEventArgs e);

	public class DataNodeEventArgs : EventArgs
	{
		public DataNodeEventArgs(Node node, object dataItem) { Node = node; DataItem = dataItem; }
		public Node Node { get; }
		public object DataItem { get; }
	}

	/// <summary>Large label (reflection effect not drawn).</summary>
	public class ReflectionLabel : LabelX
	{
	}

	/// <summary>Text box with up to two custom buttons (small buttons at its right edge).</summary>
	public class TextBoxX : TextBox
	{
		public TextBoxX()
		{
			AddButton(ButtonCustom, () => ButtonCustomClick?.Invoke(this, EventArgs.Empty));
			AddButton(ButtonCustom2, () => ButtonCustom2Click?.Invoke(this, EventArgs.Empty));
		}

		void AddButton(InputButtonSettings settings, Action click)
		{
			Button button = new Button { Dock = DockStyle.Right, Width = 20, Visible = false, Cursor = Cursors.Default, FlatStyle = FlatStyle.Flat };
			button.Click += (s, e) => click();
			settings.Changed += (s, e) =>
			{
				button.Visible = settings.Visible;
				button.Enabled = settings.Enabled;
				button.Image = ItemViews.Thumb(settings.Image);
				button.Text = settings.Image == null ? (settings.Text ?? "...") : "";
			};
			Controls.Add(button);
		}

		public event EventHandler ButtonCustomClick;
		public event EventHandler ButtonCustom2Click;

		public ElementStyle Border { get; } = new ElementStyle();
		public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
		public InputButtonSettings ButtonCustom2 { get; } = new InputButtonSettings();
		/// <summary>
		/// The watermark and focus-highlight settings are only stored, so this stub draws no
		/// watermark and no highlight when focused, while the library's text box does.
		/// </summary>
		public Color WatermarkColor { get; set; }
		public eWatermarkBehavior WatermarkBehavior { get; set; }
		public bool FocusHighlightEnabled { get; set; }
		public bool AutoSelectAll { get; set; }
		public bool PreventEnterBeep { get; set; }
		public eDotNetBarStyle Style { get; set; }

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (AutoSelectAll)
				SelectAll();
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (PreventEnterBeep && e.KeyChar == '\r')
				e.Handled = true;
			base.OnKeyPress(e);
		}
	}

	/// <summary>Combo box.</summary>
	public class ComboBoxEx : ComboBox
	{
		public ComboBoxEx() { }

		public eDotNetBarStyle Style { get; set; }
		public Color WatermarkColor { get; set; }
		public eWatermarkBehavior WatermarkBehavior { get; set; }
		public bool FocusHighlightEnabled { get; set; }
		public bool PreventEnterBeep { get; set; }
		public object CommandParameter { get; set; }
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();

		/// <summary>Owner-drawn, the box and each item are drawn here (background, item text, focus), then DrawItem is raised.</summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < Items.Count)
				TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor,
					TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}

	/// <summary>Check box; with CheckBoxStyle RadioButton a check unchecks the radio siblings.</summary>
	public class CheckBoxX : CheckBox
	{
		eCheckBoxStyle m_Style;

		public CheckBoxX() { }


		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public eDotNetBarStyle Style { get; set; }
		public bool EnableMnemonicWithAltKeyOnly { get; set; }
		public object CheckValue { get; set; }
		public string Caption { get { return Text; } set { Text = value; } }
		public bool TextVisible { get; set; } = true;
		public Color TextColor { get; set; }
		public bool CheckBoxImageChecked { get; set; }

		public eCheckBoxStyle CheckBoxStyle
		{
			get { return m_Style; }
			set { m_Style = value; if (value == eCheckBoxStyle.RadioButton) AutoCheck = false; }
		}

		protected override void OnClick(EventArgs e)
		{
			if (m_Style == eCheckBoxStyle.RadioButton && Enabled)
				Checked = true;
			base.OnClick(e);
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			if (Checked && m_Style == eCheckBoxStyle.RadioButton && Parent != null)
				foreach (Control sibling in Parent.Controls)
				{
					CheckBoxX other = sibling as CheckBoxX;
					if (other != null && other != this && other.CheckBoxStyle == eCheckBoxStyle.RadioButton)
						other.Checked = false;
				}
			CheckValue = Checked ? "Y" : "N";
			base.OnCheckedChanged(e);
		}
	}

	/// <summary>Progress bar that also keeps a text.</summary>
	public class ProgressBarX : ProgressBar
	{
		public ProgressBarX() { }

		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public eProgressBarItemColor ColorTable { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public bool TextVisible { get; set; }
		public float ChunkGradientAngle { get; set; }
		public Color ChunkColor2 { get; set; }

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text { get { return base.Text; } set { base.Text = value; } }

		public void RecalcLayout() { Invalidate(); }
	}

	/// <summary>Group box with a title.</summary>
	public class GroupPanel : PanelControl
	{
		public GroupPanel() { Padding = new Padding(3, 18, 3, 3); }

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle box = new Rectangle(0, 8, Width - 1, Height - 9);
			ControlPaint.DrawBorder(e.Graphics, box, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			if (!string.IsNullOrEmpty(Text))
			{
				string text = Markup.Plain(Text);
				Size size = TextRenderer.MeasureText(text, Font);
				using (Brush back = new SolidBrush(BackColor))
					e.Graphics.FillRectangle(back, 6, 0, size.Width, size.Height);
				TextRenderer.DrawText(e.Graphics, text, Font, new Point(6, 0), ForeColor);
			}
		}
	}

	/// <summary>Horizontal or vertical line.</summary>
	public class Line : Control
	{
		public Line()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			Height = 2;
		}

		public System.Drawing.Drawing2D.DashStyle DashStyle { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Pen pen = new Pen(ForeColor))
				e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
		}
	}

	/// <summary>List view.</summary>
	public class ListViewEx : ListView
	{
		public ListViewEx() { }

		public ElementStyle Border { get; } = new ElementStyle();
		public bool FocusCuesEnabled { get; set; }
		public eDotNetBarStyle Style { get; set; }
	}

	/// <summary>Rich text box.</summary>
	public class RichTextBoxEx : RichTextBox
	{
		public RichTextBoxEx() { }

		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public Color BackColorRichTextBox { get { return BackColor; } set { BackColor = value; } }
		public Color WatermarkColor { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public RichTextBox RichTextBox { get { return this; } }
	}
}

namespace DevComponents.Editors
{
	/// <summary>Integer input: a numeric up-down with int bounds and value.</summary>
	public class IntegerInput : NumericUpDown
	{
		public IntegerInput()
		{
			Minimum = int.MinValue;
			Maximum = int.MaxValue;
			DecimalPlaces = 0;
		}

		public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
		public InputButtonSettingsFree ButtonFreeText { get; } = new InputButtonSettingsFree();
		public InputButtonSettingsFree ButtonCustom { get; } = new InputButtonSettingsFree();
		public eHorizontalAlignment InputHorizontalAlignment
		{
			get { return (eHorizontalAlignment)TextAlign; }
			set { TextAlign = (HorizontalAlignment)value; }
		}
		/// <summary>
		/// ShowUpDown, AllowEmptyState, IsEmpty and DisplayFormat are only stored, so the up-down
		/// buttons always show and the value is never shown as empty or formatted in this stub,
		/// unlike the library's input.
		/// </summary>
		public bool ShowUpDown { get; set; } = true;
		public bool AllowEmptyState { get; set; }
		public bool IsEmpty { get; set; }
		public string DisplayFormat { get; set; }

		public int MinValue
		{
			get { return (int)Minimum; }
			set { Minimum = value; }
		}

		public int MaxValue
		{
			get { return (int)Maximum; }
			set { Maximum = value; }
		}

		/// <summary>Value, clamped into the bounds.</summary>
		public new int Value
		{
			get { return (int)base.Value; }
			set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
		}

		public new int Increment
		{
			get { return (int)base.Increment; }
			set { base.Increment = value; }
		}
	}

	/// <summary>Entry of a combo box: shows its text.</summary>
	public class ComboItem
	{
		public ComboItem() { }
		public ComboItem(string text) { Text = text; }
		public string Text { get; set; }
		public object Tag { get; set; }
		public object Value { get; set; }
		public Image Image { get; set; }
		public StringAlignment TextAlignment { get; set; }
		public StringAlignment TextLineAlignment { get; set; }
		public Font FontStyle { get; set; }
		public Color ForeColor { get; set; }
		public override string ToString() { return Text ?? ""; }
	}

	public enum eHorizontalAlignment { Left = HorizontalAlignment.Left, Right = HorizontalAlignment.Right, Center = HorizontalAlignment.Center }

	/// <summary>Settings of an input's button: kept.</summary>
	public class InputButtonSettingsFree
	{
		public bool Visible { get; set; }
		public bool Enabled { get; set; } = true;
		public string Text { get; set; }
		public Image Image { get; set; }
		public DevComponents.DotNetBar.eShortcut Shortcut { get; set; }
	}
}

namespace DevComponents.DotNetBar.Validator
{
	public enum eHighlightColor { None, Red, Blue, Green, Orange, Custom }

	/// <summary>Highlights controls with a coloured border drawn by their container.</summary>
	public class Highlighter : Component
	{
		readonly Dictionary<Control, eHighlightColor> m_Colors = new Dictionary<Control, eHighlightColor>();
		readonly Dictionary<Control, bool> m_OnFocus = new Dictionary<Control, bool>();
		readonly HashSet<Control> m_Painted = new HashSet<Control>();

		public Highlighter() { }
		public Highlighter(IContainer container) { container?.Add(this); }

		public string LicenseKey { get; set; }
		public Control ContainerControl { get; set; }

		public void SetHighlightColor(Control control, eHighlightColor color)
		{
			if (control == null)
				return;
			m_Colors[control] = color;
			Control parent = control.Parent;
			if (parent != null && m_Painted.Add(parent))
				parent.Paint += Parent_Paint;
			parent?.Invalidate();
		}

		public eHighlightColor GetHighlightColor(Control control)
		{
			eHighlightColor color;
			return control != null && m_Colors.TryGetValue(control, out color) ? color : eHighlightColor.None;
		}

		/// <summary>
		/// The focus setting is stored but never read, so a control is never highlighted on focus
		/// in this stub, while the library highlights it.
		/// </summary>
		public void SetHighlightOnFocus(Control control, bool highlight) { if (control != null) m_OnFocus[control] = highlight; }

		public void UpdateHighlights()
		{
			foreach (Control parent in m_Painted)
				if (!parent.IsDisposed)
					parent.Invalidate();
		}

		void Parent_Paint(object sender, PaintEventArgs e)
		{
			Control parent = (Control)sender;
			foreach (KeyValuePair<Control, eHighlightColor> pair in m_Colors)
			{
				if (pair.Key.Parent != parent || !pair.Key.Visible || pair.Value == eHighlightColor.None)
					continue;
				Color color = pair.Value == eHighlightColor.Red ? Color.Red : pair.Value == eHighlightColor.Blue ? Color.Blue
					: pair.Value == eHighlightColor.Green ? Color.Green : Color.Orange;
				Rectangle bounds = pair.Key.Bounds;
				bounds.Inflate(2, 2);
				using (Pen pen = new Pen(color, 2))
					e.Graphics.DrawRectangle(pen, bounds);
			}
		}
	}
}
