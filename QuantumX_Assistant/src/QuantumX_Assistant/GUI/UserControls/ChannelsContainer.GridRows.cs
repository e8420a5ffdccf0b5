/*
 * Drives the channel grid that lists one row per signal, each row tagged with its SignalData.
 * Button enabling draws on grid rows, access rights, clipboards and the tree view. Row visibility
 * covers switched-off connectors, secondary signals and collapsible channel groups, whose expand
 * state is kept per channel by the connector helper and mirrored in the row header cell. Hidden
 * columns are saved to settings. Rows are appended with module separators and alternating colours,
 * and sensor adaptation is edited in a modal dialog, from the stored sensor or from a TEDS image.
 * Device-side work runs between PauseThread and ResumeThread, and the status text and cursor are
 * restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.WinForms;
using DevComponents.Tree;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Core;
using SELDAVIK.QuantumX_Assistant.BusinessTier.CultureResources;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using DevComponents.DotNetBar.Controls;
using SELDAVIK.QuantumX_Assistant.Properties;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.QXA;
using SELDAVIK.AddinLibrary.SDB;
using sensor_db;
using XDevicesHelpers = SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class ChannelsContainer : UserControl
    {
        #region session data 
        /// <summary>
        /// Many buttons are set by ANDing their current Enabled state with the new conditions, so
        /// this method can only switch them off; turning them on is left to other code that runs
        /// before it. Buttons assigned outright (connector info and type, TEDS, edit signal,
        /// isochronous flags, copy/paste, search) are recomputed fully from rows, rights, the
        /// active column and the clipboards.
        /// </summary>
        internal void EnableButtonsAfterTreeViewSelect()
		{
			var sheetView = m_Grid.ActiveSheet;

			// The Checked test depends on short-circuit evaluation, so Nodes[0] is only read when
			// the tree has a root with at least one child.
			bool noTreeNodeAvailable = m_SystemTreeView.Nodes.Count == 0 || m_SystemTreeView.Nodes[0].Nodes.Count == 0;
			bool xDevicesTreeNodeSelected = !noTreeNodeAvailable && m_SystemTreeView.Nodes[0].Checked;
			bool hasGridRows = (sheetView.RowCount > 0);
			bool isEditModuleAllowed = m_AccessRights.EditModule;
			bool isEditTedsAllowed   = m_AccessRights.EditTeds;

            biHideTurnedOffConnectors.Enabled = !noTreeNodeAvailable;
            biConnectorInfo.Enabled		= hasGridRows;
			biConnectorType.Enabled		= hasGridRows && isEditModuleAllowed;
			biTEDS.Enabled				= hasGridRows && isEditModuleAllowed;
			// Writing TEDS needs the EditTeds right, unlike the other sensor actions, which need
			// EditModule.
			biReadTeds.Enabled			= biReadTeds.Enabled && hasGridRows;
			biWriteTeds.Enabled			= biWriteTeds.Enabled && hasGridRows && isEditTedsAllowed;
			biTedsEditor.Enabled		= biTedsEditor.Enabled && hasGridRows;
            biSensorInfo.Enabled        = biSensorInfo.Enabled && hasGridRows;
			biSetSensor.Enabled			= biSetSensor.Enabled && hasGridRows && isEditModuleAllowed;
			biResetSensor.Enabled		= biResetSensor.Enabled && hasGridRows && isEditModuleAllowed;
			biEditSensorAdaptation.Enabled = biEditSensorAdaptation.Enabled && hasGridRows && isEditModuleAllowed;
			biEditSensor.Enabled		= biEditSensor.Enabled && hasGridRows && isEditModuleAllowed;
            // Copying a sensor is offered only while the active cell is in the Sensor column; the
            // x-prefixed twin always takes the same state as its counterpart.
            biCopySensor.Enabled        = (sheetView.ActiveColumnIndex == (int)eMainGridCol.Sensor) && hasGridRows && isEditModuleAllowed;
            bixCopySensor.Enabled       = biCopySensor.Enabled;
            biPasteSensor.Enabled       = (m_SensorClipboard != null) && hasGridRows && isEditModuleAllowed;
            bixPasteSensor.Enabled      = biPasteSensor.Enabled;
            biZeroing.Enabled			= biZeroing.Enabled && hasGridRows && isEditModuleAllowed;
			biClearZeroing.Enabled		= biClearZeroing.Enabled && hasGridRows && isEditModuleAllowed;
			biEditZeroing.Enabled		= biEditZeroing.Enabled && hasGridRows && isEditModuleAllowed;
            biCanBus.Enabled            = biCanBus.Enabled && hasGridRows;
            // This line reads biCanBus after the line above has updated it, so swapping the two
            // lines would use the stale state.
            biCanBusSettings.Enabled    = biCanBus.Enabled && isEditModuleAllowed;
			biEditSignal.Enabled		= hasGridRows && isEditModuleAllowed;
            bixEditSignal.Enabled       = biEditSignal.Enabled;
            biSetIsochronousFlag.Enabled  = hasGridRows && isEditModuleAllowed;
            bixSetIsochronousFlag.Enabled = biSetIsochronousFlag.Enabled;
            // Clearing the isochronous flag has exactly the same conditions as setting it, so all
            // four items follow biSetIsochronousFlag.
            biClearIsochronousFlag.Enabled  = biSetIsochronousFlag.Enabled;
            bixClearIsochronousFlag.Enabled = biSetIsochronousFlag.Enabled;
			biCopySignal.Enabled        = (sheetView.ActiveColumnIndex == (int)eMainGridCol.Signal) && hasGridRows && isEditModuleAllowed;
			bixCopySignal.Enabled = biCopySignal.Enabled;
			biPasteSignal.Enabled       = (m_SignalClipboard != null) && hasGridRows && isEditModuleAllowed;
            bixPasteSignal.Enabled      = biPasteSignal.Enabled;
			// Checking for double names and searching need grid rows and a checked root tree node.
			biCheckForDoubleNames.Enabled = hasGridRows && xDevicesTreeNodeSelected;
			biSearchSignalName.Enabled  = hasGridRows && xDevicesTreeNodeSelected;
            biSearchChannelName.Enabled = biSearchSignalName.Enabled;
        }

        /// <summary>
        /// The main items are switched off first so that the x-prefixed twins, which copy their
        /// state, also end up off.
        /// </summary>
        internal void DisableCopyPaste()
	    {
            //copy/paste of sensor parameters
            biPasteSensor.Enabled = false;
	        biCopySensor.Enabled = false;
	        bixPasteSensor.Enabled = biPasteSensor.Enabled;
	        bixCopySensor.Enabled = biCopySensor.Enabled;

	        //copy/paste of signal info
	        biPasteSignal.Enabled = false;
	        biCopySignal.Enabled = false;
	        bixPasteSignal.Enabled = biPasteSignal.Enabled;
	        bixCopySignal.Enabled = biCopySignal.Enabled;
	    }

        #endregion session data 

        #region visibility

        /// <summary>
        /// The expand flag is stored per channel by the connector helper and also written to the
        /// row header cell, because SetRowsExpandedVisibility reads it from that cell. The returned
        /// index is the last row of the group, so a caller walking the sheet can continue after it.
        /// </summary>
        private int SetExpandedState(SheetView sheetView, Cell headerCell, int rowNo, bool isExpandRows)
		{
			var channel = sheetView.Rows[rowNo].Tag as SignalData;
            m_XDevices.Connector.SetExpandedState(channel, isExpandRows);
            headerCell.Value = isExpandRows;
			SetRowsExpandedVisibility(sheetView, ref rowNo);
			return rowNo;
		}

        /// <summary>
        /// Every row is first made visible and then hidden by the rules below, so rows hidden
        /// earlier do not stay hidden by accident. Each row's Tag is cast to SignalData.
        /// </summary>
        internal void HideSignalRows(SheetView sheetView)
		{
			if (sheetView.RowCount == 0) return;

			foreach (Row shownRow in sheetView.Rows) shownRow.Visible = true;
			foreach (Row row in sheetView.Rows)
			{
				var signalData = (SignalData) row.Tag;

				// Analog input rows with SignalNo above 0 are hidden even when switched-off
				// connectors are shown; the other rules apply only while they are hidden. For
				// example, an inactive CAN input row with ChannelNo 0 stays visible while one with
				// ChannelNo 2 is hidden.
				if (!m_ShowTurnedOffConnectors && signalData.IsOff ||
				    (signalData.IsAnalogInChannel && signalData.SignalNo > 0) || 
				    (!m_ShowTurnedOffConnectors && signalData.IsCanInChannel && 
                    !signalData.IsCanInChannelActive && signalData.ChannelNo > 0) ||
                    (!m_ShowTurnedOffConnectors && signalData.IsFiberChannel &&
                    !signalData.IsFiberChannelActive && signalData.ChannelNo > 0))
				{
					row.Visible = false;
				}
			}
		}

        /// <summary>
        /// Unlike HideSignalRows, this ignores m_ShowTurnedOffConnectors. It hides rows that are
        /// off, analog or fiber rows with an invalid signal, secondary signals (SignalNo above 0)
        /// without RT availability while secondary signals are not shown, and inactive CAN input or
        /// EtherCAT receive channels.
        /// </summary>
        internal void ShowSignalRows(SheetView sheetView)
		{
			if (sheetView.RowCount == 0) return;

			foreach (Row shownRow in sheetView.Rows) shownRow.Visible = true;
			foreach (Row row in sheetView.Rows)
			{
				var signalData = (SignalData) row.Tag;

                if (signalData.IsOff || 
                    (signalData.IsAnalogInChannel && (!signalData.IsValidSignal ||
                    (!m_IsSecondarySignalVisible && signalData.SignalNo > 0 && !signalData.IsRtAvailable))) ||
                    (signalData.IsFiberChannel && (!signalData.IsValidSignal ||
                    (!m_IsSecondarySignalVisible && signalData.SignalNo > 0 && !signalData.IsRtAvailable))) ||
                    (signalData.IsCanInChannel && !signalData.IsCanInChannelActive) ||
                    (signalData.IsEtherCatReceiveChannel && !signalData.IsEtherCatReceiveChannelActive))
				{
					row.Visible = false;
				}
			}
		}

        /// <summary>
        /// For each collapsible row the header renderer reports as visible, the header cell is
        /// refreshed from the stored expand state and then applied to the rows below it. The row
        /// number is copied into a local because a foreach variable cannot be passed by ref.
        /// </summary>
        private void SetRowsExpandedVisibility(SheetView sheetView)
        {
            var collapsibleVisibleRows = SELDAVIKHeaderRenderer.GetCollapsibleVisibleRows(sheetView);
            foreach (var rowNo in collapsibleVisibleRows)
            {
                var signalData = (SignalData)sheetView.Rows[rowNo].Tag;
                sheetView.RowHeader.Cells[rowNo, 0].Value = m_XDevices.Connector.GetExpandedState(signalData);
                var index = rowNo;
                SetRowsExpandedVisibility(sheetView, ref index);
            }
        }

        /// <summary>
        /// Walks the rows after rowNo while they keep the module UUID and connector number of the
        /// first row visited and stay collapsible, then stops at the first mismatch. An empty
        /// header cell counts as expanded. For example, with the header at row 4, rows 5 and 6 on
        /// the same connector and row 7 on another, rows 5 and 6 are set and rowNo ends at 6.
        /// </summary>
        private void SetRowsExpandedVisibility(SheetView sheetView, ref int rowNo)
		{
            // The cell value is read as a nullable bool, so a header cell that was never set falls
            // back to true (expanded).
            bool isExpandRows = (bool?)sheetView.RowHeader.Cells[rowNo, 0].Value ?? true;
            bool isConnectorDashboardVisible = (m_SignalsRibbonTabItem != null) && m_SignalsRibbonTabItem.Checked;

			int channelGroup = -1;
			ulong moduleUuid = 0;
			for (rowNo++; rowNo < sheetView.RowCount; rowNo++)
			{
				var signalData = (SignalData) sheetView.Rows[rowNo].Tag;
				if (moduleUuid == 0)
				{
					moduleUuid = signalData.UUID;
				}
				else if (moduleUuid != signalData.UUID)
				{
					break;
				}
				if (channelGroup == -1)
				{
					channelGroup = signalData.ConnectorNo;
				}
				else if (channelGroup != signalData.ConnectorNo)
				{
					break;
				}

				if (!signalData.IsCollapsibleChannel) 
				{
					break;
				}
				// While switched-off connectors are hidden, or while the signals ribbon tab is
				// checked, rows with an invalid signal stay hidden whatever the expand state is.
				if ((!m_ShowTurnedOffConnectors || isConnectorDashboardVisible) && !signalData.IsValidSignal)
				{
					sheetView.Rows[rowNo].Visible = false;
				}
				else
				{
					sheetView.Rows[rowNo].Visible = isExpandRows;
				}
			}
			// The loop leaves rowNo on the row that broke it, or on RowCount. Stepping back makes
			// it the last row of the group, or the header row itself when no row qualified.
			rowNo--;
		}

        /// <summary>
        /// Only checks when the tree has more than one node and the sheet has rows. If every row is
        /// hidden, the user is asked whether to see the deactivated connectors, and answering Yes
        /// unchecks the hide button.
        /// </summary>
        internal void LookForVisibleRows()
        {
            if (m_SystemTreeView.NodeCount <= 1) return;
            if (m_Grid.ActiveSheet.RowCount <= 0) return;

            if (!m_Grid.ActiveSheet.Rows.Cast<Row>().Any(row => (row.Visible)))
	        {
	            var question = ctlChannelsContainer_Resources.There_are_only_deactivated_connectors_availablenDo_you_want_to_see_them;
	            if (CUtil.ShowMsgBox(question, m_frmMain.TitleText, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
	            {
	                biHideTurnedOffConnectors.Checked = false;
	            }
	        }
        }

        /// <summary>
        /// Activates column 0 of the first visible row as a new selection; nothing happens if all
        /// rows are hidden.
        /// </summary>
        internal void SelectFirstVisibleRow()
        {
			if (m_Grid.ActiveSheet.RowCount <= 0) return;

            foreach (Row rw in m_Grid.ActiveSheet.Rows)
            {
                if(!rw.Visible) continue;

                SetActiveCell(m_Grid, rw.Index, 0, true);
                break;
            }
        }

        /// <summary>
        /// A checked menu button means the column is hidden. Hidden columns are saved as
        /// eMainGridCol names joined by semicolons, and the save is skipped while
        /// m_IsHideColFromCode is set. For example, with "Reading;Sensor" saved, unchecking Sensor
        /// saves "Reading".
        /// </summary>
        private void SetColumnVisibility(DevComponents.DotNetBar.ButtonItem contextMenuCheckButton,
                    eMainGridCol column)
        {
            //save hide-state to Settings
            if (!m_IsHideColFromCode)
            {
                // Splitting an empty setting yields a single empty entry, which the next line
                // removes so that it is not written back.
                var hiddenCols = new List<string>(
                    Settings.Default.frmMainGridHiddenColumns.Split(new[] { ';' }));
                if (hiddenCols.Contains(string.Empty)) hiddenCols.Remove(string.Empty);

                if (contextMenuCheckButton.Checked)
                {
                    if (!hiddenCols.Contains(column.ToString()))
                        hiddenCols.Add(column.ToString());
                }
                else
                {
                    if (hiddenCols.Contains(column.ToString()))
                        hiddenCols.Remove(column.ToString());
                }

                var newHiddenCols = string.Empty;
                if (hiddenCols.Count > 0) newHiddenCols = string.Join(";", hiddenCols.ToArray());
                // The setting is assigned only when the joined text differs from the stored one.
                if (Settings.Default.frmMainGridHiddenColumns != newHiddenCols)
                    Settings.Default.frmMainGridHiddenColumns = newHiddenCols;
            }

            //if column will be hidden, select cell in previous column
            if(contextMenuCheckButton.Checked) 
                SelectCellOnPreviousVisibleColumn(column);

            //set visibility of column
            m_Grid.ActiveSheet.Columns[(int) column].Visible =
                    !contextMenuCheckButton.Checked;
        }

        /// <summary>
        /// Acts only when the column about to be hidden holds the active cell. It moves left to the
        /// nearest visible column in the same row; if no visible column lies to the left, the
        /// active cell stays where it is.
        /// </summary>
        private void SelectCellOnPreviousVisibleColumn(eMainGridCol column)
        {
            var sheetView = m_Grid.ActiveSheet;
            //only when column is actually selected
            if (sheetView.ActiveColumnIndex != (int)column) return;

            //select previous visible column
            for (var iCol = (int)column - 1; iCol >= 0; iCol--)
            {
                if (!sheetView.Columns[iCol].Visible) continue;

                SetActiveCell(m_Grid, sheetView.ActiveRowIndex, iCol, true);
                return;
            }
        }
        #endregion visibility

        #region Grid functions
        /// <summary>
        /// Does nothing on an empty sheet. A new selection clears the old one first. The row is
        /// scrolled to the centre of viewport 0 only if it lies outside the visible range. Finally
        /// the selection-changed handler is called directly with a 1x1 range, so code that depends
        /// on the selection runs as it does for a user click.
        /// </summary>
        internal void SetActiveCell(FpSpread grid, int newRow, int newColumn, bool isNewSelection)
        {
            if (grid.ActiveSheet.RowCount == 0) return;

            if (isNewSelection)
                grid.ActiveSheet.ClearSelection();

            grid.ActiveSheet.SetActiveCell(newRow, newColumn, isNewSelection);

            //make selected row visible, if necessary
            if ((newRow < grid.GetViewportTopRow(0)) || (newRow > grid.GetViewportBottomRow(0)))
                grid.ShowRow(0, newRow, VerticalPosition.Center);

            m_Grid_Model_Selection_Changed(grid,
                                    new SheetSelectionModelEventArgs(newRow, newColumn, 1, 1));
        }

        /// <summary>
        /// Toggles an enlarged display of one cell. The flag is kept on the row's SignalData, and
        /// the base font falls back from the column to the spread to the parent control. Enlarging
        /// gives the cell a font of the same family at the size from the settings. Restoring sets
        /// the cell font to null, so the cell inherits its font again.
        /// </summary>
        private void HandleReadingDoubleClick(FpSpread spread, int rowNo, int colNo, bool isEnlarge)
        {
            var sheetView = spread.ActiveSheet;

            var signalData = sheetView.GetTag(rowNo, -1) as SignalData;
            if (signalData != null) signalData.IsEnlargedRowHeight = isEnlarge;

            //calculate fonts
            var xFont = sheetView.Columns[colNo].Font;
            if (xFont == null) xFont = spread.Font;
            if (xFont == null) xFont = spread.Parent.Font;


            var enlargedFont = xFont;
            if (isEnlarge)
            {
                enlargedFont = new Font(xFont.Name,
                    Settings.Default.frmMainGridDoubleclickFontEmSize);
                sheetView.Cells[rowNo, colNo].Font = enlargedFont;
            }
            else
            {
                sheetView.Cells[rowNo, colNo].Font = null;
            }

            //change row height
            if (isEnlarge)
            {
                // Row height follows the font: a font Height of 20 gives a row height of 22 when
                // enlarging. When restoring, the base font is used, so a Height of 13 gives 19.5.
                sheetView.Rows[rowNo].Height = 1.1f * enlargedFont.Height;
            }
            else
            {
                sheetView.Rows[rowNo].Height = 1.5f * enlargedFont.Height;
            }
        }

        /// <summary>
        /// Returns the SignalData of the first selected row, in the order CUtil.GetAllSelectedRows
        /// yields them, that is a CAN input channel; returns null if there is none.
        /// </summary>
        private static SignalData GetFirstCanSignalFromGridSelection(SheetView sheetView)
        {
            SignalData xCanChannel = null;
            var selectedRows = CUtil.GetAllSelectedRows(sheetView, null);
            foreach (Row row in selectedRows)
            {
                var signalData = row.Tag as SignalData;
                if (signalData == null || !signalData.IsCanInChannel) continue;
                xCanChannel = signalData;
                break;
            }
            return xCanChannel;
        }

		#endregion Grid functions

        #region session data
        /// <summary>
        /// OutputUnit is always locked. SignalName can be edited only with the EditModule right.
        /// </summary>
        internal void SetColumnLocking()
		{
			var sheetView = m_Grid.ActiveSheet;

            // input unit always locked
            sheetView.Columns[(int)eMainGridCol.OutputUnit].Locked = true;

            sheetView.Columns[(int)eMainGridCol.SignalName].Locked = !m_AccessRights.EditModule;
        }

        /// <summary>
        /// The thread is paused only if it was running, and resumed only in that case, so a caller
        /// that had already paused it keeps it paused. The grid display is refreshed through
        /// SetSignalInGrid.
        /// </summary>
        internal void RefreshGrid()
        {
            var isThreadPaused = IsThreadPaused();
            if (!isThreadPaused) PauseThread();

            XDevicesHelpers.SignalHelper.RefreshGridDisplay(
                                    m_Grid.ActiveSheet, SetSignalInGrid);

            if (!isThreadPaused) ResumeThread();
        }

        /// <summary>
        /// Uses the same pause and resume pattern as the overload above and passes the module uuid
        /// on to RefreshGridDisplay.
        /// </summary>
        internal void RefreshGrid(ulong uuid)
        {
            var isThreadPaused = IsThreadPaused();
            if (!isThreadPaused) PauseThread();

            XDevicesHelpers.SignalHelper.RefreshGridDisplay(
                                    m_Grid.ActiveSheet, SetSignalInGrid, uuid);

            if (!isThreadPaused) ResumeThread();
        }

        /// <summary>
        /// Rows must be added in order, because the alternating colour in m_GridBackColor carries
        /// over from call to call and each row is compared with the one before it. Setting RowCount
        /// to rowNo + 1 creates the row.
        /// </summary>
        private void AddRow(SheetView sheetView, int rowNo, SignalData signalData)
        {
            void SetGridRowSeparator()
            {
                // The separator border is created once, from the shadow colour of the horizontal
                // grid line, and then shared by every separator row.
                if (m_GridModuleSeparatorBorder == null)
                {
                    m_GridModuleSeparatorBorder = new LineBorder(sheetView.HorizontalGridLine.ShadowColor,
                                                                1, false, true, false, false);
                }
                sheetView.Rows[rowNo].Border = m_GridModuleSeparatorBorder;
            }

            void AlternateBackColor()
            {
                // Flips between no colour and the alternating colour, so modules A, B and C are
                // shown plain, coloured and plain.
                m_GridBackColor = m_GridBackColor.IsEmpty ? m_AlternatingGridBackColor : Color.Empty;
            }

            sheetView.RowCount = rowNo + 1;

            // Row 0 restarts the alternation with no colour and gets neither a separator nor a
            // colour.
            if (rowNo <= 0) 
            {
                m_GridBackColor = Color.Empty;
                return;
            }
            
            // A change of module UUID from the previous row starts a new block: it gets a
            // separator and the next colour.
            if (((SignalData) sheetView.Rows[rowNo - 1].Tag).UUID != signalData.UUID)
            {
                SetGridRowSeparator();
                AlternateBackColor();
            }
            else if (signalData.IsMX471 && signalData.ConnectorNo > 0 && signalData.ChannelNo == 0)
            {
                SetGridRowSeparator();
            }

            if (!m_GridBackColor.IsEmpty)
            {
                sheetView.Rows[rowNo].BackColor = m_GridBackColor;
                // In coloured rows the Reading cell keeps a black background.
                sheetView.Cells[rowNo, (int)eMainGridCol.Reading].BackColor = Color.Black;
            }
        }

        /// <summary>
        /// Collects the ulong tags of the checked tree nodes through GetCheckedTags.
        /// </summary>
        private ICollection<ulong> GetSelectedTreeNodeUuids()
        {
            return m_SystemTreeView.GetCheckedTags<ulong>(ulong.MaxValue);
        }
        #endregion session data

        #region edit

        /// <summary>
        /// Guards before editing. An empty grid does nothing, and an off channel or one with
        /// IsOneEcuInUse only beeps. An active IRIG sensor goes to the IRIG editor instead. TEDS
        /// editing applies when TEDS is required, or when it is automatic and a TEDS is available.
        /// Without EditModule, only the TEDS path is allowed.
        /// </summary>
        private void EditSensorAdaptation()
        {
            if (m_Grid.ActiveSheet.RowCount == 0) return;

            var signalData = (SignalData) m_Grid.ActiveSheet.ActiveRow.Tag;
            if (signalData.IsOff || signalData.IsOneEcuInUse)
            {
                SystemSounds.Hand.Play();
                return;
            }

            if (m_XDevices.Sensor.IsIrigSensorActive(signalData)) 
            {
                EditIrigSignal();
                return;
            }

            var tedsRequired = signalData.IsTedsRequired || 
                               (signalData.IsTedsAuto && signalData.IsTedsAvailable);

            if (!tedsRequired && !m_AccessRights.EditModule)
            {
                // The log entry is written with the resources set to English. Culture is then
                // reset to null so that the alert that follows uses the current UI culture.
                ctlChannelsContainer_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, ctlChannelsContainer_Resources.You_do_not_have_the_access_rights_to_modify_the_amplifier_settings);
                ctlChannelsContainer_Resources.Culture = null;

                m_XDevices.ShowAlert(ctlChannelsContainer_Resources.You_do_not_have_the_access_rights_to_modify_the_amplifier_settings);
                return;
            }

            if (tedsRequired && !signalData.IsTedsAvailable)
            {
                ctlChannelsContainer_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, ctlChannelsContainer_Resources.There_is_no_TEDS_sensor_connected_but_TEDS_is_required);
                ctlChannelsContainer_Resources.Culture = null; 

                m_XDevices.ShowAlert(ctlChannelsContainer_Resources.There_is_no_TEDS_sensor_connected_but_TEDS_is_required);
                return;
            }

            m_XDevices.ShowAlert(null);

            SetStatusText(ctlChannelsContainer_Resources.Edit_sensor_adaptation);
            var spread = m_Grid.ActiveSheet;
            spread.ClearSelection();
            EditSensorAdaptation(spread, signalData, tedsRequired);
        }

        /// <summary>
        /// In the non-TEDS path the dialog edits the object from CloneEditObject. In the TEDS path
        /// the sensor is built from the binary TEDS image through the sensor database add-in.
        /// Confirmed edits go to SetScaling for EtherCAT receive channels, to SetSensor otherwise,
        /// or into an updated TEDS image written back to the sensor.
        /// </summary>
        private void EditSensorAdaptation(SheetView sheetView, SignalData signalData, bool isEditTeds)
        {
            PauseThread();
            SetWaitCursor();

            object xObject = null;
            string sensorName = null;
            byte[] binTedsImage = null;
            if (!isEditTeds)
            {
                xObject = m_XDevices.Sensor.CloneEditObject(signalData);
                sensorName = signalData.SensorText;
            }
            else
            {
                SetStatusText(ctlChannelsContainer_Resources.Read_sensor_from_TEDS);
                string tedsTid;
                binTedsImage = m_XDevices.ReadTeds(signalData, out tedsTid);
                try
                {
                    // Without the add-in the result is null. An InvalidOperationException is
                    // logged and shown; any other exception is swallowed. Both cases reach the
                    // null check below, which undoes the pause, status text and cursor before
                    // returning.
                    xObject = m_SensorDBAddIn?.GetSensorFromBinaryTedsImage(binTedsImage, tedsTid);
                }
                catch (InvalidOperationException ex)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Exception, 0, "Edit sensor adaptation (TEDS) - " + ex.Message);
                    CUtil.ShowMsgBox(ex.Message, ctlChannelsContainer_Resources.Edit_sensor_adaptation, eMsgBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    // ignored
                }
                if (xObject == null)
                {
                    SystemSounds.Hand.Play();
                    ResumeThread();
                    SetStatusText(null);
                    SetDefaultCursor();
                    return;
                }

                // The dialog title uses a sensor name taken from the TEDS object rather than from
                // the signal.
                sensorName = SignalData.GetSensorText(xObject, 0);
            }

            SetStatusText(ctlChannelsContainer_Resources.Edit_sensor_adaptation);

            try
            {
                using (var frmEditSensorAdaptation = new frmDialogEditObject(m_XDevices, signalData.UUID,
                                                            m_XDevices.HandleChannelPropertyValueChangedEvent, signalData))
                {
                    frmEditSensorAdaptation.HelpRequested += m_frmMain.frmMain_HelpRequested;
                    frmEditSensorAdaptation.HelpButton = true;
                    frmEditSensorAdaptation.BackColor = BackColor;
                    frmEditSensorAdaptation.Text = string.Format(ctlChannelsContainer_Resources.Sensor_adaptation_0,
                                    signalData.ChannelPath + ": " + sensorName);
                    frmEditSensorAdaptation.InfoText = ctlChannelsContainer_Resources.Edit_sensor_adaptation_info;
                    frmEditSensorAdaptation.Image = GetSensorImage(signalData);
                    // The TEDS prefix is put in front of the title that was already formatted.
                    if (isEditTeds) frmEditSensorAdaptation.Text = "TEDS: " + frmEditSensorAdaptation.Text;
                    frmEditSensorAdaptation.MiscButton.Text = ctlChannelsContainer_Resources.Update_in_database;
                    frmEditSensorAdaptation.MiscButton.Visible = true;
                    // Updating the database is offered only for analog input and fiber channels.
                    // The button is enabled only when the sensor database is writable and the user
                    // has the WriteToDB right.
                    if (signalData.IsAnalogInChannel || signalData.IsFiberChannel)
                    {
                        frmEditSensorAdaptation.MiscButton.Click += UpdateSensor_Click;
                        frmEditSensorAdaptation.MiscButton.Enabled = m_frmMain.IsSensorDBWritable() && m_AccessRights.WriteToDB;
                    }
                    else
                    {
                        frmEditSensorAdaptation.MiscButton.Enabled = false;
                    }
                    // The dialog Tag holds the whole object, while Object below may be only its
                    // scaling part.
                    frmEditSensorAdaptation.Tag = xObject;

                    var xEditObject = xObject;

                    // For TEDS and EtherCAT receive channels, only the object returned by
                    // GetScalingObject is edited.
                    if (isEditTeds || signalData.IsEtherCatReceiveChannel)
                    {
                        xEditObject = m_XDevices.Sensor.GetScalingObject(xObject);
                    }

                    // The read-only and hidden property lists are rebuilt for this object before
                    // it is handed to the dialog.
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.SetReadOnly(false);
                    m_XDevices.AddReadOnlyPropertyNames(xEditObject);
                    m_XDevices.AddHiddenPropertyNamesForEdit(xEditObject);

                    // A live reading is offered only while a sensor is connected; the dialog gets
                    // its text from GetMeasValReading.
                    if (signalData.IsSensorConnected)
                    {
                        frmEditSensorAdaptation.InfoText +=
                            "<br/>" + ctlChannelsContainer_Resources.The_measurement_value_display_shows_the_current_physical_reading;
                        frmEditSensorAdaptation.GetPhysicalMeasVal = delegate
                        {
                            return GetMeasValReading(signalData);
                        };
                        m_XDevices.InitGetValueEditor(signalData);
                    }

                    frmEditSensorAdaptation.Object = xEditObject;
                    frmEditSensorAdaptation.ExpandAll = true;
                  
                    // The dialog is shown only if it holds an object. The wait cursor is set again
                    // afterwards, while the changes are applied.
                    if (frmEditSensorAdaptation.Object != null)
                    {
                        frmEditSensorAdaptation.ShowDialog(this);
                        SetWaitCursor();
                    }

                    if (!frmEditSensorAdaptation.IsCanceled && frmEditSensorAdaptation.Object != null)
                    {
                        if (!isEditTeds)
                        {
                            if (signalData.IsEtherCatReceiveChannel)
                            {
                                // EtherCAT receive channels apply only the edited scaling object;
                                // other channels pass the full object to SetSensor.
                                m_XDevices.Sensor.SetScaling(signalData, xEditObject, sheetView.ActiveRowIndex, SetSignalInGrid);   
                            }
                            else
                            {
                                SetSensor(sheetView, sheetView.ActiveRowIndex, signalData, xObject, false);
                            }
                        }
                        else
                        {
                            // The edited values are merged into the TEDS image read earlier, and
                            // the image is written back only if the update returned one.
                            binTedsImage = m_SensorDBAddIn.UpdateBinaryTedsImage(signalData.BinTedsTid, binTedsImage, xEditObject);
                            if (binTedsImage != null) m_XDevices.WriteTeds(signalData, binTedsImage, true);
                        }
                    }

                    frmEditSensorAdaptation.Object = null;
                    frmEditSensorAdaptation.ExpandAll = false;
                }
            }
            finally
            {
                // The finally block resets the property lists and the value editor even if the
                // dialog or the apply step throws.
                if (m_XDevices != null)
                {
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.InitGetValueEditor(null);
                }
            }

            ResumeThread();

            SetStatusText(null);
            SetDefaultCursor();
        }

        /// <summary>
        /// Checks run in this order: no device helper gives the error text, no connected sensor
        /// gives the no-sensor text, NaN or infinity gives the error text, and a magnitude above
        /// OverflowValue gives the oversteer text. Otherwise the DisplayFormats entry for
        /// ValueIndex is used when it exists. A result that is null or longer than 15 characters is
        /// replaced by the invariant-culture number. For example, 12.3456 with format "0.00" and
        /// unit "N" gives "12.35 N".
        /// </summary>
        private string GetMeasValReading(SignalData signalData)
        {
            if (m_XDevices == null) return m_ErrorText;

            var measVal = m_XDevices.Signal.GetCurrentMeasVal(signalData);

            var xText = m_ErrorText;
            if ((signalData == null) || (!signalData.IsSensorConnected))
                xText = m_NoSensorText;
            else if (double.IsNaN(measVal) || double.IsInfinity(measVal))
                xText = m_ErrorText;
            else if (Math.Abs(measVal) > m_frmMain.OverflowValue)
                xText = m_OversteerText;
            else
            {
                var valueIndex = signalData.ValueIndex;
                if (valueIndex < m_XDevices.DisplayFormats.Count &&
                    m_XDevices.DisplayFormats[valueIndex] != null)
                {
                    xText = measVal.ToString(m_XDevices.DisplayFormats[valueIndex]);
                }
                if ((xText == null) || (xText.Length > 15))
                {
                    xText = measVal.ToString(CultureInfo.InvariantCulture);
                }
            }
            if (signalData != null) xText = xText + " " + signalData.OutputUnit;
            return xText;
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are left out of the build
        /// unless WRITE_TEDS is defined. The method reads the TEDS of the active row and shows it
        /// in a read-only info dialog, from which the sensor can be transferred to the database.
        /// </summary>
        [Conditional("WRITE_TEDS")]
        private void ReadAndDisplayTeds()
        {
            if (m_SensorDBAddIn == null)
            {
                SystemSounds.Hand.Play();
                return;
            }

            try
            {
                SetWaitCursor();
                PauseThread();
                SetStatusText(ctlChannelsContainer_Resources.Read_sensor_from_TEDS);

                var signalData = m_Grid.ActiveSheet.ActiveRow.Tag as SignalData;
                object sensorTeds = null;
                string tedsTid;
                var binTedsImage = m_XDevices.ReadTeds(signalData, out tedsTid);
                try
                {
                    // An InvalidOperationException is logged and shown; any other exception is
                    // swallowed, leaving sensorTeds null.
                    sensorTeds = m_SensorDBAddIn?.GetSensorFromBinaryTedsImage(binTedsImage, tedsTid);
                }
                catch (InvalidOperationException ex)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Exception, 0, "Read TEDS - " + ex.Message);
                    CUtil.ShowMsgBox(ex.Message, ctlChannelsContainer_Resources.Read_sensor_from_TEDS, eMsgBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    // ignored
                }
                // This early return still runs the outer finally, which clears the status text,
                // resumes the thread and restores the cursor.
                if (sensorTeds == null) return;

                try
                {
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    // The info dialog is read-only. The inner finally turns read-only off again
                    // and clears the property lists.
                    m_XDevices.SetReadOnly(true);
                    m_XDevices.AddReadOnlyPropertyNames(sensorTeds);
                    m_XDevices.AddHiddenPropertyNamesForInfo(sensorTeds);
                    using (var frmInfo = new frmDialogObjectInfo(m_XDevices, sensorTeds))
                    {
                        frmInfo.MiscButton.Text = ctlChannelsContainer_Resources.Transfer_to_sensor_database;
                        frmInfo.MiscButton.Visible = true;
                        frmInfo.MiscButton.Enabled = m_frmMain.IsSensorDBWritable() && m_AccessRights.WriteToDB;
                        // The transfer handler is attached only when the button is enabled, that
                        // is when the database is writable and the user has the WriteToDB right.
                        if (frmInfo.MiscButton.Enabled)
                        {
                            frmInfo.MiscButton.Click += WriteSensorToDB_Click;
                        }
                        frmInfo.Image = GetSensorImage(signalData);
                        frmInfo.Text = ctlChannelsContainer_Resources.Teds_sensor_information;
                        frmInfo.ShowDialog(this);
                        SetWaitCursor();
                    }
                }
                finally
                {
                    if (m_XDevices != null)
                    {
                        m_XDevices.SetReadOnly(false);
                        m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    }
                }
            }
            finally
            {
                SetStatusText(null);
                ResumeThread();
                SetDefaultCursor();
            }
        }
        #endregion edit
    }
}
