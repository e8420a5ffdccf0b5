/*
 * Runs the channel grid's bulk operations on the rows the user has selected: zero balancing toward
 * a typed-in target value, assigning a sensor or a group of sensors from the sensor database
 * (including optional TEDS writing and fiber wavelength checks), setting a sensor or channel name
 * that arrives by rigging, and a few connector switches. Each grid row carries its SignalData in
 * Row.Tag, and every device call goes through m_XDevices. The longer operations share one frame:
 * clear the alert, show the wait cursor and status text, start the progress bar, pause the
 * background thread, work row by row while advancing the progress, then set the progress to 100,
 * resume the thread and restore the UI. Device changes are made only between PauseThread and
 * ResumeThread. Grid rows are refreshed afterwards through SetSignalInGrid or a full system tree
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.Business.Global;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using DevComponents.DotNetBar;
using SELDAVIK.AddinLibrary.QXA;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.QuantumX_Assistant.Properties;
using eReadingState = SELDAVIK.QuantumX_Assistant.GUI.frmMain.eReadingState;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class ChannelsContainer : UserControl
    {
        #region Zeroing
        /// <summary>
        /// Zero balances every selected analog or fiber channel so that its present reading becomes
        /// a target value the user enters. The method checks that all valid selected signals share
        /// one output unit, takes a current reading as the proposed value, asks for the target, and
        /// then zeroes channel by channel.
        /// </summary>
        private void SetZeroWithManualTargetInSelection()
        {
            SheetView sheetView = m_Grid.ActiveSheet;
            if (sheetView.RowCount == 0) // no table, exit this method
            {
                return;
            }

            m_XDevices.ShowAlert(null);
            CUtil.SetWaitCursor(this);
            SetStatusText(ctlChannelsContainer_Resources.Zeroing);
            InitProgress();

            List<Row> selectedRows = new List<Row>(CUtil.GetAllSelectedRows(sheetView));
            // Splits what is left of the bar, minus 10 percent kept back, evenly over the rows.
            // For example, with progress at 0 and 9 rows, each row adds (100 - 0 - 10) / 9 = 10
            // percent, and SetProgress(100) later fills the last 10.
            double fine = (100.0 - GetProgress() - 10) / selectedRows.Count;

            bool okSameUom = true;
            string useUom = null;
            // Only rows that are on, are not CAN input channels and read OK are compared. The
            // first of them sets the reference unit, and the first mismatch stops the scan. If no
            // row qualifies, okSameUom stays true and the NaN check below decides instead.
            foreach (Row row in selectedRows) // get UOM of selected signals, see whether same
            {
                SignalData sd = row.Tag as SignalData; // cast to type SignalData
                if ((sd != null) && !sd.IsOff && !sd.IsCanInChannel && (GetReadingState(row.Index) == eReadingState.OK))
                {
                    if (useUom == null) // UOM not defined yet
                    {
                        useUom = sd.OutputUnit; // this UOM is taken as reference
                    }
                    else if (useUom != sd.OutputUnit) // comparison with the reference UOM
                    {
                        okSameUom = false;
                        break;
                    }
                }
            }

            // obtain the current measurement value, find the first signal from the selected signals
            double currentMeasVal = Double.NaN;
            // A counter sensor counts as valid with a reading of 0, and later lets its rows pass
            // the reading state check. Because the loop stops at the first usable row, a counter
            // is noticed only if it comes before any valid non-counter row.
            bool isOkCounter = false;
            foreach (Row row in selectedRows)
            {
                SignalData sd = row.Tag as SignalData; // cast to type SignalData
                if ((sd != null) && !sd.IsOff && !sd.IsCanInChannel)
                {
                    if (sd.IsCounterSensor)
                    {
                        isOkCounter = true;
                        currentMeasVal = 0.0;
                        break;
                    }
                    else if (GetReadingState(row.Index) == eReadingState.OK)
                    {
                        currentMeasVal = m_XDevices.Signal.GetCurrentMeasVal(sd);
                        break;
                    }
                }
            }

            // The unit mismatch warning wins over the invalid reading warning. Either one ends the
            // operation without a dialog, although the cleanup at the end still runs.
            if (!okSameUom)
            {
                CUtil.ShowMsgBox(ctlChannelsContainer_Resources.Only_signals_with_the_same_output_unit_may_be_zero_balanced,
                    ctlChannelsContainer_Resources.Zeroing, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (Double.IsNaN(currentMeasVal))
            {
                CUtil.ShowMsgBox(ctlChannelsContainer_Resources.Only_valid_signals_eg_no_overload_may_be_zeroed,
                    ctlChannelsContainer_Resources.Zeroing, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // ask for setting the target value
                using (frmDialogEnterString frmDialog = new frmDialogEnterString())
                {
                    // The dialog gets a tagged clone, so the tag is set on that copy and not on
                    // the resource object.
                    var dialogImage = (Image)Properties.Resources.A.Clone();
                    dialogImage.Tag = "with_background";
                    frmDialog.Image = dialogImage;
                    frmDialog.Text = ctlChannelsContainer_Resources.Manual_target_value;
                    frmDialog.InfoText = ctlChannelsContainer_Resources.Enter_the_target_value_which_will_be_used_to_calculate_the_new_zero_value_for_each_of_the_selected_channels;
                    // The field is filled with the present reading, so pressing OK without editing
                    // makes the current value the target.
                    frmDialog.EditString = currentMeasVal.ToString();
                    frmDialog.InputType = frmDialogEnterString.eInputType.FloatingPoint;
                    frmDialog.MinimumSize = new Size(400, 200);
                    // Reset before the dialog opens, so a cancel leaves NaN and the zeroing block
                    // below is skipped.
                    currentMeasVal = Double.NaN;
                    if (frmDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // Parsed with the current culture's number format. Text that cannot be
                        // parsed gives a warning and NaN, which again skips zeroing.
                        if (!Double.TryParse(frmDialog.EditString, out currentMeasVal))
                        {
                            currentMeasVal = Double.NaN;
                            CUtil.ShowMsgBox(ctlChannelsContainer_Resources.Please_enter_a_floating_point_number, ctlChannelsContainer_Resources.Zeroing,
                                eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

                if (!Double.IsNaN(currentMeasVal))
                {
                    bool warnCounter = false;
                    bool warnState = false;
                    // The worker thread stays paused for the whole write loop and is resumed only
                    // inside this branch, after the progress reaches 100.
                    PauseThread();
                    foreach (Row row in selectedRows)
                    {
                        SignalData sd = row.Tag as SignalData; // cast to type SignalData
                        if (sd != null)
                        {
                            if (sd.IsAnalogInChannel || sd.IsFiberChannel)
                            {
                                // Only the first signal of a channel (SignalNo 0) triggers
                                // zeroing, because zeroing acts on the whole channel. Rows for the
                                // channel's other signals are passed over here and refreshed by
                                // the loop below.
                                if (sd.SignalNo == 0)
                                {
                                    // The warnCounter flag only makes sure this inhibited-zeroing
                                    // warning appears once per run. Every inhibited channel is
                                    // still skipped silently after that.
                                    if (sd.IsZeroingInhibited)
                                    {
                                        if (!warnCounter)
                                        {
                                            warnCounter = true;
                                            CUtil.ShowMsgBox(ctlChannelsContainer_Resources.Only_channels_without_inhibited_zeroing_may_be_zero_balancedbrAll_those_channels_will_be_ignored,
                                                ctlChannelsContainer_Resources.Zeroing, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                    else if ((GetReadingState(row.Index) == eReadingState.OK) || isOkCounter)
                                    {
                                        m_XDevices.Channel.SetZeroWithManualTargetValue(sd, currentMeasVal);
                                        // Refreshes every signal row of the zeroed channel. With
                                        // SignalNo 0 the range is 0 to SignalsPerChannel - 1. For
                                        // example, a channel with 3 signals at row 10 refreshes
                                        // rows 10, 11 and 12.
                                        for (int jj = -sd.SignalNo; jj < (sd.SignalsPerChannel - sd.SignalNo); jj++)
                                        {
                                            SetSignalInGrid(row.Index + jj, sheetView.Rows[row.Index + jj].Tag as SignalData);
                                        }
                                    }
                                    else if (!warnState)
                                    {
                                        warnState = true;
                                        CUtil.ShowMsgBox(ctlChannelsContainer_Resources.Only_valid_signals_eg_no_overload_may_be_zeroedbrNow_ignoring_all_invalid_ones_for_this_task,
                                            ctlChannelsContainer_Resources.Zeroing, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }
                        }
                        // Progress advances for each selected row, skipped rows included, so the
                        // bar still reaches its planned point.
                        IncrementProgress(fine);
                    }
                    SetProgress(100);
                    ResumeThread();
                }
            }

            // Reached on every path except the early empty-table return, including after the
            // warnings and after a cancelled dialog.
            SetStatusText(null);
            CUtil.SetDefaultCursor(this);
            ExitProgress();
        }
        #endregion

        #region Sensors
        /// <summary>
        /// Prepares a TEDS write for one channel. When the add-in exists and rejects the sensor's
        /// manufacturer and model, nothing is written. When the sensor has no binary TEDS data, the
        /// user is asked for a channel name, with the sensor name offered as the default.
        /// </summary>
        private void CheckAndWriteTeds(SignalData signalData, object sensorObj)
        {
            SetStatusText(ctlChannelsContainer_Resources.Write_sensor_from_Sensor_Database_to_TEDS);

            if (m_SensorDBAddIn != null)
            {
                if (!m_SensorDBAddIn.CheckManufacturerAndModel(sensorObj))
                {
                    return;
                }
            }

            string bdType = null;
            if (!m_XDevices.Sensor.ContainsBinaryTedsData(sensorObj))
            {
                using (frmDialogEnterString frmDialog = new frmDialogEnterString())
                {
                    var dialogImage = (Image)Properties.Resources.A.Clone();
                    dialogImage.Tag = "with_background";
                    frmDialog.Image = dialogImage;
                    frmDialog.Text = ctlChannelsContainer_Resources.Channel_name;
                    frmDialog.InfoText = ctlChannelsContainer_Resources.Please_specify_the_channel_name_for_the_TEDS;
                    frmDialog.EditString = m_XDevices.Sensor.GetSensorName(sensorObj);
                    // Cancelling the name dialog aborts the whole TEDS write.
                    if (frmDialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    var newStr = frmDialog.EditString.Trim();
                    // Input that is blank after trimming leaves the name null, and that null is
                    // passed on to the image builder.
                    if (!String.IsNullOrEmpty(newStr))
                    {
                        bdType = newStr;
                    }
                }
            }
            WriteTeds(signalData, sensorObj, bdType);
        }

        /// <summary>
        /// Asks the sensor database add-in for a binary TEDS image built for the channel's
        /// BinTedsTid, then writes it to the device. The "activate after writing" menu checkbox
        /// decides whether the TEDS becomes active.
        /// </summary>
        private void WriteTeds(SignalData signalData, object sensorObj, string channelName)
        {
            SetStatusText(ctlChannelsContainer_Resources.Write_sensor_from_Sensor_Database_to_TEDS);

            byte[] tedsByteArray = null;
            try
            {
                tedsByteArray = m_SensorDBAddIn.GetBinaryTedsImage(signalData.BinTedsTid, sensorObj, channelName);
            }
            catch (InvalidOperationException ioe)
            {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Write TEDS - " + ioe.Message);
                CUtil.ShowMsgBox(ioe.Message, ctlChannelsContainer_Resources.Write_sensor_from_Sensor_Database_to_TEDS, eMsgBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch { }
            if (tedsByteArray != null)
            {
                m_XDevices.WriteTeds(signalData, tedsByteArray, biActivateTedsAfterWritingFromDB.Checked);
            }
        }

        /// <summary>
        /// Assigns the sensor given by sensorDBTag to the selected channels. The tag can be a
        /// SignalData, which is cloned as an edit object, or a sensor database object, which is
        /// resolved to a sensor reference. A reference that is a list is treated as a sensor group
        /// and assigned to consecutive channels starting at the topmost selected row. Before the
        /// values are written, the method can offer a TEDS write, checks fiber sensors, and
        /// afterwards refreshes whatever the changes require.
        /// </summary>
        internal void SetSensorsInSelection(SheetView sheetView, object sensorDBTag)
        {
            bool isSensorGroup = false;
            int onlyPhysTeds = 0;
            object clonedSensorRef = null;
            object mainSensorRef = null;

            if (sensorDBTag == null)
            {
                return;
            }
            if (sheetView.RowCount == 0) // no table, exit this method
            {
                return;
            }

            m_XDevices.ShowAlert(null);
            SetWaitCursor();
            SetStatusText(ctlChannelsContainer_Resources.Set_sensor);
            InitProgress();

            PauseThread();

            if (sensorDBTag is SignalData)
            {
                clonedSensorRef = m_XDevices.Sensor.CloneEditObject(sensorDBTag);
                mainSensorRef = clonedSensorRef;
            }
            else
            {
                clonedSensorRef = m_XDevices.Sensor.GetSensorRefFromObject(sensorDBTag);
                mainSensorRef = clonedSensorRef;
            }
            bool isTestSignal = m_XDevices.Signal.IsTestSignal(mainSensorRef);

            // A reference that cannot be resolved ends the method here, with its own resume and
            // cleanup, because the shared cleanup at the bottom is never reached from this point.
            if (clonedSensorRef == null)
            {
                CUtil.ShowMsgBox(ctlChannelsContainer_Resources.Unable_to_set_the_sensor_reference_not_found, ctlChannelsContainer_Resources.Set_sensor_in_selection,
                    eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                ResumeThread();
                SetStatusText(null);
                SetDefaultCursor();
                ExitProgress();
                return;
            }

            // A list reference means a group of sensors. An empty group exits quietly with the
            // same cleanup.
            var sensorList = clonedSensorRef as List<object>;
            if (sensorList != null) // CAN sensors
            {
                if (sensorList.Count == 0)
                {
                    ResumeThread();
                    SetStatusText(null);
                    SetDefaultCursor();
                    ExitProgress();
                    return;
                }
                // figure about number of free channels respectively their signal number points
                int rowNoCommon = CUtil.GetTopmostRowNoOfAllSelections(sheetView);
                SignalData firstSd = sheetView.Rows[rowNoCommon].Tag as SignalData; // cast to type SignalData
                bool isSensorCan = m_XDevices.Sensor.IsCanSensor(sensorList[0]);
                bool isConnectorCanCapable = m_XDevices.Connector.IsConnectorCanCapable(firstSd, isSensorCan);
                bool isConnectorCan = m_XDevices.Connector.IsConnectorSetToCan(firstSd);
                // A CAN group on a connector that cannot run CAN is dropped without a message.
                if (isSensorCan && !isConnectorCanCapable)
                {
                    ResumeThread();
                    SetStatusText(null);
                    SetDefaultCursor();
                    ExitProgress();
                    return; // exit
                }
                // Counts how many consecutive channels from the start row can take the group. The
                // module boundary limit is the inverse of the AssignBulkAcrossModuleBoundaries
                // setting, and the two flags say whether the connector would switch to CAN or to
                // analog.
                int noOfPossible = m_XDevices.Channel.GetChannelCountOfSameTypeOrOff(rowNoCommon, sensorList.Count,
                    !Settings.Default.AssignBulkAcrossModuleBoundaries, isSensorCan && !isConnectorCan, !isSensorCan && isConnectorCan,
                    ctlChannelsContainer_Resources.There_are_more_CAN_signals_than_channels_available_for_this_CAN_Bus, ctlChannelsContainer_Resources.Set_sensor_in_selection);
                // now pop up a dialog to let the user confirm
                string msg = String.Format(ctlChannelsContainer_Resources.Do_you_want_the_group_of_0_sensors_to_be_assigned_in_consecutive_orderbrstarting_with_the_first_selected_channel, noOfPossible);
                // Sensors beyond the available channels are left out. For example, 5 sensors with
                // 3 possible channels leave 2, which selects the plural warning. Exactly 1 selects
                // the singular text.
                int noOfOmittedSens = sensorList.Count - noOfPossible;
                if (noOfOmittedSens > 0)
                {
                    msg += "<br/><br/>";
                    if (noOfOmittedSens == 1)
                    {
                        msg += ctlChannelsContainer_Resources.Attention_One_sensor_will_not_be_assigned_exceeding_module_or_bus_boundaries;
                    }
                    else
                    {
                        msg += String.Format(ctlChannelsContainer_Resources.Attention_0_sensors_will_not_be_assigned_exceeding_module_or_bus_boundaries,
                            noOfOmittedSens);
                    }
                }
                if (isSensorCan && !isConnectorCan)
                {
                    msg += ctlChannelsContainer_Resources.brbrThis_assignment_switches_connector_1_to_CANBus_mode;
                }
                else if (!isSensorCan && isConnectorCan)
                {
                    msg += ctlChannelsContainer_Resources.brbrThis_assignment_switches_connector_1_to_analog_mode;
                }
                // The group is assigned only after an explicit Yes. Any other answer cleans up and
                // returns without changing anything.
                if (CUtil.ShowMsgBox(msg, ctlChannelsContainer_Resources.Set_sensor_in_selection,
                    eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    ResumeThread();
                    SetStatusText(null);
                    SetDefaultCursor();
                    ExitProgress();
                    return;
                }
                // inform the Connector class about the need of changing the connector mode to CAN
                // or analog sensors respectively
                if (isSensorCan && !isConnectorCan)
                {
                    // The connector is switched before any sensor is set, and the system tree is
                    // rebuilt so the grid rows match the new connector mode.
                    SetConnectorType(firstSd, SignalData.eConnectorTypes.CanBus);

                    m_frmMain.PerformSystemTreeAfterSelect();
                }
                else if (!isSensorCan && isConnectorCan)
                {
                    SetConnectorType(firstSd, SignalData.eConnectorTypes.AIn);

                    m_frmMain.PerformSystemTreeAfterSelect();
                }
                // extend the selection of rows to be for the particular sensors
                int noOfSel = noOfPossible;
                for (int ii = rowNoCommon; ii < sheetView.RowCount; ii++)
                {
                    SignalData sd = (SignalData)sheetView.Rows[ii].Tag; // in QXA there may be multiple channels (in contrast to QAX)
                    if (sd.IsOff || (sd.SignalNo == 0))
                    {
                        if (!sheetView.Rows[ii].Visible) // make sure the rows are visible, if invisible, select would not be possible
                        {
                            sheetView.Rows[ii].Visible = true;
                        }
                        if (--noOfSel <= 0)
                        {
                            break;
                        }
                    }
                    else
                    {
                        noOfPossible++;
                    }
                }
                // Replaces the user's selection with one range of noOfPossible rows in column 6,
                // starting at the group's first row. The group flag turns off the single-channel
                // TEDS offer below.
                SetActiveCell(m_Grid, rowNoCommon, 6, true);
                sheetView.AddSelection(rowNoCommon, 6, noOfPossible, 1);
                isSensorGroup = noOfPossible > 1;
            }

            m_XDevices.ShowAlert(null);
            IncrementProgress(5);

            // The selected ranges are kept in crs, so they can be selected again once the grid has
            // been refreshed.
            CellRange[] crs = CUtil.GetAllSelectedCellRanges(sheetView);
            List<Row> selectedRows = new List<Row>(CUtil.GetAllSelectedRows(sheetView, crs, m_XDevices.MultipleSettingsBeginStandard));
            bool enableSensorDbMultiSelect = m_XDevices.IsDoMultipleSettings;
            // Keeps 20 percent of the bar back for the fixed steps after the loop, which are two
            // steps of 5 before SetProgress(100).
            double fine = (100.0 - GetProgress() - 20) / selectedRows.Count;

            // TEDS is offered only for one plain selected row, when the user may edit TEDS and the
            // sensor is not a test signal.
            if (!isSensorGroup && (selectedRows.Count == 1) && m_AccessRights.EditTeds && !isTestSignal)  // check for TEDS, is a CAN sensor this can never be a TEDS transc.
            {
                SignalData oneSlotTedsSd = (SignalData)selectedRows[0].Tag;
                if (oneSlotTedsSd.IsTedsAvailable)
                {
                    string msg = ctlChannelsContainer_Resources.There_is_a_TEDS_sensor_availablebrDo_you_want_to_transfer_the_sensor_data_to_TEDS;
                    // The question text changes when the sensor already carries binary TEDS data,
                    // because that data is written as it is.
                    if (m_XDevices.Sensor.ContainsBinaryTedsData(mainSensorRef))
                    {
                        msg = ctlChannelsContainer_Resources.There_is_a_TEDS_sensor_availablebrDo_you_want_to_transfer_the_binary_TEDS_data_to_TEDS;
                    }
                    if (CUtil.ShowMsgBox(msg, ctlChannelsContainer_Resources.Write_sensor_from_Sensor_Database_to_TEDS,
                        eMsgBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        CheckAndWriteTeds(oneSlotTedsSd, mainSensorRef);
                        // After a TEDS write, the list is emptied so both loops below do nothing
                        // and only the final refresh and cleanup run.
                        selectedRows.Clear(); // skip normal sensor setting
                    }
                }
            }

            bool ignorStateChanged = false;
            bool isonChanged = false;
            bool sensorChanged = false;
            bool needFiberWavelengthChange = false;
            List<ulong> listDevI = new List<ulong>();
            ulong previousDevice = 0;
            bool abortAssignment = false;
            bool askForDetectionRange = false;
            bool askForRefWaveLengthChange = false;

            // Checks each selected row before anything is assigned. The only checks are on MXFS
            // rows that get an optical sensor. A list reference is copied first, so each row works
            // on its own clone and not on the group itself.
            if (!isTestSignal)
            {
                object checkSensorRef = mainSensorRef;
                List<object> checkSensorList = mainSensorRef as List<object>;
                if (checkSensorList != null)
                {
                    checkSensorRef = new List<object>(checkSensorList);
                }
                foreach (Row row in selectedRows)
                {
                    SignalData sd = row.Tag as SignalData; // cast to type SignalData
                    if (sd != null)
                    {
                        // just for insurance of optical sensors
                        object sensorCopy = m_XDevices.Sensor.CloneEditObject(checkSensorRef);
                        if (sd.IsMXFS && SensorHelper.IsOpticalSensor(sensorCopy))
                        {
                            string msg;
                            // A detection range that does not fit stops the whole assignment, and
                            // the main loop below is then skipped.
                            bool okRange = m_XDevices.Channel.IsDetectionRangeOk(sd, out msg);
                            if (!okRange)
                            {
                                msg += "<br/><br/>";
                                msg += ctlChannelsContainer_Resources.The_assignment_will_be_aborted_now;
                                CUtil.ShowMsgBox(msg, ctlChannelsContainer_Resources.Set_sensor_in_selection,
                                    eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                                abortAssignment = true;
                                break;
                            }
                            bool okRefRange = m_XDevices.Sensor.IsRefWavelengthWithinDetectionRange(sd, sensorCopy);
                            bool okRef = m_XDevices.Sensor.IsRefWavelengthSame(sd, sensorCopy);
                            // The question about a reference wavelength outside the detection
                            // range is asked only once. Answering No aborts the assignment, and
                            // answering Yes lets all later rows through unchanged.
                            if (!okRefRange)
                            {
                                if (!askForRefWaveLengthChange)
                                {
                                    msg = m_XDevices.Sensor.ComposeRefWavelengthNotWithinDetectionRangeError(sd, sensorCopy);
                                    msg += "<br/><br/>";
                                    msg += ctlChannelsContainer_Resources.Do_you_wish_to_proceed__the_reference_wavelength_will_not_be_changed_;
                                    if (CUtil.ShowMsgBox(msg, ctlChannelsContainer_Resources.Set_sensor_in_selection,
                                        eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                    {
                                        abortAssignment = true;
                                        break;
                                    }
                                    askForRefWaveLengthChange = true;
                                }
                            }
                            else if (!okRef)
                            {
                                // The askForDetectionRange flag makes sure the question about a
                                // different reference wavelength is asked once. That first answer
                                // then applies to every later row: with Yes, each such row adds a
                                // fiber channel configuration, which is applied after the loop.
                                if (!askForDetectionRange)
                                {
                                    msg = m_XDevices.Sensor.ComposeRefWavelengthNotSameError(sd, sensorCopy);
                                    msg += "<br/><br/>";
                                    msg += ctlChannelsContainer_Resources.Do_you_wish_to_replace_the_reference_wavelength_of_the_channel;
                                    if (CUtil.ShowMsgBox(msg, ctlChannelsContainer_Resources.Set_sensor_in_selection,
                                        eMsgBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        needFiberWavelengthChange = true;
                                    }
                                    askForDetectionRange = true;
                                }
                                if (needFiberWavelengthChange)
                                {
                                    m_XDevices.Connector.AddFiberChannelConfig(sd, sensorCopy);
                                }
                            }
                        }
                    }
                }
            }

            IncrementProgress(5);

            // The abort check comes first, so an abort from the checks above skips every row.
            foreach (Row row in selectedRows)
            {
                if (abortAssignment)
                {
                    break;
                }
                SignalData sd = row.Tag as SignalData; // cast to type SignalData
                if (sd != null)
                {
                    // preserve current states
                    bool isBeforeOff = sd.IsOff;
                    bool isBeforeActive = sd.IsChannelActive;
                    // watch that ignorance will not be switched off
                    if (!ignorStateChanged && isBeforeOff)
                    {
                        ignorStateChanged = true;
                    }
                    // watch that always on not stay off
                    if (!isonChanged && !isBeforeActive && !isTestSignal)
                    {
                        isonChanged = true;
                    }
                    // The device ID is compared only with the previous row's. That gives one entry
                    // per run of consecutive rows from a device with peak functions, and those
                    // devices reread their peak functions after the loop.
                    if (previousDevice != sd.UUID)
                    {
                        previousDevice = sd.UUID;
                        if (m_XDevices.HasPeakFunctions(sd))
                        {
                            listDevI.Add(previousDevice);
                        }
                    }

                    // Each row gets its own clone of the sensor, so assignments do not share one
                    // object. Non-test sensors also pass through HandleMX590Sensor for the row's
                    // channel.
                    object cloneSeI = isTestSignal ? m_XDevices.Signal.CloneTestSignalObject(mainSensorRef) :
                        m_XDevices.Sensor.HandleMX590Sensor(sd, m_XDevices.Sensor.CloneEditObject(mainSensorRef));

                    // The flag collects whether any row really changed, because SetSensor returns
                    // false for rows it skips.
                    sensorChanged |= SetSensor(sheetView, row.Index, sd, cloneSeI, true);

                    // take over the watch of TEDS overwriting
                    SignalData.eTedsState state = sd.TedsState;
                    // Counts visible first-signal rows that still have a TEDS state other than
                    // None or TedsAvailableNC. These are reported as channels whose TEDS could not
                    // be overwritten.
                    if (((state != SignalData.eTedsState.None) && (state != SignalData.eTedsState.TedsAvailableNC))
                        && row.Visible && (sd.SignalNo == 0))
                    {
                        onlyPhysTeds++;
                    }
                }
                IncrementProgress(fine);
            }

            // inform the Connector class about the need setting the new configuration
            // of opto-modules
            if (enableSensorDbMultiSelect)
            {
                m_XDevices.MultipleSettingsEnd(abortAssignment);
            }
            else
            {
                // refreshes because all is starting with row selection over modules (looks nice in grid)
                SetActiveCell(m_Grid, sheetView.ActiveRowIndex, sheetView.ActiveColumnIndex, false);
            }
            IncrementProgress(5);
            // Sends the fiber configurations queued during the checks, only when the user agreed
            // to replace the wavelength.
            if (needFiberWavelengthChange)
            {
                m_XDevices.Connector.SetFiberChannelConfigs();
            }
            IncrementProgress(5);

            // Shows the plural alert with the count when more than one channel is affected, and
            // the singular text for exactly one.
            if (onlyPhysTeds > 1)
            {
                m_XDevices.ShowAlert(ctlChannelsContainer_Resources._0_channels_with_TEDS_could_not_be_overwritten, onlyPhysTeds);
            }
            else if (onlyPhysTeds > 0)
            {
                m_XDevices.ShowAlert(ctlChannelsContainer_Resources._1_channel_with_TEDS_could_not_be_overwritten);
            }

            for (int ii = 0; ii < listDevI.Count; ii++)
            {
                m_XDevices.Device.RereadPeakFunctions(listDevI[ii]);
            }

            // All operands are bool, so the non-short-circuit | just combines them. The active
            // cell is saved because the refreshes below rebuild the grid.
            if (ignorStateChanged | enableSensorDbMultiSelect | sensorChanged)
            {
                int oldActiveRowIndex = sheetView.ActiveRowIndex;
                int oldActiveColumnIndex = sheetView.ActiveColumnIndex;
                // When only the off state changed, the value index lists are rebuilt. A changed
                // sensor instead refreshes the whole system tree, and otherwise only the active
                // signal lists are rebuilt for the selected tree nodes.
                if (!enableSensorDbMultiSelect && !sensorChanged)
                {
                    m_XDevices.ListTree.BuildValueIndexLists();
                }
                if (sensorChanged)
                {
                    m_frmMain.PerformSystemTreeAfterSelect();
                }
                else
                {
                    m_XDevices.ListTree.BuildAllActiveSignalLists(GetSelectedTreeNodeUuids());
                }
                SetActiveCell(m_Grid, oldActiveRowIndex, oldActiveColumnIndex, true);

                // In multiple-settings mode without a sensor change, the grid keeps its selection,
                // so the ranges saved earlier are added back.
                if (enableSensorDbMultiSelect && !sensorChanged)
                {
                    foreach (CellRange cr in crs)
                    {
                        sheetView.AddSelection(cr.Row, cr.Column, cr.RowCount, cr.ColumnCount);
                    }
                }
                EnableButtons(null);
            }
            else if (isonChanged)
            {
                EnableButtons(null);
            }

            SetProgress(100);

            if (m_SensorDBAddIn != null)
            {
                // A sensor tree with checkboxes means the sensor database is in multi-select mode.
                // That mode is ended and handed the group list, or null for a single sensor.
                if (m_SensorDBAddIn.SensorTreeView.CheckBoxes)
                {
                    m_frmMain.EndSensorDBMultiSelect(mainSensorRef as List<object>);
                }
            }

            // after SensorMultiAssignDialog assignments the thread has been paused within PerformSystemTreeAfterSelect
            if (!sensorChanged)
            {
                ResumeThread();
            }

            SetStatusText(null);
            SetDefaultCursor();
            ExitProgress();
        }

        /// <summary>
        /// Writes one sensor to one row and returns whether the device call reported a change. Only
        /// visible rows that are the first signal of a channel or are off, and whose channel has no
        /// ECU in use, are written. Every other row returns false.
        /// </summary>
        private bool SetSensor(SheetView sheetView, int rowNo, SignalData signalData, object sensor, bool isSetName)
        {
            if (sheetView.Rows[rowNo].Visible)
            {
                if ((signalData.SignalNo == 0) || signalData.IsOff)
                {
                    if (!signalData.IsOneEcuInUse)
                    {
                        // For a CAN input channel, or when a name is wanted, the menu checkbox for
                        // CAN sensors or for normal sensors decides whether the channel takes the
                        // sensor name. When isSetName is false on a non-CAN channel, the name
                        // stays as it is.
                        if (isSetName || signalData.IsCanInChannel)
                        {
                            isSetName = m_XDevices.Sensor.IsCanSensor(sensor) ? biUseCanSigNameAsChanName.Checked : biUseSensNameAsChanName.Checked;
                        }
                        return m_XDevices.Sensor.SetSensor(signalData, sensor, isSetName, false, rowNo, SetSignalInGrid);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Applies a drop from rigging to one row. A string renames the channel and puts focus on
        /// column 3. Any other object is set as a sensor, and when that changes the row, the system
        /// tree is refreshed while the active cell is kept. Missing objects are only logged.
        /// </summary>
        internal void RiggingDoSetSensor(int rowNo, object signalDataObj, object sensorObj)
        {
            SignalData signalData = signalDataObj as SignalData;
            if (signalData is null)
            {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "RiggingDoSetSensor() - No SignalData object given!");
                return;
            }
            if (m_XDevices is null)
            {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "RiggingDoSetSensor() - No XDevices object set!");
                return;
            }
            CUtil.WriteLog(CUtil.eTraceType.ValueChanged, 0, $"RiggingDoSetSensor({rowNo}, {signalDataObj?.GetType().Name}, {sensorObj?.GetType().Name})");

            // Remembers whether the caller had already paused the thread, so this method pauses
            // and resumes only when it paused the thread itself. The finally block makes sure the
            // resume also happens when an exception is thrown.
            bool threadIsPaused = IsThreadPaused();

            try
            {
                if (!threadIsPaused)
                {
                    PauseThread();
                }

                string strSensorObj = sensorObj as string;
                if (strSensorObj != null) // change channel name
                {
                    if (m_XDevices.Signal.SetSignalName(signalData, strSensorObj, rowNo, SetSignalInGrid))
                    {
                        SetActiveCell(m_Grid, rowNo, 3, true);
                    }
                }
                else // try to set sensor
                {
                    // handle MX590Sensor
                    var editedSensorObj = m_XDevices.Sensor.HandleMX590Sensor(signalData, sensorObj);
                    if (SetSensor(m_Grid.ActiveSheet, rowNo, signalData, editedSensorObj, false))
                    {
                        int oldActiveRowIndex = m_Grid.ActiveSheet.ActiveRowIndex;
                        int oldActiveColumnIndex = m_Grid.ActiveSheet.ActiveColumnIndex;
                        m_frmMain.PerformSystemTreeAfterSelect();
                        SetActiveCell(m_Grid, oldActiveRowIndex, oldActiveColumnIndex, true);
                    }
                }
            }
            finally
            {
                if (!threadIsPaused)
                {
                    ResumeThread();
                }
            }
        }
        #endregion

        #region Connector
        /// <summary>
        /// Acts only on the active row, not on the whole selection, and only when that channel is
        /// on. The thread is paused around the device call.
        /// </summary>
        private void ChargeAmplifierReset(SheetView sheetView, bool isActivate)
        {
            if (sheetView.RowCount == 0) // no table, exit this method
            {
                return;
            }

            m_XDevices.ShowAlert(null);
            SetWaitCursor();
            SetStatusText(ctlChannelsContainer_Resources.Reset_charge_amplifier);
            InitProgress();

            PauseThread();

            SignalData sd = (SignalData)sheetView.ActiveRow.Tag;
            if (!sd.IsOff)
            {
                m_XDevices.Connector.ChargeAmplifierReset(sd, isActivate);
            }

            SetProgress(100);
            ResumeThread();
            SetStatusText(null);
            SetDefaultCursor();
            ExitProgress();
        }

        /// <summary>
        /// Turns auto adjustment or auto calibration on or off for every selected row whose
        /// SignalNo is 0 or less, then reports the result. A row counts as valid when it is tried
        /// and as set when the device call returns true. The thread is not paused.
        /// </summary>
        private void SetAutoAdjustAutoCal(SheetView sheetView, bool isOn)
        {
            if (sheetView.RowCount == 0) // no table, exit this method
            {
                return;
            }

            SetWaitCursor();
            int noOfSet = 0;
            int noOfValid = 0;
            foreach (Row row in CUtil.GetAllSelectedRows(sheetView))
            {
                SignalData sd = row.Tag as SignalData; // cast to type SignalData
                if (sd != null)
                {
                    if (sd.SignalNo <= 0)
                    {
                        if (m_XDevices.Signal.SetAutoAdjustAutoCal(sd, isOn))
                        {
                            noOfSet++;
                        }
                        noOfValid++;
                    }
                }
            }
            SetDefaultCursor();
            // Message choice: nothing set gives a warning, one valid row gives the singular text,
            // a partial result shows both numbers, for example 3 set of 4 valid gives "3 from 4",
            // and otherwise the plural count is shown. With no valid rows, no message appears.
            if (noOfValid > 0)
            {
                if (isOn)
                {
                    if (noOfSet == 0)
                    {
                        CUtil.ShowMsgBox(String.Format(ctlChannelsContainer_Resources.Auto_adjustment_or_auto_calibration_of_no_connector_activated),
                            ctlChannelsContainer_Resources.Set_auto_adjustment_or_auto_calibration, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (noOfValid == 1)
                    {
                        CUtil.ShowMsgBox(String.Format(ctlChannelsContainer_Resources.Auto_adjustment_or_auto_calibration_of_the_connector_activated),
                            ctlChannelsContainer_Resources.Set_auto_adjustment_or_auto_calibration, eMsgBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (noOfSet < noOfValid)
                    {
                        CUtil.ShowMsgBox(String.Format(ctlChannelsContainer_Resources.Auto_adjustment_or_auto_calibration_of_0_from_1_connectors_activated, noOfSet, noOfValid),
                            ctlChannelsContainer_Resources.Set_auto_adjustment_or_auto_calibration, eMsgBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        CUtil.ShowMsgBox(String.Format(ctlChannelsContainer_Resources.Auto_adjustment_or_auto_calibration_of_0_connectors_activated, noOfSet),
                            ctlChannelsContainer_Resources.Set_auto_adjustment_or_auto_calibration, eMsgBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    if (noOfSet == 0)
                    {
                        CUtil.ShowMsgBox(String.Format(ctlChannelsContainer_Resources.Auto_adjustment_or_auto_calibration_of_no_connector_deactivated),
                            ctlChannelsContainer_Resources.Set_auto_adjustment_or_auto_calibration, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (noOfValid == 1)
                    {
                        CUtil.ShowMsgBox(String.Format(ctlChannelsContainer_Resources.Auto_adjustment_or_auto_calibration_of_the_connector_deactivated),
                            ctlChannelsContainer_Resources.Set_auto_adjustment_or_auto_calibration, eMsgBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (noOfSet < noOfValid)
                    {
                        CUtil.ShowMsgBox(String.Format(ctlChannelsContainer_Resources.Auto_adjustment_or_auto_calibration_of_0_from_1_connectors_deactivated, noOfSet, noOfValid),
                            ctlChannelsContainer_Resources.Set_auto_adjustment_or_auto_calibration, eMsgBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        CUtil.ShowMsgBox(String.Format(ctlChannelsContainer_Resources.Auto_adjustment_or_auto_calibration_of_0_connectors_deactivated, noOfSet),
                            ctlChannelsContainer_Resources.Set_auto_adjustment_or_auto_calibration, eMsgBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Switches the manual sensor supply for the active row only, and skips the row when it is
        /// off. This uses just the wait cursor, with no progress bar and no thread pause.
        /// </summary>
        private void SetManualSensorSupply(SheetView sheetView, bool isOn)
        {
            if (sheetView.RowCount == 0)
            {
                return;
            }

            SetWaitCursor();
            SignalData sd = (SignalData)sheetView.ActiveRow.Tag;
            if (!sd.IsOff)
            {
                m_XDevices.Connector.SetManualSensorSupply(sd, isOn);
            }
            SetDefaultCursor();
        }
        #endregion
    }
}
