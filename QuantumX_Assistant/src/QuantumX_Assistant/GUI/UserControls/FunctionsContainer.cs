/*
 * Lists the function signals (math, peak or limit switch) of the active modules in a grid, and
 * lets a user edit them, dock a sources tree elsewhere and merge a ribbon tab into a host ribbon.
 * BuildActiveSignalList stores the module uuids and clears the sheet. It then has the list tree
 * feed each signal to SetSignalInGrid, which keeps only signals of the kind on the selected tab.
 * Changing the tab or closing an edit dialog reruns that build with the stored uuids. The
 * measuring thread's single-shot event later fills the reading column by each row's value index.
 * The sources panel remembers its home parent in its Tag, so docking it away and back can be
 * detected and undone.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;



namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls {

	/// <summary>
	/// The functions tab (math, peak and limit switch functions of the modules), built like the
	/// outputs tab: a grid of the function signals of the checked modules, a tab strip choosing the
	/// function kind and a sources tree docked into the main form. frmMain creates it only when
	/// FUNCTIONS_VISIBLE is defined.
	/// </summary>
	public partial class FunctionsContainer : UserControl {

		// nested types:

		public delegate void VoidDelegate();

		/// <summary>
		/// Each tab item's Tag holds one of these values, and SelectedTab casts it back, so every
		/// tab added to the strip needs such a Tag.
		/// </summary>
		public enum eFunctionsTabs { Math, Peak, LimitSwitch }

		/// <summary>
		/// Column indexes of the sheet; ColCount is not a column but the count (4) passed to
		/// InitSheetView.
		/// </summary>
		private enum eFunctionsGridCol { Path = 0, Name, Function, Reading, ColCount }



		// fields:

		private readonly frmMain m_frmMain;
		/// <summary>
		/// Used for capability checks, list and tree building, and by the edit dialogs.
		/// </summary>
		private readonly XDevices m_XDevices;

		private RibbonControl m_RibbonControl;
		private RibbonTabItem m_RibbonTabItem;
		/// <summary>
		/// Carries the ribbon bars that InjectRibbonTab merges into the host ribbon and
		/// RejectRibbonTab removes again.
		/// </summary>
		private readonly RibbonBarMergeContainer ribbonBarMergeContainer1;

		private readonly FpSpread m_Grid;
		private readonly TabStrip tabStripFunctions;
		private readonly TabItem tabiMath;
		private readonly TabItem tabiPeak;
		private readonly TabItem tabiLimitSwitch;
		private readonly Panel pnlSources;
		private readonly SELDAVIKCheckedAdvTreeList SourcesTreeView;

		private AccessRights m_AccessRights;
		private Func<bool> m_IsThreadPausedFunc;
		private VoidDelegate m_PauseThreadFunc;
		private VoidDelegate m_ResumeThreadFunc;
		private SELDAVIKCheckedAdvTreeSystem m_SystemTreeView;
		private ImageList m_imglRowStatus;
		private ImageList m_ImglSystem;
		/// <summary>
		/// Kept so RefreshGrid can rebuild the same module set; it starts empty and never becomes
		/// null.
		/// </summary>
		private ICollection<ulong> m_ActiveUuids = new List<ulong>();



		// properties:

		public AccessRights AccessRights {
			get => m_AccessRights;
			set => m_AccessRights = value;
		}

		public Func<bool> IsThreadPausedFunc {
			get => m_IsThreadPausedFunc;
			set => m_IsThreadPausedFunc = value;
		}

		public VoidDelegate PauseThreadFunc {
			get => m_PauseThreadFunc;
			set => m_PauseThreadFunc = value;
		}

		public VoidDelegate ResumeThreadFunc {
			get => m_ResumeThreadFunc;
			set => m_ResumeThreadFunc = value;
		}

		public SELDAVIKCheckedAdvTreeSystem SystemTreeView {
			get => m_SystemTreeView;
			set => m_SystemTreeView = value;
		}

		public ImageList ImageListRowStatus {
			get => m_imglRowStatus;
			set => m_imglRowStatus = value;
		}

		public ImageList ImageListSystem {
			get => m_ImglSystem;
			set => m_ImglSystem = value;
		}

		internal FpSpread Grid => m_Grid;

		internal eFunctionsTabs SelectedTab => (eFunctionsTabs) tabStripFunctions.SelectedTab.Tag;



		// constructors:

		public FunctionsContainer(frmMain theMainForm, XDevices xDevices) {
			m_frmMain = theMainForm;
			m_XDevices = xDevices;

			ribbonBarMergeContainer1 = new RibbonBarMergeContainer { RibbonTabText = "Functions" };
			tabStripFunctions = new TabStrip { Dock = DockStyle.Top, Height = 26 };
			tabiMath = new TabItem { Text = "Math", Tag = eFunctionsTabs.Math };
			tabiPeak = new TabItem { Text = "Peak", Tag = eFunctionsTabs.Peak };
			tabiLimitSwitch = new TabItem { Text = "Limit switch", Tag = eFunctionsTabs.LimitSwitch };
			tabStripFunctions.Tabs.Add(tabiMath);
			tabStripFunctions.Tabs.Add(tabiPeak);
			tabStripFunctions.Tabs.Add(tabiLimitSwitch);
			tabStripFunctions.SelectedTab = tabiMath;
			// Rebuilding is needed because SetSignalInGrid filters by the selected tab while rows
			// are added, not afterwards.
			tabStripFunctions.SelectedTabChanged += (sender, e) => RefreshGrid();

			// The sources panel keeps its home parent in Tag, as the outputs tab's does.
			SourcesTreeView = new SELDAVIKCheckedAdvTreeList { Dock = DockStyle.Fill };
			pnlSources = new Panel { Dock = DockStyle.Left, Visible = false };
			pnlSources.Controls.Add(SourcesTreeView);
			Controls.Add(pnlSources);
			// The Tag is read after Controls.Add, so it holds this control; the inject and reject
			// methods compare Parent with it to tell whether the panel is docked away.
			pnlSources.Tag = pnlSources.Parent;

			m_Grid = CUtil.CreateGrid("m_Grid", this, grid => grid.Dock = DockStyle.Fill, grid => grid.CellDoubleClick += m_Grid_CellDoubleClick);
			// The sheet gets ColCount columns and one column-header row, and InitSheetView sets
			// them up.
			CUtil.InitSheetView(m_Grid.ActiveSheet, SELDAVIKHeaderRenderer.Default, (int) eFunctionsGridCol.ColCount, 1, InitSheetView);
			Controls.Add(tabStripFunctions);

			SetColors(GlobalManager.Renderer as Office2007Renderer);

			// The control puts itself into the main form and fills it, taking the form's back
			// colour.
			Parent = m_frmMain;
			Dock = DockStyle.Fill;
			BackColor = m_frmMain.BackColor;
		}



		// implementation:

		/// <summary>
		/// A double-click on a row edits its function: a peak function in the peak-modes editor, any other in the
		/// function editor.
		/// </summary>
		private void m_Grid_CellDoubleClick(object sender, CellClickEventArgs e) {
			// Header clicks have no data row, and a row whose Tag is no SignalData gives nothing
			// to edit, so both are ignored.
			SignalData signalData = e.ColumnHeader || e.RowHeader ? null : m_Grid.ActiveSheet.Rows[e.Row].Tag as SignalData;
			if (signalData == null)
				return;
			// The peak tab gets the peak-modes editor and every other tab gets the function
			// editor; the using block disposes the dialog once its modal run ends.
			using (Form dialog = SelectedTab == eFunctionsTabs.Peak
				? new frmDialogEditPeakModes(m_XDevices) { SignalData = signalData, SystemTreeView = SystemTreeView }
				: (Form) new frmDialogEditFunction(m_XDevices, signalData) { SystemTreeView = SystemTreeView })
				dialog.ShowDialog(m_frmMain);
			// The rebuild shows whatever the dialog changed, and a signal that no longer matches
			// the selected kind drops out of the list.
			RefreshGrid();
		}

		private void InitSheetView(SheetView sheetView) {
			// Only Name is left editable, and even that can be locked by SetColumnLocking; Path is
			// 140 pixels wide, the others 150.
			foreach(eFunctionsGridCol col in new[] { eFunctionsGridCol.Path, eFunctionsGridCol.Name, eFunctionsGridCol.Function, eFunctionsGridCol.Reading }) {
				sheetView.ColumnHeader.Cells[0, (int) col].Value = col.ToString();
				sheetView.Columns[(int) col].CellType = new TextCellType { ReadOnly = col != eFunctionsGridCol.Name };
				sheetView.Columns[(int) col].Width = col == eFunctionsGridCol.Path ? 140 : 150;
			}
			// The sheet starts empty, and SetSignalInGrid appends rows later.
			sheetView.RowCount = 0;
		}

		private bool IsFunctionOfSelectedTab(SignalData signalData) {
			switch(SelectedTab) {
				case eFunctionsTabs.Peak: return signalData.IsPeakChannel;
				case eFunctionsTabs.LimitSwitch: return signalData.IsLimitSwitchChannel;
				// Math is the fallback, so any tab value other than Peak or LimitSwitch filters
				// for math channels.
				default: return signalData.IsMathChannel;
			}
		}

		/// <summary>
		/// Appends the signal when it is a function of the selected kind; the row number the list
		/// builder passes counts every signal, so the sheet's own row count is used instead.
		/// </summary>
		internal void SetSignalInGrid(int rowNo, SignalData signalData) {
			if(signalData == null || !IsFunctionOfSelectedTab(signalData)) { return; }
			SheetView sheetView = m_Grid.ActiveSheet;
			// For example, with two rows already shown, the next matching signal goes to row 2
			// even if the builder passes rowNo 17.
			int row = sheetView.RowCount;
			sheetView.RowCount = row + 1;
			sheetView.Rows[row].Tag = signalData;
			sheetView.Cells[row, (int) eFunctionsGridCol.Path].Text = signalData.SignalPath;
			sheetView.Cells[row, (int) eFunctionsGridCol.Name].Text = signalData.SignalName;
			// The Function column shows the tab's kind name, so it is the same for every row of
			// one list.
			sheetView.Cells[row, (int) eFunctionsGridCol.Function].Text = SelectedTab.ToString();
		}

		public RibbonTabItem InjectRibbonTab(RibbonControl ribbon) {
			if(ribbon == null) { return null; }
			m_RibbonControl = ribbon;
			ribbonBarMergeContainer1.MergeRibbonBars(ribbon);
			m_RibbonTabItem = ribbonBarMergeContainer1.RibbonTabItem;
			// The merged tab starts unchecked, and EnableButtons then hides the function tabs no
			// checked module can compute.
			m_RibbonTabItem.Checked = false;
			EnableButtons();
			return m_RibbonTabItem;
		}

		public void RejectRibbonTab(RibbonControl ribbon) {
			if(ribbon == null) { return; }
			m_RibbonControl = null;
			m_RibbonTabItem = null;
			ribbonBarMergeContainer1.RemoveMergedRibbonBars(ribbon);
		}

		public void InjectFunctionsTreeView(PanelDockContainer pnlDC, DockContainerItem dci) {
			// The panel only moves while it is still under its home parent, so a second call does
			// nothing.
			if(pnlSources.Parent != (pnlSources.Tag as Control)) { return; } // already injected
			pnlDC.Controls.Add(pnlSources);
			pnlSources.Dock = DockStyle.Fill;
			// The dock item's old caption is saved in its Tag so RejectFunctionsTreeView can
			// restore it.
			dci.Tag = dci.Text;
			dci.Text = ctlOutputsContainer_Resources.Sources;
			pnlSources.Visible = true;
		}

		public void RejectFunctionsTreeView(PanelDockContainer pnlDC, DockContainerItem dci) {
			if(pnlSources.Parent == (pnlSources.Tag as Control)) { return; } // nothing injected
			pnlDC.Controls.Remove(pnlSources);
			// The panel goes back under its home parent, docked left and hidden, as it was after
			// construction.
			pnlSources.Parent = pnlSources.Tag as Control;
			pnlSources.Dock = DockStyle.Left;
			dci.Text = dci.Tag as string;
			pnlSources.Visible = false;
		}

		public void SetColors(Office2007Renderer renderer) {
			CUtil.SetGridColor(m_Grid, renderer);
		}

		public void SaveSettings() {
			// The functions grid keeps no settings of its own; the column widths are fixed.
		}

		public void ShowContainer(NodeCollection systemTreeViewNodes, bool isClosing) {
			// While closing, no tree is rebuilt and the control is not brought forward.
			if(isClosing) { return; }
			BuildSourceTopology(systemTreeViewNodes);
			if(!Visible) { Visible = true; }
			BringToFront();
			// The ribbon panel is raised only after InjectRibbonTab has set the tab item.
			if(m_RibbonTabItem != null) { m_RibbonTabItem.Panel.BringToFront(); }
		}

		public void BuildSourceTopology(NodeCollection systemTreeViewNodes) {
			AdvTree tree = SourcesTreeView;
			// BeginUpdate and EndUpdate wrap the rebuild and expand, so they are done as one
			// batch.
			tree.BeginUpdate();
			m_XDevices.ListTree.BuildSourceSignalsTopologyTree(systemTreeViewNodes, tree.Nodes, 0,
				null, SignalHelper.eConnectorOffInputType.OtherNonOff, null);
			ListTreeHelper.SetSignalDataCheckboxVisibility(tree.Nodes, false);
			tree.ExpandAll();
			tree.EndUpdate();
		}

		public void ClearGrid() {
			SheetView sheetView = m_Grid.ActiveSheet;
			// An empty sheet returns early and skips the grid refresh.
			if(sheetView.RowCount == 0) { return; } // nothing to do
			sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
			sheetView.RowCount = 0;
			m_Grid.Refresh();
		}

		public void BuildActiveSignalList(ICollection<ulong> uuids) {
			// A null argument becomes an empty list, so later refreshes always pass a collection.
			m_ActiveUuids = uuids ?? new List<ulong>();
			m_Grid.SuspendLayout();
			ClearGrid();
			m_XDevices.ListTree.BuildActiveSignalList(m_ActiveUuids, SetSignalInGrid);
			m_Grid.ResumeLayout();
			// Locking is applied again after every rebuild, so a change of access rights takes
			// effect on the next refresh.
			SetColumnLocking();
		}

		internal void RefreshGrid() {
			BuildActiveSignalList(m_ActiveUuids);
		}

		internal void SetColumnLocking() {
			// Without an AccessRights object the Name column is locked, the same as without
			// EditModule rights.
			m_Grid.ActiveSheet.Columns[(int) eFunctionsGridCol.Name].Locked = m_AccessRights == null || !m_AccessRights.EditModule;
		}

		internal void EnableButtons() {
			// A function kind's tab is offered only while a checked module can compute it.
			bool isMath = false, isPeak = false, isLimitSwitch = false;
			if(m_SystemTreeView != null) {
				foreach(Node node in m_SystemTreeView.CheckedNodes) {
					// Nodes with no Tag or with the Tag text "0" are skipped.
					if(node.Tag == null || node.Tag.ToString() == "0") { continue; }
					// The flags are OR-ed, so one capable checked module is enough to show a tab;
					// with no system tree or no checked nodes all three tabs are hidden.
					isMath |= m_XDevices.Device.IsMathCapable(node, false);
					isPeak |= m_XDevices.Device.IsPeakCapable(node, false);
					isLimitSwitch |= m_XDevices.Device.IsLimitSwitchCapable(node, false);
				}
			}
			tabiMath.Visible = isMath;
			tabiPeak.Visible = isPeak;
			tabiLimitSwitch.Visible = isLimitSwitch;
		}

		/// <summary>
		/// Check the current page of the function tab control.
		/// </summary>
		/// <returns>False if current page has to change.</returns>
		internal bool SelectedTabOK(bool isMathAvailable, bool isPeakAvailable, bool isLimitSwitchAvailable) {
			// The result is true only when the selected tab is one marked available; for example,
			// Peak selected with isPeakAvailable false gives false even when math is available.
			return (isMathAvailable && tabStripFunctions.SelectedTab == tabiMath)
				|| (isPeakAvailable && tabStripFunctions.SelectedTab == tabiPeak)
				|| (isLimitSwitchAvailable && tabStripFunctions.SelectedTab == tabiLimitSwitch);
		}

		internal void SelectMathTab() { tabStripFunctions.SelectedTab = tabiMath; }

		internal void SelectPeakTab() { tabStripFunctions.SelectedTab = tabiPeak; }

		internal void SelectLimitSwitchTab() { tabStripFunctions.SelectedTab = tabiLimitSwitch; }

		public void JumpToSignal(SignalData signalData) {
			if(signalData == null) { return; }
			// The tab is switched to the signal's own kind only when it differs; a signal of none
			// of the three kinds leaves the tab as it is.
			if(!IsFunctionOfSelectedTab(signalData)) {
				if(signalData.IsMathChannel) { SelectMathTab(); }
				else if(signalData.IsPeakChannel) { SelectPeakTab(); }
				else if(signalData.IsLimitSwitchChannel) { SelectLimitSwitchTab(); }
			}
			// The row is looked up by its Tag on the current sheet, and when no row carries this
			// signal no cell is activated.
			Row row = m_Grid.ActiveSheet.GetRowFromTag(null, signalData);
			if(row != null) { m_Grid.ActiveSheet.SetActiveCell(row.Index, (int) eFunctionsGridCol.Name); }
		}

		/// <summary>
		/// Shows each function signal's single-shot reading (the value at its value index) in the
		/// reading column.
		/// </summary>
		public void m_MeasuringThread_GetSingleshotValues(object sender, CMeasuringThreadWorker.GetSingleshotValuesEventArgs e) {
			SheetView sheetView = m_Grid.ActiveSheet;
			for(int row = 0; row < sheetView.RowCount; row++) {
				var signalData = sheetView.Rows[row].Tag as SignalData;
				// A row without SignalData gets index -1, so its reading is cleared.
				int valueIndex = signalData?.ValueIndex ?? -1;
				// For example, ValueIndex 3 with eight values shows the fourth value plus the
				// output unit, while only three values, or none, leave the cell empty.
				sheetView.Cells[row, (int) eFunctionsGridCol.Reading].Text =
					e.Values != null && valueIndex >= 0 && valueIndex < e.Values.Length
						? e.Values[valueIndex].ToString() + " " + signalData.OutputUnit
						: string.Empty;
			}
		}
	}
}
