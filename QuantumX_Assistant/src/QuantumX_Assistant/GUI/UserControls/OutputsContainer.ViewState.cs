using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class OutputsContainer : UserControl
    {
        #region Private methods, tool strip buttons/menu items

        /// <summary>
        /// Handles the enabled state of several toolstrip buttons and menu items
        /// according to the current selection state within the grid view
        /// (has to be public because this method is called in <see cref="tabControl_SelectedTabChanged(object,DevComponents.DotNetBar.TabStripTabChangedEventArgs)"/> of parent)
        /// </summary>
        internal void EnableButtons()
        {
            bool isCanOut = false;
            if (m_XDevices != null)
            {
                // CAN output is only checked on the two module types tested here. The tab and its
                // button share this one flag, so they are always shown or hidden together.
                if (m_XDevices.Device.IsMX471Loaded || m_XDevices.Device.IsMX840Loaded)
                {
                    isCanOut = m_XDevices.Device.IsCanOutCapable(m_SystemTreeView.CheckedNodes);
                }
            }
            tabiCanOut.Visible = isCanOut;
            biOutCanBus.Visible = isCanOut;

            bool isEtherCat = false;
            if (m_XDevices != null)
            {
                if (m_XDevices.Device.IsCXLoaded)
                {
                    isEtherCat = m_XDevices.Device.IsEtherCatCapable(m_SystemTreeView.CheckedNodes);
                }
            }
            tabiEtherCat.Visible = isEtherCat;
            biOutConnectorEtherCat.Visible = isEtherCat;

            bool isProfinet = false;
            if (m_XDevices != null)
            {
                if (m_XDevices.Device.IsCXLoaded)
                {
                    isProfinet = m_XDevices.Device.IsProfinetCapable(m_SystemTreeView.CheckedNodes);
                }
            }
            tabiProfinet.Visible = isProfinet;
            biOutConnectorProfinet.Visible = isProfinet;

            bool isXcpOnEthernet = false;
            if (m_XDevices != null)
            {
                if (m_XDevices.Device.IsCXLoaded)
                {
                    isXcpOnEthernet = m_XDevices.Device.IsXcpOnEthernetCapable(m_SystemTreeView.CheckedNodes);
                }
            }
            tabiXcpOnEthernet.Visible = isXcpOnEthernet;
            biOutConnectorXcpOnEthernet.Visible = isXcpOnEthernet;

            // The connector bar caches its size; it is reset and the panel re-laid out so that
            // items shown or hidden above take effect.
            barOutConnector.ResetCachedContentSize();

            m_RibbonTabItem.Panel.Refresh();
            m_RibbonTabItem.Panel.PerformLayout();

            bool isGridEmpty = !m_Grid.ActiveSheet.HasVisibleRows();
            bool doEdit = m_AccessRights.EditModule;
            bool isVisible = m_RibbonTabItem.Checked;
            // This also dereferences m_XDevices, which the checks above allow to be null. A
            // negative bus load means no load is reported for the selected signal.
            bool isCanBusLoadActive = m_SelectionStates.SignalData0 != null && m_XDevices.Connector.GetCanBusLoad(m_SelectionStates.SignalData0) >= 0;

            // Only a hidden save button is updated here, so once one view has shown it, this
            // method never hides it again.
            if (!m_frmMain.biSaveCanDatabase.Visible)
            {
                m_frmMain.biSaveCanDatabase.Visible = tabiCanOut.Visible;
                m_frmMain.biqSaveCanDatabase.Visible = m_frmMain.biSaveCanDatabase.Visible;

            }
            // The CAN database can only be saved while this ribbon tab is shown and the CAN output
            // tab is both visible and selected.
            m_frmMain.biSaveCanDatabase.Enabled = isVisible && tabiCanOut.Visible && tabiCanOut.IsSelected;
            m_frmMain.biqSaveCanDatabase.Enabled = m_frmMain.biSaveCanDatabase.Enabled;
            // Source items
            biOutSourceInfo.Enabled = false;
            biOutSourceEdit.Enabled = false;
            biOutAssignSource.Enabled =
                SourcesTreeView.SelectedNode != null &&
                !isGridEmpty &&
                !m_SelectionStates.IsEtherCatAuto &&
                !m_SelectionStates.HasRowInSelectionEcuInUse &&
                doEdit;

            bixAssignSource.Enabled = biOutAssignSource.Enabled;

            // Channel items except for assigning CAN Transmit properties, these items are handled in HandleCanEnableButtons()
            bixActivateSignal.Enabled = m_SelectionStates.HasRowInSelectionInactiveSignal && !m_SelectionStates.HasRowInSelectionEcuInUse && doEdit;
            bixDeactivateSignal.Enabled = m_SelectionStates.HasRowInSelectionActiveSignal && !m_SelectionStates.HasRowInSelectionEcuInUse && doEdit;
            // Copying a signal name needs the active cell in column 3, the channel name column,
            // which is hidden for EtherCAT.
            bixCopySignalName.Enabled = !m_SelectionStates.IsEtherCat && m_Grid.ActiveSheet.ActiveColumnIndex == 3 && isVisible;
            // Pasting also needs text on the clipboard and edit rights, and it stays off when the
            // checked nodes can do Profinet or XCP output.
            bixPasteSignalName.Enabled = bixCopySignalName.Enabled && Clipboard.ContainsText() && doEdit && !isProfinet && !isXcpOnEthernet;
            biOutCopySignal.Enabled = false;
            biOutPasteSignal.Enabled = false;

            bixCopySignal.Enabled = biOutCopySignal.Enabled;
            bixPasteSignal.Enabled = biOutPasteSignal.Enabled;

            // Channel items
            biOutChannelInfo.Enabled = m_SelectionStates.IsActiveCellNotOff && !m_SelectionStates.IsEtherCatAuto;
            biOutChannelEdit.Enabled = m_SelectionStates.IsActiveCellNotOff && !m_SelectionStates.IsEtherCatAuto && m_SelectionStates.HasRowInSelectionActiveSignal && !m_SelectionStates.HasRowInSelectionEcuInUse && doEdit;

            // Connector items
            biOutConnectorInfo.Enabled = !isGridEmpty;
            biOutConnectorType.Enabled = !isGridEmpty && !m_SelectionStates.HasRowInSelectionEcuInUse && doEdit;
            // A type item is checked only when all selected rows share that one type.
            biOutConnectorTypeOff.Checked = !m_SelectionStates.IsMultipleTypes && m_SelectionStates.IsOff;
            biOutConnectorTypeCAN.Checked = !m_SelectionStates.IsMultipleTypes && m_SelectionStates.IsCan;
            biOutConnectorTypeAOut.Checked = !m_SelectionStates.IsMultipleTypes && m_SelectionStates.IsAOut;
            biOutConnectorTypeEtherCAT.Checked = !m_SelectionStates.IsMultipleTypes && m_SelectionStates.IsEtherCat;
            biOutConnectorTypeProfinet.Checked = !m_SelectionStates.IsMultipleTypes && m_SelectionStates.IsProfinet;
            biOutConnectorTypeOff.Enabled = m_SelectionStates.IsOffTypeEnabled && doEdit;
            biOutConnectorTypeCAN.Enabled = m_SelectionStates.IsCanTypeEnabled && doEdit;
            biOutConnectorTypeAOut.Enabled = m_SelectionStates.IsAOutTypeEnabled && doEdit;
            biOutConnectorTypeEtherCAT.Enabled = m_SelectionStates.IsEtherCatTypeEnabled && doEdit;
            biOutConnectorTypeProfinet.Enabled = m_SelectionStates.IsProfinetTypeEnabled && doEdit;

            // CAN
            biOutCanBus.Enabled = m_SelectionStates.IsCan;
            biOutCanBusSettings.Enabled = biOutCanBus.Enabled && doEdit;
            // EtherCAT
            biOutConnectorEtherCat.Enabled = m_SelectionStates.IsEtherCat;
            biOutEtherCatSettings.Enabled = biOutConnectorEtherCat.Enabled && doEdit;
            // Profinet
            biOutConnectorProfinet.Enabled = m_SelectionStates.IsProfinet;
            biOutProfinetSettings.Enabled = biOutConnectorProfinet.Enabled && doEdit;
            // XCP on Ethernet
            biOutConnectorXcpOnEthernet.Enabled = m_SelectionStates.IsXcpOnEthernet;

            // The check box stays enabled while it is checked, even with no active bus load, so it
            // can still be unchecked.
            cbiCanBusLoadActiveOutputs.Enabled = isCanBusLoadActive || cbiCanBusLoadActiveOutputs.Checked;
            mciCanBusLoad.Enabled = cbiCanBusLoadActiveOutputs.Enabled;
        }

        /// <summary>
        /// Handles the enabled state of the CAN specific toolstrip buttons and menu items according to the current selection state within the grid view.
        /// </summary>
        /// <param name="signalData">The signal data.</param>
        private void HandleCanEnableButtons(SignalData signalData)
        {
            bool doEdit = m_AccessRights.EditModule;
            bool isCan = m_SelectionStates.IsCan;
            bool hasSignalData = signalData != null;
            bool isOneEcuInUse = hasSignalData && signalData.IsOneEcuInUse;
            // Assigning message IDs needs a CAN selection with active transmit mappings, and it is
            // blocked while one ECU is in use.
            bool isAssignMessageIDsActive = isCan && hasSignalData && signalData.HasActiveCanTransmitMappings;
            bool isSetCanTxMessagesActive = isCan && m_SelectionStates.HasRowInSelectionActiveSignal;

            // Non-CAN specific items providing some actions for CAN channels only
            biOutAssignMessageIDs.Enabled = !isOneEcuInUse && isAssignMessageIDsActive && doEdit;
            biOutSetCanTransmissionType.Enabled = !isOneEcuInUse && isSetCanTxMessagesActive && doEdit;

            // Export to Vector *.dbc file
            biOutExportVectorFile.Enabled = isSetCanTxMessagesActive;

            // CAN specific symbols
            biOutResetCanController.Enabled = isCan && m_SelectionStates.IsAdditionalConnector && doEdit;

            // Custom controls
            bixOutAssignMessageIDs.Visible = isCan;
            bixOutAssignMessageIDs.Enabled = biOutAssignMessageIDs.Enabled;
            bixOutSetCanTransmissionType.Visible = isCan;
            bixOutSetCanTransmissionType.Enabled = biOutSetCanTransmissionType.Enabled;
        }

        /// <summary>
        /// Handles the enabled state of the EtherCAT specific toolstrip buttons and menu items according to the current selection state within the grid view.
        /// </summary>
        /// <param name="signalData">The signal data.</param>
        private void HandleEtherCatEnableButtons(SignalData signalData)
        {
        }

        /// <summary>
        /// Handles the enabled state of the Profinet specific toolstrip buttons and menu items according to the current selection state within the grid view.
        /// </summary>
        /// <param name="signalData">The signal data.</param>
        private void HandleProfinetEnableButtons(SignalData signalData)
        {
            bool doEdit = m_AccessRights.EditModule;
            bool isProfinet = m_SelectionStates.IsProfinet;
            bool hasSignalData = signalData != null;
            bool isSlotSubslotAssignmentActive = isProfinet && m_SelectionStates.HasRowInSelectionActiveSignal;
            bool isExportable = isProfinet && hasSignalData && signalData.HasActiveProfinetTransmitChannels;

            // Profinet specific items providing some actions for Profinet channels only
            // Export to xml (GSD) file
            biOutExportGSDFile.Enabled = isExportable;

            // Profinet specific symbols
            bixAssignSlotNumber.Visible = isProfinet;
            // The slot and subslot items always share the same visibility and enabled state.
            bixAssignSubslotNumbers.Visible = bixAssignSlotNumber.Visible;
            bixAssignSlotNumber.Enabled = isSlotSubslotAssignmentActive && doEdit;
            bixAssignSubslotNumbers.Enabled = bixAssignSlotNumber.Enabled;
        }

        /// <summary>
        /// Handles the enabled state of the XCP on Ethernet specific toolstrip buttons and menu items according to the current selection state within the grid view.
        /// </summary>
        /// <param name="signalData">The signal data.</param>
        private void HandleXcpOnEthernetEnableButtons(SignalData signalData)
        {
            bool doEdit = m_AccessRights.EditModule;
            bool isXcpOnEthernet = m_SelectionStates.IsXcpOnEthernet;
            bool hasSignalData = signalData != null;
            bool isXcpOnEthernetActive = isXcpOnEthernet && hasSignalData && signalData.IsXcpOnEthernetActive;
            // Memory-map assignment and A2L export need XCP to be active on the signal and active
            // mappings to exist.
            bool hasActiveMappings = isXcpOnEthernetActive && signalData.HasActiveXcpOnEthernetMemoryMappings;

            // XcpOnEthernet specific items providing some actions for XcpOnEthernet channels only
            biOutXcpOnEthernetActivation.Enabled = isXcpOnEthernet && hasSignalData && doEdit;
            // The activation item shows whether XCP is active on the signal, and it can be toggled
            // whenever an XCP signal is selected and editing is allowed.
            biOutXcpOnEthernetActivation.Checked = isXcpOnEthernetActive;
            biOutAssignAllSignals.Enabled = isXcpOnEthernetActive && doEdit;
            biOutAssignMemoryMapAddresses.Enabled = hasActiveMappings && doEdit;
            biOutExportA2LFile.Enabled = biOutAssignMemoryMapAddresses.Enabled;

            // XcpOnEthernet specific symbols
            bixOutAssignMemoryMapAddresses.Visible = isXcpOnEthernet;
            bixOutAssignMemoryMapAddresses.Enabled = biOutAssignMemoryMapAddresses.Enabled;
        }

        #endregion
        #region Other private handling of grid items

        /// <summary>
        /// Handles the expanded state of nodes of an EtherCAT or Profinet transmit channel. It iterates the grid rows to
        /// show or hide the respective transmit channel automatically and to get the index of the subsequent header row in
        /// the grid.
        /// This method is used to expand or collapse all transmit channels and a single transmit channel.
        /// </summary>
        /// <param name="sheetView">Current sheet view of the grid control.</param>
        /// <param name="headerCell">The header cell to handle.</param>
        /// <param name="rowNo">The header row no.</param>
        /// <param name="isExpandRows">Current state is expanded or collapsed if set to <c>true</c> or false, respectively</param>
        /// <returns>The row index of the last row of the range of transmit channels assigned to the header cell.</returns>
        private int SetExpandedState(SheetView sheetView, Cell headerCell, int rowNo, bool isExpandRows)
        {
            // The expanded state is stored on the connector first and then mirrored in the row
            // header cell, because SetRowVisibility reads it from that cell.
            m_XDevices.Connector.SetExpandedState(sheetView.Rows[rowNo].Tag as SignalData, isExpandRows);
            headerCell.Value = isExpandRows;
            // rowNo is passed by ref and ends on the last row of this header's block, which is
            // what the method returns.
            SetRowVisibility(sheetView, ref rowNo);
            return rowNo;
        }

        /// <summary>
        /// Activates the cell (Saving state, scroll and update the UI button states)
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="newRow">The new row.</param>
        /// <param name="newColumn">The new column.</param>
        /// <param name="isNewSelection">if old selection should be cleared, set to <c>true</c></param>
        private void SetActiveCell(FpSpread grid, int newRow, int newColumn, bool isNewSelection)
        {
            // Nothing happens on an empty sheet, not even a button refresh.
            if (grid.ActiveSheet.RowCount == 0)
            {
                return;
            }

            // A row of -1 means no row to activate. The selection-changed handler still runs so
            // the button states are updated.
            if (newRow != -1)
            {
                if (isNewSelection)
                {
                    grid.ActiveSheet.ClearSelection();
                }
                grid.ActiveSheet.SetActiveCell(newRow, newColumn, isNewSelection);
                // Scroll the row into view
                if ((newRow < grid.GetViewportTopRow(0)) || (newRow > grid.GetViewportBottomRow(0)))
                {
                    grid.ShowRow(0, newRow, VerticalPosition.Top);
                }
            }
            m_Grid_Model_Selection_Changed(grid, new SheetSelectionModelEventArgs(newRow, newColumn, 1, 1));
        }

        /// <summary>
        /// Sets the visibility of grid rows for the currently selected category
        /// </summary>
        private void SetSignalVisibility()
        {
            SheetView sheetView = m_Grid.ActiveSheet;
            if (sheetView.RowCount == 0) { return; }

            bool isAnalogOutCategory = tabiAOuts.Visible && tabiAOuts.IsSelected;
            bool isCanCategory = tabiCanOut.Visible && tabiCanOut.IsSelected;
            bool isEtherCatCategory = tabiEtherCat.Visible && tabiEtherCat.IsSelected;
            bool isProfinetCategory = tabiProfinet.Visible && tabiProfinet.IsSelected;
            bool isXcpOnEthernetCategory = tabiXcpOnEthernet.Visible && tabiXcpOnEthernet.IsSelected;
            // The channel name column is hidden in the EtherCAT and XCP on Ethernet categories.
            bool doShowColumnNames = !isEtherCatCategory && !isXcpOnEthernetCategory;

            int firstVisibleRowNo = -1;

            // Layout is suspended while every row's visibility changes and resumed before the
            // active cell is set.
            m_Grid.SuspendLayout();

            HandleColumnVisibility(sheetView, doShowColumnNames);

            // iterate over all grid rows and adjust the visibility of the rows
            for (int rowNo = 0; rowNo < sheetView.RowCount; rowNo++)
            {
                SignalData signalData = sheetView.GetTag(rowNo, -1) as SignalData;
                bool isAnalogOutType = signalData.ChannelType == SignalData.eChannelTypes.AnalogOut;
                bool isCanType = signalData.ChannelType == SignalData.eChannelTypes.CanTransmit || signalData.ChannelType == SignalData.eChannelTypes.CanTransmitMapping;
                bool isEtherCatType = signalData.ChannelType == SignalData.eChannelTypes.EtherCatTransmit;
                bool isProfinetType = signalData.ChannelType == SignalData.eChannelTypes.ProfinetTransmit;
                bool isXcpOnEthernetType = signalData.ChannelType == SignalData.eChannelTypes.XcpOnEthernetMemoryMapping;
                // A channel number of zero marks a header row. Header rows stay visible in the
                // EtherCAT, CAN, Profinet and XCP categories even when the channel is automatic or
                // inactive.
                bool isHeaderRow = signalData.ChannelNo == 0;
                //// handle visibility on selected ribbon item and type of row (EtherCAT signal or header)
                bool isVisible = ((isAnalogOutCategory && isAnalogOutType) ||
                                  (isCanCategory && isCanType) ||
                                  (isEtherCatCategory && isEtherCatType && (!signalData.IsEtherCatAuto || isHeaderRow)) ||
                                  (isProfinetCategory && isProfinetType) ||
                                  (isXcpOnEthernetCategory && isXcpOnEthernetType));
                //// handle visibility on turned on/off state
                if (((isAnalogOutCategory && isAnalogOutType) || (isCanCategory && isCanType) ||
                  (isEtherCatCategory && isEtherCatType && (!signalData.IsEtherCatAuto || isHeaderRow)) ||
                  ((isProfinetCategory && isProfinetType)) || ((isXcpOnEthernetCategory && isXcpOnEthernetType))) == true)
                {
                    // When turned-off connectors are hidden, a row in the current category is
                    // shown only if it is active or is a header. Analog outputs have no header
                    // rows and depend only on IsOff.
                    if (!m_ShowTurnedOffConnectors) // turned off analog outputs or messages
                    {
                        if (((isAnalogOutType && !signalData.IsOff) ||
                            (isCanType && (signalData.IsCanTransmitChannelActive || signalData.IsCanTransmitMappingMessageActive || isHeaderRow)) ||
                            (isEtherCatType && (signalData.IsEtherCatTransmitChannelActive || isHeaderRow)) ||
                            (isProfinetType && (signalData.IsProfinetTransmitChannelActive || isHeaderRow)) ||
                            ((isXcpOnEthernetType && (signalData.IsXcpOnEthernetMemoryMappingActive || isHeaderRow)))) == false)
                            isVisible = false;
                    }
                }
                sheetView.SetRowVisible(rowNo, isVisible);
                if (isVisible && firstVisibleRowNo < 0) // store first visible row no.
                    firstVisibleRowNo = rowNo;

                //// handle each header row within the respective ribbon item: set the virtual row header cell with the right value of expanded state,
                //// expand all or collapse all on demand and set grid row visibility
                if ((isCanCategory && isCanType || isEtherCatCategory && isEtherCatType ||
                    isProfinetCategory && isProfinetType || isXcpOnEthernetCategory && isXcpOnEthernetType) && isHeaderRow)
                {
                    // The row header cell must hold the stored expanded state before
                    // SetRowVisibility reads it.
                    sheetView.RowHeader.Cells[rowNo, 0].Value = m_XDevices.Connector.GetExpandedState(signalData);
                    // rowNo advances past the rows under this header, so the for loop does not
                    // evaluate them again. Their visibility comes only from the header's expanded
                    // state.
                    SetRowVisibility(sheetView, ref rowNo);
                }
            }
            m_Grid.ResumeLayout();

            // iterate over selected sheet columns: use first visible column in a visible row to get initial offsets to items within the edit fields grid
            foreach (Column column in sheetView.Columns)
            {
                if (column.Visible)
                {
                    // The first visible column of the first visible row becomes the active cell.
                    // If no row is visible, -1 is passed, and SetActiveCell then only refreshes
                    // the button states.
                    SetActiveCell(m_Grid, firstVisibleRowNo, column.Index, true);
                    break;
                }
            }
        }

        /// <summary>
        /// Handles the visibility of a grid column according to the type of output signals to display.
        /// </summary>
        /// <param name="sheetView">Current sheet view of the grid control.</param>
        /// <param name="isNameColumnVisible">Determines whether channel name column is shown or hidden</param>
        private void HandleColumnVisibility(SheetView sheetView, bool isNameColumnVisible)
        {
            // The old visibility is read first so the source column is only resized when the name
            // column actually changes state. Calling this twice with the same value leaves the
            // widths alone.
            bool oldStatus = sheetView.GetColumnVisible(3);
            sheetView.SetColumnVisible(3, isNameColumnVisible);

            // hide or show column "Channel Name" controls the width of middle column "Source(s)"
            if (oldStatus != isNameColumnVisible) // do second signal/message column have to shrink/expand?
            {
                int nameColWidth = (int)sheetView.Columns[3].Width + 1;
                int sourceColWidth = sheetView.GetColumnWidth(4); // approach for second column "Source(s)"
                // The name column's width plus one is given to the source column when the name
                // column is hidden and taken back when it is shown. With a name width of 120 and a
                // source width of 300, hiding gives 421 and showing again gives 300.
                sourceColWidth += (oldStatus ? nameColWidth : -nameColWidth);
                if (sourceColWidth <= 0) // not specified yet
                {
                    // A negative width means the name column's width was never set; half the
                    // current source width is used instead, so the column never reaches zero or
                    // less.
                    sourceColWidth = sheetView.GetColumnWidth(4) / 2;
                }
                sheetView.SetColumnWidth(4, sourceColWidth);
            }
        }

        /// <summary>
        /// Sets the visibility of grid rows after an explicit collapse or expand header row action has been handled
        /// </summary>
        /// <param name="sheetView">Current sheet view of the grid control.</param>
        /// <param name="rowNo">The starting index, the row index of the transmit channel which has been collapsed or expanded on open</param>
        private void SetRowVisibility(SheetView sheetView, ref int rowNo)
        {
            // An empty header cell counts as expanded, so rows under a header that was never set
            // are shown.
            bool isExpanded = (bool)(sheetView.RowHeader.Cells[rowNo, 0].Value ?? true);
            int connectorNo = -1;
            ulong uuid = 0;
            // The block under a header ends at the first row whose UUID or connector number
            // differs from the first row after the header, or at the first row that is not a
            // transmit channel, mapping message or memory mapping. A UUID of zero on the first row
            // is never stored, so the UUID check only starts from the next row that has one.
            while (++rowNo < sheetView.RowCount)
            {
                SignalData signalData = sheetView.Rows[rowNo].Tag as SignalData;
                if (uuid == 0)
                {
                    uuid = signalData.UUID;
                }
                else if (uuid != signalData.UUID)
                {
                    break;
                }
                if (connectorNo == -1)
                {
                    connectorNo = signalData.ConnectorNo;
                }
                else if (connectorNo != signalData.ConnectorNo)
                {
                    break;
                }
                if (!signalData.IsCanTransmitChannel && !signalData.IsCanTransmitMappingMessage && !signalData.IsEtherCatTransmitChannel && !signalData.IsProfinetTransmitChannel && !signalData.IsXcpMemoryMapping)
                {
                    break;
                }

                // Inside an expanded block, invalid transmit rows stay hidden unless turned-off
                // connectors are shown. A collapsed block hides every row in it.
                if (isExpanded && !m_ShowTurnedOffConnectors && !signalData.IsValidSignal)        // append a check for turned off transmit channels
                {
                    sheetView.Rows[rowNo].Visible = false;
                }
                else
                {
                    sheetView.Rows[rowNo].Visible = isExpanded;
                }
            }
            // after last row has been handled step back to header row to continue (necessary, because header row is the key for this loop).
            // Otherwise is will never detect another header row.
            --rowNo;
        }

        /// <summary>
        /// Sets the cell locking at <see cref="m_Grid"/> ActiveSheet according to edit module access rights.
        /// </summary>
        internal void SetColumnLocking()
        {
            SheetView sheetView = m_Grid.ActiveSheet;

            sheetView.Columns[3].Locked = !m_AccessRights.EditModule;
            sheetView.Columns[4].Locked = !m_AccessRights.EditModule;
            sheetView.Columns[6].Locked = !m_AccessRights.EditModule;
        }
        #endregion

        /// <summary>
        /// Refreshes the unified grid (all channels) by using the current sheet.
        /// </summary>
        /// <param name="uuid"> (optional) uuid for single channel refresh</param>
        internal void RefreshGrid(ulong uuid = ulong.MaxValue)
        {
            // The worker thread is only resumed here if this method paused it, so a pause already
            // held by the caller stays in place.
            bool isWorkerThreadPaused = IsThreadPaused();
            if (!isWorkerThreadPaused)
            {
                PauseThread();
            }
            SheetView currentView = m_Grid.ActiveSheet;
            // ulong.MaxValue is the default and means refresh all channels; any other value
            // refreshes the rows for that UUID only.
            if (uuid == ulong.MaxValue)
            {
                SignalHelper.RefreshGridDisplay(currentView, new SetSignalDataDelegate(SetSignalInGrid));
            }
            else
            {
                SignalHelper.RefreshGridDisplay(currentView, new SetSignalDataDelegate(SetSignalInGrid), uuid);
            }
            if (!isWorkerThreadPaused)
            {
                ResumeThread();
            }
        }

        /// <summary>
        /// Adds all active rows with same slot as selected rows based on <see cref="SignalData.SlotNumber"/>
        /// </summary>
        /// <param name="sheetView">Current sheet view of the grid control.</param>
        /// <param name="selectedRows">The selected rows.</param>
        private void AddAllActiveRowsWithSameSlot(SheetView sheetView, List<Row> selectedRows)
        {
            List<int> slotNumbers = new List<int>();
            // get all slot numbers of selected cells
            foreach (Row selectedRow in selectedRows)
            {
                SignalData maxEditData = selectedRow.Tag as SignalData;
                // Each slot number is collected only once, however many selected rows share it.
                if (!slotNumbers.Contains(maxEditData.SlotNumber))
                {
                    slotNumbers.Add(maxEditData.SlotNumber);
                }
            }
            // now find all additional rows with same slot numbers and add them to our view (thus we can process a whole slot equipped with several modules at once)
            foreach (Row row in sheetView.Rows)
            {
                if (row.Visible)
                {
                    SignalData rowEditData = row.Tag as SignalData;
                    // Only visible, active rows are added, and rows already in the list are
                    // skipped, so each row appears once.
                    if (rowEditData.IsChannelActive && slotNumbers.Contains(rowEditData.SlotNumber))
                    {
                        if (!selectedRows.Contains(row))
                        {
                            selectedRows.Add(row);
                        }
                    }
                }
            }

            // With more than one row, a multiple-settings edit is started unless one is already
            // running.
            if (selectedRows.Count > 1)
            {
                // it is mandatory to sort the rows in same index order, otherwise the sorted nature of Profinet rows becomes destroyed
                selectedRows.Sort(delegate(Row r1, Row r2) { return r1.Index.CompareTo(r2.Index); });

                if (!m_XDevices.IsDoMultipleSettings)
                {
                    // we do not have to check whether another edit process is active.This is done by calling the related method
                    MultipleSettingsBegin();
                }
            }
        }

        #region Handling of Source data

        /// <summary>
        /// Gets the selected sources from sources tree view.
        /// </summary>
        /// <returns>List of sources with or without checked nodes</returns>
        private object GetTagsFromSelectedNodes()
        {
            SELDAVIKCheckedAdvTree sourcesTreeView = SourcesTreeView;
            // Without check boxes only the selected node counts. With check boxes only the checked
            // nodes count. If there are none, null is returned.
            if (!sourcesTreeView.HasCheckBoxes)
            {
                DevComponents.AdvTree.Node selectedNode = sourcesTreeView.SelectedNode;
                if (selectedNode != null)
                {
                    return GetSourceObjectsFromTags(new List<DevComponents.AdvTree.Node> { selectedNode });
                }
            }
            else
            {
                List<DevComponents.AdvTree.Node> nodes = new List<DevComponents.AdvTree.Node>(sourcesTreeView.CheckedNodes);
                if (nodes.Count > 0)
                {
                    List<SignalData> selectedSources = GetSourceObjectsFromTags(nodes);
                    CUtil.WriteLog(CUtil.eTraceType.DEFAULT, 0,
                        "{0} sources selected ({1} nodes checked)", selectedSources.Count, nodes.Count);
                    return selectedSources;
                }
            }
            return null;
        }

        /// <summary>
        /// Collects the sources from the tags of the given tree nodes. Nodes tagged with a UInt64 are resolved
        /// through their child nodes; sources tagged as SignalData are added only once.
        /// </summary>
        /// <param name="nodes">List of tree nodes holding the sources</param>
        /// <returns>List of all sources</returns>
        private static List<SignalData> GetSourceObjectsFromTags(IList nodes)
        {
            List<SignalData> sourcesList = new List<SignalData>(nodes.Count);
            foreach (DevComponents.AdvTree.Node item in nodes)
            {
                // A ulong tag marks a grouping node, and its child nodes are searched recursively.
                // The duplicate check does not cover sources added from those children.
                if (item.Tag is ulong)
                {
                    sourcesList.AddRange(GetSourceObjectsFromTags(item.Nodes));
                }
                else if (item.Tag is SignalData && !sourcesList.Contains(item.Tag as SignalData))
                //multiple checking of node takes sensors in same node into list multiple times, so that sensor is assigned to the same connector multiple times. Causes problems, because devices like the MX840 have 280 output signals available. --> no more than 280 output signals may be assigned in total
                {
                    sourcesList.Add(item.Tag as SignalData);
                }
            }
            return sourcesList;
        }
        #endregion

        #region Connector, channel and settings

        /// <summary>
        /// Shows the connector information.
        /// </summary>
        private void ShowConnectorInfo()
        {
            SetStatusText(ctlChannelsContainer_Resources.Show_connector_information);
            SignalData signalData = m_Grid.ActiveSheet.ActiveRow.Tag as SignalData;

            try
            {
                object connector = m_XDevices.Connector.GetConnectorRefFromObject(signalData);
                // The property lists are cleared and read-only mode is set before the dialog
                // opens. The finally block always turns read-only off again, even if the dialog
                // throws.
                m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                m_XDevices.SetReadOnly(true);
                m_XDevices.AddHiddenPropertyNamesForInfo(connector);
                using (frmDialogObjectInfo frm = new frmDialogObjectInfo(m_XDevices, connector))
                {
                    frm.Image = GetChannelImage(signalData);
                    frm.Text = ctlChannelsContainer_Resources.Connector_information + " »" + signalData.ConnectorPath + "«";
                    // The expand and collapse all command is hidden for transmit channels, mapping
                    // messages and memory mappings.
                    frm.HideExpandCollapseAll = signalData.IsCanTransmitChannel ||
                                                signalData.IsCanTransmitMappingMessage ||
                                                signalData.IsEtherCatTransmitChannel ||
                                                signalData.IsProfinetTransmitChannel ||
                                                signalData.IsXcpMemoryMapping;
                    frm.ShowDialog(this);
                }
            }
            finally
            {
                if (m_XDevices != null)
                {
                    m_XDevices.SetReadOnly(false);
                }
            }
            SetStatusText(null);
        }

        /// <summary>
        /// Shows the channel information.
        /// </summary>
        private void ShowChannelInfo()
        {
            SetStatusText(ctlOutputsContainer_Resources.Show_channel_details);
            SignalData signalData = m_Grid.ActiveSheet.ActiveRow.Tag as SignalData;

            try
            {
                object sensor = m_XDevices.Sensor.GetSensorRefFromObject(signalData);
                m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                m_XDevices.SetReadOnly(true);
                m_XDevices.AddHiddenPropertyNamesForInfo(sensor);
                using (frmDialogObjectInfo frm = new frmDialogObjectInfo(m_XDevices, sensor))
                {
                    frm.Image = GetChannelImage(signalData);
                    frm.Text = ctlOutputsContainer_Resources.Channel_information + " »" + signalData.ChannelPath + "«";
                    frm.ShowDialog(this);
                }
            }
            finally
            {
                if (m_XDevices != null)
                {
                    m_XDevices.SetReadOnly(false);
                }
            }
            SetStatusText(null);
        }
        /// <summary>
        /// Shows the selected source information.
        /// </summary>
        private void ShowSourceInfo()
        {
            MessageBox.Show(this, "ToDo: ShowSourceInfo() event handler", "Source", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// Edits the selected source.
        /// </summary>
        private void EditSource()
        {
            MessageBox.Show(this, "ToDo: EditSource() event handler", "Source", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// Edits the settings of selected connector/channel like sensitivity.
        /// </summary>
        private void EditSettings()
        {
            // Editing does nothing on an empty grid, on a row that is off, or without edit rights.
            if (m_Grid.ActiveSheet.RowCount == 0) { return; }
            SignalData signalData = m_Grid.ActiveSheet.ActiveRow.Tag as SignalData;
            if (signalData.IsOff)
            {
                return;
            }
            if (!m_AccessRights.EditModule)
            {
                return;
            }

            SheetView sheetView = m_Grid.ActiveSheet;
            int currentRow = sheetView.ActiveRowIndex;
            // The selection is cleared before the modal dialog opens. The row index is saved first
            // so the result can be written back to it.
            sheetView.ClearSelection();

            try
            {
                // The worker thread is paused for the whole edit, and the finally block always
                // resumes it.
                PauseThread();
                using (frmDialogEditObject frm = new frmDialogEditObject(
                    m_XDevices, signalData.UUID, HandlePropertyValueChangedEvent, signalData))
                {
                    frm.HelpRequested += m_frmMain.frmMain_HelpRequested;
                    frm.HelpButton = true;
                    frm.BackColor = BackColor;
                    string channelName;
                    if (signalData.IsEtherCatTransmitChannel)
                    {
                        // Channel numbers start at zero, so one is added for display: channel 0 is
                        // shown as 1.
                        channelName = string.Format(ctlOutputsContainer_Resources.EtherCAT_transmit_channel_0, signalData.ChannelNo + 1);
                    }
                    else if (signalData.IsProfinetTransmitChannel)
                    {
                        channelName = string.Format(ctlOutputsContainer_Resources.Profinet_transmit_channel_0, signalData.ChannelNo + 1);
                    }
                    else if (signalData.IsXcpMemoryMapping)
                    {
                        channelName = string.Format("XCP on Ethernet memory map entry {0}", signalData.ChannelNo + 1);
                    }
                    else
                    {
                        channelName = signalData.SignalName;
                    }
                    frm.InfoText = string.Format(ctlOutputsContainer_Resources.Edit_the_settings_of_0, channelName);
                    frm.Image = GetChannelImage(signalData);
                    // The dialog edits a clone, so nothing changes on the device unless the dialog
                    // is confirmed.
                    object item = m_XDevices.Sensor.CloneEditObject(signalData);
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.SetReadOnly(false);
                    m_XDevices.AddReadOnlyPropertyNames(item);
                    if (signalData.IsMX410 || signalData.IsMX430)
                    {
                        m_XDevices.AddHiddenPropertyNamesForEdit(item);
                    }
                    // On the CAN tab, inactive secondary transmit messages and signals are removed
                    // from the clone when inactive messages are hidden.
                    if (tabiCanOut.IsSelected)
                    {
                        if (m_HideInactiveMessages)
                        {
                            m_XDevices.Sensor.RemoveInactiveSecondaryCanTransmitMessages(item);
                            m_XDevices.Sensor.RemoveInactiveSecondaryCanTransmitSignals(item);
                        }
                    }
                    frm.Object = item;
                    frm.ExpandAll = true;
                    if (frm.Object != null)
                    {
                        frm.ShowDialog(this);
                    }

                    // The output is only written when the dialog was not canceled and still holds
                    // an object. Mapping messages also refresh their related output rows.
                    if (frm.IsCanceled == false && frm.Object != null)
                    {
                        m_XDevices.Channel.SetOutput(signalData, item, currentRow, new SetSignalDataDelegate(this.SetSignalInGrid));
                        if (signalData.IsCanTransmitMappingMessage)
                        {
                            m_XDevices.ListTree.RefreshOutputsInGrid(signalData, item, currentRow, new SetSignalDataDelegate(this.SetSignalInGrid));
                        }
                    }
                    // The object is detached from the dialog before the dialog is disposed.
                    frm.Object = null;
                    frm.ExpandAll = false;
                }
            }
            finally
            {
                if (m_XDevices != null)
                {
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                }
                ResumeThread();
                SetStatusText(null);
            }
        }
        #endregion
    }
}
