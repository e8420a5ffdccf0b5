// Stand-in for the DevComponents control library: docking and menus (DotNetBarManager, DockSite, Bar,
// DockContainerItem, PanelDockContainer, ContextMenuBar, document dock containers) and their event data.
// A bar shows its items as plain controls; a dock window shows the control of its selected container item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public class PopupOpenEventArgs : EventArgs
	{
		public bool Cancel { get; set; }
	}

	public class BarClosingEventArgs : EventArgs
	{
		public bool Cancel { get; set; }
	}

	/// <summary>Owner of the bars of a form and of its dock sites.</summary>
	public class DotNetBarManager : Component
	{
		public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);
		public delegate void BarClosingEventHandler(object sender, BarClosingEventArgs e);

		readonly Bars m_Bars = new Bars();
		readonly List<DockSite> m_Sites = new List<DockSite>();
		DockSite m_Left, m_Right, m_Top, m_Bottom, m_ToolbarLeft, m_ToolbarRight, m_ToolbarTop, m_ToolbarBottom;

		public DotNetBarManager() { }
		public DotNetBarManager(IContainer container) { container?.Add(this); }

		/// <summary>
		/// The key is only kept in this stub and nothing reads it, unlike DotNetBar, which checks
		/// it against its license.
		/// </summary>
		public string LicenseKey { get; set; }
		public ShortcutsCollection AutoDispatchShortcuts { get; } = new ShortcutsCollection();
		public bool EnableFullSizeDock { get; set; }
		public ImageList Images { get; set; }
		public ImageList ImagesLarge { get; set; }
		public ImageList ImagesMedium { get; set; }
		public Form ParentForm { get; set; }
		public UserControl ParentUserControl { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public bool UseGlobalColorScheme { get; set; }
		/// <summary>
		/// The string is only stored here: setting it changes no bar or dock site, and getting it
		/// returns what was set. In DotNetBar, setting the layout definition rebuilds the bar
		/// layout, and getting it describes the current layout.
		/// </summary>
		public string LayoutDefinition { get; set; }

		public DockSite LeftDockSite { get { return m_Left; } set { m_Left = Site(value, DockStyle.Left); } }
		public DockSite RightDockSite { get { return m_Right; } set { m_Right = Site(value, DockStyle.Right); } }
		public DockSite TopDockSite { get { return m_Top; } set { m_Top = Site(value, DockStyle.Top); } }
		public DockSite BottomDockSite { get { return m_Bottom; } set { m_Bottom = Site(value, DockStyle.Bottom); } }
		public DockSite ToolbarLeftDockSite { get { return m_ToolbarLeft; } set { m_ToolbarLeft = Site(value, DockStyle.Left); } }
		public DockSite ToolbarRightDockSite { get { return m_ToolbarRight; } set { m_ToolbarRight = Site(value, DockStyle.Right); } }
		public DockSite ToolbarTopDockSite { get { return m_ToolbarTop; } set { m_ToolbarTop = Site(value, DockStyle.Top); } }
		public DockSite ToolbarBottomDockSite { get { return m_ToolbarBottom; } set { m_ToolbarBottom = Site(value, DockStyle.Bottom); } }

		/// <summary>Bars of the manager: those added and those placed on its dock sites.</summary>
		public Bars Bars
		{
			get
			{
				foreach (DockSite site in m_Sites)
					foreach (Control control in site.Controls)
					{
						Bar bar = control as Bar;
						if (bar != null && !m_Bars.Contains(bar))
							m_Bars.Add(bar);
					}
				return m_Bars;
			}
		}

		DockSite Site(DockSite site, DockStyle dock)
		{
			if (site == null)
				return null;
			if (!m_Sites.Contains(site))
				m_Sites.Add(site);
			site.Owner = this;
			if (site.Dock == DockStyle.None)
				site.Dock = dock;
			return site;
		}

		/// <summary>Height of a docked bar.</summary>
		public void SetBarHeight(Bar bar, int height)
		{
			if (bar != null)
				bar.Height = height;
		}

		/// <summary>
		/// Both calls are empty in this stub. Each change to a dock site relays it out at once,
		/// unlike DotNetBar, where relayout waits until ResumeLayout.
		/// </summary>
		public void SuspendLayout() { }
		public void ResumeLayout() { }
	}

	/// <summary>Bars of a manager, by index or name.</summary>
	public class Bars : CollectionBase
	{
		public Bar this[int index] { get { return (Bar)List[index]; } }

		public Bar this[string name]
		{
			get
			{
				foreach (Bar bar in List)
					if (bar.Name == name)
						return bar;
				return null;
			}
		}

		public int Add(Bar bar) { return List.Add(bar); }
		public void Remove(Bar bar) { List.Remove(bar); }
		public bool Contains(Bar bar) { return List.Contains(bar); }
		public bool Contains(string name) { return this[name] != null; }
	}

	/// <summary>Docking area of a form: lays out its bars side by side.</summary>
	public class DockSite : Panel
	{
		DocumentDockContainer m_Documents;

		public DockSite() { Size = Size.Empty; }

		internal DotNetBarManager Owner { get; set; }

		public Color BackColor2 { get; set; }

		public DocumentDockContainer DocumentDockContainer
		{
			get { return m_Documents; }
			set { m_Documents = value; ArrangeBars(); }
		}

		public DotNetBarManager GetDocumentUIManager() { return Owner; }
		public void RecalcLayout() { ArrangeBars(); }

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			ArrangeBars();
		}

		protected override void OnDockChanged(EventArgs e)
		{
			base.OnDockChanged(e);
			ArrangeBars();
		}

		/// <summary>Bars of a dock container share the site in the container's order, the first one taking the
		/// room the others leave; tool bars stack at its edge.</summary>
		void ArrangeBars()
		{
			bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
			int extent = 0;
			List<DocumentBarContainer> containers = new List<DocumentBarContainer>();
			if (m_Documents != null)
				m_Documents.CollectBars(containers);
			containers.RemoveAll(c => c.Bar.Parent != this || c.Bar.IsEmptyDockWindow);
			for (int i = 0; i < containers.Count; i++)
				Controls.SetChildIndex(containers[i].Bar, i);	// docked from the last: the first one fills
			foreach (Control control in Controls)
			{
				Bar bar = control as Bar;
				if (bar == null || bar.IsEmptyDockWindow)
					continue;
				DocumentBarContainer container = containers.Find(c => c.Bar == bar);
				if (container != null)
				{
					bar.Dock = container == containers[0] ? DockStyle.Fill : (vertical ? DockStyle.Bottom : DockStyle.Right);
					if (vertical)
					{
						bar.Height = container.LayoutBounds.Height > 0 ? container.LayoutBounds.Height : bar.Height;
						extent = Math.Max(extent, container.LayoutBounds.Width);
					}
					else
					{
						bar.Width = container.LayoutBounds.Width > 0 ? container.LayoutBounds.Width : bar.Width;
						extent = Math.Max(extent, container.LayoutBounds.Height);
					}
				}
				else if (!(bar is ContextMenuBar))
				{
					bar.Dock = vertical ? DockStyle.Left : DockStyle.Top;
					extent += vertical ? bar.Width : bar.Height;
				}
			}
			if (vertical)
				Width = extent;
			else if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
				Height = extent;
		}
	}

	/// <summary>Layout of the bars of a dock site.</summary>
	public class DocumentBaseContainer
	{
		public Rectangle LayoutBounds { get; set; }
		public Size MinimumSize { get; set; }
		internal virtual void CollectBars(List<DocumentBarContainer> bars) { }
	}

	public class DocumentBarContainer : DocumentBaseContainer
	{
		public DocumentBarContainer() { }
		public DocumentBarContainer(Bar bar) { Bar = bar; }
		public DocumentBarContainer(Bar bar, int width, int height) { Bar = bar; LayoutBounds = new Rectangle(0, 0, width, height); }
		public Bar Bar { get; set; }
		internal override void CollectBars(List<DocumentBarContainer> bars) { if (Bar != null) bars.Add(this); }
	}

	public class DocumentDockContainer : DocumentBaseContainer
	{
		readonly List<DocumentBaseContainer> m_Documents = new List<DocumentBaseContainer>();

		public DocumentDockContainer() { }
		public DocumentDockContainer(DocumentBaseContainer[] documents, eOrientation orientation)
		{
			m_Documents.AddRange(documents);
			Orientation = orientation;
		}

		public eOrientation Orientation { get; set; }
		public List<DocumentBaseContainer> Documents { get { return m_Documents; } }

		internal override void CollectBars(List<DocumentBarContainer> bars)
		{
			foreach (DocumentBaseContainer document in m_Documents)
				document.CollectBars(bars);
		}
	}

	/// <summary>Tool bar, status bar or dock window. Items show as plain controls; a dock window shows
	/// the control of its selected container item.</summary>
	public class Bar : Control, ISupportInitialize
	{
		readonly SubItemsCollection m_Items;
		readonly ItemStrip m_Strip;
		readonly Label m_Caption = new Label { Dock = DockStyle.Top, Height = 18, Visible = false };
		eLayoutType m_LayoutType;
		int m_SelectedDockTab;

		public Bar() : this("") { }

		public Bar(string text)
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			m_Items = new SubItemsCollection(this);
			m_Strip = new ItemStrip(m_Items) { Dock = DockStyle.Fill, WrapContents = false };
			m_Items.Changed += (s, e) => ArrangeDockItems();
			Controls.Add(m_Strip);
			Controls.Add(m_Caption);
			Text = text;
			Height = 28;
		}

		public event DotNetBarManager.BarClosingEventHandler Closing;
		public event EventHandler AutoHideChanged;

		public SubItemsCollection Items { get { return m_Items; } }
		public string LicenseKey { get; set; }
		public bool AntiAlias { get; set; }
		public eBarType BarType { get; set; }
		public bool CanAutoHide { get; set; } = true;
		public bool CanCustomize { get; set; }
		public bool CanDockBottom { get; set; } = true;
		public bool CanDockLeft { get; set; } = true;
		public bool CanDockRight { get; set; } = true;
		public bool CanDockTab { get; set; } = true;
		public bool CanDockTop { get; set; } = true;
		public bool CanReorderTabs { get; set; } = true;
		public bool CanUndock { get; set; } = true;
		public eDockSide DockSide { get; set; }
		public eGrabHandleStyle GrabHandleStyle { get; set; }
		public int ItemSpacing { get; set; }
		public bool LockDockPosition { get; set; }
		public int PaddingBottom { get; set; }
		public int PaddingLeft { get; set; }
		public int PaddingRight { get; set; }
		public int PaddingTop { get; set; }
		public bool Stretch { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public bool AutoSyncBarCaption { get; set; }
		public bool SaveLayoutChanges { get; set; } = true;
		public bool RoundCorners { get; set; }
		public int DockOffset { get; set; }
		public bool CanTearOffTabs { get; set; } = true;
		public Control DockedSite { get { return Parent as DockSite; } }
		/// <summary>
		/// Setting this only raises AutoHideChanged here; the bar stays docked and fully shown. In
		/// DotNetBar, an auto-hidden dock bar collapses to a tab at the edge of the form.
		/// </summary>
		public bool AutoHide { get { return m_AutoHide; } set { if (m_AutoHide != value) { m_AutoHide = value; AutoHideChanged?.Invoke(this, EventArgs.Empty); } } }
		bool m_AutoHide;
		public eBarImageSize ImageSize { get; set; }
		public ImageList Images { get; set; }
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();

		public eLayoutType LayoutType
		{
			get { return m_LayoutType; }
			set { m_LayoutType = value; ArrangeDockItems(); }
		}

		/// <summary>Selected container item of a dock window.</summary>
		public int SelectedDockTab
		{
			get { return m_SelectedDockTab; }
			set { m_SelectedDockTab = value; ArrangeDockItems(); }
		}

		public void BeginInit() { }
		public void EndInit() { ArrangeDockItems(); }
		public void RecalcLayout() { PerformLayout(); }
		public void RecalcSize() { PerformLayout(); }

		internal bool RaiseClosing()
		{
			BarClosingEventArgs args = new BarClosingEventArgs();
			Closing?.Invoke(this, args);
			return !args.Cancel;
		}

		/// <summary>True for a dock window whose container items are all hidden.</summary>
		internal bool IsEmptyDockWindow { get; private set; }

		List<DockContainerItem> DockItems()
		{
			List<DockContainerItem> items = new List<DockContainerItem>();
			foreach (BaseItem item in m_Items)
				if (item is DockContainerItem && item.Visible)
					items.Add((DockContainerItem)item);
			return items;
		}

		/// <summary>A dock window shows its selected item's control (and the others as tabs below).</summary>
		internal void ArrangeDockItems()
		{
			List<DockContainerItem> items = DockItems();
			bool dockWindow = m_LayoutType == eLayoutType.DockContainer || items.Count > 0;
			m_Strip.Filter = dockWindow || this is ContextMenuBar ? (Func<BaseItem, bool>)(i => false) : null;
			m_Strip.Rebuild();
			m_Strip.Visible = !dockWindow;
			m_Caption.Visible = dockWindow && GrabHandleStyle == eGrabHandleStyle.Caption;	// the caption bar of a dock window
			if (!dockWindow)
				return;
			// A dock window whose container items are all hidden is hidden too, and its site gives up its room.
			bool empty = items.Count == 0 && m_Items.OfType<DockContainerItem>().Any();
			if (empty != IsEmptyDockWindow)
			{
				IsEmptyDockWindow = empty;
				Visible = !empty;
				(Parent as DockSite)?.RecalcLayout();
			}
			DockContainerItem selected = m_SelectedDockTab >= 0 && m_SelectedDockTab < items.Count ? items[m_SelectedDockTab] : (items.Count > 0 ? items[0] : null);
			foreach (BaseItem item in m_Items)
			{
				DockContainerItem dockItem = item as DockContainerItem;
				if (dockItem?.Control == null)
					continue;
				if (dockItem.Control.Parent != this)
					Controls.Add(dockItem.Control);
				dockItem.Control.Dock = DockStyle.Fill;
				dockItem.Control.Visible = dockItem == selected;
				if (dockItem == selected)
					dockItem.Control.BringToFront();
			}
			m_Caption.Text = selected != null && AutoSyncBarCaption ? Markup.Plain(selected.Text) : Text;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (!AutoSyncBarCaption)
				m_Caption.Text = Text;
		}
	}

	/// <summary>Item of a dock window: shows one control.</summary>
	public class DockContainerItem : BaseItem
	{
		Control m_Control;

		public DockContainerItem() { }
		public DockContainerItem(string name) : base(name, "") { }
		public DockContainerItem(string name, string text) : base(name, text) { }

		public Control Control
		{
			get { return m_Control; }
			set
			{
				m_Control = value;
				PanelDockContainer panel = value as PanelDockContainer;
				if (panel != null)
					panel.DockContainerItem = this;
				(ContainerControl as Bar)?.ArrangeDockItems();
			}
		}

		public override bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; (ContainerControl as Bar)?.ArrangeDockItems(); }
		}

		public Size MinimumSize { get; set; }
		public bool Selected { get; set; }
	}

	/// <summary>Panel shown by a dock container item.</summary>
	public class PanelDockContainer : PanelEx
	{
		public DockContainerItem DockContainerItem { get; set; }
	}

	/// <summary>Helpers for bars.</summary>
	public static class BarUtilities
	{
		public static void SetDockContainerVisible(DockContainerItem item, bool visible)
		{
			if (item != null)
				item.Visible = visible;
		}
	}

	/// <summary>Holder of context menus: invisible; SetContextMenuEx opens an item's sub items on a right click.</summary>
	public class ContextMenuBar : Bar
	{
		readonly Dictionary<Control, BaseItem> m_Menus = new Dictionary<Control, BaseItem>();

		public ContextMenuBar()
		{
			Size = Size.Empty;
			base.Visible = false;
		}

		public new bool Visible { get { return false; } set { } }

		public void SetContextMenuEx(Control control, BaseItem item)
		{
			if (control == null)
				return;
			bool known = m_Menus.ContainsKey(control);
			if (item == null)
			{
				m_Menus.Remove(control);
				return;
			}
			m_Menus[control] = item;
			if (!known)
				control.MouseUp += Control_MouseUp;
		}

		public BaseItem GetContextMenuEx(Control control)
		{
			BaseItem item;
			return control != null && m_Menus.TryGetValue(control, out item) ? item : null;
		}

		void Control_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
				return;
			PopupItem item = GetContextMenuEx(sender as Control) as PopupItem;
			item?.Popup(Control.MousePosition);
		}
	}
}
