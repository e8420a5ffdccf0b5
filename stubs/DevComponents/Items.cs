// Stand-in for the DevComponents control library: items (BaseItem, ButtonItem, CheckBoxItem, TextBoxItem,
// ComboBoxItem, LabelItem, SliderItem, ColorPickerDropDown, MicroChartItem, ProgressBarItem,
// ControlContainerItem, ItemContainer, Command) and their collection. Items keep their state and raise
// their events; a host shows each item as a plain control and a popup as a plain context menu.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	/// <summary>Base of every item shown by a bar, ribbon, menu or item panel.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class BaseItem : Component, ICommandSource
	{
		/// <summary>The item's text, for derived items.</summary>
		protected string m_Text = "";
		bool m_Enabled = true;
		bool m_Visible = true;
		object m_ContainerControl;
		SubItemsCollection m_SubItems;
		Image m_Image;

		public BaseItem() { }
		public BaseItem(string name) : this(name, "") { }
		public BaseItem(string name, string text) { Name = name; m_Text = text ?? ""; }

		/// <summary>Raised (internally) when something a view shows has changed.</summary>
		internal event EventHandler ViewChanged;
		internal void NotifyChanged() { ViewChanged?.Invoke(this, EventArgs.Empty); }

		string m_Name;

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; NotifyChanged(); }
		}

		public string GlobalName { get; set; }
		public bool GlobalItem { get; set; }
		public string Category { get; set; }
		public string Description { get; set; }
		public object Tag { get; set; }
		public string Tooltip { get; set; }
		public string KeyTips { get; set; }
		public bool BeginGroup { get; set; }
		public bool Stretch { get; set; }
		public bool CanCustomize { get; set; } = true;
		public bool AutoCollapseOnClick { get; set; } = true;
		public bool ShowSubItems { get; set; } = true;
		public eItemAlignment ItemAlignment { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public AccessibleRole AccessibleRole { get; set; }
		public string AccessibleName { get; set; }
		public string AccessibleDescription { get; set; }
		public bool RecentlyUsed { get; set; }
		public eMenuVisibility MenuVisibility { get; set; }
		public ShortcutsCollection Shortcuts { get; } = new ShortcutsCollection();
		public Rectangle DisplayRectangle { get; set; }
		public Rectangle Bounds { get { return DisplayRectangle; } }
		public Size Size { get; set; }
		public bool Focused { get; internal set; }
		public object CommandParameter { get; set; }
		public Command Command { get; set; }

		[Localizable(true)]
		public virtual string Text
		{
			get { return m_Text; }
			set
			{
				value = value ?? "";
				if (m_Text == value)
					return;
				m_Text = value;
				OnTextChanged();
				NotifyChanged();
			}
		}

		public virtual bool Enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				EnabledChanged?.Invoke(this, EventArgs.Empty);
				NotifyChanged();
			}
		}

		public virtual bool Visible
		{
			get { return m_Visible; }
			set
			{
				if (m_Visible == value)
					return;
				m_Visible = value;
				VisibleChanged?.Invoke(this, EventArgs.Empty);
				NotifyChanged();
			}
		}

		public virtual Image Image
		{
			get { return m_Image; }
			set { m_Image = value; NotifyChanged(); }
		}

		/// <summary>True when the item is visible and shown by a host; setting false closes its popup.</summary>
		public bool Displayed
		{
			get { return Visible && ContainerControl != null; }
			set { if (!value) (this as PopupItem)?.ClosePopup(); }
		}

		/// <summary>Item that holds this item in its SubItems.</summary>
		public BaseItem Parent { get; internal set; }

		/// <summary>Control that shows this item (the host of the item or of its parent).</summary>
		public object ContainerControl
		{
			get { return m_ContainerControl ?? Parent?.ContainerControl; }
			internal set { m_ContainerControl = value; }
		}

		public SubItemsCollection SubItems
		{
			get { return m_SubItems ?? (m_SubItems = new SubItemsCollection(this)); }
		}

		public bool HasSubItems { get { return m_SubItems != null && m_SubItems.Count > 0; } }

		public virtual bool Expanded { get; set; }


		public event EventHandler Click;
		public event EventHandler DoubleClick;
		public event EventHandler TextChanged;
		public event EventHandler EnabledChanged;
		public event EventHandler VisibleChanged;
		public event EventHandler LostFocus;
		public event MouseEventHandler MouseDown;
		public event MouseEventHandler MouseUp;
		public event MouseEventHandler MouseMove;
		public event EventHandler MouseEnter;
		public event EventHandler MouseLeave;

		protected virtual void OnTextChanged() { TextChanged?.Invoke(this, EventArgs.Empty); }
		protected virtual void OnClick() { Click?.Invoke(this, EventArgs.Empty); }
		protected void OnLostFocus() { LostFocus?.Invoke(this, EventArgs.Empty); }

		/// <summary>Raises Click, as a click of the user does.</summary>
		public virtual void RaiseClick() { RaiseClick(eEventSource.Code); }
		public virtual void RaiseClick(eEventSource source)
		{
			if (Command != null)
				Command.Execute(this);
			OnClick();
		}

		internal void RaiseDoubleClick() { DoubleClick?.Invoke(this, EventArgs.Empty); }
		internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
		internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
		internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
		internal void RaiseMouseEnter() { MouseEnter?.Invoke(this, EventArgs.Empty); }
		internal void RaiseMouseLeave() { MouseLeave?.Invoke(this, EventArgs.Empty); }

		/// <summary>Called when the user clicks the item's view.</summary>
		internal virtual void OnViewClick(Control view)
		{
			if (!Enabled)
				return;
			RaiseClick(eEventSource.Mouse);
		}

		public virtual void Refresh() { NotifyChanged(); }
		/// <summary>
		/// RecalcSize has an empty body here, so Size and DisplayRectangle change only when code
		/// sets them. In DotNetBar it measures the item and updates its size.
		/// </summary>
		public virtual void RecalcSize() { }
		public void Invalidate() { NotifyChanged(); }
		public virtual void Focus() { }

		public virtual int GetPreferredWidth() { return Math.Max(24, TextRenderer.MeasureText(Text ?? "", SystemFonts.MenuFont).Width + 16); }

		/// <summary>Copy of the item (its own settings, no event handlers, no sub items).</summary>
		public virtual BaseItem Copy()
		{
			BaseItem copy = (BaseItem)Activator.CreateInstance(GetType());
			CopyToItem(copy);
			return copy;
		}

		public object Clone() { return Copy(); }

		protected virtual void CopyToItem(BaseItem copy)
		{
			copy.Name = Name;
			copy.Text = Text;
			copy.Enabled = Enabled;
			copy.Visible = Visible;
			copy.Image = Image;
			copy.Tooltip = Tooltip;
			copy.BeginGroup = BeginGroup;
			copy.Style = Style;
		}

		/// <summary>Plain control that shows the item in a bar.</summary>
		internal virtual Control CreateView()
		{
			Label label = new Label { AutoSize = true, Margin = new Padding(2, 6, 2, 2) };
			ItemViews.Bind(this, label, () => ItemViews.ApplyCommon(this, label));
			return label;
		}

		/// <summary>True when CreateView gives the item's own control (which a host must not dispose).</summary>
		internal virtual bool ViewIsShared { get { return false; } }

		/// <summary>Plain menu entry that shows the item in a popup.</summary>
		internal virtual ToolStripItem CreateMenuItem()
		{
			ToolStripMenuItem menuItem = new ToolStripMenuItem(ItemViews.Caption(this), Image);
			menuItem.Enabled = Enabled;
			menuItem.Click += (s, e) => OnViewClick(null);
			return menuItem;
		}

		public override string ToString() { return string.IsNullOrEmpty(Text) ? (Name ?? GetType().Name) : Text; }
	}

	public enum eEventSource { Code, Mouse, Keyboard }

	/// <summary>Items of an item or of a control; sets the parent or container of each item added.</summary>
	public class SubItemsCollection : CollectionBase
	{
		readonly object m_Owner;

		public SubItemsCollection(object owner) { m_Owner = owner; }

		internal event EventHandler Changed;

		public BaseItem this[int index] { get { return (BaseItem)List[index]; } set { List[index] = value; } }

		public BaseItem this[string name]
		{
			get
			{
				int index = IndexOf(name);
				return index < 0 ? null : this[index];
			}
		}

		public int Add(BaseItem item) { return List.Add(item); }

		public int Add(BaseItem item, int position)
		{
			if (position < 0 || position > Count)
				return List.Add(item);
			List.Insert(position, item);
			return position;
		}

		public void AddRange(BaseItem[] items)
		{
			foreach (BaseItem item in items)
				List.Add(item);
		}

		public void Insert(int index, BaseItem item) { List.Insert(index, item); }
		public void Remove(BaseItem item) { if (List.Contains(item)) List.Remove(item); }

		public bool Contains(BaseItem item) { return List.Contains(item); }
		public bool Contains(string name) { return IndexOf(name) >= 0; }
		public int IndexOf(BaseItem item) { return List.IndexOf(item); }

		public int IndexOf(string name)
		{
			for (int i = 0; i < Count; i++)
				if (this[i].Name == name)
					return i;
			return -1;
		}

		public void CopyTo(BaseItem[] array, int index) { List.CopyTo(array, index); }

		protected override void OnInsertComplete(int index, object value)
		{
			Attach((BaseItem)value);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			Detach((BaseItem)oldValue);
			Attach((BaseItem)newValue);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Detach((BaseItem)value);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnClear()
		{
			foreach (BaseItem item in List)
				Detach(item);
		}

		protected override void OnClearComplete() { Changed?.Invoke(this, EventArgs.Empty); }

		void Attach(BaseItem item)
		{
			if (m_Owner is BaseItem)
				item.Parent = (BaseItem)m_Owner;
			else
				item.ContainerControl = m_Owner;
		}

		void Detach(BaseItem item)
		{
			if (item.Parent == m_Owner)
				item.Parent = null;
			if (m_Owner != null && item.ContainerControl == m_Owner)
				item.ContainerControl = null;
		}
	}

	/// <summary>Item that can open a popup of its sub items (shown as a plain context menu).</summary>
	public class PopupItem : BaseItem
	{
		ContextMenuStrip m_Popup;

		public PopupItem() { }
		public PopupItem(string name, string text) : base(name, text) { }

		public event DotNetBarManager.PopupOpenEventHandler PopupOpen;
		public event EventHandler PopupClose;

		public ePopupSide PopupSide { get; set; }

		public override bool Expanded
		{
			get { return m_Popup != null && m_Popup.Visible; }
			set
			{
				if (value == Expanded)
					return;
				if (value)
					Popup(Control.MousePosition);
				else
					ClosePopup();
			}
		}

		/// <summary>Opens the popup of the sub items at a screen point.</summary>
		public void Popup(Point screenPosition) { ShowPopup(screenPosition); }
		public void Popup(int x, int y) { ShowPopup(new Point(x, y)); }
		public void PopupMenu(Point screenPosition) { ShowPopup(screenPosition); }
		public void PopupMenu(int x, int y) { ShowPopup(new Point(x, y)); }

		public void ClosePopup()
		{
			if (m_Popup != null && m_Popup.Visible)
				m_Popup.Close();
		}

		/// <summary>Raises PopupOpen; false when a handler cancelled it.</summary>
		internal bool RaisePopupOpen()
		{
			PopupOpenEventArgs args = new PopupOpenEventArgs();
			PopupOpen?.Invoke(this, args);
			if (args.Cancel)
				return false;
			return true;
		}

		internal void RaisePopupClosed()
		{
			PopupClose?.Invoke(this, EventArgs.Empty);
		}

		internal void ShowPopup(Point screenPosition)
		{
			if (!RaisePopupOpen())
				return;
			if (m_Popup != null)
				m_Popup.Dispose();
			m_Popup = new ContextMenuStrip();
			ItemViews.FillMenu(m_Popup.Items, SubItems);
			m_Popup.Closed += (s, e) => RaisePopupClosed();
			if (m_Popup.Items.Count == 0)
			{
				RaisePopupClosed();
				return;
			}
			m_Popup.Show(screenPosition);
		}

		internal override ToolStripItem CreateMenuItem()
		{
			ToolStripMenuItem menuItem = (ToolStripMenuItem)base.CreateMenuItem();
			if (HasSubItems)
			{
				menuItem.DropDownItems.Add(new ToolStripSeparator());
				menuItem.DropDownOpening += (s, e) =>
				{
					menuItem.DropDownItems.Clear();
					if (RaisePopupOpen())
						ItemViews.FillMenu(menuItem.DropDownItems, SubItems);
				};
				menuItem.DropDownClosed += (s, e) => RaisePopupClosed();
			}
			return menuItem;
		}
	}

	/// <summary>Button item; with sub items a click opens them as a popup menu.</summary>
	public class ButtonItem : PopupItem
	{
		bool m_Checked;

		public ButtonItem() { }
		public ButtonItem(string name) : base(name, "") { }
		public ButtonItem(string name, string text) : base(name, text) { }

		public event EventHandler CheckedChanged;

		public bool Checked
		{
			get { return m_Checked; }
			set
			{
				if (m_Checked == value)
					return;
				m_Checked = value;
				if (value && !string.IsNullOrEmpty(OptionGroup))
					ItemViews.UncheckGroup(this);
				OnCheckedChanged(EventArgs.Empty);
				NotifyChanged();
			}
		}

		protected virtual void OnCheckedChanged(EventArgs e) { CheckedChanged?.Invoke(this, e); }

		public string OptionGroup { get; set; }
		public bool AutoCheckOnClick { get; set; }
		/// <summary>
		/// AutoExpandOnClick is stored but never read. In this stub, a click on a button with sub
		/// items always raises Click and then opens the popup (see OnViewClick). In DotNetBar, a
		/// click on the body of such a button opens its sub items only when AutoExpandOnClick is
		/// set; otherwise they open from its expand arrow.
		/// </summary>
		public bool AutoExpandOnClick { get; set; }
		public eButtonStyle ButtonStyle { get; set; }
		public eButtonColor ColorTable { get; set; }
		public eImagePosition ImagePosition { get; set; }
		public Image DisabledImage { get; set; }
		public Image HoverImage { get; set; }
		public Image PressedImage { get; set; }
		public Icon Icon { get; set; }
		public int ImageIndex { get; set; } = -1;
		public Size ImageFixedSize { get; set; }
		public int ImagePaddingHorizontal { get; set; }
		public int ImagePaddingVertical { get; set; }
		public eHotTrackingStyle HotTrackingStyle { get; set; }
		public int SubItemsExpandWidth { get; set; }
		public Size FixedSize { get; set; }
		public bool FontBold { get; set; }
		public Color ForeColor { get; set; }
		public Color NotificationMarkColor { get; set; }

		internal override void OnViewClick(Control view)
		{
			if (!Enabled)
				return;
			if (AutoCheckOnClick)
				Checked = !Checked;
			RaiseClick(eEventSource.Mouse);
			if (HasSubItems && view != null && !view.IsDisposed)
				ShowPopup(view.PointToScreen(new Point(0, view.Height)));
		}

		protected override void CopyToItem(BaseItem copy)
		{
			base.CopyToItem(copy);
			ButtonItem button = (ButtonItem)copy;
			button.ButtonStyle = ButtonStyle;
			button.ImagePosition = ImagePosition;
			button.OptionGroup = OptionGroup;
			button.AutoCheckOnClick = AutoCheckOnClick;
		}

		internal override Control CreateView()
		{
			CheckBox button = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, AutoSize = true, Margin = new Padding(1) };
			button.Click += (s, e) => OnViewClick(button);
			button.DoubleClick += (s, e) => RaiseDoubleClick();
			button.MouseDown += (s, e) => RaiseMouseDown(e);
			button.MouseUp += (s, e) => RaiseMouseUp(e);
			ItemViews.Bind(this, button, () =>
			{
				ItemViews.ApplyCommon(this, button);
				button.Checked = Checked;
				button.TextImageRelation = ImagePosition == eImagePosition.Top ? TextImageRelation.ImageAboveText
					: ImagePosition == eImagePosition.Right ? TextImageRelation.TextBeforeImage
					: ImagePosition == eImagePosition.Bottom ? TextImageRelation.TextAboveImage : TextImageRelation.ImageBeforeText;
				button.Image = ItemViews.Thumb(Image);
			});
			return button;
		}

		internal override ToolStripItem CreateMenuItem()
		{
			ToolStripMenuItem menuItem = (ToolStripMenuItem)base.CreateMenuItem();
			menuItem.Checked = Checked;
			return menuItem;
		}
	}

	/// <summary>Check box (or radio button) item.</summary>
	public class CheckBoxItem : BaseItem
	{
		CheckState m_CheckState;

		public CheckBoxItem() { }
		public CheckBoxItem(string name, string text) : base(name, text) { }

		public event CheckBoxChangeEventHandler CheckedChanged;

		public eCheckBoxStyle CheckBoxStyle { get; set; }
		public bool ThreeState { get; set; }
		public bool TextVisible { get; set; } = true;
		public Color TextColor { get; set; }
		public string OptionGroup { get; set; }

		public bool Checked
		{
			get { return m_CheckState != CheckState.Unchecked; }
			set { SetChecked(value ? CheckState.Checked : CheckState.Unchecked, eEventSource.Code); }
		}

		public CheckState CheckState
		{
			get { return m_CheckState; }
			set { SetChecked(value, eEventSource.Code); }
		}

		public void SetChecked(bool value, eEventSource source) { SetChecked(value ? CheckState.Checked : CheckState.Unchecked, source); }

		void SetChecked(CheckState state, eEventSource source)
		{
			if (m_CheckState == state)
				return;
			CheckBoxChangeEventArgs args = new CheckBoxChangeEventArgs(this, source);
			m_CheckState = state;
			if (state == CheckState.Checked && CheckBoxStyle == eCheckBoxStyle.RadioButton)
				ItemViews.UncheckRadioSiblings(this);
			CheckedChanged?.Invoke(this, args);
			NotifyChanged();
		}

		internal override void OnViewClick(Control view)
		{
			if (!Enabled)
				return;
			if (CheckBoxStyle == eCheckBoxStyle.RadioButton)
				SetChecked(true, eEventSource.Mouse);
			else
				SetChecked(!Checked, eEventSource.Mouse);
			RaiseClick(eEventSource.Mouse);
		}

		internal override Control CreateView()
		{
			ButtonBase box = CheckBoxStyle == eCheckBoxStyle.RadioButton
				? (ButtonBase)new RadioButton { AutoCheck = false, AutoSize = true }
				: new CheckBox { AutoCheck = false, AutoSize = true };
			box.Margin = new Padding(2);
			box.Click += (s, e) => OnViewClick(box);
			ItemViews.Bind(this, box, () =>
			{
				ItemViews.ApplyCommon(this, box);
				if (box is RadioButton)
					((RadioButton)box).Checked = Checked;
				else
					((CheckBox)box).Checked = Checked;
			});
			return box;
		}

		internal override ToolStripItem CreateMenuItem()
		{
			ToolStripMenuItem menuItem = (ToolStripMenuItem)base.CreateMenuItem();
			menuItem.Checked = Checked;
			return menuItem;
		}
	}


	/// <summary>Text box item: keeps a plain text box whose text is the item's text.</summary>
	public class TextBoxItem : BaseItem
	{
		readonly Controls.TextBoxX m_TextBox = new Controls.TextBoxX { Width = 120 };

		public TextBoxItem() : this(null, "") { }
		public TextBoxItem(string name) : this(name, "") { }

		public TextBoxItem(string name, string text) : base(name, text)
		{
			m_TextBox.Text = text ?? "";
			m_TextBox.TextChanged += (s, e) => base.Text = m_TextBox.Text;
			m_TextBox.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
			m_TextBox.KeyPress += (s, e) => KeyPress?.Invoke(this, e);
			m_TextBox.KeyUp += (s, e) => KeyUp?.Invoke(this, e);
			m_TextBox.GotFocus += (s, e) => Focused = true;
			m_TextBox.LostFocus += (s, e) => { Focused = false; OnLostFocus(); };
			m_TextBox.Click += (s, e) => RaiseClick(eEventSource.Mouse);
		}

		public event KeyEventHandler KeyDown;
		public event KeyPressEventHandler KeyPress;
		public event KeyEventHandler KeyUp;

		public Controls.TextBoxX TextBox { get { return m_TextBox; } }
		public string ControlText { get { return m_TextBox.Text; } }

		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				if (m_TextBox.Text != base.Text)
					m_TextBox.Text = base.Text;
			}
		}

		public override bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; m_TextBox.Enabled = value; }
		}

		public string Caption { get; set; }
		public bool AlwaysShowCaption { get; set; }
		public int TextBoxWidth { get { return m_TextBox.Width; } set { m_TextBox.Width = value; } }
		public int MaxLength { get { return m_TextBox.MaxLength; } set { m_TextBox.MaxLength = value; } }
		public int SelectionStart { get { return m_TextBox.SelectionStart; } set { m_TextBox.SelectionStart = value; } }
		public int SelectionLength { get { return m_TextBox.SelectionLength; } set { m_TextBox.SelectionLength = value; } }
		public eWatermarkBehavior WatermarkBehavior { get; set; }
		public Color WatermarkColor { get; set; }

		public override void Focus() { m_TextBox.Focus(); }

		internal override bool ViewIsShared { get { return true; } }

		internal override Control CreateView()
		{
			ItemViews.Bind(this, m_TextBox, () => m_TextBox.Visible = Visible);
			return m_TextBox;
		}

		internal override ToolStripItem CreateMenuItem() { return new ToolStripControlHost(m_TextBox); }
	}

	/// <summary>Combo box item: keeps a plain combo box.</summary>
	public class ComboBoxItem : BaseItem
	{
		readonly Controls.ComboBoxEx m_ComboBox = new Controls.ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
		bool m_AlwaysShowCaption;
		string m_Caption;

		public ComboBoxItem() : this(null, "") { }
		public ComboBoxItem(string name) : this(name, "") { }

		public ComboBoxItem(string name, string text) : base(name, text)
		{
			m_ComboBox.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
			m_ComboBox.TextChanged += (s, e) => base.Text = m_ComboBox.Text;
			m_ComboBox.Click += (s, e) => RaiseClick(eEventSource.Mouse);
		}

		public event EventHandler SelectedIndexChanged;

		public Controls.ComboBoxEx ComboBoxEx { get { return m_ComboBox; } }
		public ComboBox.ObjectCollection Items { get { return m_ComboBox.Items; } }
		public int SelectedIndex { get { return m_ComboBox.SelectedIndex; } set { m_ComboBox.SelectedIndex = value; } }
		public object SelectedItem { get { return m_ComboBox.SelectedItem; } set { m_ComboBox.SelectedItem = value; } }
		public int ComboWidth { get { return m_ComboBox.Width; } set { m_ComboBox.Width = value; } }
		public int DropDownHeight { get { return m_ComboBox.DropDownHeight; } set { if (value > 0) m_ComboBox.DropDownHeight = value; } }
		public int DropDownWidth { get { return m_ComboBox.DropDownWidth; } set { if (value > 0) m_ComboBox.DropDownWidth = value; } }
		public int ItemHeight { get; set; }
		public ComboBoxStyle DropDownStyle { get { return m_ComboBox.DropDownStyle; } set { m_ComboBox.DropDownStyle = value; } }
		public bool AlwaysShowCaption { get { return m_AlwaysShowCaption; } set { m_AlwaysShowCaption = value; NotifyChanged(); } }
		public string Caption { get { return m_Caption; } set { m_Caption = value; NotifyChanged(); } }
		public bool PreventEnterBeep { get { return m_ComboBox.PreventEnterBeep; } set { m_ComboBox.PreventEnterBeep = value; } }

		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				if (m_ComboBox.DropDownStyle != ComboBoxStyle.DropDownList && m_ComboBox.Text != base.Text)
					m_ComboBox.Text = base.Text;
			}
		}

		public override bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; m_ComboBox.Enabled = value; }
		}

		/// <summary>The combo box, behind its caption when AlwaysShowCaption is set (both may be set after the view is made).</summary>
		internal override Control CreateView()
		{
			Label caption = new Label { AutoSize = true, Margin = new Padding(2, 6, 2, 2) };
			Control view = new CaptionedView(caption, m_ComboBox);
			ItemViews.Bind(this, view, () =>
			{
				caption.Text = Markup.Plain(Caption);
				caption.Visible = AlwaysShowCaption && !string.IsNullOrEmpty(Caption);
				view.Visible = Visible;
			});
			return view;
		}

		internal override ToolStripItem CreateMenuItem() { return new ToolStripControlHost(m_ComboBox); }

		/// <summary>Caption label beside the item's own combo box, which outlives the view.</summary>
		class CaptionedView : FlowLayoutPanel
		{
			readonly Control m_Control;

			public CaptionedView(Label caption, Control control)
			{
				m_Control = control;
				AutoSize = true;
				WrapContents = false;
				Margin = new Padding(0);
				Controls.Add(caption);
				Controls.Add(control);
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
					Controls.Remove(m_Control);
				base.Dispose(disposing);
			}
		}
	}

	/// <summary>Text label item.</summary>
	public class LabelItem : BaseItem
	{
		public LabelItem() { }
		public LabelItem(string name) : base(name, "") { }
		public LabelItem(string name, string text) : base(name, text) { }

		/// <summary>
		/// BackColor, the border settings, the paddings, the alignments, Width, Height and WordWrap
		/// are stored only. The view applies just ForeColor, Font and the image. In DotNetBar the
		/// label is painted with all of these.
		/// </summary>
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Font Font { get; set; }
		public eBorderSide BorderSide { get; set; }
		public eBorderType BorderType { get; set; }
		public bool DividerStyle { get; set; }
		public Color SingleLineColor { get; set; }
		public int PaddingBottom { get; set; }
		public int PaddingLeft { get; set; }
		public int PaddingRight { get; set; }
		public int PaddingTop { get; set; }
		public StringAlignment TextAlignment { get; set; }
		public StringAlignment TextLineAlignment { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public bool WordWrap { get; set; }
		public eImagePosition ImagePosition { get; set; }

		protected override void CopyToItem(BaseItem copy)
		{
			base.CopyToItem(copy);
			LabelItem label = (LabelItem)copy;
			label.BackColor = BackColor;
			label.ForeColor = ForeColor;
			label.Font = Font;
		}

		internal override Control CreateView()
		{
			Label label = new Label { AutoSize = true, Margin = new Padding(2, 6, 2, 2) };
			label.MouseUp += (s, e) => RaiseMouseUp(e);
			label.Click += (s, e) => OnViewClick(label);
			ItemViews.Bind(this, label, () =>
			{
				ItemViews.ApplyCommon(this, label);
				label.Image = ItemViews.Thumb(Image);
				label.ImageAlign = ContentAlignment.MiddleLeft;
				if (!ForeColor.IsEmpty)
					label.ForeColor = ForeColor;
				if (Font != null)
					label.Font = Font;
			});
			return label;
		}

		internal override ToolStripItem CreateMenuItem()
		{
			ToolStripLabel label = new ToolStripLabel(ItemViews.Caption(this), Image);
			if (Font != null)
				label.Font = Font;
			return label;
		}
	}

	/// <summary>Slider item shown as a track bar.</summary>
	public class SliderItem : BaseItem
	{
		int m_Value;

		public event EventHandler ValueChanged;

		public int Minimum { get; set; }
		public int Maximum { get; set; } = 100;
		public int Step { get; set; } = 1;
		public bool LabelVisible { get; set; } = true;
		public int LabelWidth { get; set; }
		public int Width { get; set; } = 100;
		public Color TextColor { get; set; }

		public int Value
		{
			get { return m_Value; }
			set
			{
				value = Math.Max(Minimum, Math.Min(Maximum, value));
				if (m_Value == value)
					return;
				m_Value = value;
				ValueChanged?.Invoke(this, EventArgs.Empty);
				NotifyChanged();
			}
		}

		internal override Control CreateView()
		{
			TrackBar bar = new TrackBar { AutoSize = false, Height = 24, TickStyle = TickStyle.None };
			bar.ValueChanged += (s, e) => Value = bar.Value;
			ItemViews.Bind(this, bar, () =>
			{
				bar.Minimum = Math.Min(Minimum, Maximum);
				bar.Maximum = Maximum;
				bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Value));
				bar.Width = Width;
				bar.Enabled = Enabled;
				bar.Visible = Visible;
			});
			return bar;
		}
	}


	/// <summary>One colour of a colour picker.</summary>
	public class ColorItem : BaseItem
	{
		public ColorItem() { }
		public ColorItem(string name) : base(name, "") { }
		public ColorItem(string name, string text, Color color) : base(name, text) { Color = color; }

		Color m_Color;
		public Color Color { get { return m_Color; } set { m_Color = value; NotifyChanged(); } }
		public eBorderSide Border { get; set; }

		protected override void CopyToItem(BaseItem copy)
		{
			base.CopyToItem(copy);
			((ColorItem)copy).Color = Color;
		}

		internal override Control CreateView()
		{
			Button swatch = new Button { Width = 20, Height = 20, FlatStyle = FlatStyle.Flat, Margin = new Padding(1) };
			swatch.Click += (s, e) => OnViewClick(swatch);
			ItemViews.Bind(this, swatch, () => { swatch.BackColor = Color; swatch.Enabled = Enabled; swatch.Visible = Visible; });
			return swatch;
		}

		internal override ToolStripItem CreateMenuItem()
		{
			ToolStripMenuItem menuItem = (ToolStripMenuItem)base.CreateMenuItem();
			if (string.IsNullOrEmpty(menuItem.Text))
				menuItem.Text = Color.IsNamedColor ? Color.Name : "#" + (Color.ToArgb() & 0xFFFFFF).ToString("X6");
			Bitmap swatch = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(swatch))
			using (Brush brush = new SolidBrush(Color))
				g.FillRectangle(brush, 0, 0, 16, 16);
			menuItem.Image = swatch;
			return menuItem;
		}
	}

	/// <summary>Colour picker button: its popup holds a label, the standard colours and "More Colors...".</summary>
	public class ColorPickerDropDown : ButtonItem
	{
		static readonly Color[] s_StandardColors =
		{
			Color.Black, Color.White, Color.Gray, Color.Silver, Color.Red, Color.Orange, Color.Yellow, Color.Lime,
			Color.Green, Color.Cyan, Color.Blue, Color.Navy, Color.Magenta, Color.Purple, Color.Brown, Color.Maroon
		};

		Color m_SelectedColor = Color.Empty;

		public ColorPickerDropDown() : this(null, "") { }
		public ColorPickerDropDown(string name, string text) : base(name, text)
		{
			SubItems.Add(new LabelItem("lblStandardColors", "Standard Colors"));
			ItemContainer colors = new ItemContainer { Name = "colorsContainer" };
			foreach (Color color in s_StandardColors)
			{
				ColorItem item = new ColorItem(null, color.Name, color);
				item.Click += (s, e) => PickColor(((ColorItem)s).Color);
				colors.SubItems.Add(item);
			}
			SubItems.Add(colors);
			ButtonItem more = new ButtonItem("bMoreColors", "More Colors...");
			more.Click += (s, e) =>
			{
				using (ColorDialog dialog = new ColorDialog { Color = m_SelectedColor })
					if (dialog.ShowDialog() == DialogResult.OK)
						PickColor(dialog.Color);
			};
			SubItems.Add(more);
		}

		public event EventHandler SelectedColorChanged;

		/// <summary>
		/// DisplayThemeColors is stored but never read, so the popup always holds only the label,
		/// the sixteen standard colours and the More Colors button. In DotNetBar the picker also
		/// shows a grid of theme colours when this is true.
		/// </summary>
		public bool DisplayThemeColors { get; set; } = true;

		/// <summary>Colour shown by the picker; set by code without an event.</summary>
		public Color SelectedColor
		{
			get { return m_SelectedColor; }
			set { m_SelectedColor = value; NotifyChanged(); }
		}

		void PickColor(Color color)
		{
			m_SelectedColor = color;
			NotifyChanged();
			SelectedColorChanged?.Invoke(this, EventArgs.Empty);
		}

		internal override Control CreateView()
		{
			Control view = base.CreateView();
			ItemViews.Bind(this, view, () => { if (!m_SelectedColor.IsEmpty) view.ForeColor = m_SelectedColor; });
			return view;
		}
	}

	/// <summary>Small chart item: keeps its data, shows its text.</summary>
	public class MicroChartItem : BaseItem
	{
		List<double> m_DataPoints = new List<double>();

		public eMicroChartType ChartType { get; set; }
		public int ChartHeight { get; set; }
		public int ChartWidth { get; set; }
		public double DataMaxValue { get; set; } = double.NaN;
		public double DataMinValue { get; set; } = double.NaN;
		public eMicroChartTextPosition TextPosition { get; set; }
		public int TextWidth { get; set; }
		public Color TextColor { get; set; }
		public MicroChartStyle LineChartStyle { get; } = new MicroChartStyle();
		public MicroChartStyle PlotChartStyle { get; } = new MicroChartStyle();
		public bool IsDisposed { get; private set; }

		public List<double> DataPoints
		{
			get { return m_DataPoints; }
			set { m_DataPoints = value ?? new List<double>(); NotifyChanged(); }
		}

		public void InvalidateChart() { NotifyChanged(); }
		/// <summary>
		/// The invalidateLayout argument is ignored, and both overloads only send the change notice
		/// to bound views. MicroChartItem makes no view of its own, so a host shows the base label
		/// with its text, and no chart is ever drawn from DataPoints, unlike DotNetBar.
		/// </summary>
		public void InvalidateChart(bool invalidateLayout) { NotifyChanged(); }
		public string TooltipValueFormatString { get; set; }

		protected override void Dispose(bool disposing)
		{
			IsDisposed = true;
			base.Dispose(disposing);
		}
	}

	/// <summary>Look of a micro chart: kept.</summary>
	public class MicroChartStyle
	{
		public Color LineColor { get; set; }
		public Color LastPointColor { get; set; }
		public bool DrawZeroLine { get; set; }
		public Color ZeroLineColor { get; set; }
		public double ZeroLineValue { get; set; }
	}

	/// <summary>Progress bar item shown as a plain progress bar.</summary>
	public class ProgressBarItem : BaseItem
	{
		int m_Value, m_Minimum, m_Maximum = 100;

		public int Minimum { get { return m_Minimum; } set { m_Minimum = value; NotifyChanged(); } }
		public int Maximum { get { return m_Maximum; } set { m_Maximum = value; NotifyChanged(); } }
		public int Value { get { return m_Value; } set { m_Value = value; NotifyChanged(); } }
		public int Step { get; set; } = 1;
		public int Width { get; set; } = 100;
		public int Height { get; set; }
		/// <summary>
		/// TextVisible, ChunkGradientAngle, ChunkColor2, BackStyle and ColorTable are stored but
		/// never read, and the plain progress bar shows no text. In DotNetBar the item draws its
		/// value as text when TextVisible is set.
		/// </summary>
		public bool TextVisible { get; set; }
		public float ChunkGradientAngle { get; set; }
		public Color ChunkColor2 { get; set; }
		public ElementStyle BackStyle { get; } = new ElementStyle();
		public eProgressBarItemColor ColorTable { get; set; }


		internal override Control CreateView()
		{
			ProgressBar bar = new ProgressBar { Height = 16, Margin = new Padding(2, 4, 2, 2) };
			ItemViews.Bind(this, bar, () =>
			{
				bar.Minimum = Math.Min(Minimum, Maximum);
				bar.Maximum = Maximum;
				bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Value));
				bar.Width = Width;
				bar.Visible = Visible;
			});
			return bar;
		}
	}


	/// <summary>Item that shows a control of the window.</summary>
	public class ControlContainerItem : BaseItem
	{
		Control m_Control;

		public ControlContainerItem() { }
		public ControlContainerItem(string name) : base(name, "") { }
		public ControlContainerItem(string name, string text) : base(name, text) { }

		public Control Control
		{
			get { return m_Control; }
			set { m_Control = value; if (value != null) value.Visible = false; NotifyChanged(); }	// hidden where the designer left it, until the item shows it
		}

		public bool AllowItemResize { get; set; }

		internal override bool ViewIsShared { get { return true; } }

		internal override Control CreateView()
		{
			if (m_Control == null)
				return base.CreateView();
			m_Control.Visible = true;
			return m_Control;
		}

		internal override ToolStripItem CreateMenuItem()
		{
			return m_Control == null ? base.CreateMenuItem() : new ToolStripControlHost(CreateView());
		}
	}

	/// <summary>Item that lays out its sub items in a row or a column.</summary>
	public class ItemContainer : BaseItem
	{
		eOrientation m_LayoutOrientation;

		public ItemContainer() { }

		/// <summary>Row or column; a view made before the designer sets it follows it.</summary>
		public eOrientation LayoutOrientation
		{
			get { return m_LayoutOrientation; }
			set { m_LayoutOrientation = value; NotifyChanged(); }
		}
		public int ItemSpacing { get; set; }
		public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
		public eVerticalItemsAlignment VerticalItemAlignment { get; set; }
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public ElementStyle TitleStyle { get; } = new ElementStyle();
		public string TitleText { get; set; }
		public bool MultiLine { get; set; }
		public Size MinimumSize { get; set; }
		public bool ResizeItemsToFit { get; set; }
		public bool FixedSize { get; set; }

		/// <summary>Called when the size of the container changes from outside.</summary>
		protected virtual void OnExternalSizeChange() { }

		protected override void CopyToItem(BaseItem copy)
		{
			base.CopyToItem(copy);
			ItemContainer container = (ItemContainer)copy;
			container.LayoutOrientation = LayoutOrientation;
			container.ItemSpacing = ItemSpacing;
			foreach (BaseItem item in SubItems)
				container.SubItems.Add(item.Copy());
		}

		internal override Control CreateView()
		{
			ItemStrip strip = new ItemStrip(SubItems)
			{
				AutoSize = true,
				AutoSizeMode = AutoSizeMode.GrowAndShrink,
				WrapContents = MultiLine,
				Margin = new Padding(0)
			};
			ItemViews.Bind(this, strip, () =>
			{
				strip.FlowDirection = LayoutOrientation == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
				strip.Visible = Visible;
			});
			return strip;
		}

		internal override ToolStripItem CreateMenuItem() { return null; }
	}

	/// <summary>Command shared by several items: its Executed event runs on a click of any of them.</summary>
	public class Command : Component
	{
		public Command() { }
		public Command(IContainer container) { container?.Add(this); }

		public event EventHandler Executed;
		public string Name { get; set; }
		public string Text { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Checked { get; set; }
		public Image Image { get; set; }
		public object CommandParameter { get; set; }

		public void Execute() { Executed?.Invoke(this, EventArgs.Empty); }
		internal void Execute(object source) { Executed?.Invoke(source, EventArgs.Empty); }
	}

	/// <summary>Builds the plain controls and menu entries that show items.</summary>
	internal static class ItemViews
	{
		/// <summary>Keeps a view in step with its item until the view is disposed.</summary>
		public static void Bind(BaseItem item, Control view, Action update)
		{
			EventHandler handler = (s, e) =>
			{
				if (view.IsDisposed)
					return;
				if (view.InvokeRequired)
					view.BeginInvoke(update);
				else
					update();
			};
			item.ViewChanged += handler;
			view.Disposed += (s, e) => item.ViewChanged -= handler;
			update();
		}

		/// <summary>Text shown for the item: its text without markup, its name when it has no text and no image, of its own or of an image list (a label or separator shows none).</summary>
		public static string Caption(BaseItem item)
		{
			string text = Markup.Plain(item.Text);
			if (string.IsNullOrEmpty(text) && item.Image == null && !(item is ButtonItem button && button.ImageIndex >= 0) && !(item is LabelItem) && item.AccessibleRole != AccessibleRole.Separator)
				text = item.Name ?? "";
			return text;
		}

		public static void ApplyCommon(BaseItem item, Control view)
		{
			view.Text = Caption(item);
			view.Enabled = item.Enabled;
			view.Visible = item.Visible;
		}

		/// <summary>Image scaled down to at most 32 pixels for a plain button.</summary>
		public static Image Thumb(Image image)
		{
			if (image == null || (image.Width <= 32 && image.Height <= 32))
				return image;
			return image.GetThumbnailImage(32, 32, () => false, IntPtr.Zero);
		}

		public static void FillMenu(ToolStripItemCollection menu, SubItemsCollection items)
		{
			foreach (BaseItem item in items)
			{
				if (!item.Visible)
					continue;
				if (item is ItemContainer)
				{
					if (item.BeginGroup && menu.Count > 0)
						menu.Add(new ToolStripSeparator());
					FillMenu(menu, item.SubItems);
					continue;
				}
				ToolStripItem entry = item.CreateMenuItem();
				if (entry == null)
					continue;
				if (item.BeginGroup && menu.Count > 0)
					menu.Add(new ToolStripSeparator());
				menu.Add(entry);
			}
		}

		public static void UncheckGroup(ButtonItem item)
		{
			IEnumerable siblings = item.Parent != null ? item.Parent.SubItems : null;
			if (siblings == null)
				return;
			foreach (BaseItem sibling in siblings)
			{
				ButtonItem other = sibling as ButtonItem;
				if (other != null && other != item && other.OptionGroup == item.OptionGroup)
					other.Checked = false;
			}
		}

		public static void UncheckRadioSiblings(CheckBoxItem item)
		{
			IEnumerable siblings = item.Parent != null ? item.Parent.SubItems : null;
			if (siblings == null)
				return;
			foreach (BaseItem sibling in siblings)
			{
				CheckBoxItem other = sibling as CheckBoxItem;
				if (other != null && other != item && other.CheckBoxStyle == eCheckBoxStyle.RadioButton
					&& (other.OptionGroup ?? "") == (item.OptionGroup ?? ""))
					other.Checked = false;
			}
		}
	}

	/// <summary>Flow panel that shows the items of a collection as plain controls; rebuilt when the collection changes.</summary>
	internal class ItemStrip : FlowLayoutPanel
	{
		readonly SubItemsCollection m_Items;
		readonly List<KeyValuePair<Control, bool>> m_Views = new List<KeyValuePair<Control, bool>>();
		bool m_Dirty = true;

		public ItemStrip(SubItemsCollection items)
		{
			m_Items = items;
			m_Items.Changed += (s, e) => Rebuild();
			Rebuild();
		}

		public Func<BaseItem, bool> Filter { get; set; }

		public void Rebuild()
		{
			m_Dirty = true;
			if (IsDisposed)
				return;
			SuspendLayout();
			foreach (KeyValuePair<Control, bool> view in m_Views)
			{
				Controls.Remove(view.Key);
				if (!view.Value)
					view.Key.Dispose();
			}
			m_Views.Clear();
			foreach (BaseItem item in m_Items)
			{
				if (Filter != null && !Filter(item))
					continue;
				Control view = item.CreateView();
				if (view == null)
					continue;
				if (item.BeginGroup && m_Views.Count > 0)
					view.Margin = new Padding(view.Margin.Left + 6, view.Margin.Top, view.Margin.Right, view.Margin.Bottom);
				m_Views.Add(new KeyValuePair<Control, bool>(view, item.ViewIsShared));
				Controls.Add(view);
			}
			ResumeLayout(true);
			m_Dirty = false;
		}

		/// <summary>View of an item, if the strip shows it.</summary>
		public Control ViewOf(BaseItem item)
		{
			int index = 0;
			foreach (BaseItem shown in m_Items)
			{
				if (Filter != null && !Filter(shown))
					continue;
				if (shown == item)
					return index < m_Views.Count ? m_Views[index].Key : null;
				index++;
			}
			return null;
		}
	}
}
