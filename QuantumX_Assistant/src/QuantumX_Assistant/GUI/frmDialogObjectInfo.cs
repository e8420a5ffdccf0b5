/*
 * Shows an object in a property grid that looks editable but puts back every change, with two
 * buttons placed in the grid's top 25-pixel band to expand or collapse all items. The constructor
 * selects the object. On Load the grid takes the renderer's colors, the buttons are sized to their
 * text and positioned from the grid's bounds, and the tree is expanded unless the buttons were
 * hidden. Object returns whatever the grid has selected at the time it is read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.Modules;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
	public class frmDialogObjectInfo : frmDialogTemplate
	{
		private readonly XDevices m_XDevices;

		private IContainer components;

		private Panel panel2;

		private PropertyGrid propertyGrid1;

		private ButtonX btnCollapseAll;

		private ButtonX btnExpandAll;

		/// <summary>
		/// Only btnExpandAll is read back; the setter keeps both buttons in step.
		/// </summary>
		public bool HideExpandCollapseAll
		{
			get
			{
				return !((Control)btnExpandAll).Visible;
			}
			set
			{
				((Control)btnExpandAll).Visible = !value;
				((Control)btnCollapseAll).Visible = !value;
			}
		}

		/// <summary>
		/// Reads the grid's current SelectedObject each time it is called.
		/// </summary>
		public object Object => propertyGrid1.SelectedObject;

		public frmDialogObjectInfo(XDevices xDevices, object obj)
		{
			InitializeComponent();
			m_XDevices = xDevices;
			// The object is selected before Load, so the grid already holds its items when Load
			// expands them.
			propertyGrid1.SelectedObject = obj;
		}

		private void frmDialogObjectInfo_Load(object sender, EventArgs e)
		{
			((Control)this).SuspendLayout();
			// The 'as' cast yields null when the global renderer is another type, and that value
			// is passed on as is.
			Office2007Renderer office2007Renderer = GlobalManager.Renderer as Office2007Renderer;
			CUtil.SetPropertyGridColors(propertyGrid1, office2007Renderer);
			((Control)btnExpandAll).BackColor = ((Control)propertyGrid1).BackColor;
			((Control)btnCollapseAll).BackColor = ((Control)propertyGrid1).BackColor;
			((Control)panel2).BringToFront();
			// Sizes must be final before the positioning below uses Width and Height; e.g. a
			// 21-pixel-high button sits at grid Top + 2.
			CUtil.FitControlToText((Control)(object)btnExpandAll);
			CUtil.FitControlToText((Control)(object)btnCollapseAll);
			((Control)btnExpandAll).Top = ((Control)propertyGrid1).Top + (25 - ((Control)btnExpandAll).Height) / 2;
			((Control)btnExpandAll).Left = ((Control)propertyGrid1).Left + 81;
			((Control)btnCollapseAll).Top = ((Control)btnExpandAll).Top;
			((Control)btnCollapseAll).Left = ((Control)btnExpandAll).Left + ((Control)btnExpandAll).Width + 8;
			((Control)propertyGrid1).Focus();
			((Control)this).ResumeLayout();
			// Runs after layout so the tree opens fully expanded; when HideExpandCollapseAll was
			// set before loading, the grid stays collapsed.
			if (((Control)btnExpandAll).Visible)
			{
				((PopupItemControl)btnExpandAll).PerformClick();
			}
		}

		/// <summary>
		/// Undoes every edit by writing the old value back, so the grid acts read-only while still
		/// allowing selection.
		/// </summary>
		private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			object obj = e.ChangedItem.Parent.Value;
			// Top-level items have no parent value; then the selected object itself owns the
			// property.
			if (obj == null)
			{
				obj = ((PropertyGrid)s).SelectedObject;
			}
			// Writing OldValue through the descriptor runs the property's setter again; Refresh
			// then redraws the grid so the restored value shows.
			e.ChangedItem.PropertyDescriptor.SetValue(obj, e.OldValue);
			((Control)propertyGrid1).Refresh();
		}

		private void btnExpandAll_Click(object sender, EventArgs e)
		{
			// The wait cursor covers ExpandAllGridItems, which walks the whole object tree.
			// Collapsing sets no wait cursor.
			Cursor.Current = Cursors.WaitCursor;
			propertyGrid1.ExpandAllGridItems();
			((Control)propertyGrid1).Focus();
			Cursor.Current = Cursors.Default;
		}

		private void btnCollapseAll_Click(object sender, EventArgs e)
		{
			propertyGrid1.CollapseAllGridItems();
			((Control)propertyGrid1).Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls, applies the localized layout and texts from resources, wires the
		/// events and sets OkButtonOnly. The SetChildIndex calls leave panel2 at the front, then
		/// bottomDockSite, then panel1.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmDialogObjectInfo));
			panel2 = new Panel();
			btnCollapseAll = new ButtonX();
			btnExpandAll = new ButtonX();
			propertyGrid1 = new PropertyGrid();
			((Control)panel2).SuspendLayout();
			((Control)this).SuspendLayout();
			componentResourceManager.ApplyResources(bottomDockSite, "bottomDockSite");
			componentResourceManager.ApplyResources(panel1, "panel1");
			((Control)panel2).BackColor = Color.Transparent;
			((Control)panel2).Controls.Add((Control)(object)btnCollapseAll);
			((Control)panel2).Controls.Add((Control)(object)btnExpandAll);
			((Control)panel2).Controls.Add((Control)propertyGrid1);
			componentResourceManager.ApplyResources(panel2, "panel2");
			((Control)panel2).Name = "panel2";
			((Control)btnCollapseAll).AccessibleRole = AccessibleRole.PushButton;
			btnCollapseAll.ColorTable = eButtonColor.BlueWithBackground;
			componentResourceManager.ApplyResources(btnCollapseAll, "btnCollapseAll");
			((Control)btnCollapseAll).Name = "btnCollapseAll";
			((Control)btnCollapseAll).Click += new EventHandler(btnCollapseAll_Click);
			((Control)btnExpandAll).AccessibleRole = AccessibleRole.PushButton;
			btnExpandAll.ColorTable = eButtonColor.BlueWithBackground;
			componentResourceManager.ApplyResources(btnExpandAll, "btnExpandAll");
			((Control)btnExpandAll).Name = "btnExpandAll";
			((Control)btnExpandAll).Click += new EventHandler(btnExpandAll_Click);
			componentResourceManager.ApplyResources(propertyGrid1, "propertyGrid1");
			propertyGrid1.Name = "propertyGrid1";
			propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid1_PropertyValueChanged);
			componentResourceManager.ApplyResources(this, "$this");
			((Control)this).Controls.Add((Control)(object)panel2);
			((Control)this).Name = "frmDialogObjectInfo";
			OkButtonOnly = true;
			((Form)this).Load += new EventHandler(frmDialogObjectInfo_Load);
			((Control)this).Controls.SetChildIndex((Control)(object)panel1, 0);
			((Control)this).Controls.SetChildIndex((Control)(object)bottomDockSite, 0);
			((Control)this).Controls.SetChildIndex((Control)(object)panel2, 0);
			((Control)panel2).ResumeLayout(false);
			((Control)this).ResumeLayout(false);
		}
	}
}
