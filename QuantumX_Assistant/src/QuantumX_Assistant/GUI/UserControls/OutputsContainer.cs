/*
 * Provides the outputs page of the main form: a grid of output signals with tabs for analog, CAN,
 * EtherCAT, Profinet and XCP-on-Ethernet, a sources tree beside it, and ribbon and context-menu
 * buttons that act on the selected rows. The constructor builds the grid through CUtil with this
 * class's setup delegates, lays out the tree header controls, wires the tree events and restores
 * check states from the user settings. Click handlers first return early when
 * CUtil.IsOneParentDisabled reports the sender's parent chain as disabled, then pause the worker
 * thread and change signals through the shared XDevices instance. After the changes they close any
 * pending multiple-settings batch, rebuild the value and active-signal lists, restore the
 * selection and call EndAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using FarPoint.Win.Spread;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Controls;

using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.AddinLibrary.Core.Utility;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;

#pragma warning disable CA1305



namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls {

	public partial class OutputsContainer : UserControl {

		// nested types:




		// constants

		private const int cAll = -1;

		private const int MEMORY_MAP_INCREMENT = 4;



		// fields:

		private frmMain m_frmMain;

		/// <summary>
		/// The ribbon, backstage and ribbon tab fields are null-checked in Tab_CheckedChanged, so
		/// that handler treats a null backstage as collapsed and a null tab as unchecked.
		/// </summary>
		private RibbonControl m_RibbonControl;
		private ApplicationButton m_BackStage;
		private RibbonTabItem m_RibbonTabItem;

		/// <summary>
		/// Assigned once in the constructor; every channel, signal and batch change made by the
		/// handlers in this class goes through this instance.
		/// </summary>
		private readonly XDevices m_XDevices;

		/// <summary>
		/// Created by CUtil.CreateGrid in the constructor; handlers always work on its ActiveSheet,
		/// whose row Tags carry the SignalData of each row.
		/// </summary>
		private FpSpread m_Grid;
		private FarPoint.Win.LineBorder m_GridModuleSeparatorBorder;
		private Color m_GridBackColorAOut;
		private Color m_GridBackColorCan;
		private Color m_GridBackColorEtherCat;
		private Color m_GridBackColorProfinet;
		private Color m_GridBackColorXcp;
		private Color m_AlternatingGridBackColor;

		private Font m_GridFontBold;

		private bool m_HideInactiveMessages;

		/// <summary>
		/// Holds the clone made by the copy handler; a null value makes the paste handler disable
		/// both paste buttons.
		/// </summary>
		private object m_SignalClipboard;
		/// <summary>
		/// Consulted by the IsSourcesMultiSelect setter, which ignores any change while EtherCAT
		/// auto mode is set or the selection holds a row with an ECU in use.
		/// </summary>
		private tSelectionStates m_SelectionStates;

		private AccessRights m_AccessRights;
		/// <summary>
		/// The thread delegates are stored as given, with no null check in their property
		/// accessors.
		/// </summary>
		private Func<bool> m_IsThreadPausedFunc;
		private VoidDelegate m_PauseThreadFunc;
		private VoidDelegate m_ResumeThreadFunc;

		private SELDAVIKCheckedAdvTreeSystem m_SystemTreeView;

		private ImageList m_imglRowStatus;
		private ImageList m_ImglSystem;

		private System.ComponentModel.IContainer components;
		private RibbonBar barOutChannel;
		private ImageList imglToolBar;
		private SuperTooltip superTooltip1;
		private SuperTooltip superTooltip2;
		private SuperTooltip superTooltip3;
		private ButtonItem biOutChannelInfo;
		private RibbonBar barOutConnector;
		private ButtonItem biOutConnectorInfo;
		private RibbonBar barOutSource;
		private ButtonItem biOutSourceInfo;
		private ButtonItem biOutSourceEdit;
		private ButtonItem biOutChannelEdit;
		private ButtonItem biOutConnectorType;
		private ButtonItem biOutConnectorTypeOff;
		private ButtonItem biOutConnectorTypeAOut;
		private ButtonItem biOutConnectorTypeCAN;
		private ContextMenuBar contextMenuBar1;
		private ButtonItem bixSourcesContext;
		private ButtonItem bixAssignSource;
		private ButtonItem bixPathContext;
		private ButtonItem bixConnectorBlinkLed;
		private ButtonItem bixConnectorTypeContext;
		private ButtonItem bixConnectorTypeOff;
		private ButtonItem bixConnectorTypeAOut;
		private ButtonItem bixConnectorTypeCAN;
		private ButtonItem bixSettingsContext;
		private ButtonItem bixActivateSignal;
		private ButtonItem bixDeactivateSignal;
		private ButtonItem bixChannelInfo;
		private ButtonItem bixSourceContext;
		private ButtonItem bixChannelEdit;
		private ButtonItem bixCopySignal;
		private ButtonItem bixPasteSignal;
		private ButtonItem bixEditSignalGenerator;
		private RibbonBar barOutSignal;
		private ButtonItem biOutCopySignal;
		private ButtonItem biOutPasteSignal;
		private TabStrip tabStripOutputs;
		private TabItem tabiAOuts;
		private TabItem tabiCanOut;
		private ButtonItem biOutAssignSource;
		private ButtonItem biOutCanBus;
		private ButtonItem biOutCanBusSettings;
		private ButtonItem biOutSendAllCanMessages;
		private ButtonItem biOutResetCanController;
		private ButtonItem biOutConnectorOptions;
		private ButtonItem biOutHideDeactivated;
		private ButtonItem biOutSourceOptions;
		private ButtonItem biOutUseSourceName;
		private ButtonItem biOutAdaptScaling;
		private System.Windows.Forms.Panel pnlSources;
		private PanelEx pnlSourcesTitle;
		private CheckBoxX cbTreeShowIsoOnly;
		private ButtonX btnTreeCollapseAll;
		private ButtonX btnTreeExpandAll;
		private ButtonItem bixConnectorTypeEtherCAT;
		private ButtonItem biOutConnectorTypeEtherCAT;
		private TabItem tabiEtherCat;
		private ButtonItem biOutConnectorEtherCat;
		private ButtonItem biOutEtherCatSettings;
		private ButtonItem biOutExportVectorFile;
		private SaveFileDialog saveDBCFileDialog;
		private ButtonItem biOutAssignMessageIDs;
		private ButtonItem bixSourceRemove;
		private CheckBoxX cbTreeShowAllModules;
		private RibbonBarMergeContainer ribbonBarMergeContainer1;
		private ButtonItem bixSignalNameContext;
		private ButtonItem bixCopySignalName;
		private ButtonItem bixPasteSignalName;
		private ButtonItem bixSourcesMultiSelect;
		private SELDAVIKCheckedAdvTreeList SourcesTreeView;
		private NodeConnector nodeConnector1;
		private ElementStyle elementStyleNormal;
		private ElementStyle elementStyleSelected;
		private ElementStyle elementStyleNormalBold;
		private ElementStyle elementStyleSelectedBold;
		private DevComponents.AdvTree.ColumnHeader colName;
		private ButtonItem biOutHideInactiveSecondaryMessages;
		private TabItem tabiProfinet;
		private ButtonItem biOutConnectorProfinet;
		private ButtonItem biOutProfinetSettings;
		private ButtonItem bixConnectorTypeProfinet;
		private ButtonItem biOutConnectorTypeProfinet;
		private ButtonItem bixAssignSlotNumber;
		private ButtonItem bixAssignSubslotNumbers;
		private ButtonItem biOutExportGSDFile;
		private SaveFileDialog saveGSDFileDialog;
		private ButtonItem biOutConnectorXcpOnEthernet;
		private ButtonItem biOutExportA2LFile;
		private TabItem tabiXcpOnEthernet;
		private ButtonItem biOutAssignMemoryMapAddresses;
		private ButtonItem biOutXcpOnEthernetActivation;
		private ButtonItem bixOutAssignMemoryMapAddresses;
		private ButtonItem bixOutAssignMessageIDs;
		private SaveFileDialog saveA2LFileDialog;
		private ButtonItem biOutAssignAllSignals;
		private RibbonBar barCanBusLoad;
		private ItemContainer icCanBusLoad;
		private CheckBoxItem cbiCanBusLoadActiveOutputs;
		private ItemContainer icChart;
		private MicroChartItem mciCanBusLoad;
		private ButtonItem bixOutSetCanTransmissionType;
		private ButtonItem biOutSetCanTransmissionType;
		private ButtonItem bixOutChangeCanSignalSettings;
		private ButtonItem biOutChangeCanSignalSettings;

		/// <summary>
		/// Controls whether the "Off" connector type buttons are shown; the constructor copies it
		/// to both the ribbon and the context-menu button.
		/// </summary>
		private bool m_ShowTurnedOffConnectors = true;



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

		/// <summary>
		/// The getter just reads the menu check state. The setter always allows switching
		/// multi-select on, but switching it off only when the tree shows checkboxes and none is
		/// checked. For example, a value of false while one node is checked leaves the mode on.
		/// </summary>
		public bool IsSourcesMultiSelect {
			get => bixSourcesMultiSelect.Checked;
			set {
				if(m_SelectionStates.IsEtherCatAuto
				|| m_SelectionStates.HasRowInSelectionEcuInUse) { return; }
				SELDAVIKCheckedAdvTree tree = SourcesTreeView;
				if(value || (tree.HasCheckBoxes && !tree.HasCheckedNode)) { bixSourcesMultiSelect.Checked = value; }
			}
		}

		internal ImageList SourcesImageList {
			get => SourcesTreeView.ImageList;
			set => SourcesTreeView.ImageList = value;
		}

		internal FpSpread Grid => m_Grid;

		/// <summary>
		/// True when the CAN tab is the selected tab, whether or not it is enabled.
		/// </summary>
		internal bool IsCanTabEnabled => tabiCanOut.IsSelected;

		/// <summary>
		/// Relies on the eOutputsTabs Tags given to all five tab items in the constructor; a tab
		/// without such a Tag would make the unboxing cast throw.
		/// </summary>
		internal eOutputsTabs SelectedTab => (eOutputsTabs) tabStripOutputs.SelectedTab.Tag;



		// constructors:

		public OutputsContainer(frmMain theMainForm, XDevices xDevices) {
			// Must run first, because every following line uses controls created by the designer
			// code.
			InitializeComponent();

			m_frmMain = theMainForm;
			m_XDevices = xDevices;

			// The bold style copies the tree font, and the selected bold style shares that same
			// Font instance rather than making a second one.
			elementStyleNormalBold.Font = new Font(SourcesTreeView.Font, FontStyle.Bold);
			elementStyleSelectedBold.Font = elementStyleNormalBold.Font;

			foreach(Control ctl in ribbonBarMergeContainer1.Controls) {
				if(ctl is RibbonBar ribbonBar) { CUtil.SetMinimumSize(ribbonBar); }
			}

			// CUtil.CreateGrid receives the grid name, this control as parent, and two delegates
			// that apply the grid properties and hook up the grid events.
			m_Grid = CUtil.CreateGrid(
				// name and parent control
				"m_Grid",
				this,
				// set grid properties and grid events as delegates
				SetGridProperties, SetGridEvents
			);
			
			// InitSheetView is passed as a delegate so CUtil can finish the sheet setup after it
			// applies the header renderer.
			CUtil.InitSheetView(
				m_Grid.ActiveSheet,
				// row and column header renderers
				SELDAVIK.Modules.SELDAVIKHeaderRenderer.Default,
				7, 1,
				// more initial sheet property settings - delegate for lambda expression
				InitSheetView
			);

			// The 'as' cast gives SetColors null when the global renderer is not an
			// Office2007Renderer.
			SetColors(GlobalManager.Renderer as Office2007Renderer);

			biOutSourceInfo.Visible = false;
			biOutSourceEdit.Visible = false;

			barOutSignal.Visible = false;
			bixCopySignal.Visible = false;
			bixPasteSignal.Visible = false;

			// These Tags are what the SelectedTab property unboxes.
			tabiAOuts.Tag = eOutputsTabs.Analog;
			tabiCanOut.Tag = eOutputsTabs.CAN;
			tabiEtherCat.Tag = eOutputsTabs.EtherCAT;
			tabiProfinet.Tag = eOutputsTabs.Profinet;
			tabiXcpOnEthernet.Tag = eOutputsTabs.XcpOnEthernet;

			// Records the panel's parent at construction time in the panel's own Tag.
			pnlSources.Tag = pnlSources.Parent;
			
			CUtil.FitControlToText(btnTreeExpandAll);
			CUtil.FitControlToText(btnTreeCollapseAll);

			// Gives the two buttons plus their 8-pixel gap the same width as the wider checkbox.
			// Example: buttons of 60 and 70 give 138; with a 151-wide checkbox the extra 13 is
			// split as 6 to Expand and 7 to Collapse, so the total is exactly 151.
			int widthTreeLike = btnTreeExpandAll.Width + 8 + btnTreeCollapseAll.Width;
			int width = Math.Max(
				widthTreeLike,
				Math.Max(
					cbTreeShowIsoOnly.Width, cbTreeShowAllModules.Width
				)
			);
			if(widthTreeLike < width) {
				int extraWidth = width - widthTreeLike;
				btnTreeExpandAll.Width += extraWidth/2;
				btnTreeCollapseAll.Width += extraWidth - extraWidth/2;
			}
			// Collapse is anchored 4 pixels from the bottom-right of the title panel, and Expand
			// sits 8 pixels to its left. Both checkboxes start at Expand's left edge with the
			// shared width, so they line up over the button pair.
			btnTreeCollapseAll.Top = pnlSourcesTitle.Height - btnTreeCollapseAll.Height - 4;
			btnTreeCollapseAll.Left = pnlSourcesTitle.Width - (btnTreeCollapseAll.Width + 4);
			btnTreeExpandAll.Top = btnTreeCollapseAll.Top;
			btnTreeExpandAll.Left = btnTreeCollapseAll.Left - (btnTreeExpandAll.Width + 8);
			cbTreeShowIsoOnly.Left = btnTreeExpandAll.Left;
			cbTreeShowIsoOnly.Width = width;
			cbTreeShowAllModules.Left = btnTreeExpandAll.Left;
			cbTreeShowAllModules.Width = width;

			biOutConnectorTypeOff.Visible = m_ShowTurnedOffConnectors;
			bixConnectorTypeOff.Visible = biOutConnectorTypeOff.Visible;

			// Tree events are hooked here rather than in the designer; the handlers they point to
			// decide what node selection and checking do.
			SourcesTreeView.AfterNodeSelect += SourcesTreeView_AfterNodeSelect;
			SourcesTreeView.BeforeCheck += SourcesTreeView_BeforeCheck;
			SourcesTreeView.AfterCheck += SourcesTreeView_AfterCheck;
			SourcesTreeView.MouseClick += SourcesTreeView_MouseClick;

			SourcesTreeView.AllowDrop = true;
			SourcesTreeView.DoubleClickTogglesNode = true;
			SourcesTreeView.DragDropEnabled = true;

			// Restores the option buttons from the saved settings; the
			// hide-inactive-secondary-messages button keeps its setting but starts hidden.
			biOutUseSourceName.Checked = Properties.Settings.Default.UseSourceNameAsChanName;
			biOutAdaptScaling.Checked = Properties.Settings.Default.AdaptAOutScaling;
			biOutHideDeactivated.Checked = Properties.Settings.Default.HideDeactivatedOutChannels;
			biOutHideInactiveSecondaryMessages.Checked = Properties.Settings.Default.HideInactiveCanTransmitMessages;
			biOutHideInactiveSecondaryMessages.Visible = false;

			// Attaches the control to the main form, fills it and takes the form's background
			// colour.
			Parent = m_frmMain;
			Dock = DockStyle.Fill;
			BackColor = m_frmMain.BackColor;
		}



		// implementation:
		private void Tab_CheckedChanged(object sender, EventArgs e) {
			// Ignores tab changes while the backstage is open. On activation it refreshes the
			// ribbon panel, reloads the source-name option, relocks columns and refreshes the
			// grid. It then simulates a 1x1 selection change at the active cell so the
			// selection-dependent state is recomputed. On deactivation it stops the CAN bus load
			// polling and re-enables the buttons.
			if(m_BackStage != null && m_BackStage.Expanded) { return; }
			bool isChecked = m_RibbonTabItem != null && m_RibbonTabItem.Checked;

			if(isChecked) {
				m_RibbonTabItem.Panel.Refresh();
				m_RibbonTabItem.Panel.PerformLayout();
				biOutUseSourceName.Checked = Properties.Settings.Default.UseSourceNameAsChanName;
				SetColumnLocking();
				RefreshGrid(ulong.MaxValue);
				// A synthetic SheetSelectionModelEventArgs at the current active cell lets the
				// normal selection handler run without any real user selection.
				m_Grid_Model_Selection_Changed(
					null,
					new FarPoint.Win.Spread.Model.SheetSelectionModelEventArgs(m_Grid.ActiveSheet.ActiveRowIndex, m_Grid.ActiveSheet.ActiveColumnIndex, 1, 1)
				);
			}
			else {
				StopCanBusLoadPolling();
				EnableButtons();
			}

			if(m_frmMain != null) {
				// Saving the CAN database is enabled only while this ribbon tab is checked and the
				// CAN tab is both visible and selected; the quick-access copy follows the same
				// state.
				m_frmMain.biSaveCanDatabase.Enabled = isChecked && (tabiCanOut.Visible && tabiCanOut.IsSelected);
				m_frmMain.biqSaveCanDatabase.Enabled = m_frmMain.biSaveCanDatabase.Enabled;
			}
		}

		private void OutputsContainer_Load(object sender, EventArgs e) {
			// The micro chart is registered with the bus load helper on Load, and the
			// active-outputs option starts disabled.
			CanBusLoadHelper.RegisterMicroChart(mciCanBusLoad);
			cbiCanBusLoadActiveOutputs.Enabled = false;
		}

		private void OutputsContainer_HelpRequested(object sender, HelpEventArgs hlpevent) {
			// process basic help requests:
			string aHref = string.Empty;
			string hCode = string.Empty;

			if(superTooltip1.IsTooltipVisible
				&& superTooltip1.SuperTooltipControl != null
			) {
				// Splitting the footer on double quotes takes the 2nd and 4th pieces as link and
				// code. For example, a"b"c"d"e gives "b" and "d". Fewer than three quote marks
				// leaves both strings empty, and empty strings are also forwarded when no tooltip
				// is visible.
				string[] words = superTooltip1.SuperTooltipControl.FooterText.Split('"');
				if(words.Length > 3) { aHref = words[1]; hCode = words[3]; }
			}

			superTooltip1_MarkupLinkClick(sender, new MarkupLinkClickEventArgs(aHref, hCode));
		}

		private void superTooltip1_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e) {
		}

		private void superTooltip1_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e) {
			if(m_frmMain != null) { m_frmMain.superTooltip1_MarkupLinkClick(sender, e); }
		}

		private void superTooltip_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e) {
			// Clears the body image of every tooltip this handler is attached to, just before
			// display.
			e.TooltipInfo.BodyImage = null;
		}

		private void biOutSourceInfo_Click(object sender, EventArgs e) {
			// The same parent-disabled guard starts every click handler, because a click can
			// arrive from a button whose container is disabled.
			if(CUtil.IsOneParentDisabled(sender)) { return; }
			ShowSourceInfo();
		}

		private void biOutSourceEdit_Click(object sender, EventArgs e) {
			if(CUtil.IsOneParentDisabled(sender)) { return; }
			EditSource();
		}

		private void biOutAssignSource_Click(object sender, EventArgs e) {
			if(CUtil.IsOneParentDisabled(sender)) { return; }
			// A null result from the selected tree nodes means there is nothing to assign, so the
			// grid is left untouched.
			object signalRef = GetTagsFromSelectedNodes();
			if(signalRef == null) { return; }
			SheetView sheet = m_Grid.ActiveSheet;
			int row = sheet.ActiveRowIndex;
			int col = sheet.ActiveColumnIndex;
			// After a successful single-cell assignment the cursor moves to the next row and wraps
			// to row 0 at the end. For example, with 5 rows, row 4 becomes row 0. Block selections
			// keep their active cell.
			if(SetSignalRefsInSelection(m_Grid.ActiveSheet, signalRef)
				&& !sheet.IsBlockSelected
			) {
				if(row < sheet.RowCount -1) { row++; }
				else { row = 0; }
				SetActiveCell(m_Grid, row, col, true);
			}
		}

		/// <summary>
		/// The setting is written only when it differs, so setting the check state from the setting
		/// in Tab_CheckedChanged does not write it back.
		/// </summary>
		private void biOutUseSourceName_CheckedChanged(object sender, EventArgs e) {
			if(Properties.Settings.Default.UseSourceNameAsChanName != biOutUseSourceName.Checked) {
				Properties.Settings.Default.UseSourceNameAsChanName = biOutUseSourceName.Checked;
			}
		}

		private void biOutAdaptScaling_CheckedChanged(object sender, EventArgs e) {
			if(Properties.Settings.Default.AdaptAOutScaling != biOutAdaptScaling.Checked) {
				Properties.Settings.Default.AdaptAOutScaling = biOutAdaptScaling.Checked;
			}
		}

		/// <summary>
		/// One handler serves both Activate and Deactivate; the sender decides which. Only
		/// transmit-type rows (CAN channel or mapping message, EtherCAT, Profinet, XCP memory
		/// mapping) are changed, but each selected row advances the progress. With 3 rows each step
		/// adds 30, reaching 90. With no rows, 90/0 is infinity in double arithmetic, and the loop
		/// simply does not run.
		/// </summary>
		private void bixActivateSignal_Click(object sender, EventArgs e) {
			if(CUtil.IsOneParentDisabled(sender)) { return; }
			bool activate = sender.Equals(bixActivateSignal);
			SheetView sheet = m_Grid.ActiveSheet;
			if(sheet.RowCount == 0) { return; }
			int parameterCol = 6;
			int refRow = sheet.ActiveRowIndex;
			CUtil.SetWaitCursor(this);
			m_XDevices.ShowAlert(null);
			if(activate) { SetStatusText(ctlOutputsContainer_Resources.Activate_signal); }
			else { SetStatusText(ctlOutputsContainer_Resources.Deactivate_signal); }
			InitProgress();
			PauseThread();

			List<Row> listRows = CUtil.GetAllSelectedRows(sheet, MultipleSettingsBegin).ToList();
			// The batch flag is read only after GetAllSelectedRows has run, and the flag then
			// decides whether the batch is closed and the lists are rebuilt.
			bool doMultipleSettings = m_XDevices.IsDoMultipleSettings;
			double incrPercent = 90.0 / listRows.Count;
			foreach(Row row in listRows) {
				if(row.Tag is SignalData data) {
					if(data.IsCanTransmitChannel
						|| data.IsCanTransmitMappingMessage
						|| data.IsEtherCatTransmitChannel
						|| data.IsProfinetTransmitChannel
						|| data.IsXcpMemoryMapping
					) {
						m_XDevices.Channel.SetChannelActive(data, activate, row.Index, SetSignalInGrid);
					}
				}
				IncrementProgress(incrPercent);
			}

			if(doMultipleSettings) { m_XDevices.MultipleSettingsEnd(false); }
			SetProgress(90);
			if(doMultipleSettings) {
				m_XDevices.ListTree.BuildValueIndexLists();
				BuildActiveSignalList(m_SystemTreeView.GetCheckedTags<ulong>(ulong.MaxValue));
			}

			SetProgress(100);
			// Column 6 becomes the active column. When a batch was used, every changed row is
			// added back to the selection in that column, so the user still sees which rows were
			// affected.
			SetActiveCell(m_Grid, refRow, parameterCol, true);
			if(doMultipleSettings) {
				foreach(Row row in listRows) {
					sheet.AddSelection(row.Index, parameterCol, 1, 1);
				}
			}
			EndAction(true);
		}

		private void bixAssignSlotNumber_Click(object sender, EventArgs e) {
			if(CUtil.IsOneParentDisabled(sender)) { return; }
			SheetView sheet = m_Grid.ActiveSheet;
			if(sheet.RowCount == 0) { return; }
			int newStartSlot = -1;
			bool assignSubslotNumbers = false;
			int refRow = sheet.ActiveRowIndex;

			// The dialog is preset with the active row's slot number and with subslot renumbering
			// turned on. A cancel returns before the wait cursor is shown or the thread is paused.
			using(frmDialogStartSlotSelector dlg = new frmDialogStartSlotSelector()) {
				dlg.TitleText = ctlOutputsContainer_Resources.Assign_slot_number;
				dlg.InfoText = ctlOutputsContainer_Resources.Please_enter_the_desired_slot_number_to_change_it_for_all_selected_channels;
				if(sheet.ActiveRow != null) {
					dlg.SelectedStartingSlot = (sheet.ActiveRow.Tag as SignalData).SlotNumber;
				}
				dlg.IsAssignSubslotNumbers = true;
				dlg.ShowDialog(this);
				if(dlg.IsCanceled) { return; }
				newStartSlot = dlg.SelectedStartingSlot;
				assignSubslotNumbers = dlg.IsAssignSubslotNumbers;
			}

			CUtil.SetWaitCursor(this);
			m_XDevices.ShowAlert(null);
			PauseThread();

			// Returns the rows whose slot changed; they are reselected in column 6 when a batch
			// was used.
			List<Row> changedRows = AssignSlotNumber(sheet, newStartSlot, assignSubslotNumbers);

			bool doMultipleSettings = m_XDevices.IsDoMultipleSettings;
			if(doMultipleSettings) { m_XDevices.MultipleSettingsEnd(false); }
			SetProgress(90);
			if(doMultipleSettings) {
				m_XDevices.ListTree.BuildValueIndexLists();
				BuildActiveSignalList(m_SystemTreeView.GetCheckedTags<ulong>(ulong.MaxValue));
			}

			SetProgress(100);
			int parameterCol = 6;
			SetActiveCell(m_Grid, refRow, parameterCol, true);
			if(doMultipleSettings) {
				foreach(Row row in changedRows) {
					sheet.AddSelection(row.Index, parameterCol, 1, 1);
				}
			}
			EndAction(true);
		}

		private void bixAssignSubslotNumbers_Click(object sender, EventArgs e) {
			if(CUtil.IsOneParentDisabled(sender)) { return; }
			SheetView sheet = m_Grid.ActiveSheet;
			if(sheet.RowCount == 0) { return; }

			// Subslot renumbering changes every selected slot, so it runs only after an explicit
			// Yes; any other answer leaves the grid unchanged.
			DialogResult result = CUtil.ShowMsgBox(
				ctlOutputsContainer_Resources.This_action_will_reassign_all_subslot_numbers_of_the_selected_slotsbrDo_you_want_to_proceed,
				ctlOutputsContainer_Resources.Assign_subslot_numbers,
				eMsgBoxButtons.YesNo,
				MessageBoxIcon.Question
			);
			if(result != DialogResult.Yes) { return; }

			int refRow = sheet.ActiveRowIndex;

			CUtil.SetWaitCursor(this);
			m_XDevices.ShowAlert(null);
			PauseThread();

			List<Row> changedRows = AssignSubslotNumbers(sheet);

			bool doMultipleSettings = m_XDevices.IsDoMultipleSettings;
			if(doMultipleSettings) { m_XDevices.MultipleSettingsEnd(false); }
			SetProgress(90);
			if(doMultipleSettings) {
				m_XDevices.ListTree.BuildValueIndexLists();
				BuildActiveSignalList(m_SystemTreeView.GetCheckedTags<ulong>(ulong.MaxValue));
			}

			SetProgress(100);
			int parameterCol = 6;
			SetActiveCell(m_Grid, refRow, parameterCol, true);
			if(doMultipleSettings) {
				foreach(Row row in changedRows) {
					sheet.AddSelection(row.Index, parameterCol, 1, 1);
				}
			}
			EndAction(true);
		}

		private void biOutCopySignal_Click(object sender, EventArgs e) {
			if(CUtil.IsOneParentDisabled(sender)) { return; }
			// Clones the active row's Tag so later edits to the grid row do not change the copied
			// signal, then enables both paste buttons.
			m_SignalClipboard = m_XDevices.Signal.CloneSignal(m_Grid.ActiveSheet.ActiveRow.Tag);
			biOutPasteSignal.Enabled = true;
			bixPasteSignal.Enabled = true;
		}

		private void biOutPasteSignal_Click(object sender, EventArgs e) {
			if(CUtil.IsOneParentDisabled(sender)) { return; }
			// When nothing has been copied, both paste buttons are disabled again and the handler
			// stops.
			if(m_SignalClipboard == null) {
				biOutPasteSignal.Enabled = false;
				bixPasteSignal.Enabled = false;
				return;
			}
			MessageBox.Show(this, "ToDo: biOutPasteSignal_Click() event handler", "Signal", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// The info, edit and connector buttons only pass through the disabled-parent guard and
		/// then call the matching helper.
		/// </summary>
		private void biOutChannelInfo_Click(object sender, EventArgs e) {
			if(CUtil.IsOneParentDisabled(sender)) { return; }
			ShowChannelInfo();
		}

		private void biOutChannelEdit_Click(object sender, EventArgs e) {
			if(CUtil.IsOneParentDisabled(sender)) { return; }
			EditSettings();
		}

		private void biOutConnectorInfo_Click(object sender, EventArgs e) {
			if(CUtil.IsOneParentDisabled(sender)) { return; }
			ShowConnectorInfo();
		}
	}
}
