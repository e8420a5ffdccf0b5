/*
 * Adds grid, ribbon, tree and export behaviour to the outputs container control, working on the
 * shared m_Grid sheet and the m_XDevices helpers. Slot and subslot assignment walks the selected
 * rows and writes PROFINET parameters back through the SetSignalInGrid callback. The ribbon tab
 * and the sources panel are moved into host controls and back again, and their original state is
 * kept in fields and Tag properties so the matching Reject call can undo it. The CAN DBC, PROFINET
 * GSD and XCP A2L exports share one flow: gather channels from the active row, check source
 * access, ask for a file name, build the file and report the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls.Extensions;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
	public partial class OutputsContainer : UserControl
	{
		#region Methods

		/// <summary>
		/// Sets slotNumber on every selected PROFINET transmit row and returns the rows it
		/// processed. When isAssignSubslotNumbers is true, it then renumbers subslots and returns
		/// that method's list instead.
		/// </summary>
		private List<Row> AssignSlotNumber(SheetView sheetView, int slotNumber, bool isAssignSubslotNumbers)
		{
			SetStatusText(ctlOutputsContainer_Resources.Assigning_slot_number);
			InitProgress();
			List<Row> activeRows = sheetView.GetAllActiveRows().ToList();
			// Rows at or after MultipleSettingsBegin are collected, then widened by
			// AddAllActiveRowsWithSameSlot before any parameter is written.
			List<Row> selectedRows = CUtil.GetAllSelectedRows(sheetView, MultipleSettingsBegin).ToList();
			AddAllActiveRowsWithSameSlot(sheetView, selectedRows);
			// Spreads 90 progress units over the rows, e.g. 9 rows advance 10 each. With no rows
			// the step is infinity in double arithmetic, but the loop never runs, so it is never
			// used.
			double progressStep = 90d / selectedRows.Count;
			bool isDuplicateFound = false;
			foreach (Row row in selectedRows)
			{
				SignalData signalData = row.Tag as SignalData;
				if (signalData != null && signalData.IsProfinetTransmitChannel)
				{
					// Duplicates are only checked when subslots are kept, because renumbering
					// replaces them anyway. Once one duplicate is found, no further rows are
					// checked.
					if (!isDuplicateFound && !isAssignSubslotNumbers)
					{
						// A duplicate is another active row (different index) that already has the
						// target slot and the same subslot as this row.
						isDuplicateFound = activeRows.Exists(r => r.Index != row.Index
							&& (r.Tag as SignalData).SlotNumber == slotNumber
							&& (r.Tag as SignalData).SubslotNumber == signalData.SubslotNumber);
					}
					// The grid row index and SetSignalInGrid are passed so the updated signal is
					// written back into its own row.
					m_XDevices.Signal.SetProfinetParameters(signalData, slotNumber, -1, row.Index, SetSignalInGrid);
				}
				IncrementProgress(progressStep);
			}

			// The alert is raised once after the loop, not once per conflicting row.
			if (isDuplicateFound)
				m_XDevices.ShowAlert(ctlOutputsContainer_Resources.There_are_duplicate_slot__subslot_combinations);

			// AssignSubslotNumbers reads the selection again itself, so its list replaces the one
			// built here.
			if (isAssignSubslotNumbers)
				selectedRows = AssignSubslotNumbers(sheetView);

			return selectedRows;
		}

		/// <summary>
		/// Numbers subslots from 1 upward within each slot, in row order. For example, rows with
		/// slots 2, 2, 3, 2 get subslots 1, 2, 1, 3. Rows that are not PROFINET transmit channels
		/// still advance progress but consume no number.
		/// </summary>
		private List<Row> AssignSubslotNumbers(SheetView sheetView)
		{
			SetStatusText(ctlOutputsContainer_Resources.Assigning_subslot_numbers);
			InitProgress();
			List<Row> selectedRows = CUtil.GetAllSelectedRows(sheetView, MultipleSettingsBegin).ToList();
			AddAllActiveRowsWithSameSlot(sheetView, selectedRows);
			double progressStep = 90d / selectedRows.Count;
			// Maps each slot number to the last subslot handed out for it.
			Dictionary<int, int> subslotCounters = new Dictionary<int, int>();
			foreach (Row row in selectedRows)
			{
				SignalData signalData = row.Tag as SignalData;
				if (signalData != null && signalData.IsProfinetTransmitChannel)
				{
					if (!subslotCounters.ContainsKey(signalData.SlotNumber))
						subslotCounters.Add(signalData.SlotNumber, 0);
					// The pre-increment makes the first subslot of a slot 1, not 0.
					m_XDevices.Signal.SetProfinetParameters(signalData, signalData.SlotNumber, ++subslotCounters[signalData.SlotNumber], row.Index, SetSignalInGrid);
				}
				IncrementProgress(progressStep);
			}
			return selectedRows;
		}

		private static bool IsDigitalSignal(SignalData.eChannelTypes checkedChannelType)
		{
			// Both digital channel kinds count as digital.
			return checkedChannelType == SignalData.eChannelTypes.DigitalIn
				|| checkedChannelType == SignalData.eChannelTypes.DigitalOut;
		}

		/// <summary>
		/// Unchecking the CAN bus load item is the whole stop step. ClearGrid calls this once the
		/// grid is emptied.
		/// </summary>
		private void StopCanBusLoadPolling()
		{
			cbiCanBusLoadActiveOutputs.Checked = false;
		}

		/// <summary>
		/// Returns null without touching any state when ribbon is null.
		/// </summary>
		public RibbonTabItem InjectRibbonTab(RibbonControl ribbon)
		{
			if (ribbon == null)
				return null;

			// ReSharper disable DuplicatedStatements
			if (m_RibbonTabItem != null)
				m_RibbonTabItem.CheckedChanged -= Tab_CheckedChanged;
			m_RibbonControl = ribbon;
			// m_BackStage is null when the ribbon's first item is not an ApplicationButton.
			m_BackStage = ribbon.Items[0] as ApplicationButton;
			ribbonBarMergeContainer1.MergeRibbonBars(ribbon);
			m_RibbonTabItem = ribbonBarMergeContainer1.RibbonTabItem;
			// The merged tab starts unchecked so that injecting it does not select it.
			m_RibbonTabItem.Checked = false;
			m_RibbonTabItem.Panel.PerformLayout();
			m_RibbonTabItem.CheckedChanged += Tab_CheckedChanged;
			EnableButtons();
			return m_RibbonTabItem;
		}

		/// <summary>
		/// Undoes InjectRibbonTab. It stops CAN bus load polling first, then drops the handler and
		/// references, and removes the merged bars last.
		/// </summary>
		public void RejectRibbonTab(RibbonControl ribbon)
		{
			if (ribbon == null)
				return;

			if (cbiCanBusLoadActiveOutputs.Checked)
				cbiCanBusLoadActiveOutputs.Checked = false;

			if (m_RibbonTabItem != null)
				m_RibbonTabItem.CheckedChanged -= Tab_CheckedChanged;
			m_RibbonControl = null;
			m_BackStage = null;
			m_RibbonTabItem = null;

			ribbonBarMergeContainer1.RemoveMergedRibbonBars(ribbon);
		}

		/// <summary>
		/// pnlSources.Tag holds the panel's home parent. A panel whose parent differs from it has
		/// already been moved into a dock container.
		/// </summary>
		public void InjectOutputsTreeView(PanelDockContainer pnlDC, DockContainerItem dci)
		{
			if (pnlSources.Parent != (pnlSources.Tag as Control))
				return; // already injected

			pnlDC.Controls.Add(pnlSources);
			pnlSources.Dock = DockStyle.Fill;

			// Double-clicks on source nodes are only handled while the panel is docked.
			// RejectOutputsTreeView detaches this handler again.
			SourcesTreeView.NodeDoubleClick += SourcesTreeView_NodeDoubleClick;

			// ReSharper restore DuplicatedStatements

			dci.Tag = dci.Text;
			// The dock item's original text is stored in its Tag on the line above before being
			// overwritten. RejectOutputsTreeView restores the text from that Tag.
			dci.Text = ctlOutputsContainer_Resources.Sources;
			if (!pnlSources.Visible)
				pnlSources.Visible = true;
		}

		/// <summary>
		/// Reverses InjectOutputsTreeView. The panel goes back to the parent stored in its Tag,
		/// docked left and hidden, and the dock item gets its saved text back.
		/// </summary>
		public void RejectOutputsTreeView(PanelDockContainer pnlDC, DockContainerItem dci)
		{
			if (pnlSources.Parent == (pnlSources.Tag as Control))
				return; // nothing injected

			SourcesTreeView.NodeDoubleClick -= SourcesTreeView_NodeDoubleClick;

			pnlDC.Controls.Remove(pnlSources);
			pnlSources.Parent = pnlSources.Tag as Control;
			pnlSources.Dock = DockStyle.Left;

			dci.Text = dci.Tag as string;
			if (pnlSources.Visible)
				pnlSources.Visible = false;
		}

		/// <summary>
		/// The grid colour and the alternating back colour are set even when renderer is null. Only
		/// the header-colour pass over the rows needs a renderer.
		/// </summary>
		public void SetColors(Office2007Renderer renderer)
		{
			CUtil.SetGridColor(m_Grid, renderer);
			// Gives (235, 240, 245) under the Office2010Blue style and neutral (240, 240, 240) for
			// every other style.
			m_AlternatingGridBackColor = Color.FromArgb(240 - (StyleManager.Style == eStyle.Office2010Blue ? 5 : 0), 240, 240+(StyleManager.Style == eStyle.Office2010Blue?5:0));

			if (renderer == null)
				return;

			SheetView sheetView = m_Grid.ActiveSheet;
			foreach (Row row in m_Grid.ActiveSheet.Rows)
			{
				// Rows without a Tag carry no signal, and their full width is painted with the
				// column header colour.
				if (row.Tag == null)
					sheetView.Cells[row.Index, 0,row.Index, sheetView.ColumnCount-1].BackColor = sheetView.ColumnHeader.DefaultStyle.BackColor;
			}
		}

		/// <summary>
		/// Stores the grid's column widths in the settings as whole numbers joined by ';', e.g.
		/// "120;80;200".
		/// </summary>
		public void SaveSettings()
		{
			if (m_Grid != null)
			{
				SheetView sheetView = m_Grid.ActiveSheet;
				// save column widths
				if (!sheetView.GetColumnVisible(3))
					HandleColumnVisibility(sheetView, true); // just to save a defined state for reload

				string storageColumnWidths = string.Empty;
				foreach (Column col in m_Grid.ActiveSheet.Columns)
				{
					if (storageColumnWidths.Length > 0)
						storageColumnWidths += ";";
					storageColumnWidths += ((int) col.Width).ToString();
				}

				Properties.Settings.Default.OutputsGridColumnWidths = storageColumnWidths;
			}
		}
		
		/// <summary>
		/// Rebuilds the source tree before showing the control, then raises the control and, if one
		/// is injected, its ribbon panel.
		/// </summary>
		public void ShowContainer(NodeCollection systemTreeViewNodes, bool isClosing)
		{
			BuildSourceTopology();
			if (!Visible)
				Visible = true;
			BringToFront();

			if (m_RibbonTabItem != null)
				m_RibbonTabItem.Panel.BringToFront();
		}

		/// <summary>
		/// An empty grid returns at once, so polling is only stopped when rows were actually
		/// removed.
		/// </summary>
		public void ClearGrid(bool isWithRefresh = true)
		{
			SheetView sheetView = m_Grid.ActiveSheet;

			if (sheetView.RowCount == 0)
				return; // nothing to do

			// stop polling, as no actives present
			StopCanBusLoadPolling();
			sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
			sheetView.RowCount = 0;

			if (isWithRefresh)
			{
				m_Grid.Refresh();
				// Calling the selection handler with -1 row and column updates dependent UI as if
				// nothing were selected.
				m_Grid_Model_Selection_Changed(null, new SheetSelectionModelEventArgs(-1, -1, 0, 0));
			}
		}

		/// <summary>
		/// Fills the grid with the active signals for the given uuids. Each row is written through
		/// the SetSignalInGrid callback.
		/// </summary>
		public void BuildActiveSignalList(ICollection<ulong> uuids)
		{
			// suspend the layout logic of the owning container
			m_Grid.SuspendLayout();
			// The grid is cleared without a refresh because the layout is resumed and visibility
			// recalculated right after filling.
			ClearGrid(false);
			m_XDevices.ListTree.BuildActiveAdditionalSignalList(uuids, SetSignalInGrid);
			m_Grid.ResumeLayout();
			SetSignalVisibility();
			SELDAVIKHeaderRenderer.SetSheetCornerExpandedState(m_Grid.ActiveSheet, null);
		}

		/// <summary>
		/// Rebuilds the sources tree for the current selection and reselects the previously
		/// selected node by name afterwards. Nothing happens until m_SystemTreeView is set.
		/// </summary>
		public void BuildSourceTopology()
		{
			if (m_SystemTreeView == null)
				return;

			AdvTree tree = SourcesTreeView;
			string previouslySelectedNodeName = string.Empty;
			if (tree.SelectedNode != null)
				previouslySelectedNodeName = tree.SelectedNode.Name;

			tree.BeginUpdate();
			SignalData singleSignalData = m_SelectionStates.SignalData0;
			// With no single selected signal the uuid is 0, and it is passed to the isolation and
			// topology filters below.
			ulong uuid = singleSignalData?.UUID ?? 0;
			ulong isoChassisUUID = 0;
			if (singleSignalData != null)
			{
				// Only these module kinds, or an MX840 whose DeviceExtension starts with "B", pass
				// their own UUID as isoChassisUUID. All others pass 0.
				if (singleSignalData.IsMX410 || singleSignalData.IsMX411 || singleSignalData.IsMX403 || singleSignalData.IsMX460
				    || (singleSignalData.IsMX840 && singleSignalData.DeviceExtension.StartsWith("B")))
				{
					isoChassisUUID = uuid;
				}
			}

			m_XDevices.ListTree.BuildSourceSignalsTopologyTree(m_SystemTreeView.Nodes, tree.Nodes, isoChassisUUID,
				singleSignalData, (SignalHelper.eConnectorOffInputType) tabStripOutputs.SelectedTab.Tag, null);

			// Multi-select is reset and the signal check boxes are hidden on each rebuild.
			bixSourcesMultiSelect.Checked = false;
			ListTreeHelper.SetSignalDataCheckboxVisibility(tree.Nodes, false);


			if (cbTreeShowIsoOnly.Checked)
				ListTreeHelper.RemoveSignalsNotIso(tree.Nodes, uuid);
			// Unless all modules are shown, only signals from modules checked in column 0 of the
			// system tree and within the selected signal's topology remain.
			if (!cbTreeShowAllModules.Checked)
			{
				List<ulong> uuids = m_SystemTreeView.GetCheckedTags<ulong>(0);
				ListTreeHelper.RemoveSignalsNotChecked(tree.Nodes, uuids);
				ListTreeHelper.RemoveSignalsNotInTopology(tree.Nodes, uuid);
			}
			
			tree.ExpandAll();
			tree.EndUpdate();
			CUtil.SelectNodeAndEnsureVisible(tree, previouslySelectedNodeName);
		}

		/// <summary>
		/// The test uses the live Cursor.Position. It is converted into the tree's parent client
		/// coordinates because Bounds is relative to that parent.
		/// </summary>
		public bool IsCursorOverSourcesTree(Point position)
		{
			SELDAVIKAdvTree tree = SourcesTreeView;
			return tree.Bounds.Contains(tree.Parent.PointToClient(Cursor.Position));
		}

		/// <summary>
		/// Returns the chosen path, or null on cancel. The chosen folder becomes the new
		/// LastDataStoragePath.
		/// </summary>
		private string RequestDBCOutputFileName()
		{
			// The previous name is cleared so that the dialog does not offer the last export's
			// file again.
			if (!string.IsNullOrEmpty(saveDBCFileDialog.FileName))
				saveDBCFileDialog.FileName = string.Empty;
			saveDBCFileDialog.InitialDirectory = Properties.Settings.Default.LastDataStoragePath;
			if (saveDBCFileDialog.ShowDialog(this) != DialogResult.OK)
				return null;
			if (Properties.Settings.Default.LastDataStoragePath != Path.GetDirectoryName(saveDBCFileDialog.FileName))
				Properties.Settings.Default.LastDataStoragePath = Path.GetDirectoryName(saveDBCFileDialog.FileName);
			return saveDBCFileDialog.FileName;
		}

		/// <summary>
		/// Exports the active CAN transmit channels, found from the active row's signal, to a CAN
		/// DBC file via Can2Vector.BuildDB. The finally block restores the cursor on every return
		/// path and on exceptions.
		/// </summary>
		public void Export2Vector()
		{
			if (CUtil.IsOneParentDisabled(biOutExportVectorFile))
				return;

			try
			{
				CUtil.SetWaitCursor(this);
				List<SignalData> canChannels = m_XDevices.Channel.GetActiveCanTransmitChannels(m_Grid.ActiveSheet.ActiveRow.Tag as SignalData);
				if (canChannels == null || canChannels.Count == 0)
				{
					// international logging
					ctlOutputsContainer_Resources.Culture = CUtil.English;
					CUtil.WriteLog(CUtil.eTraceType.Error, 0, ctlOutputsContainer_Resources.No_CAN_signals_found_for_export);
					ctlOutputsContainer_Resources.Culture = null;
					CUtil.ShowMsgBox(ctlOutputsContainer_Resources.No_CAN_signals_found_for_export, ctlOutputsContainer_Resources.Export_CANDBC, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;                    
				}

				
				int inaccessibleSources;
				List<SignalData> sources = m_XDevices.Signal.GetAvailableSources(canChannels, out inaccessibleSources);

				// Inaccessible sources are logged and the user must answer Yes to continue. A
				// single source gets its own wording, otherwise the count is formatted into the
				// message.
				if (inaccessibleSources > 0)
				{
					CUtil.WriteLog(CUtil.eTraceType.Error, 0, "{0} sources inaccessible to sample all the necessary information for CAN-DBC export.", inaccessibleSources);
					string msgSource;
					if (inaccessibleSources == 1)
						msgSource = ctlOutputsContainer_Resources.Currently_there_is_one_source_inaccessible;
					else
						msgSource = string.Format(ctlOutputsContainer_Resources.Currently_there_are_0_sources_inaccessible, inaccessibleSources);

					if (CUtil.ShowMsgBox(
							msgSource + Environment.NewLine + Environment.NewLine + ctlOutputsContainer_Resources.Do_you_want_to_continue_without_that_information
							, ctlOutputsContainer_Resources.Export_CANDBC, eMsgBoxButtons.YesNo, MessageBoxIcon.Question)
						!= DialogResult.Yes)
					{
						CUtil.WriteLog(CUtil.eTraceType.Success, 0, "User canceled operation.");
						return;
					}
				}

				string outputFileName = RequestDBCOutputFileName();
				if (outputFileName == null)
					return;

				// The success log uses the English culture just like the error path, while failure
				// is reported only through an alert.
				if (Can2Vector.BuildDB(canChannels, sources, outputFileName))
				{
					// international logging
					ctlOutputsContainer_Resources.Culture = CUtil.English;
					CUtil.WriteLog(CUtil.eTraceType.Success, 0, ctlOutputsContainer_Resources.Export_CANDBC + " - " + ctlOutputsContainer_Resources.File_exported + " " + outputFileName);
					ctlOutputsContainer_Resources.Culture = null;
					CUtil.ShowMsgBox(ctlOutputsContainer_Resources.File_exported + Environment.NewLine + Environment.NewLine + outputFileName
						, ctlOutputsContainer_Resources.Export_CANDBC, eMsgBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					m_XDevices.ShowAlert(ctlOutputsContainer_Resources.Export_CANDBC + Environment.NewLine + Environment.NewLine + ctlOutputsContainer_Resources.No_file_exported);
					return;
				}
			}
			finally
			{
				CUtil.SetDefaultCursor(this);
			}
		}

		/// <summary>
		/// Keeps the template name up to and including its last '-' and appends a yyyyMMdd-HHmmss
		/// timestamp and ".xml". For example, "A-B-C.xml" becomes "A-B-" plus the timestamp. A name
		/// without '-' gives LastIndexOf -1, so only the timestamp remains.
		/// </summary>
		private string RequestGSDOutputFileName(DateTime now, string gsdTemplateName)
		{
			saveGSDFileDialog.FileName = gsdTemplateName.Substring(0, gsdTemplateName.LastIndexOf('-') + 1)+now.ToString("yyyyMMdd-HHmmss")+".xml";
			saveGSDFileDialog.InitialDirectory = Properties.Settings.Default.LastDataStoragePath;
			if (saveGSDFileDialog.ShowDialog(this) != DialogResult.OK)
				return null;
			if (Properties.Settings.Default.LastDataStoragePath != Path.GetDirectoryName(saveGSDFileDialog.FileName))
				Properties.Settings.Default.LastDataStoragePath = Path.GetDirectoryName(saveGSDFileDialog.FileName);
			return saveGSDFileDialog.FileName;
		}

		/// <summary>
		/// Exports the active PROFINET channels to a GSD file built from a template that
		/// Profinet2GSD.Init looks up from the first channel's UUID. It stops with a message when
		/// no template is found.
		/// </summary>
		public void Export2GSD()
		{
			if (CUtil.IsOneParentDisabled(biOutExportGSDFile))
				return;

			try
			{
				CUtil.SetWaitCursor(this);
				List<SignalData> profChannels = m_XDevices.Channel.GetActiveProfinetChannels(m_Grid.ActiveSheet.ActiveRow.Tag as SignalData);
				if (profChannels == null || profChannels.Count == 0)
				{
					// international logging
					ctlOutputsContainer_Resources.Culture = CUtil.English;
					CUtil.WriteLog(CUtil.eTraceType.Error, 0, ctlOutputsContainer_Resources.No_PROFINET_signals_found_for_export);
					ctlOutputsContainer_Resources.Culture = null;
					CUtil.ShowMsgBox(ctlOutputsContainer_Resources.No_PROFINET_signals_found_for_export, ctlOutputsContainer_Resources.Export_to_PROFINET_GSD_file, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;                    
				}

				int inaccessibleSources;
				List<SignalData> sources = m_XDevices.Signal.GetAvailableSources(profChannels, out inaccessibleSources);

				if (inaccessibleSources > 0)
				{
					CUtil.WriteLog(CUtil.eTraceType.Error, 0, "{0} sources inaccessible to sample all the necessary information for PROFINET GSD export.", inaccessibleSources);
					string msgSource;
					if (inaccessibleSources == 1)
						msgSource = ctlOutputsContainer_Resources.Currently_there_is_one_source_inaccessible;
					else
						msgSource = string.Format(ctlOutputsContainer_Resources.Currently_there_are_0_sources_inaccessible, inaccessibleSources);

					if (CUtil.ShowMsgBox(
							msgSource + Environment.NewLine + Environment.NewLine + ctlOutputsContainer_Resources.Do_you_want_to_continue_without_that_information
							, ctlOutputsContainer_Resources.Export_to_PROFINET_GSD_file, eMsgBoxButtons.YesNo, MessageBoxIcon.Question)
						!= DialogResult.Yes)
					{
						CUtil.WriteLog(CUtil.eTraceType.Success, 0, "User canceled operation.");
						return;
					}
				}

				// One timestamp is taken so that the suggested file name and the time written into
				// the file match.
				DateTime now = DateTime.Now;
				string gsdTemplateName = Profinet2GSD.Init(profChannels[0].UUID);
				if (string.IsNullOrEmpty(gsdTemplateName))
				{
					CUtil.ShowMsgBox(ctlOutputsContainer_Resources.Unable_to_find_the_PROFINET_GSD_template, ctlOutputsContainer_Resources.Export_to_PROFINET_GSD_file, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				string outputFileName = RequestGSDOutputFileName(now, gsdTemplateName);
				if (outputFileName == null)
					return;

				if (Profinet2GSD.BuildGSDML(profChannels, sources, outputFileName, now.ToString("yyyy-MM-dd HH:mm:ss")))
				{
					// international logging
					ctlOutputsContainer_Resources.Culture = CUtil.English;
					CUtil.WriteLog(CUtil.eTraceType.Success, 0, ctlOutputsContainer_Resources.Export_to_PROFINET_GSD_file + " - " + ctlOutputsContainer_Resources.File_exported + " " + outputFileName);
					ctlOutputsContainer_Resources.Culture = null;
					CUtil.ShowMsgBox(ctlOutputsContainer_Resources.File_exported + Environment.NewLine + Environment.NewLine + outputFileName
						, ctlOutputsContainer_Resources.Export_to_PROFINET_GSD_file, eMsgBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					m_XDevices.ShowAlert(ctlOutputsContainer_Resources.Export_to_PROFINET_GSD_file + Environment.NewLine + Environment.NewLine + ctlOutputsContainer_Resources.No_file_exported);
					return;
				}
			}
			finally
			{
				CUtil.SetDefaultCursor(this);
			}
		}

		/// <summary>
		/// Keeps the template name before its first '.' and appends "_yyyy-MM-dd_HH-mm-ss" and
		/// ".a2l". For example, "X.Y.a2l" yields "X_" plus the timestamp. A name without a dot is
		/// kept whole.
		/// </summary>
		private string RequestA2LOutputFileName(DateTime now, string a2lTemplateName)
		{
			saveA2LFileDialog.FileName = a2lTemplateName.Split('.')[0] +now.ToString("_yyyy-MM-dd_HH-mm-ss")+".a2l";
			saveA2LFileDialog.InitialDirectory = Properties.Settings.Default.LastDataStoragePath;
			if (saveA2LFileDialog.ShowDialog(this) != DialogResult.OK)
				return null;
			if (Properties.Settings.Default.LastDataStoragePath != Path.GetDirectoryName(saveA2LFileDialog.FileName))
				Properties.Settings.Default.LastDataStoragePath = Path.GetDirectoryName(saveA2LFileDialog.FileName);
			return saveA2LFileDialog.FileName;
		}

		/// <summary>
		/// Exports the active XCP on Ethernet memory mappings to an A2L file. The flow matches the
		/// other exports, except that the device IP and port also go into the build.
		/// </summary>
		private void ExportA2L()
		{
			if (CUtil.IsOneParentDisabled(biOutExportA2LFile))
				return;

			try
			{
				CUtil.SetWaitCursor(this);
				List<SignalData> xcpChannels = m_XDevices.Channel.GetActiveXcpOnEthernetMemoryMappings(m_Grid.ActiveSheet.ActiveRow.Tag as SignalData);
				if (xcpChannels == null || xcpChannels.Count == 0)
				{
					// international logging
					ctlOutputsContainer_Resources.Culture = CUtil.English;
					CUtil.WriteLog(CUtil.eTraceType.Error, 0, ctlOutputsContainer_Resources.No_active_XCP_on_Ethernet_memory_mapping_entries_found_for_export);
					ctlOutputsContainer_Resources.Culture = null;
					CUtil.ShowMsgBox(ctlOutputsContainer_Resources.No_active_XCP_on_Ethernet_memory_mapping_entries_found_for_export, ctlOutputsContainer_Resources.Export_to_XCP_A2L_file, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				int inaccessibleSources;
				List<SignalData> sources = m_XDevices.Signal.GetAvailableSources(xcpChannels, out inaccessibleSources);

				if (inaccessibleSources > 0)
				{
					CUtil.WriteLog(CUtil.eTraceType.Error, 0, "{0} sources inaccessible to sample all the necessary information for ASAM A2L export.", inaccessibleSources);
					string msgSource;
					if (inaccessibleSources == 1)
						msgSource = ctlOutputsContainer_Resources.Currently_there_is_one_source_inaccessible;
					else
						msgSource = string.Format(ctlOutputsContainer_Resources.Currently_there_are_0_sources_inaccessible, inaccessibleSources);

					if (CUtil.ShowMsgBox(
							msgSource + Environment.NewLine + Environment.NewLine + ctlOutputsContainer_Resources.Do_you_want_to_continue_without_that_information
							, ctlOutputsContainer_Resources.Export_to_XCP_A2L_file, eMsgBoxButtons.YesNo, MessageBoxIcon.Question)
						!= DialogResult.Yes)
					{
						CUtil.WriteLog(CUtil.eTraceType.Success, 0, "User canceled operation.");
						return;
					}
				}

				DateTime now = DateTime.Now;
				// The first mapping's UUID serves both for the template lookup and for the IP and
				// port lookup.
				ulong chassisUUID = xcpChannels[0].UUID;
				string a2lTemplateName = XCPtoA2L.Init(chassisUUID);
				if (string.IsNullOrEmpty(a2lTemplateName))
				{
					CUtil.ShowMsgBox(ctlOutputsContainer_Resources.Unable_to_find_the_XCP_A2L_template, ctlOutputsContainer_Resources.Export_to_XCP_A2L_file, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				string outputFileName = RequestA2LOutputFileName(now, a2lTemplateName);
				if (outputFileName == null)
					return;

				string ip;
				int port;
				m_XDevices.ListTree.GetIpAndPort(chassisUUID, out ip, out port);
				// The same now value used for the suggested file name is passed into BuildA2L.
				if (XCPtoA2L.BuildA2L(xcpChannels, sources, ip, port, now, outputFileName))
				{
					// international logging
					ctlOutputsContainer_Resources.Culture = CUtil.English;
					CUtil.WriteLog(CUtil.eTraceType.Success, 0, ctlOutputsContainer_Resources.Export_to_XCP_A2L_file + " - " + ctlOutputsContainer_Resources.File_exported + " " + outputFileName);
					ctlOutputsContainer_Resources.Culture = null;
					CUtil.ShowMsgBox(ctlOutputsContainer_Resources.File_exported + Environment.NewLine + Environment.NewLine + outputFileName
						, ctlOutputsContainer_Resources.Export_to_XCP_A2L_file, eMsgBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					m_XDevices.ShowAlert(ctlOutputsContainer_Resources.Export_to_XCP_A2L_file + Environment.NewLine + Environment.NewLine + ctlOutputsContainer_Resources.No_file_exported);
					return;
				}
			}
			finally
			{
				CUtil.SetDefaultCursor(this);
			}
		}

		#endregion Methods
	}
}
