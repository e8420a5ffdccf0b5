// Stand-in for the DevComponents control library: panels and tabs (PanelControl, PanelEx, ExpandablePanel,
// ItemPanel, SuperTabControl, SuperTabItem, SuperTabControlPanel, TabStrip, TabItem, TabControl,
// TabControlPanel). A tab control shows a row (or column) of tab buttons and the panel of the selected tab.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	/// <summary>Panel with element styles (kept, not drawn).</summary>
	public class PanelControl : Panel
	{
		public ElementStyle Style { get; } = new ElementStyle();
		public ElementStyle StyleMouseDown { get; } = new ElementStyle();
		public ElementStyle StyleMouseOver { get; } = new ElementStyle();
		public eDotNetBarStyle ColorSchemeStyle { get; set; }
		public Color CanvasColor { get; set; }
		public bool DrawTitleBox { get; set; }
		public eStyleBackgroundImage BackgroundImagePosition { get; set; }
	}

	/// <summary>Panel with item styles (kept, not drawn); shows its text when it has no children.</summary>
	public class PanelEx : Panel
	{
		public ItemStyle Style { get; } = new ItemStyle();
		public ItemStyle StyleMouseDown { get; } = new ItemStyle();
		public ItemStyle StyleMouseOver { get; } = new ItemStyle();
		public eDotNetBarStyle ColorSchemeStyle { get; set; }
		public Color CanvasColor { get; set; }
		public bool TextDockConstrained { get; set; }
		public bool AntiAlias { get; set; }

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }

		/// <summary>Size that shows the text within the given width.</summary>
		public Size GetAutoSize(int width)
		{
			Size text = TextRenderer.MeasureText(Markup.Plain(Text) ?? "", Font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak);
			return new Size(Math.Min(width, text.Width + Padding.Horizontal + 4), text.Height + Padding.Vertical + 4);
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Controls.Count == 0 && !string.IsNullOrEmpty(Text))
				TextRenderer.DrawText(e.Graphics, Markup.Plain(Text), Font, ClientRectangle, ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
		}
	}

	/// <summary>Panel with a title button that collapses it to the title.</summary>
	public class ExpandablePanel : PanelEx
	{
		readonly Button m_Title = new Button { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, FlatStyle = FlatStyle.Flat };
		bool m_Expanded = true;
		int m_ExpandedHeight;

		public ExpandablePanel()
		{
			m_Title.Click += (s, e) => { if (ExpandButtonVisible) Expanded = !Expanded; };
			Controls.Add(m_Title);
		}

		public ItemStyle TitleStyle { get; } = new ItemStyle();
		public bool ExpandButtonVisible { get; set; } = true;
		public int TitleHeight { get { return m_Title.Height; } set { m_Title.Height = value; } }
		public string TitleText { get { return m_Title.Text; } set { m_Title.Text = Markup.Plain(value); } }

		public bool Expanded
		{
			get { return m_Expanded; }
			set
			{
				if (m_Expanded == value)
					return;
				m_Expanded = value;
				if (!value)
				{
					m_ExpandedHeight = Height;
					Height = m_Title.Height;
				}
				else if (m_ExpandedHeight > 0)
					Height = m_ExpandedHeight;
			}
		}
	}

	/// <summary>Panel that shows items in a column (or row).</summary>
	public class ItemPanel : Control, ISupportInitialize
	{
		readonly SubItemsCollection m_Items;
		readonly ItemStrip m_Strip;

		public ItemPanel()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			m_Items = new SubItemsCollection(this);
			m_Strip = new ItemStrip(m_Items) { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
			Controls.Add(m_Strip);
		}


		public SubItemsCollection Items { get { return m_Items; } }
		public string LicenseKey { get; set; }
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public eOrientation LayoutOrientation
		{
			get { return m_Strip.FlowDirection == FlowDirection.TopDown ? eOrientation.Vertical : eOrientation.Horizontal; }
			set { m_Strip.FlowDirection = value == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight; }
		}
		public bool MultiLine { get { return m_Strip.WrapContents; } set { m_Strip.WrapContents = value; } }
		public eDotNetBarStyle Style { get; set; }
		public bool FadeEffect { get; set; }
		public bool ContainerControlProcessDialogKey { get; set; }
		public int ItemSpacing { get; set; }
		public ImageList Images { get; set; }

		public void BeginInit() { }
		public void EndInit() { }
		public void RecalcLayout() { m_Strip.PerformLayout(); }

		/// <summary>Item shown at a client point.</summary>
		public BaseItem HitTest(int x, int y)
		{
			Point point = m_Strip.PointToClient(PointToScreen(new Point(x, y)));
			foreach (BaseItem item in ItemsOf(m_Items))
			{
				Control view = m_Strip.ViewOf(item);
				if (view != null && view.Visible && view.Bounds.Contains(point))
					return item;
			}
			return null;
		}

		static IEnumerable<BaseItem> ItemsOf(SubItemsCollection items)
		{
			foreach (BaseItem item in items)
				yield return item;
		}
	}

	/// <summary>Strip of a SuperTabControl: the button row plus the application button that owns it.</summary>
	public class SuperTabStrip : Control
	{
		public BaseItem ApplicationButton { get; internal set; }
	}

	/// <summary>Close and menu boxes of a tab control (kept, not shown).</summary>
	public class SuperTabControlBox : BaseItem
	{
		public SuperTabControlBox()
		{
			SubItems.Add(CloseBox);
			SubItems.Add(MenuBox);
		}
		public BaseItem CloseBox { get; } = new BaseItem();
		public BaseItem MenuBox { get; } = new BaseItem();
	}

	/// <summary>Tab control: tab buttons (and other items) beside the panel of the selected tab.</summary>
	public class SuperTabControl : Control, ISupportInitialize
	{
		readonly SubItemsCollection m_Tabs;
		readonly ItemStrip m_Strip;
		readonly SuperTabStrip m_TabStrip = new SuperTabStrip();
		SuperTabItem m_Selected;
		int m_PendingIndex = -1;
		eTabStripAlignment m_Alignment;

		public SuperTabControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			m_Tabs = new SubItemsCollection(this);
			m_Strip = new ItemStrip(m_Tabs) { Dock = DockStyle.Top, AutoSize = true, WrapContents = true };
			m_Tabs.Changed += (s, e) => OnTabsChanged();
			Controls.Add(m_Strip);
		}

		public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

		public SubItemsCollection Tabs { get { return m_Tabs; } }
		public SuperTabStrip TabStrip { get { return m_TabStrip; } }
		public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public ItemPaddings ItemPadding { get; } = new ItemPaddings();
		/// <summary>
		/// Kept only: tabs here cannot be dragged into a new order, unlike DotNetBar, where this
		/// setting lets the user drag tabs to reorder them.
		/// </summary>
		public bool ReorderTabsEnabled { get; set; }
		public int TabHorizontalSpacing { get; set; }
		public int TabVerticalSpacing { get; set; }
		/// <summary>
		/// Kept only: every tab here is drawn as a push-button check box whatever the style, unlike
		/// DotNetBar, which draws tabs in the chosen style.
		/// </summary>
		public eSuperTabStyle TabStyle { get; set; }
		public Font SelectedTabFont { get; set; }
		public bool AutoSelectAttachedControl { get; set; } = true;

		public eTabStripAlignment TabAlignment
		{
			get { return m_Alignment; }
			set
			{
				m_Alignment = value;
				bool vertical = value == eTabStripAlignment.Left || value == eTabStripAlignment.Right;
				m_Strip.Dock = value == eTabStripAlignment.Left ? DockStyle.Left : value == eTabStripAlignment.Right ? DockStyle.Right
					: value == eTabStripAlignment.Bottom ? DockStyle.Bottom : DockStyle.Top;
				m_Strip.FlowDirection = vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
				m_Strip.WrapContents = !vertical;
			}
		}

		public SuperTabItem SelectedTab
		{
			get { return m_Selected; }
			set { Select(value, eEventSource.Code); }
		}

		public int SelectedTabIndex
		{
			get { return m_Selected == null ? -1 : m_Tabs.IndexOf(m_Selected); }
			set
			{
				if (value >= 0 && value < m_Tabs.Count && m_Tabs[value] is SuperTabItem)
					Select((SuperTabItem)m_Tabs[value], eEventSource.Code);
				else
					m_PendingIndex = value;
			}
		}

		public void BeginInit() { }
		public void EndInit() { OnTabsChanged(); }
		public void RecalcLayout() { PerformLayout(); }

		internal void Select(SuperTabItem tab, eEventSource source)
		{
			if (tab == m_Selected)
			{
				ShowSelectedPanel();
				return;
			}
			SuperTabItem old = m_Selected;
			m_Selected = tab;
			old?.NotifyChanged();
			tab?.NotifyChanged();
			ShowSelectedPanel();
			SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs(old, tab, source));
		}

		void OnTabsChanged()
		{
			if (m_PendingIndex >= 0 && m_PendingIndex < m_Tabs.Count && m_Tabs[m_PendingIndex] is SuperTabItem)
			{
				int index = m_PendingIndex;
				m_PendingIndex = -1;
				Select((SuperTabItem)m_Tabs[index], eEventSource.Code);
				return;
			}
			if (m_Selected != null && !m_Tabs.Contains(m_Selected))
				m_Selected = null;
			if (m_Selected == null)
				foreach (BaseItem item in m_Tabs)
					if (item is SuperTabItem && item.Visible)
					{
						m_Selected = (SuperTabItem)item;
						break;
					}
			ShowSelectedPanel();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is SuperTabControlPanel)
			{
				e.Control.Dock = DockStyle.Fill;
				e.Control.BringToFront();
				ShowSelectedPanel();
			}
		}

		void ShowSelectedPanel()
		{
			foreach (Control control in Controls)
			{
				SuperTabControlPanel panel = control as SuperTabControlPanel;
				if (panel != null)
					panel.Visible = m_Selected != null && m_Selected.AttachedControl == panel;
			}
		}
	}

	public class ItemPaddings
	{
		public int Left { get; set; }
		public int Right { get; set; }
		public int Top { get; set; }
		public int Bottom { get; set; }
	}

	public class SuperTabStripSelectedTabChangedEventArgs : EventArgs
	{
		public SuperTabStripSelectedTabChangedEventArgs(BaseItem oldValue, BaseItem newValue, eEventSource source) { OldValue = oldValue; NewValue = newValue; EventSource = source; }
		public BaseItem OldValue { get; }
		public BaseItem NewValue { get; }
		public eEventSource EventSource { get; }
	}

	/// <summary>Tab of a SuperTabControl; clicking it shows its attached panel.</summary>
	public class SuperTabItem : BaseItem
	{
		public SuperTabItem() { }

		public Control AttachedControl { get; set; }
		public Color TextColor { get; set; }
		public Font SelectedTabFont { get; set; }
		public Icon Icon { get; set; }
		public bool CloseButtonVisible { get; set; }
		public eImagePosition ImageAlignment { get; set; }

		public SuperTabControl TabControl { get { return ContainerControl as SuperTabControl; } }
		public bool IsSelected { get { return TabControl != null && TabControl.SelectedTab == this; } }

		internal override void OnViewClick(Control view)
		{
			if (!Enabled)
				return;
			TabControl?.Select(this, eEventSource.Mouse);
			RaiseClick(eEventSource.Mouse);
		}

		internal override Control CreateView()
		{
			CheckBox tab = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, AutoSize = true, Margin = new Padding(1) };
			tab.Click += (s, e) => OnViewClick(tab);
			ItemViews.Bind(this, tab, () => { ItemViews.ApplyCommon(this, tab); tab.Image = ItemViews.Thumb(Image); tab.Checked = IsSelected; });
			return tab;
		}
	}

	/// <summary>Panel shown by a SuperTabItem.</summary>
	public class SuperTabControlPanel : PanelControl
	{
		public SuperTabItem TabItem { get; set; }
	}


	public class TabStripTabChangedEventArgs : EventArgs
	{
		public TabStripTabChangedEventArgs(TabItem oldTab, TabItem newTab, eEventSource source) { OldTab = oldTab; NewTab = newTab; EventSource = source; }
		public TabItem OldTab { get; }
		public TabItem NewTab { get; }
		public eEventSource EventSource { get; }
	}

	/// <summary>Tab of a TabStrip or TabControl.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class TabItem : Component
	{
		string m_Text = "";
		bool m_Visible = true;

		public TabItem() { }
		public TabItem(IContainer container) { container?.Add(this); }

		internal event EventHandler Changed;

		public string Name { get; set; }
		public object Tag { get; set; }
		public Control AttachedControl { get; set; }
		public Image Image { get; set; }
		public Icon Icon { get; set; }
		public int ImageIndex { get; set; } = -1;
		public string Tooltip { get; set; }
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public Color TextColor { get; set; }
		public bool CloseButtonVisible { get; set; }
		internal TabStrip Owner { get; set; }

		public string Text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); }
		}

		public bool Visible
		{
			get { return m_Visible; }
			set { m_Visible = value; Changed?.Invoke(this, EventArgs.Empty); }
		}

		public bool IsSelected { get { return Owner != null && Owner.SelectedTab == this; } }

		public event EventHandler Click;
		internal void RaiseClick() { Click?.Invoke(this, EventArgs.Empty); }
	}


	/// <summary>Tabs of a TabStrip.</summary>
	public class TabsCollection : CollectionBase
	{
		readonly TabStrip m_Owner;

		internal TabsCollection(TabStrip owner) { m_Owner = owner; }

		public TabItem this[int index] { get { return (TabItem)List[index]; } }

		public TabItem this[string name]
		{
			get
			{
				foreach (TabItem tab in List)
					if (tab.Name == name)
						return tab;
				return null;
			}
		}

		public int Add(TabItem tab) { return List.Add(tab); }
		public void Insert(int index, TabItem tab) { List.Insert(index, tab); }
		public void Remove(TabItem tab) { List.Remove(tab); }
		public bool Contains(TabItem tab) { return List.Contains(tab); }
		public int IndexOf(TabItem tab) { return List.IndexOf(tab); }

		protected override void OnInsertComplete(int index, object value)
		{
			((TabItem)value).Owner = m_Owner;
			m_Owner.OnTabsChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((TabItem)value).Owner = null;
			m_Owner.OnTabsChanged();
		}

		protected override void OnClearComplete() { m_Owner.OnTabsChanged(); }
	}

	/// <summary>Row of tab buttons; selecting a tab shows its attached control when AutoSelectAttachedControl is set.</summary>
	public class TabStrip : Control
	{
		public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);

		readonly TabsCollection m_Tabs;
		readonly FlowLayoutPanel m_Buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
		TabItem m_Selected;
		int m_PendingIndex = -1;
		eTabStripAlignment m_Alignment;

		public TabStrip()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			m_Tabs = new TabsCollection(this);
			Controls.Add(m_Buttons);
			Height = 26;
		}

		public event SelectedTabChangedEventHandler SelectedTabChanged;

		public TabsCollection Tabs { get { return m_Tabs; } }
		public bool AutoSelectAttachedControl { get; set; }
		/// <summary>
		/// Kept only: tab buttons here cannot be dragged into a new order, unlike DotNetBar, where
		/// this setting lets the user drag tabs to reorder them.
		/// </summary>
		public bool CanReorderTabs { get; set; }
		public bool CloseButtonVisible { get; set; }
		public Font SelectedTabFont { get; set; }
		/// <summary>
		/// Kept only: every tab here is drawn as a push-button check box whatever the style, unlike
		/// DotNetBar, which draws tabs in the chosen style.
		/// </summary>
		public eTabStripStyle Style { get; set; }
		public eTabLayoutType TabLayoutType { get; set; }
		public TabColorScheme ColorScheme { get; set; } = new TabColorScheme();
		public ImageList ImageList { get; set; }

		public eTabStripAlignment TabAlignment
		{
			get { return m_Alignment; }
			set
			{
				m_Alignment = value;
				m_Buttons.FlowDirection = value == eTabStripAlignment.Left || value == eTabStripAlignment.Right ? FlowDirection.TopDown : FlowDirection.LeftToRight;
			}
		}

		public TabItem SelectedTab
		{
			get { return m_Selected; }
			set { Select(value, eEventSource.Code); }
		}

		public int SelectedTabIndex
		{
			get { return m_Selected == null ? -1 : m_Tabs.IndexOf(m_Selected); }
			set
			{
				if (value >= 0 && value < m_Tabs.Count)
					Select(m_Tabs[value], eEventSource.Code);
				else
					m_PendingIndex = value;
			}
		}

		public void RecalcLayout() { PerformLayout(); }
		public void Refresh(bool recalcLayout) { Refresh(); }

		internal void Select(TabItem tab, eEventSource source)
		{
			if (tab == m_Selected)
				return;
			TabItem old = m_Selected;
			m_Selected = tab;
			ShowSelected();
			SelectedTabChanged?.Invoke(this, new TabStripTabChangedEventArgs(old, tab, source));
		}

		internal virtual void ShowSelected()
		{
			foreach (Control control in m_Buttons.Controls)
				((CheckBox)control).Checked = control.Tag == m_Selected;
			if (!AutoSelectAttachedControl && !(this is TabControlStrip))
				return;
			foreach (TabItem tab in m_Tabs)
				if (tab.AttachedControl != null)
				{
					tab.AttachedControl.Visible = tab == m_Selected;
					if (tab == m_Selected)
						tab.AttachedControl.BringToFront();
				}
		}

		internal void OnTabsChanged()
		{
			foreach (Control control in m_Buttons.Controls)
				control.Dispose();
			m_Buttons.Controls.Clear();
			foreach (TabItem tab in m_Tabs)
			{
				TabItem item = tab;
				CheckBox button = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, AutoSize = true, Tag = tab, Margin = new Padding(1) };
				EventHandler update = (s, e) => { button.Text = Markup.Plain(item.Text); button.Image = ItemViews.Thumb(item.Image); button.Visible = item.Visible; };
				item.Changed += update;
				button.Disposed += (s, e) => item.Changed -= update;
				update(null, null);
				button.Click += (s, e) => { Select(item, eEventSource.Mouse); item.RaiseClick(); };
				m_Buttons.Controls.Add(button);
			}
			if (m_PendingIndex >= 0 && m_PendingIndex < m_Tabs.Count)
			{
				int index = m_PendingIndex;
				m_PendingIndex = -1;
				Select(m_Tabs[index], eEventSource.Code);
			}
			else if (m_Selected != null && !m_Tabs.Contains(m_Selected))
				Select(m_Tabs.Count > 0 ? m_Tabs[0] : null, eEventSource.Code);
			else if (m_Selected == null && m_Tabs.Count > 0)
				Select(m_Tabs[0], eEventSource.Code);
			else
				ShowSelected();
		}
	}

	/// <summary>Colours of tabs: kept.</summary>
	public class TabColorScheme
	{
		public TabColorScheme() { }
		/// <summary>
		/// The style argument is ignored here and every colour stays empty, unlike DotNetBar, where
		/// this constructor fills in the scheme's colours for that style.
		/// </summary>
		public TabColorScheme(eTabStripStyle style) { }
		public Color TabItemSelectedBackground { get; set; }
		public Color TabItemSelectedBackground2 { get; set; }
		public Color TabPanelBackground { get; set; }
		public Color TabPanelBackground2 { get; set; }
	}

	/// <summary>Tab row inside a TabControl (always shows the attached panel).</summary>
	internal class TabControlStrip : TabStrip { }

	/// <summary>Tab control: a tab row above the panel of the selected tab.</summary>
	public class TabControl : Control, ISupportInitialize
	{
		readonly TabControlStrip m_Strip = new TabControlStrip { Dock = DockStyle.Top };

		public TabControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			Controls.Add(m_Strip);
			m_Strip.SelectedTabChanged += (s, e) => SelectedTabChanged?.Invoke(this, e);
		}

		public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;

		public TabsCollection Tabs { get { return m_Strip.Tabs; } }
		public TabItem SelectedTab { get { return m_Strip.SelectedTab; } set { m_Strip.SelectedTab = value; } }
		public int SelectedTabIndex { get { return m_Strip.SelectedTabIndex; } set { m_Strip.SelectedTabIndex = value; } }
		public Font SelectedTabFont { get { return m_Strip.SelectedTabFont; } set { m_Strip.SelectedTabFont = value; } }
		public bool CanReorderTabs { get; set; }
		public bool CloseButtonVisible { get; set; }
		public eTabStripStyle Style { get; set; }
		public eTabLayoutType TabLayoutType { get; set; }
		public TabColorScheme ColorScheme { get; set; } = new TabColorScheme();
		public eTabStripAlignment TabAlignment { get { return m_Strip.TabAlignment; } set { m_Strip.TabAlignment = value; } }
		public ImageList ImageList { get; set; }
		public TabStrip TabStrip { get { return m_Strip; } }

		public void BeginInit() { }
		/// <summary>The designer attaches the panels after adding the tabs: bring the selected one to the front now.</summary>
		public void EndInit() { m_Strip.SelectedTab?.AttachedControl?.BringToFront(); }
		public void RecalcLayout() { PerformLayout(); }

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is TabControlPanel)
			{
				e.Control.Dock = DockStyle.Fill;
				e.Control.BringToFront();
				m_Strip.ShowSelected();
			}
		}
	}

	/// <summary>Panel of a TabControl tab.</summary>
	public class TabControlPanel : PanelEx
	{
		public TabItem TabItem { get; set; }
	}
}
