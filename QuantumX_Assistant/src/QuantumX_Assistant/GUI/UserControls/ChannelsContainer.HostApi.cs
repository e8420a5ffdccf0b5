/*
 * Connects a channel grid control to a host ribbon and fills its grid from the device tree's
 * signal data. InjectRibbonTab merges the device/module bars into the host ribbon and registers
 * SetSignalInGrid as the tree's row setter, along with connection-state and channel-data handlers.
 * RejectRibbonTab undoes that wiring, so the two calls are meant to be paired.
 * InjectSignalsRibbonTab and RejectSignalsRibbonTab merge and remove a second set of bars.
 * ShowContainer and ShowSignalsView switch the single grid between a channel view and a signals
 * view by toggling columns, and both hand the active cell between columns 6 and 7. SetSignalInGrid
 * writes one SignalData into one grid row, and the row's Tag keeps the link back to that data.
 */
#region Using directives

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AccessRights = SELDAVIK.QuantumX_Assistant.BusinessTier.Modules.AccessRights;

#endregion

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class ChannelsContainer : UserControl
    {
        #region Ribbon

        // Inject Device and Module tabs
        public RibbonTabItem InjectRibbonTab(RibbonControl ribbon)
        {
            // A null ribbon returns null before any merge or event subscription, so the control
            // stays unwired.
            if (ribbon == null)
            {
                return null;
            }

            // The handler comes off the previously merged tab, which may be the same object the
            // container returns again, so a repeated inject does not fire Tab_CheckedChanged
            // twice.
            if (m_RibbonTabItem != null)
            {
                m_RibbonTabItem.CheckedChanged -= Tab_CheckedChanged;
            }

            m_RibbonControl = ribbon;
            // The merge must come before reading RibbonTabItem, because the tab item is taken from
            // the container after its bars have joined the host ribbon.
            ribbonBarMergeContainer1.MergeRibbonBars(ribbon);

            m_RibbonTabItem = ribbonBarMergeContainer1.RibbonTabItem;
            // The tab starts unchecked and the handler is attached afterwards, so setting this
            // initial state does not fire Tab_CheckedChanged.
            m_RibbonTabItem.Checked = false;
            m_RibbonTabItem.Panel.PerformLayout();
            m_RibbonTabItem.CheckedChanged += Tab_CheckedChanged;

            // Calls the grid's resize handler directly with empty arguments, just as if the grid
            // had been resized, once the ribbon layout has changed.
            m_Grid_Resize(m_Grid, EventArgs.Empty);

            // From here on the device tree writes grid rows through SetSignalInGrid, which
            // marshals itself onto the UI thread; RejectRibbonTab clears this setter and removes
            // both handlers.
            m_XDevices.ListTree.SignalDataSetter = SetSignalInGrid;
            m_XDevices.ConnectionStateChanged += m_XDevices_ConnectionStateChanged;
            m_XDevices.ChannelDataChanged += m_XDevices_ChannelDataChanged;


            EnableButtons(null);

            return m_RibbonTabItem;
        }

        /// <summary>
        /// Mirrors InjectRibbonTab for the second merge container, but does not set m_RibbonControl
        /// or subscribe to any device-tree events.
        /// </summary>
        public RibbonTabItem InjectSignalsRibbonTab(RibbonControl ribbon)
        {
            if (ribbon == null)
            {
                return null;
            }

            if (m_SignalsRibbonTabItem != null)
            {
                m_SignalsRibbonTabItem.CheckedChanged -= Tab_CheckedChanged;
            }

            ribbonBarMergeContainer2.MergeRibbonBars(ribbon);

            m_SignalsRibbonTabItem = ribbonBarMergeContainer2.RibbonTabItem;
            m_SignalsRibbonTabItem.Checked = false;
            m_SignalsRibbonTabItem.Panel.PerformLayout();
            m_SignalsRibbonTabItem.CheckedChanged += Tab_CheckedChanged;

            return m_SignalsRibbonTabItem;
        }

        // Reject Device and Module tabs
        public void RejectRibbonTab(RibbonControl ribbon)
        {
            // A null ribbon leaves everything wired, including the tree's row setter and the event
            // handlers.
            if (ribbon == null)
            {
                return;
            }

            // Unhooks the tree first, so no SetSignalInGrid or event callbacks reach the grid
            // while the tab is being removed.
            m_XDevices.ListTree.SignalDataSetter = null;
            m_XDevices.ConnectionStateChanged -= m_XDevices_ConnectionStateChanged;
            m_XDevices.ChannelDataChanged -= m_XDevices_ChannelDataChanged;

            // The CAN bus load item is unchecked before the shared helper instance is disposed, so
            // the item does not stay checked once its tab is gone.
            if (cbiCanBusLoadActive.Checked)
            {
                cbiCanBusLoadActive.Checked = false;
            }

            CanBusLoadHelper.Instance?.Dispose();

            if (m_RibbonTabItem != null)
            {
                m_RibbonTabItem.CheckedChanged -= Tab_CheckedChanged;
            }

            // Both fields are cleared before the bars are removed, so later null-conditional uses
            // such as m_RibbonTabItem?.Panel become no-ops.
            m_RibbonControl = null;
            m_RibbonTabItem = null;
            ribbonBarMergeContainer1.RemoveMergedRibbonBars(ribbon);
        }

        public void RejectSignalsRibbonTab(RibbonControl ribbon)
        {
            if (ribbon == null)
            {
                return;
            }

            if (m_SignalsRibbonTabItem != null)
            {
                m_SignalsRibbonTabItem.CheckedChanged -= Tab_CheckedChanged;
            }

            // m_RibbonControl is shared with the device tab, so rejecting the signals tab also
            // clears the reference set by InjectRibbonTab.
            m_RibbonControl = null;
            m_SignalsRibbonTabItem = null;
            ribbonBarMergeContainer2.RemoveMergedRibbonBars(ribbon);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Recolours the grid for the given renderer; a null renderer still updates the alternating
        /// row colour but leaves the rows untouched.
        /// </summary>
        public void SetColors(Office2007Renderer renderer)
        {
            CUtil.SetGridColor(m_Grid, renderer);

            // With the Office2010Blue style this gives (235, 240, 245), a slight blue tint; every
            // other style gives neutral (240, 240, 240).
            m_AlternatingGridBackColor = Color.FromArgb(240 - ((StyleManager.Style == eStyle.Office2010Blue) ? 5 : 0), 240, 240 + ((StyleManager.Style == eStyle.Office2010Blue) ? 5 : 0));

            if (renderer == null)
            {
                return;
            }

            SheetView sheet = m_Grid.ActiveSheet;

            // Only rows without a SignalData Tag, such as heading rows, get the column header's
            // background colour across all columns.
            foreach (Row row in m_Grid.ActiveSheet.Rows)
            {
                if (row.Tag == null)
                {
                    sheet.Cells[row.Index, 0, row.Index, sheet.ColumnCount - 1].BackColor = sheet.ColumnHeader.DefaultStyle.BackColor;
                }
            }
        }

        /// <summary>
        /// Copies the zoom factor and the column widths into the application settings; nothing
        /// happens when the grid is null.
        /// </summary>
        public void SaveSettings()
        {
            if (m_Grid != null)
            {
                if (Settings.Default.frmMainGridZoomFactor != m_Grid.ZoomFactor)
                {
                    Settings.Default.frmMainGridZoomFactor = m_Grid.ZoomFactor;
                }

                string s = string.Empty;

                // Widths are truncated to whole numbers and joined with semicolons, so widths
                // 120.7 and 80 give "120;80", in column order.
                foreach (Column col in m_Grid.ActiveSheet.Columns)
                {
                    if (s.Length > 0)
                    {
                        s += ";";
                    }

                    s += ((int)col.Width).ToString();
                }

                Settings.Default.frmMainGridColumnWidths = s;
            }
        }

        /// <summary>
        /// Switches the grid to the channel view; when isClosing is true, only the column
        /// visibility and the bringing to front happen, and rows and focus are left as they are.
        /// </summary>
        public void ShowContainer(bool isClosing)
        {
            // Layout is resumed only if this method suspended it, so a caller that already
            // suspended layout keeps control of it.
            bool isLayoutSuspended = m_Grid.IsLayoutSuspended;
            if (!isLayoutSuspended)
            {
                m_Grid.SuspendLayout();
            }

            SheetView sheet = m_Grid.ActiveSheet;

            // Channel view shows columns 1, 3, 5, 6 and 9, and column 4 unless the
            // hide-sensor-name item is checked; columns 2 and 7 are hidden, and the others keep
            // their state.
            sheet.Columns[1].Visible = true;
            sheet.Columns[2].Visible = false;
            sheet.Columns[3].Visible = true;
            sheet.Columns[4].Visible = !bixHideSensorName.Checked;
            sheet.Columns[5].Visible = true;
            sheet.Columns[6].Visible = true;
            sheet.Columns[7].Visible = false;
            sheet.Columns[9].Visible = true;

            if (!isClosing)
            {
                // Hides the signal rows, applies each collapsible channel's expanded state, then
                // checks which rows remain visible, in that order.
                HideSignalRows(sheet);

                SetRowsExpandedVisibility(sheet);

                LookForVisibleRows();
            }

            if (!isLayoutSuspended)
            {
                m_Grid.ResumeLayout();
            }

            if (!Visible)
            {
                Visible = true;
            }

            BringToFront();

            // Brings the device tab's panel forward, if one is merged, before the thread is
            // resumed.
            m_RibbonTabItem?.Panel.BringToFront();
            ResumeThread();

            if (!isClosing)
            {
                m_Grid.Focus();

                // Column 7 is hidden in this view, so an active cell there moves to column 6.
                // ShowSignalsView does the reverse.
                if (sheet.ActiveColumnIndex == 7)
                {
                    SetActiveCell(m_Grid, sheet.ActiveRowIndex, 6, false);
                    return;
                }

                SetActiveCell(m_Grid, sheet.ActiveRowIndex, sheet.ActiveColumnIndex, false);
            }
        }

        /// <summary>
        /// Switches the grid to the signals view, mirroring ShowContainer: only columns 3 and 7 are
        /// forced visible, and the signal rows are shown instead of hidden.
        /// </summary>
        public void ShowSignalsView(bool isClosing)
        {
            bool isLayoutSuspended = m_Grid.IsLayoutSuspended;
            if (!isLayoutSuspended)
            {
                m_Grid.SuspendLayout();
            }

            SheetView sheet = m_Grid.ActiveSheet;

            sheet.Columns[1].Visible = false;
            sheet.Columns[2].Visible = false;
            sheet.Columns[3].Visible = true;
            sheet.Columns[4].Visible = false;
            sheet.Columns[5].Visible = false;
            sheet.Columns[6].Visible = false;
            sheet.Columns[7].Visible = true;
            sheet.Columns[9].Visible = false;

            if (!isClosing)
            {
                ShowSignalRows(sheet);

                SetRowsExpandedVisibility(sheet);

                LookForVisibleRows();
            }

            if (!isLayoutSuspended)
            {
                m_Grid.ResumeLayout();
            }

            if (!Visible)
            {
                Visible = true;
            }

            BringToFront();

            m_SignalsRibbonTabItem?.Panel.BringToFront();
            ResumeThread();

            if (!isClosing)
            {
                m_Grid.Focus();

                // Column 6 is hidden in this view, so an active cell there moves to column 7, the
                // counterpart of the move in ShowContainer.
                if (sheet.ActiveColumnIndex == 6)
                {
                    SetActiveCell(m_Grid, sheet.ActiveRowIndex, 7, false);
                    return;
                }

                SetActiveCell(m_Grid, sheet.ActiveRowIndex, sheet.ActiveColumnIndex, false);
            }
        }



        /// <summary>
        /// Clears the Grid
        /// </summary>
        public void ClearGrid()
        {
            SheetView sheet = m_Grid.ActiveSheet;

            // An empty grid returns at once, so polling is not stopped and the selection handler
            // is not notified.
            if (sheet.RowCount == 0)
            {
                return;
            }


            // CAN bus load polling stops before the rows it may update are removed.
            StopCanBusLoadPolling();


            sheet.ClearRange(0, 0, sheet.RowCount, sheet.ColumnCount, true);
            sheet.RowCount = 0;

            m_Grid.Refresh();
            // Passes row and column -1 to the selection handler, so the UI that depends on it
            // treats the grid as having no selection.
            m_Grid_Model_Selection_Changed(null, new SheetSelectionModelEventArgs(-1, -1, 0, 0));
        }

        /// <summary>
        /// If active Grid is shown this method fills in an active signal list
        /// </summary>
        public void BuildActiveSignalList(ICollection<ulong> uuids)
        {
            // The tree calls SetSignalInGrid once per row during the build; afterwards the reading
            // data for column 11 is set up from the finished sheet.
            m_Grid.SuspendLayout();

            m_XDevices.ListTree.BuildActiveSignalList(uuids, SetSignalInGrid);

            m_frmMain.InitReadingDatas(m_Grid.ActiveSheet, 11, out m_ReadingDatas);

            m_Grid.ResumeLayout();
            m_Grid_Model_Selection_Changed(null, new SheetSelectionModelEventArgs(-1, -1, 0, 0));

            // Resets the sheet corner's expanded indicator after the rows have been rebuilt.
            SELDAVIKHeaderRenderer.SetSheetCornerExpandedState(m_Grid.ActiveSheet, null);
        }

        /// <summary>
        /// Triggered if the tree selection changes
        /// </summary>
        public void SelectedSensorChanged(object sensorObj, out bool isSensorSettable, out bool isTedsWritable)
        {
            // A List<object> marks a multiple selection, which still allows setting a sensor but
            // never writing TEDS.
            bool isSensorObject = sensorObj != null;
            bool isPlausibleSensorObject = isSensorObject && !(sensorObj is List<object>);

            // Going by the code, isSignalGridEmpty starts true when the grid has rows, and it
            // becomes false when the active row is an EtherCAT receive channel; it gates setting a
            // sensor.
            bool isSignalGridEmpty = m_Grid.ActiveSheet.RowCount > 0;
            bool tedsAvail = false;
            bool isModuleEditable = m_AccessRights.EditModule;
            bool isTedsEditable = m_AccessRights.EditTeds;

            if (isSignalGridEmpty && m_Grid.ActiveSheet.ActiveRow != null)
            {
                SignalData sd = m_Grid.ActiveSheet.ActiveRow.Tag as SignalData;

                if (sd != null)
                {
                    tedsAvail = sd.IsTedsAvailable;
                    isSignalGridEmpty = !sd.IsEtherCatReceiveChannel;
                }
            }

            // Example: with a single sensor selected, an active analog row whose TEDS is
            // available, and both edit rights, both outputs are true; on an EtherCAT receive row
            // only TEDS writing stays enabled.
            isSensorSettable = isSensorObject && isSignalGridEmpty && isModuleEditable;
            isTedsWritable = tedsAvail && isPlausibleSensorObject && isTedsEditable;

            // modify presence state of Enable/Disable Teds button
            biSetSensor.Enabled = isSensorSettable;

            biReadTeds.Enabled = tedsAvail;
            bixSensorReadTeds.Enabled = biReadTeds.Enabled;

            biWriteTeds.Enabled = isTedsWritable;
            bixSensorWriteTeds.Enabled = biWriteTeds.Enabled;

            biTedsEditor.Enabled = tedsAvail;
            bixTedsEditor.Enabled = biTedsEditor.Enabled;
            bixActivateTeds.Enabled = tedsAvail;
        }

        public void JumpToSignal(SignalData signalData)
        {
            // Only analog-in, fiber and CAN-in channels can be jumped to; any other signal is
            // ignored.
            if (!(signalData.IsAnalogInChannel || signalData.IsFiberChannel || signalData.IsCanInChannel))
            {
                return;
            }

            // The row is found through its Tag, which SetSignalInGrid sets to the SignalData, and
            // the cursor lands on column 3, the signal name.
            Row row = m_Grid.ActiveSheet.GetRowFromTag(null, signalData);

            if (row != null)
            {
                SetActiveCell(m_Grid, row.Index, 3, true);
            }
        }
        #endregion

        /// <summary>
        /// Writes one signal into grid row rowNo, appending a row when rowNo is exactly one past
        /// the end, and sets the cell values, lock flags and row Tag.
        /// </summary>
        internal void SetSignalInGrid(int rowNo, SignalData signalData)
        {
            ImageText GetImageTextTeds()
            {
                // The TEDS image is picked by the integer value of TedsState, and there is no
                // image when the signal does not use TEDS.
                return new ImageText(signalData.HasTedsUsageFlag ? imglTeds.Images[(int)signalData.TedsState] : null, string.Empty);

            }

            ImageText GetImageTextSensor()
            {
                // ReSharper disable once StringLiteralTypo
                const string midestInhomaSensorString = "PRESSURE";

                // When the sensor database image list has no image for the key, the key "PRESSURE"
                // falls back to a built-in pressure image; with no sensor database add-in the
                // image stays null unless this fallback applies.
                string sensorKey = signalData.SensorImageKey;
                Image image = m_SensorDBAddIn?.SensorImageListSmall.Images[sensorKey];
                if (image == null && sensorKey.Equals(midestInhomaSensorString))
                {
                    image = Resources.Pressure;
                }

                ImageText imageText = new ImageText(image, signalData.SensorText);
                // Red marks TEDS that is present but not OK, or an unknown TEDS state; orange
                // marks OK TEDS with a calibration-table warning (unless that warning is ignored
                // in the settings) or virtual/TID-only TEDS; anything else gets the default
                // colour.
                if (signalData.HasTedsUsageFlag
                    && (signalData.IsTedsAvailable && !signalData.IsTedsOK
                    || (signalData.TedsState == SignalData.eTedsState.TedsAvailableNOK_Unknown
                        || signalData.TedsState == SignalData.eTedsState.TedsRequiredNOK_Unknown)))
                {
                    imageText.ForeColor = Color.Red;
                }
                else
                if (signalData.HasTedsUsageFlag
                    && signalData.IsTedsOK
                    && (!Settings.Default.IgnoreTedsCalTableWarning
                    && (signalData.TedsState == SignalData.eTedsState.TedsAvailableOK_CalTableWarning
                        || signalData.TedsState == SignalData.eTedsState.TedsRequiredOK_CalTableWarning)
                    || (signalData.TedsState == SignalData.eTedsState.TedsVirtual
                        || signalData.TedsState == SignalData.eTedsState.TidOnly)))
                {
                    imageText.ForeColor = Color.Orange;
                }
                else
                {
                    imageText.ForeColor = Color.Empty;
                }

                return imageText;
            }

            ImageText GetImageTextZeroing()
            {
                // Zeroing plus inhibited gives ZeroingOnInhibited, zeroing alone gives Zeroing,
                // inhibited alone gives Lock, and neither gives no image.
                return new ImageText(signalData.IsZeroing ?
                                                signalData.IsZeroingInhibited
                                                    ? Resources.ZeroingOnInhibited
                                                    : Resources.Zeroing
                                                : signalData.IsZeroingInhibited
                                                    ? Resources.Lock
                                                    : null,
                                    string.Empty);
            }


            // Negative rows are rejected before any thread marshalling.
            if (rowNo < 0)
            {
                return;
            }

            // Callers on other threads are sent synchronously to the UI thread, where the method
            // runs again with the same arguments.
            if (InvokeRequired)
            {
                Invoke(new SetSignalDataDelegate(SetSignalInGrid), rowNo, signalData);
                return;
            }


            if (signalData == null)
            {
                return;
            }

            SheetView sheet = m_Grid.ActiveSheet;

            bool isTabActive = m_RibbonTabItem?.Checked == true;

            // Example: with RowCount 5, rowNo 5 gives 5 < 6 and appends a new row, while rowNo 4
            // updates the existing row.
            bool IsNewRow = sheet.RowCount < rowNo + 1;
            if (IsNewRow)
            {
                AddRow(sheet, rowNo, signalData);
            }

            // the first row of a collapsible channel is shown and initialized with expanded/collapsed state
            if (signalData.IsFirstOfCollapsibleChannels)
            {
                // The header is made collapsible, then shows the expanded state that the connector
                // keeps for this signal.
                SELDAVIKHeaderRenderer.MakeCollapsibleRowHeader(sheet, rowNo);
                SELDAVIKHeaderRenderer.SetRowHeaderExpandedState(sheet, rowNo, m_XDevices.Connector.GetExpandedState(signalData));
            }

            // A row counts as unused for an inactive non-analog channel, for an ECU already in
            // use, or when module editing is not allowed; the unit becomes uneditable as well for
            // user units outside CAN-in and EtherCAT receive channels.
            bool isUnused = (!signalData.IsChannelActive && !signalData.IsAnalogInChannel) || signalData.IsOneEcuInUse || !m_AccessRights.EditModule;
            bool isUnEditable = isUnused || (signalData.IsUserUnit && !signalData.IsCanInChannel && !signalData.IsEtherCatReceiveChannel) || !m_AccessRights.EditModule;

            // A name taken from TEDS counts as locked only on a used row that uses TEDS; the
            // setting decides whether this blocks deleting the name cell.
            bool isLockedTedsName = !isUnused && signalData.IsNameFromTeds && signalData.HasTedsUsageFlag;

            sheet.Cells[rowNo, 0].Value = signalData.GridPath;
            sheet.Cells[rowNo, 1].Value = signalData.ConnectorTypeAsString;
            sheet.Cells[rowNo, 2].Value = signalData.ChannelName;
            sheet.Cells[rowNo, 2].Tag = isUnused; // Wird benötigt, um Signalgrid auszublenden. Damit kann der übergeordnete Kanal nicht ausgeblendet werden.
            sheet.Cells[rowNo, 3].Value = signalData.SignalName;
            sheet.Cells[rowNo, 3].Tag = isUnused || (isLockedTedsName && Settings.Default.LockSignalNamesIfFromTEDS); // Wird benötigt, um delete für die Zelle zu sperren.
            sheet.Cells[rowNo, 4].Value = signalData.SensorName;
            sheet.Cells[rowNo, 5].Value = GetImageTextTeds();
            // Column 10 holds the zeroing image and column 11 is kept for readings, so the visible
            // columns run 0 to 10 with the zeroing column written out of order.
            sheet.Cells[rowNo, 10].Value = GetImageTextZeroing();
            sheet.Cells[rowNo, 6].Value = GetImageTextSensor();
            sheet.Cells[rowNo, 7].Value = signalData.FilterText;
            // Bold filter text marks signals with real-time availability.
            sheet.Cells[rowNo, 7].Font = signalData.IsRtAvailable ? m_GridFontBold : null;
            sheet.Cells[rowNo, 8].Value = signalData.SignalNo;
            sheet.Cells[rowNo, 9].Value = signalData.OutputUnit;
            sheet.Cells[rowNo, 9].Tag = isUnused; // Wird benötigt, um delete für die Zelle zu sperren.
            
            // set columns for current row locked or not
            sheet.Cells[rowNo, 6].Locked = isUnused;
            // The filter cell is locked only by missing edit rights, not by the row being unused.
            sheet.Cells[rowNo, 7].Locked = !m_AccessRights.EditModule;
            // Einheitencell ist nur bei Modulen editierbar.
            sheet.Cells[rowNo, 9].Locked = isUnEditable;

            // assign link from control grid row to original signal info
            sheet.Rows[rowNo].Tag = signalData;

            // Only an existing row that is active while the device tab is checked gets this check,
            // so new rows and background updates leave the selection alone.
            if (!IsNewRow && rowNo == sheet.ActiveRowIndex && isTabActive)
            {
                // if a TEDS chip appeared or vanished at channel 0, the field enabling is checked
                // and signalGrid focus is set to active cell
                bool oldTedsChipState = m_SelectionStates.IsTedsChipAvailable;
                // A TEDS chip is tracked only on signal number 0; comparing with the stored
                // selection state tells whether it appeared or vanished.
                bool currentTedsChipState = signalData.SignalNo == 0 && signalData.IsTedsAvailable;
                bool blockSelected = m_SelectionStates.IsBlockSelected;

                // Re-setting the active cell refreshes the enabling for the same cell, and this is
                // skipped while a block of cells is selected.
                if (oldTedsChipState != currentTedsChipState && !blockSelected)
                {
                    SetActiveCell(m_Grid, rowNo, sheet.ActiveColumnIndex, false);
                }
            }

            // row reading is reopened after line height was changed 
            if (signalData.IsEnlargedRowHeight)
            {
                // Rows marked with enlarged height reopen their reading cell in column 11 after
                // the update.
                HandleReadingDoubleClick(m_Grid, rowNo, 11, true);
            }
        }

        /// <summary>
        /// The designer components are disposed only on an explicit dispose, while the base class
        /// is always called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
