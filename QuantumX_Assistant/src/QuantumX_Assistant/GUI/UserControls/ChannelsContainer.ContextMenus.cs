/*
 * Handles the context-menu and toolbar items of the channels grid: pasting signal names,
 * activating signals, setting decimals, copying readings, showing sensor or error information, and
 * TEDS and sensor actions. Most handlers first return when CUtil.IsOneParentDisabled(sender) is
 * true, then check access rights and the row count, then act on the active sheet's selection. Each
 * grid row's Tag holds its SignalData, and an editable cell's Tag holds a bool read-only flag.
 * Bulk changes run in a fixed order: wait cursor and status text, InitProgress, PauseThread, a
 * loop over the selected rows that moves progress up to 90, closing the multiple-settings batch,
 * then SetProgress(100), ResumeThread, resetting status and cursor, and ExitProgress. The
 * PopupOpen handlers cancel the menu under a disabled parent; otherwise they enable items from
 * toolbar counterparts, m_SelectionStates and m_AccessRights.
 */
#define WRITE_TEDS

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Media;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.GUI.Forms;
using SELDAVIK.QuantumX_Assistant.GUI.CustomControls;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;


namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class ChannelsContainer : UserControl
    {
        #region >>>   METHODS USED BY DESIGNER EVENTS - DYNAMIC TOOLBAR BUTTONS   <<<
        /// <summary>
        /// Pastes clipboard lines as signal names, one per row, into the active column, starting at
        /// the active row and moving down. In edit mode only the first name is inserted into the
        /// open editor.
        /// </summary>
        private void bixPasteSignalName_Click(object sender, EventArgs e)
        {
            // A disabled parent item means the click did not come from the user, so nothing
            // happens; the other handlers in this file use the same guard.
            if (CUtil.IsOneParentDisabled(sender))
            {
                return; 
            }

            SheetView sheetView = m_Grid.ActiveSheet;
            if (sheetView.RowCount <= 0)
            {
                return;
            }

            if (!m_AccessRights.EditModule)
            {
                return; // this operation is not available at reading or simulating
            }

            if (!Clipboard.ContainsText())
            {
                return;
            }

            // The checked state of the ribbon item, together with m_IsSecondarySignalVisible,
            // decides whether hidden rows are walked or skipped.
            bool isSelection = m_RibbonTabItem != null && ((ButtonItem)m_RibbonTabItem).Checked;
            bool isValidColumn;
            string[] names;
            // The returned flag only affects how many names the confirmation message reports;
            // names is split from the clipboard text and may hold one entry or more.
            isValidColumn = CUtil.GetSignalNamesFromClipboard(out names);

            // if grid is in edit mode, paste into edited cell
            if (m_Grid.EditMode)
            {
                // While a cell is being edited, only names[0] replaces the editor's selected text,
                // and the handler ends without touching other rows.
                if (names.Length > 0)
                {
                    GeneralEditor editor = m_Grid.EditingControl as GeneralEditor;
                    if (editor != null)
                    {
                        editor.SelectedText = names[0];
                    }
                    else // should not happen
                    {
                        // An editing control that is not a GeneralEditor gets an audible signal
                        // and no paste.
                        SystemSounds.Hand.Play();
                    }
                }

                return;
            }

            // Standard selection mode means the ribbon item is checked and secondary signals are
            // shown; in every other case rows hidden in the grid are skipped while pasting.
            bool isStandardSelectionMode = isSelection && this.m_IsSecondarySignalVisible;
            bool showOnlyActiveSignals = !isStandardSelectionMode;

            // Confirmation is asked only for two or more names; a single name is written at once.
            if (names.Length > 1)
            {
                int countOfPastedNames = names.Length;
                if (isStandardSelectionMode && isValidColumn)
                {
                    // Hidden rows in the target span are subtracted from the reported count, for
                    // example 3 names from active row 5 with row 6 hidden gives a count of 2.
                    for (int i = 0; i < names.Length; i++)
                    {
                        if (sheetView.GetRowVisible(i + sheetView.ActiveRowIndex) == false)
                        {
                            countOfPastedNames--;
                        }
                    }
                }

                DialogResult result = CUtil.ShowMsgBox(
                    string.Format(ctlChannelsContainer_Resources.Do_you_really_want_to_paste_all_0_names_from_the_clipboardbrto_the_signals_succeeding_the_active_cellbrbrLocked_cells_will_be_skipped, countOfPastedNames),
                    ctlChannelsContainer_Resources.Paste,
                    eMsgBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (result != DialogResult.Yes)
                {
                    return;
                }
            }

            // Walks down from the active row and writes one name per target row; the active column
            // stays fixed for the whole paste.
            int currentRow = sheetView.ActiveRowIndex;
            bool someNamesSkipped = false;
            foreach (string name in names)
            {
                // In standard selection mode every row in turn receives a name, visible or not;
                // otherwise only visible rows are written.
                if ((!showOnlyActiveSignals) || sheetView.GetRowVisible(currentRow))
                {
                    Cell cell = sheetView.Cells[currentRow, sheetView.ActiveColumnIndex];
                    // A cell is written only when it is unlocked and its Tag is the bool false; a
                    // cell whose Tag is not a bool counts as skipped, just like a locked one.
                    if (cell.Locked == false && cell.Tag is bool readOnlyValue && readOnlyValue == false)
                    {
                        sheetView.SetText(currentRow, sheetView.ActiveColumnIndex, name.Trim());
                        // Each written cell is passed to m_Grid_Change, with a null view, so that
                        // it is processed like an edited cell.
                        m_Grid_Change(sender, new ChangeEventArgs(null, currentRow, sheetView.ActiveColumnIndex));
                    }
                    else
                    {
                        someNamesSkipped = true;
                        CUtil.WriteLog(CUtil.eTraceType.Informational, 0, "Paste: skipped '{0}' because of a locked cell ({1}, {2}).", name.Trim(), currentRow, sheetView.ActiveColumnIndex);
                    }
                }

                // After each name the row advances; outside standard mode, hidden rows are skipped
                // until a visible row or the end of the sheet is reached.
                currentRow++;
                if (showOnlyActiveSignals)
                {
                    while ((currentRow < sheetView.RowCount) && (!sheetView.GetRowVisible(currentRow)))
                    {
                        currentRow++;
                    }
                }

                // Names left over at the sheet's end are dropped: 5 names pasted two rows above
                // the end write only 2.
                if (currentRow >= sheetView.RowCount)
                {
                    break;
                }
            }

            // A single alert sums up all skipped cells; each skipped one has also been logged with
            // its row and column.
            if (someNamesSkipped)
            {
                m_XDevices.ShowAlert(ctlChannelsContainer_Resources.Some_names_where_skipped_because_the_target_cells_have_been_locked_eg_inactive_channel);
            } 
          
            // Focus returns to the grid so that keyboard navigation continues there.
            if (!this.m_Grid.EditMode)
            {
                m_Grid.Focus(); // continue in grid
            }
        }


        /// <summary>
        /// Cancels the sensor-name menu when a parent item is disabled; otherwise it opens
        /// unchanged.
        /// </summary>
        private void bixSensorNameContext_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                e.Cancel = true; 
                return;
            }
        }

       
        private void bixHideSensorNameColumn_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return; // Parent item disabled means that it has never been opened. Thus the event was called not by the user but by time events.
            }

            bixHideSensorName.Checked = true;
        }


        /// <summary>
        /// Each TEDS usage item follows the enabled state of biTEDS; the sensor items follow their
        /// toolbar buttons, widened by the state of the active row.
        /// </summary>
        private void bixSensorContext_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // Will be called when opening the contec menu and does disable what is currently not available.
            if (CUtil.IsOneParentDisabled(sender))
            {
                e.Cancel = true;
                return;
            }

            bool hasEditRights = m_AccessRights.EditModule;
            bool hasEditTedsRights = m_AccessRights.EditTeds;

            bixTedsIgnore.Enabled = biTEDS.Enabled;
            bixTedsAvailable.Enabled = biTEDS.Enabled;
            bixTedsRequired.Enabled = biTEDS.Enabled;
            bixTidOnly.Enabled = biTEDS.Enabled;

            bixSensorSet.Enabled = biSetSensor.Enabled;
            // Editing a sensor is also offered for an active row that is not an EtherCAT row,
            // provided the user may edit the module.
            bixEditSensor.Enabled = biEditSensor.Enabled || (m_SelectionStates.IsActiveRowActive && !m_SelectionStates.IsActiveRowEtherCat && hasEditRights);
            // Sensor adaptation is also offered when the active row is active, the selection has a
            // row with no ECU in use, and the user may edit.
            bixSensorAdaptation.Enabled = biEditSensorAdaptation.Enabled || (m_SelectionStates.IsActiveRowActive && m_SelectionStates.HasRowInSelectionNoEcuInUse && hasEditRights);
            bixSensorInfo.Enabled = biSensorInfo.Enabled || m_SelectionStates.IsActiveRowActive;

            bixSensorReadTeds.Enabled = biReadTeds.Enabled;
            // Writing TEDS additionally requires the separate EditTeds right, not just the module
            // edit right.
            bixSensorWriteTeds.Enabled = biWriteTeds.Enabled && hasEditTedsRights;
            bixTedsEditor.Enabled = biTedsEditor.Enabled;
            // Activating TEDS is tied to the read-TEDS toolbar button, not to a button of its own.
            bixActivateTeds.Enabled = biReadTeds.Enabled;

            bixEditTestSignal.Enabled = m_SelectionStates.HasActiveCellTestSignal && hasEditRights;
            // The IRIG item asks the sensor helper about SignalData0, the first signal of the
            // current selection state.
            bixEditIrigSensor.Enabled = m_XDevices.Sensor.IsIrigSensorCapable(m_SelectionStates.SignalData0) && hasEditRights;
        }


        /// <summary>
        /// Shared by the activate and deactivate items: the sender being bixActivateSignal means
        /// activate, and any other sender means deactivate.
        /// </summary>
        private void bixActivateSignal_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            bool activate = sender.Equals(bixActivateSignal);
            SheetView sheetView = this.m_Grid.ActiveSheet;
            if (sheetView.RowCount == 0)
            {
                return;
            }

            SetWaitCursor();
            if (activate)
            {
                SetStatusText(ctlChannelsContainer_Resources.Activate_signal);
            }
            else
            {
                SetStatusText(ctlChannelsContainer_Resources.DeActivate_signal);
            }

            InitProgress();

            // Disable background worker
            PauseThread();

            // The active cell is remembered so it can be restored after rows may have been hidden.
            int activeRowIndex = sheetView.ActiveRowIndex;
            int activeColumnIndex = sheetView.ActiveColumnIndex;

            CellRange[] ranges = CUtil.GetAllSelectedCellRanges(sheetView);
            // The multi-select begin action is handed over with the selection; when
            // IsDoMultipleSettings is then on, the batch is closed by MultipleSettingsEnd after
            // the loop.
            var rows = new List<Row>(CUtil.GetAllSelectedRows(
                                                    sheetView, 
                                                    ranges, 
                                                    GetMultiSelectBeginAction(m_SelectionStates)));

            bool multipleSettingsOn = m_XDevices.IsDoMultipleSettings;
            // The first 90 % of the progress bar is split evenly over the rows, for example 4 rows
            // move it 22.5 each.
            double singleProgressValue = 90.0 / rows.Count;
            bool settingSomeSignalFailed = false;
            foreach (Row row in rows)
            {
                if (row.Tag is SignalData signal)
                {
                    string resultingAdvice;
                    // Only a currently inactive fiber channel is checked; if its detection range
                    // is not OK, the advice is shown and the whole loop stops, leaving rows
                    // already handled as they are.
                    if (signal.IsFiberChannel && !signal.IsFiberChannelActive && !m_XDevices.Channel.IsDetectionRangeOk(signal, out resultingAdvice))
                    {
                        resultingAdvice += "<br/><br/>";
                        resultingAdvice += ctlChannelsContainer_Resources.The_activation_will_be_aborted_now;
                        CUtil.ShowMsgBox(resultingAdvice, ctlChannelsContainer_Resources.Activate_signal, eMsgBoxButtons.OK, MessageBoxIcon.Warning);

                        settingSomeSignalFailed = true;
                        break;
                    }

                    // Only CAN input, fiber and EtherCAT receive channels are switched; other rows
                    // only advance the progress.
                    if ((signal.IsCanInChannel) || (signal.IsFiberChannel) || (signal.IsEtherCatReceiveChannel))
                    {
                        m_XDevices.Channel.SetChannelActive(
                                            signal,
                                            activate,
                                            row.Index,
                                            new SetSignalDataDelegate(SetSignalInGrid));
                    }
                }

                IncrementProgress(singleProgressValue);
            }

            // In multiple-settings mode, closing the batch receives the failure flag; otherwise
            // the value index lists are rebuilt directly.
            if (multipleSettingsOn)
            {
                m_XDevices.MultipleSettingsEnd(settingSomeSignalFailed);
            }
            else
            {
                // if only one connector has been (de-)activated, all sensors siganls need to be updated
                m_XDevices.ListTree.BuildValueIndexLists();
            }

            SetProgress(90);

            // The active-signal lists are rebuilt for the tree nodes that are currently selected,
            // whichever path was taken above.
            m_XDevices.ListTree.BuildAllActiveSignalLists(GetSelectedTreeNodeUuids());

            // When turned-off connectors are not shown, each deactivated row with ChannelNo above
            // 0 is hidden, and the remembered active row moves up once per hidden row, for example
            // row 10 with 3 rows hidden becomes row 7.
            if (!activate && !m_ShowTurnedOffConnectors)
            {
                // in this very special case: hide connectors and deactivate them.
                foreach (Row row in rows)
                {
                    // Rows whose Tag is not SignalData are left as they are.
                    if (row.Tag is SignalData hiddenSignal && hiddenSignal.ChannelNo > 0)
                    {
                        row.Visible = false;
                        // go to channel above
                        activeRowIndex--;
                    }
                }
            }


            // Restores the active cell, using the row index as adjusted above.
            SetActiveCell(m_Grid, activeRowIndex, activeColumnIndex, true);

            // The original selection ranges are re-added only in multiple-settings mode; otherwise
            // only the active cell remains selected.
            if (multipleSettingsOn)
            {
                foreach (CellRange range in ranges)
                {
                    sheetView.AddSelection(range.Row, range.Column, range.RowCount, range.ColumnCount);
                }
            }

            SetProgress(100);

            ResumeThread();
            SetStatusText();
            SetDefaultCursor();

            ExitProgress();
        }

        /// <summary>
        /// This handler and the three below only apply the parent guard and then delegate to their
        /// Edit methods.
        /// </summary>
        private void bixEditSpecialParameters_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            EditSpecialParameters();
        }

        private void bixEditDriftCompensationParameters_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            EditDriftCompensationParameters();
        }

        private void bixEditIrigSignal_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            EditIrigSignal();
        }

        private void bixEditTestSignal_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            EditTestSignal();
        }

        private void bixSignalContext_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Selects the reading cell of every visible row whose SignalNo is 0 for the primary item
        /// or 1 for the other sender; hidden rows are never selected.
        /// </summary>
        private void bixMarkAllPrimarySignals_Click(object sender, EventArgs e)
        {
            bool primarySignals = sender.Equals(bixMarkAllPrimarySignals);
            var sheet = m_Grid.ActiveSheet;

            int signalNo = primarySignals ? 0 : 1;
            bool firstRun = true;

            // Clear selection
            sheet.ClearSelection();

            // Select all visible rows with the requested signals

            foreach (Row row in sheet.Rows)
            {
                if (row.Visible)
                {
                    var signalData = row.Tag as SignalData;
                    if (signalData != null && signalData.SignalNo == signalNo)
                    {
                        if (firstRun)
                        {
                            // The first matching row becomes the active cell in column 7, and each
                            // match, the first included, adds a 1×1 selection in that column.
                            SetActiveCell(m_Grid, row.Index, 7, true);
                            firstRun = false;
                        }

                        sheet.AddSelection(row.Index, 7, 1, 1);
                    }
                }
            }
        }


        /// <summary>
        /// Shared by the set and clear items: the sender decides the flag that is applied to the
        /// whole selection.
        /// </summary>
        private void bixSetIsochronousFlag_Click(object sender, EventArgs e)
        {
            bool set = sender.Equals(bixSetIsochronousFlag);
            SetIsochronousFlagInSelection(m_Grid.ActiveSheet, set);
        }

        /// <summary>
        /// Shows the active row's error status list in a log dialog, or a message when the device
        /// returns no list.
        /// </summary>
        private void bixSignalErrorStatus_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            if (m_Grid.ActiveSheet.ActiveRow == null)
            {
                return;
            }

            SetStatusText(ctlChannelsContainer_Resources.Show_error_status);

            PauseThread();

            // The active row's Tag is cast straight to SignalData, so this handler expects a
            // signal row to be active.
            SignalData signalData = (SignalData)m_Grid.ActiveSheet.ActiveRow.Tag;
            // A null result means there are no errors, and the message box is shown instead of the
            // dialog.
            object errorList = this.m_XDevices.Device.GetErrorStatusList(signalData);
            if (errorList != null)
            {
                // show error list
                using (var dlg = new frmDialogShowLog())
                {
                    dlg.Image = GetSensorImage(signalData);
                    dlg.Text = string.Format(ctlChannelsContainer_Resources.Error_status_0, signalData.SignalPath);
                    // The dialog's XML export is routed to the main form's export handler.
                    dlg.ExportXml_Click += new EventHandler<EventArgs>(this.m_frmMain.ExportXml_Click);
                    dlg.DisplayObject = errorList;
                    dlg.ShowDialog(this);
                }
            }
            else
            {
                CUtil.ShowMsgBox(ctlChannelsContainer_Resources.There_are_no_signal_errors, ctlChannelsContainer_Resources.Signal_error_status, eMsgBoxButtons.OK, MessageBoxIcon.Information);
            }

            // The worker resumes only after the modal dialog or message box has closed.
            ResumeThread();
            SetStatusText();
        }

        /// <summary>
        /// Fills the decimals box with the value shared by all valid selected signals, and leaves
        /// it empty when they differ.
        /// </summary>
        private void bixReadingContext_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                e.Cancel = true;
                return;
            }

            // The text is cleared first, so an empty grid or a mismatch both leave the box empty;
            // Enabled then keeps its previous state.
            tbixReadingDecimals.TextBox.Text = string.Empty;
            SheetView sheetView = this.m_Grid.ActiveSheet;
            if (sheetView.RowCount == 0)
            {
                return;
            }

            uint decimals = 0;
            foreach (Row row in CUtil.GetAllSelectedRows(sheetView, null))
            {
                SignalData signal = row.Tag as SignalData;
                if ((signal != null) && signal.IsValidSignal)
                {
                    uint value = signal.Decimals;
                    // Zero doubles as "nothing seen yet", so a signal with 0 decimals is not
                    // treated as a mismatch: selections with 0 and 3 show 3.
                    if (decimals == 0)
                    {
                        decimals = value;
                    }
                    else if (value != decimals)
                    {
                        return;
                    }
                }
            }

            tbixReadingDecimals.TextBox.Text = decimals.ToString();
            tbixReadingDecimals.Enabled = m_AccessRights.EditModule;
        }


        /// <summary>
        /// Lets only digits, Enter, Escape, Delete, Backspace and the arrow keys reach the box;
        /// Enter then applies the value to all selected rows.
        /// </summary>
        private void tbixReadingDecimals_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) &&
                (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9) &&
                (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Return && e.KeyCode != Keys.Escape && e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back &&
                e.KeyCode != Keys.Left && e.KeyCode != Keys.Up && e.KeyCode != Keys.Right && e.KeyCode != Keys.Down))
            {
                e.SuppressKeyPress = true; // Do NOT pass the keypress to the text-box.
                return;
            }

            // Every allowed key other than Enter or Return just edits the text.
            if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Return)
            {
                return;
            }

            SheetView sheetView = this.m_Grid.ActiveSheet;
            if (sheetView.RowCount == 0)
            {
                return;
            }

            // Text that is not a number, or a value above 8, is rejected with a warning and
            // nothing changes.
            if (!uint.TryParse(this.tbixReadingDecimals.TextBox.Text, out uint decimals) || decimals > 8)
            {
                CUtil.ShowMsgBox(string.Format(ctlChannelsContainer_Resources.The_value_entered_0_is_not_valid_must_be_between_1_and_8, this.tbixReadingDecimals.TextBox.Text),
                                               ctlChannelsContainer_Resources.Set_decimals, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SetWaitCursor();
            SetStatusText(ctlChannelsContainer_Resources.Set_decimals);
            InitProgress();

            // Disable background worker
            PauseThread();

            CellRange[] ranges = CUtil.GetAllSelectedCellRanges(sheetView);
            // MultipleSettingsBeginStandard is handed over as the begin action, and
            // IsDoMultipleSettings is read only after that.
            var rows = new List<Row>(CUtil.GetAllSelectedRows(sheetView, ranges, m_XDevices.MultipleSettingsBeginStandard));

            bool multipleSettingsOn = m_XDevices.IsDoMultipleSettings;
            double singleProgressValue = 90.0 / rows.Count;
            foreach (Row row in rows)
            {
                SignalData signal = row.Tag as SignalData;
                if (signal != null)
                {
                    // Invalid signals are skipped, but the continue also skips their progress
                    // step, so the bar may stay below 90 until SetProgress.
                    if (!signal.IsValidSignal)
                    {
                        continue; // skip this signal
                    }

                    // A single change clones the signal with the new decimals and writes it back
                    // through SetSignalInGrid; in batch mode the decimals are set directly and
                    // applied when the batch is closed.
                    if (!multipleSettingsOn)
                    {
                        object newSignal = this.m_XDevices.Signal.CloneSignalAndSetDecimals(signal, decimals);
                        if (newSignal != null)
                        {
                            // A null clone leaves the row unchanged.
                            this.m_XDevices.Signal.SetSignal(signal, newSignal, row.Index, new SetSignalDataDelegate(SetSignalInGrid));
                        }
                    }
                    else
                    {
                        this.m_XDevices.Signal.SetDecimals(signal, decimals);
                    }
                }

                IncrementProgress(singleProgressValue);
            }

            if (multipleSettingsOn)
            {
                // Is useful to have a full complete update of all affected objects
                this.m_XDevices.MultipleSettingsEnd(false);

                // The active cell is read after the batch is closed and before RefreshGrid, then
                // restored along with the original ranges.
                int activeRowIndex = sheetView.ActiveRowIndex;
                int activeColumnIndex = sheetView.ActiveColumnIndex;

                RefreshGrid();

                // Set selection
                SetActiveCell(m_Grid, activeRowIndex, activeColumnIndex, true);
                foreach (CellRange range in ranges)
                {
                    sheetView.AddSelection(range.Row, range.Column, range.RowCount, range.ColumnCount);
                }
            }
            else
            {
                SetProgress(90);
            }

            SetProgress(100);

            ResumeThread();
            SetStatusText();
            SetDefaultCursor();

            ExitProgress();
        }

        /// <summary>
        /// Raises or lowers the reading display of each valid selected row, the sender choosing the
        /// direction, by calling the double-click handler on reading column 11.
        /// </summary>
        private void bixReadingEnlarge_Click(object sender, EventArgs e)
        {
            SheetView sheetView = m_Grid.ActiveSheet;
            if (sheetView.RowCount == 0)
            {
                return;
            }

            bool bIncrement = sender.Equals(bixReadingEnlarge);
            foreach (Row row in CUtil.GetAllSelectedRows(sheetView, null))
            {
                SignalData signal = row.Tag as SignalData;
                if ((signal != null) && signal.IsValidSignal)
                {
                    HandleReadingDoubleClick(m_Grid, row.Index, 11, bIncrement);
                }
            }
        }


        /// <summary>
        /// Copies the visible readings of the first selected range, one per line, with a tab
        /// inserted so that number and unit land in separate spreadsheet columns.
        /// </summary>
        private void bixCopyReading_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            SheetView sheetView = m_Grid.ActiveSheet;
            if (sheetView.RowCount <= 0)
            {
                return;
            }

            // Only the first selected range is used; a negative Row means whole columns are
            // selected, so every row of the sheet is walked.
            CellRange range = CUtil.GetAllSelectedCellRanges(sheetView)[0];
            int rowBeg = (range.Row >= 0) ? (range.Row) : (0);
            int rowEnd = (range.Row >= 0) ? (range.Row + range.RowCount) : (sheetView.RowCount);

            string readings = string.Empty;
            for (int row = rowBeg; row < rowEnd; row++)
            {
                if (!sheetView.Rows[row].Visible)
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(readings))
                {
                    readings += "\n";
                }

                // The text comes from the active column, not from the range's own columns.
                string reading = sheetView.GetText(row, sheetView.ActiveColumnIndex).Trim();
                // A tab goes before the first character that is not a digit, comma or dot, for
                // example "12.5 kN" becomes "12.5", a tab, then " kN"; a leading minus sign gets
                // the tab at position 0.
                for (int j = 0; j < reading.Length; j++)
                {
                    char c = reading[j];
                    if (!Char.IsDigit(c) && (c != ',') && (c != '.'))
                    {
                        reading = reading.Insert(j, "\t");
                        break;
                    }
                }
                readings += reading;
            }

            // If no row is visible, the text is empty, and nothing is copied.
            if (!string.IsNullOrEmpty(readings))
            {
                Clipboard.SetText(readings);
            }
        }


        /// <summary>
        /// Sets which connector options are enabled from the selection state, the first signal of
        /// the selection and the edit right; an empty grid leaves all items as they were.
        /// </summary>
        private void biConnectorOptions_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (this.m_Grid.ActiveSheet.RowCount == 0)
            {
                return;
            }

            SignalData signal = this.m_SelectionStates.SignalData0;

            bool hasEditRights = m_AccessRights.EditModule;
            bool isSignalValid = (signal != null);

            // AutoCal
            if (this.biAutoAdjustAutoCal.Visible)
            {
                // With a block selected, both AutoCal On and Off are enabled; for a single signal
                // only the item opposite its current inhibit state is.
                biAutoAdjustAutoCal.Enabled = (this.m_SelectionStates.IsInhibitAutoCalAvailable && this.m_SelectionStates.HasRowInSelectionAInSignal) && hasEditRights;
                if (biAutoAdjustAutoCal.Enabled)
                {
                    if (this.m_SelectionStates.IsBlockSelected)
                    {
                        this.biAutoAdjustAutoCalOn.Enabled = true;
                        this.biAutoAdjustAutoCalOff.Enabled = true;
                    }
                    else
                    {
                        this.biAutoAdjustAutoCalOn.Enabled = isSignalValid && signal.IsAutoCalInhibited;
                        this.biAutoAdjustAutoCalOff.Enabled = isSignalValid && !signal.IsAutoCalInhibited;
                    }
                }
            }

            // Charge amplifier reset applies only when the first selected signal is on an MX410,
            // MX411 or MX403.
            this.biChargeAmplifierReset.Enabled = (isSignalValid && this.m_SelectionStates.IsResetChargeAmpAvailable && this.m_SelectionStates.HasRowInSelectionAInSignal && (signal.IsMX410 || signal.IsMX411 || signal.IsMX403)) && hasEditRights;
            if (this.biChargeAmplifierReset.Enabled)
            {
                this.biChargeAmplifierResetOff.Enabled = isSignalValid && signal.IsChargeAmpResetControlEnabled;
                this.biChargeAmplifierResetOn.Enabled = isSignalValid && !signal.IsChargeAmpResetControlEnabled;
            }

            // Shunt and external calibration follow the same pattern: a block selection enables
            // both choices, and a single signal enables only the switch away from its current
            // state.
            this.biShuntCalibration.Enabled = (this.m_SelectionStates.IsShuntCalAvailable && this.m_SelectionStates.HasRowInSelectionAInSignal) && hasEditRights;
            if (this.biShuntCalibration.Enabled)
            {
                this.biShuntCalibrationOff.Enabled = this.m_SelectionStates.IsBlockSelected || (isSignalValid && signal.IsShuntCalControlEnabled);
                this.biShuntCalibrationOn.Enabled = this.m_SelectionStates.IsBlockSelected || (isSignalValid && !signal.IsShuntCalControlEnabled);
            }

            this.biExtCalibrationSignal.Enabled = (this.m_SelectionStates.IsExtCalAvailable && this.m_SelectionStates.HasRowInSelectionAInSignal) && hasEditRights;
            if (this.biExtCalibrationSignal.Enabled)
            {
                this.biExtCalibrationSignalOff.Enabled = this.m_SelectionStates.IsBlockSelected || (isSignalValid && signal.IsExtCalControlEnabled);
                this.biExtCalibrationSignalOn.Enabled = this.m_SelectionStates.IsBlockSelected || (isSignalValid && !signal.IsExtCalControlEnabled);
            }

            if (this.biManualSensorSupply.Visible)
            {
                this.biManualSensorSupply.Enabled = (this.m_SelectionStates.IsManualSensorSupplyAvailable && isSignalValid && signal.IsAnalogInChannel) && hasEditRights;
                if (this.biManualSensorSupply.Enabled)
                {
                    // A manual supply counts as active whenever its voltage is not zero, and only
                    // the opposite item is enabled.
                    bool isManualActive = isSignalValid && (signal.ManualSensorSupplyVoltage != 0);
                    this.biManualSensorSupplyOn.Enabled = !isManualActive;
                    this.biManualSensorSupplyOff.Enabled = isManualActive;
                }
            }

            if (this.biMX460.Visible)
            {
                // The output enable and divisor items are editable only for connector 4 of an
                // MX460; for other signals they are reset to unchecked and empty.
                bool isMX460Con4 = isSignalValid && signal.IsMX460Connector4;
                this.biMX460.Enabled = isSignalValid && signal.IsMX460;
                this.biOutputEnable.Enabled = isMX460Con4 && hasEditRights;
                this.tbiOutputDivisor.Enabled = isMX460Con4 && hasEditRights;

                if (isMX460Con4)
                {
                    biOutputEnable.Checked = isSignalValid && signal.IsMX460OutputEnable;
                    this.tbiOutputDivisor.Text = isSignalValid ? signal.MX460OutputDivisor.ToString() : String.Empty;
                }
                else
                {
                    biOutputEnable.Checked = false;
                    this.tbiOutputDivisor.Text = String.Empty;
                }
            }

            this.biEditSpecialParameters.Enabled = isSignalValid && signal.IsSpecialParametersAvailable && hasEditRights;
        }


        /// <summary>
        /// A checked box starts CAN bus load polling and returns; an unchecked box stops polling
        /// and refreshes the button states.
        /// </summary>
        private void cbiCanBusLoadActive_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            if (e.NewChecked.Checked)
            {
                // CAN Busload
                BusinessTier.XDevicesHelpers.CanBusLoadHelper.ActivateCanBusLoadPolling();
                return;
            }

            // CAN Busload
            BusinessTier.XDevicesHelpers.CanBusLoadHelper.DeactivateCanBusLoadPolling();
            this.EnableButtons(null);
        }

        /// <summary>
        /// Shows the sensor behind the active row in a read-only object dialog, with selected
        /// properties hidden.
        /// </summary>
        private void biSensorInfo_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            // Disable background worker
            PauseThread();

            SetStatusText(ctlChannelsContainer_Resources.Show_sensor_information);
            // As with error status, the active row's Tag must be a SignalData.
            SignalData signalData = (SignalData)m_Grid.ActiveSheet.ActiveRow.Tag;
            object baseObject = m_XDevices.Sensor.GetSensorRefFromObject(signalData);

            try
            {
                // set all objects readonly
                m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                m_XDevices.SetReadOnly(true);
                m_XDevices.AddReadOnlyPropertyNames(baseObject);
                m_XDevices.AddHiddenPropertyNamesForInfo(baseObject);
                using (frmDialogObjectInfo dlg = new frmDialogObjectInfo(m_XDevices, baseObject))
                {
                    dlg.BackColor = this.BackColor;
                    dlg.MiscButton.Text = ctlChannelsContainer_Resources.Export;
                    dlg.MiscButton.Visible = true;
                    dlg.MiscButton.Click += new System.EventHandler(this.m_frmMain.ExportXml_Click);
                    dlg.Image = GetSensorImage(signalData);
                    dlg.Text = ctlChannelsContainer_Resources.Sensor_information + " »" + signalData.ChannelPath + "«";
                    dlg.ShowDialog(this);
                }
            }
            finally
            {
                // The finally block restores the editable state and clears the name lists even
                // when the dialog throws.
                if (m_XDevices != null)
                {
                    // clear read-only state and hidden properties again
                    m_XDevices.SetReadOnly(false);
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                }
            }

            SetStatusText();

            ResumeThread();
        }

        /// <summary>
        /// The four TEDS usage items each apply one eTedsUsage value to the whole selection.
        /// </summary>
        private void biTedsIgnore_Click(object sender, EventArgs e)
        {
            SetTedsUsageInSelection(m_Grid.ActiveSheet, XDevices.eTedsUsage.Ignore);
        }
        private void biTedsAvailable_Click(object sender, EventArgs e)
        {
            SetTedsUsageInSelection(m_Grid.ActiveSheet, XDevices.eTedsUsage.Available);
        }

        private void biTedsRequired_Click(object sender, EventArgs e)
        {
            SetTedsUsageInSelection(m_Grid.ActiveSheet, XDevices.eTedsUsage.Required);
        }

        private void biTidOnly_Click(object sender, EventArgs e)
        {
            SetTedsUsageInSelection(m_Grid.ActiveSheet, XDevices.eTedsUsage.TidOnly);
        }

        /// <summary>
        /// Lets the user pick a sensor from the database and assigns it to all selected rows; a
        /// null result leaves the grid unchanged.
        /// </summary>
        internal void biSetSensor_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            // select sensor from database
            object baseObject = m_frmMain.GetSensorObjectFromDB();
            if (baseObject == null)
            {
                return;
            }

            SetSensorsInSelection(m_Grid.ActiveSheet, baseObject);
        }

        private void biEditSensorAdaptation_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            EditSensorAdaptation();
        }

        /// <summary>
        /// EditSensor is called with null here; the other sensor and TEDS items below only apply
        /// the parent guard before delegating.
        /// </summary>
        private void biEditSensor_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            EditSensor(null);
        }

        internal void biWriteTeds_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            WriteSensorToTeds();
        }

        private void biReadTeds_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            ReadAndDisplayTeds();
        }

        private void biTedsEditor_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            OpenTedsEditor();
        }

        private void bixActivateTeds_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            ActivateTeds();
        }

        private void biPasteSensor_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            // The toolbar item's enabled state also gates the context-menu path.
            if (!biPasteSensor.Enabled)
            {
                return; // this operation is not available at reading or simulating
            }

            // An empty sensor clipboard disables both paste items and stops.
            if (this.m_SensorClipboard == null)
            {
                this.biPasteSensor.Enabled = false;
                this.bixPasteSensor.Enabled = false;
                return;
            }

            SheetView sheetView = this.m_Grid.ActiveSheet;
            SetSensorsInSelection(sheetView, this.m_SensorClipboard);

            // After pasting, the selection-changed handler runs with a 1×1 range at the active
            // cell, so that states that depend on the selection are recomputed.
            m_Grid_Model_Selection_Changed(this.m_Grid, new SheetSelectionModelEventArgs(sheetView.ActiveRowIndex, sheetView.ActiveColumnIndex, 1, 1));
        }
        #endregion

    }
}
