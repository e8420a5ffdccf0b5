// Stand-in for the DevComponents control library: forms and ribbon (Office2007RibbonForm, Office2007Form,
// Balloon, RibbonControl, RibbonStrip, RibbonTabItem, RibbonPanel, RibbonBar, RibbonBarMergeContainer,
// ApplicationButton, Office2007StartButton). The ribbon shows a row of tab buttons and quick access
// items above the panel of the selected tab; a ribbon bar shows its items as plain buttons.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	/// <summary>Window that holds a ribbon: a plain form.</summary>
	public class Office2007RibbonForm : Form
	{
		public int TopLeftCornerSize { get; set; }
		public int BottomLeftCornerSize { get; set; }
		public int BottomRightCornerSize { get; set; }
		/// <summary>
		/// EnableGlass and the three corner sizes are only stored; this form keeps the standard
		/// Windows frame, while DotNetBar uses them to draw Aero glass and rounded corners.
		/// </summary>
		public bool EnableGlass { get; set; }
		public bool CaptionVisible { get; set; } = true;
		public RibbonControl RibbonControl { get; set; }
	}

	/// <summary>Dialog window: a plain form.</summary>
	public class Office2007Form : Form
	{
		string m_TitleText;

		public int TopLeftCornerSize { get; set; }
		public int BottomLeftCornerSize { get; set; }
		public int BottomRightCornerSize { get; set; }

		/// <summary>Caption text (markup allowed); the form shows it without markup.</summary>
		public string TitleText
		{
			get { return m_TitleText; }
			set { m_TitleText = value; Text = Markup.Plain(value); }
		}

		/// <summary>
		/// EnableGlass and the corner sizes are only stored here too; the dialog keeps the plain
		/// Form frame instead of the glass and rounded corners DotNetBar draws from them.
		/// </summary>
		public bool EnableGlass { get; set; }
		public bool CaptionVisible { get; set; } = true;
		public Font CaptionFont { get; set; }
		public int TitleHeight { get; set; }
	}

	/// <summary>Alert window that closes itself after AutoCloseTimeOut seconds.</summary>
	public class Balloon : Form
	{
		readonly Timer m_CloseTimer = new Timer();

		public Balloon()
		{
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			m_CloseTimer.Tick += (s, e) => { m_CloseTimer.Stop(); Close(); };
		}

		public int AlertAnimationDuration { get; set; }
		public int AutoCloseTimeOut { get; set; }
		public Color BorderColor { get; set; }
		public Color BackColor2 { get; set; }
		public eBallonStyle Style { get; set; }
		public Font CaptionFont { get; set; }
		public string CaptionText { get; set; }
		public bool CloseButtonVisible { get; set; } = true;


		/// <summary>
		/// The activate argument is ignored: Form.Show always activates the balloon, while
		/// DotNetBar can show it without taking focus when activate is false.
		/// </summary>
		public void Show(bool activate) { Show(); }
		/// <summary>
		/// Both arguments are ignored, so the balloon opens wherever Form.Show places it rather
		/// than next to referenceControl as in DotNetBar, and it always takes focus.
		/// </summary>
		public void Show(Control referenceControl, bool activate) { Show(); }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (AutoCloseTimeOut > 0)
			{
				m_CloseTimer.Interval = AutoCloseTimeOut * 1000;
				m_CloseTimer.Start();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_CloseTimer.Dispose();
			base.Dispose(disposing);
		}
	}


	/// <summary>Texts of the ribbon's own menus: kept.</summary>
	public class RibbonLocalization
	{
		public string MaximizeRibbonText { get; set; }
		public string MinimizeRibbonText { get; set; }
		public string QatAddItemText { get; set; }
		public string QatCustomizeMenuLabel { get; set; }
		public string QatCustomizeText { get; set; }
		public string QatDialogAddButton { get; set; }
		public string QatDialogCancelButton { get; set; }
		public string QatDialogCaption { get; set; }
		public string QatDialogCategoriesLabel { get; set; }
		public string QatDialogOkButton { get; set; }
		public string QatDialogPlacementCheckbox { get; set; }
		public string QatDialogRemoveButton { get; set; }
		public string QatPlaceAboveRibbonText { get; set; }
		public string QatPlaceBelowRibbonText { get; set; }
		public string QatRemoveItemText { get; set; }
	}

	/// <summary>Row of the ribbon that shows the quick access items, the tabs and the other items.</summary>
	public class RibbonStrip : FlowLayoutPanel
	{
		readonly SubItemsCollection m_Items;
		readonly SubItemsCollection m_QuickToolbarItems;

		internal RibbonStrip(RibbonControl ribbon)
		{
			Ribbon = ribbon;
			m_Items = new SubItemsCollection(this);
			m_QuickToolbarItems = new SubItemsCollection(this);
			m_Items.Changed += (s, e) => ribbon.OnItemsChanged();
			WrapContents = false;
			Dock = DockStyle.Top;
			Height = 30;
			Controls.Add(new ItemStrip(m_QuickToolbarItems) { AutoSize = true, WrapContents = false, Margin = new Padding(0, 0, 12, 0) });
			Controls.Add(new ItemStrip(m_Items) { AutoSize = true, WrapContents = false, Margin = new Padding(0) });
		}

		public RibbonControl Ribbon { get; }
		public SubItemsCollection Items { get { return m_Items; } }
		public SubItemsCollection QuickToolbarItems { get { return m_QuickToolbarItems; } }
		public string TitleText { get; set; }
	}

	/// <summary>Ribbon: tab buttons on top, the selected tab's panel below.</summary>
	public class RibbonControl : Control, ISupportInitialize
	{
		readonly RibbonStrip m_Strip;
		bool m_Expanded = true;
		int m_ExpandedHeight = 130;

		public RibbonControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			m_Strip = new RibbonStrip(this);
			Controls.Add(m_Strip);
			Dock = DockStyle.Top;
			Height = m_ExpandedHeight;
		}

		public event EventHandler SelectedRibbonTabChanged;
		public event EventHandler ExpandedChanged;

		public RibbonStrip RibbonStrip { get { return m_Strip; } }
		public SubItemsCollection Items { get { return m_Strip.Items; } }
		public SubItemsCollection QuickToolbarItems { get { return m_Strip.QuickToolbarItems; } }
		public RibbonLocalization SystemText { get; } = new RibbonLocalization();
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public bool AutoExpand { get; set; } = true;
		public bool CanCustomize { get; set; }
		public bool CaptionVisible { get; set; }
		public Font KeyTipsFont { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public Rendering.eOffice2007ColorScheme Office2007ColorTable { get; set; }
		public Font CaptionFont { get; set; }
		public ImageList Images { get; set; }
		public ImageList ImagesMedium { get; set; }
		public ImageList ImagesLarge { get; set; }
		public int TabGroupHeight { get; set; }
		public string LicenseKey { get; set; }
		public bool UseCustomizeDialog { get; set; }
		public bool EnableQatPlacement { get; set; }
		public bool FadeEffect { get; set; }
		public string TitleText { get { return m_Strip.TitleText; } set { m_Strip.TitleText = value; } }

		/// <summary>False shows only the row of tabs.</summary>
		public bool Expanded
		{
			get { return m_Expanded; }
			set
			{
				if (m_Expanded == value)
					return;
				if (!value)
					m_ExpandedHeight = Height;
				m_Expanded = value;
				Height = value ? m_ExpandedHeight : m_Strip.Height;
				ExpandedChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public RibbonTabItem SelectedRibbonTabItem
		{
			get
			{
				foreach (BaseItem item in Items)
					if (item is RibbonTabItem && ((RibbonTabItem)item).Checked)
						return (RibbonTabItem)item;
				return null;
			}
			set
			{
				if (value != null)
					value.Checked = true;
			}
		}

		public void BeginInit() { }
		public void EndInit() { ShowSelectedPanel(); }
		public void RecalcLayout() { PerformLayout(); }

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is RibbonPanel)
			{
				e.Control.Dock = DockStyle.Fill;
				e.Control.BringToFront();
				ShowSelectedPanel();
			}
		}

		internal void OnItemsChanged() { ShowSelectedPanel(); }

		/// <summary>Called by a tab that became checked: unchecks the others and shows its panel.</summary>
		internal void OnTabChecked(RibbonTabItem tab)
		{
			foreach (BaseItem item in Items)
			{
				RibbonTabItem other = item as RibbonTabItem;
				if (other != null && other != tab)
					other.Checked = false;
			}
			ShowSelectedPanel();
			SelectedRibbonTabChanged?.Invoke(this, EventArgs.Empty);
		}

		internal void ShowSelectedPanel()
		{
			RibbonTabItem selected = SelectedRibbonTabItem;
			foreach (Control control in Controls)
			{
				RibbonPanel panel = control as RibbonPanel;
				if (panel != null)
					panel.Visible = selected != null && selected.Panel == panel;
			}
		}
	}

	/// <summary>Tab of a ribbon; checking it shows its panel.</summary>
	public class RibbonTabItem : ButtonItem
	{
		RibbonPanel m_Panel;

		public RibbonTabItem() { }
		public RibbonTabItem(string name) : base(name) { }

		public RibbonPanel Panel
		{
			get { return m_Panel; }
			set
			{
				m_Panel = value;
				if (value != null)
					value.RibbonTabItem = this;
				Ribbon?.OnItemsChanged();
			}
		}


		RibbonControl Ribbon { get { return (ContainerControl as RibbonStrip)?.Ribbon; } }

		protected override void OnCheckedChanged(EventArgs e)
		{
			if (Checked)
				Ribbon?.OnTabChecked(this);
			base.OnCheckedChanged(e);
		}

		internal override void OnViewClick(Control view)
		{
			if (!Enabled)
				return;
			Checked = true;
			RaiseClick(eEventSource.Mouse);
		}
	}


	/// <summary>Panel of a ribbon tab.</summary>
	public class RibbonPanel : PanelControl
	{
		public RibbonTabItem RibbonTabItem { get; internal set; }
	}

	/// <summary>Group of items on a ribbon panel: its items as plain buttons over its title.</summary>
	public class RibbonBar : Control, ISupportInitialize
	{
		readonly SubItemsCollection m_Items;
		readonly ItemStrip m_Strip;
		readonly Label m_Title = new Label { Dock = DockStyle.Bottom, Height = 16, TextAlign = ContentAlignment.MiddleCenter };

		public RibbonBar()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			m_Items = new SubItemsCollection(this);
			m_Strip = new ItemStrip(m_Items) { Dock = DockStyle.Fill, WrapContents = true };
			Controls.Add(m_Strip);
			Controls.Add(m_Title);
			Dock = DockStyle.Left;
			Width = 160;
		}


		public SubItemsCollection Items { get { return m_Items; } }
		public string LicenseKey { get; set; }
		public bool AutoOverflowEnabled { get; set; }
		public bool AutoSizeItems { get; set; } = true;
		public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public bool ResizeItemsToFit { get; set; } = true;
		public ElementStyle TitleStyle { get; } = new ElementStyle();
		public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
		public bool ContainerControlProcessDialogKey { get; set; }
		public bool FadeEffect { get; set; }
		public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
		public eVerticalItemsAlignment VerticalItemAlignment { get; set; }
		public eBarImageSize ImageSize { get; set; }
		public ImageList Images { get; set; }
		public ImageList ImagesLarge { get; set; }
		public ImageList ImagesMedium { get; set; }
		public int ItemSpacing { get; set; }
		public eOrientation LayoutOrientation { get; set; }
		public eDotNetBarStyle Style { get; set; }

		public bool TitleVisible
		{
			get { return m_Title.Visible; }
			set { m_Title.Visible = value; }
		}

		public void BeginInit() { }
		public void EndInit() { }
		public void RecalcLayout() { PerformLayout(); }
		/// <summary>
		/// Empty body: there is no cached size to reset, because GetAutoSizeWidth measures the
		/// buttons again on every call.
		/// </summary>
		public void ResetCachedContentSize() { }

		/// <summary>Width that shows every item in one row.</summary>
		public int GetAutoSizeWidth()
		{
			int width = 8;
			foreach (Control control in m_Strip.Controls)
				if (control.Visible)
					width += control.PreferredSize.Width + control.Margin.Horizontal;
			return Math.Max(width, TextRenderer.MeasureText(Text ?? "", Font).Width + 8);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			m_Title.Text = Markup.Plain(Text);
		}
	}

	/// <summary>Panel whose ribbon bars become a tab of a ribbon while merged.</summary>
	public class RibbonBarMergeContainer : RibbonPanel
	{
		Control m_HomeParent;

		public RibbonBarMergeContainer() { Visible = false; }

		public string RibbonTabText { get; set; }
		public string RibbonTabKeyTips { get; set; }
		public bool IsMerged { get; private set; }


		/// <summary>Adds a tab for this panel to the ribbon, under a name that no other item of the ribbon has.</summary>
		public void MergeRibbonBars(RibbonControl ribbon)
		{
			if (ribbon == null || IsMerged)
				return;
			m_HomeParent = Parent;
			string name = Name + "Tab";
			for (int i = 2; ribbon.Items.Contains(name); i++)
				name = Name + "Tab" + i;
			RibbonTabItem = new RibbonTabItem { Name = name, Text = RibbonTabText ?? Text ?? "", KeyTips = RibbonTabKeyTips };
			RibbonTabItem.Panel = this;
			ribbon.Controls.Add(this);
			ribbon.Items.Add(RibbonTabItem);
			IsMerged = true;
		}

		/// <summary>Removes the tab again and gives the panel back to its first parent.</summary>
		public void RemoveMergedRibbonBars(RibbonControl ribbon)
		{
			if (!IsMerged)
				return;
			if (ribbon != null)
			{
				ribbon.Items.Remove(RibbonTabItem);
				ribbon.Controls.Remove(this);
			}
			Visible = false;
			if (m_HomeParent != null && !m_HomeParent.IsDisposed)
				m_HomeParent.Controls.Add(this);
			RibbonTabItem = null;
			IsMerged = false;
		}
	}

	/// <summary>Button of the ribbon that opens the file menu (its sub items) or the backstage tab control.</summary>
	public class ApplicationButton : ButtonItem
	{
		SuperTabControl m_Backstage;
		Form m_BackstageForm;

		public ApplicationButton() { }
		public ApplicationButton(string name) : base(name) { }

		public SuperTabControl BackstageTab
		{
			get { return m_Backstage; }
			set
			{
				m_Backstage = value;
				if (value != null)
				{
					value.TabStrip.ApplicationButton = this;
					value.Visible = false;
				}
			}
		}


		public override bool Expanded
		{
			get { return m_Backstage != null ? m_BackstageForm != null && m_BackstageForm.Visible : base.Expanded; }
			set
			{
				if (m_Backstage == null)
				{
					base.Expanded = value;
					return;
				}
				if (value == Expanded)
					return;
				if (value)
					OpenBackstage();
				else
					ClosePopup();
			}
		}

		/// <summary>Shows the backstage tab control in a window of its own (the file menu).</summary>
		void OpenBackstage()
		{
			if (!RaisePopupOpen())
				return;
			Control home = m_Backstage.Parent;
			// The backstage opens as a separate 700 by 500 owned window, while DotNetBar shows it
			// over the ribbon form's own client area.
			m_BackstageForm = new Form { Text = Markup.Plain(Text), Size = new Size(700, 500), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false };
			m_BackstageForm.Controls.Add(m_Backstage);
			m_Backstage.Dock = DockStyle.Fill;
			m_Backstage.Visible = true;
			m_BackstageForm.FormClosed += (s, e) =>
			{
				m_BackstageForm.Controls.Remove(m_Backstage);
				m_Backstage.Visible = false;
				if (home != null && !home.IsDisposed)
					home.Controls.Add(m_Backstage);
				m_BackstageForm = null;
				RaisePopupClosed();
			};
			// Escape closes it, as a second click on the button does.
			Form form = m_BackstageForm;
			form.KeyPreview = true;
			form.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) form.Close(); };
			m_BackstageForm.Show(home?.FindForm());
		}

		public new void ClosePopup()
		{
			if (m_BackstageForm != null)
				m_BackstageForm.Close();
			base.ClosePopup();
		}

		internal override void OnViewClick(Control view)
		{
			if (m_Backstage != null && Enabled)
			{
				RaiseClick(eEventSource.Mouse);
				if (Expanded)
					ClosePopup();
				else
					OpenBackstage();
				return;
			}
			base.OnViewClick(view);
		}
	}

	/// <summary>Round start button of the ribbon: opens its sub items.</summary>
	public class Office2007StartButton : ApplicationButton
	{
		public Office2007StartButton() { }
	}
}
