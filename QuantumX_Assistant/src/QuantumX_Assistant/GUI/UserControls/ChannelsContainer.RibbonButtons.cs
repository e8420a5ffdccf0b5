/*
 * Handles the ribbon buttons and grid events of the channels control. Most handlers read the
 * active sheet of m_Grid, take the SignalData stored in a row's Tag, and either pass it to an
 * m_XDevices subsystem (Sensor, Signal, Channel, Connector, Device) or call a helper elsewhere in
 * this partial class. The handlers share state through the fields m_SensorClipboard,
 * m_SignalClipboard, m_ShowTurnedOffConnectors, m_IsSecondarySignalVisible and
 * m_CloneNameToSignal2, and they mirror checkbox items into Settings.Default. Many ribbon handlers
 * first return when CUtil.IsOneParentDisabled(sender) is true. The longer device operations run
 * between PauseThread and ResumeThread with a wait cursor, and several restore that state in a
 * finally block.
 */
namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    #region Using directives

    using FarPoint.Win;
    using FarPoint.Win.Spread;
    using FarPoint.Win.Spread.Model;
    using FarPoint.Win.Spread.UI;
    using SELDAVIK.QuantumX_Assistant.BusinessTier;
    using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
    using SELDAVIK.QuantumX_Assistant.Helpers;
    using System;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using GUI;
    using SELDAVIK.QuantumX_Assistant.Properties;
    using SELDAVIK.AddinLibrary.SDB.SDBApplication;
    using System.Reflection.Emit;
    using System.Security.Cryptography;
    using SELDAVIK.Graph.Interfaces;
    using System.Drawing.Drawing2D;

    #endregion

    public partial class ChannelsContainer : UserControl
    {
        #region Event handling

        /// <summary>
        /// Copies the active row's sensor into m_SensorClipboard and enables both paste items. It
        /// returns early when the copy item itself is disabled, so a call from outside the ribbon
        /// does nothing while the item is off.
        /// </summary>
        private void biCopySensor_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            if (biCopySensor.Enabled == false) return;

            var sheet = m_Grid.ActiveSheet;
            if (sheet.ActiveRow == null)
            {
                return;
            }

            var signalData = (SignalData)sheet.ActiveRow.Tag;
            // Test signals are cloned through the Signal subsystem; all other rows are cloned
            // through the Sensor subsystem, with TEDS data when it is available.
            m_SensorClipboard = signalData.IsTestSignal
                ? m_XDevices.Signal.CloneTestSignalObject(signalData)
                : m_XDevices.Sensor.CloneSensorWithTedsIfAvailable(signalData);

            // Asks about drift compensation only when it differs from the default. Any answer
            // other than Yes passes null to SetDriftCompensationInSensor on the clipboard object.
            if (signalData.IsDriftCompensationSetToDefault == false)
            {
                if (CUtil.ShowMsgBox(ctlChannelsContainer_Resources.The_drift_compensation_settings_differ_from_the_default_settingsbrbrDo_you,
                    ctlChannelsContainer_Resources.Copy, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                {
                    SensorHelper.SetDriftCompensationInSensor(m_SensorClipboard, null);
                }
            }
            biPasteSensor.Enabled = true;
            bixPasteSensor.Enabled = true;
        }

        /// <summary>
        /// Each zeroing item only applies the disabled-parent guard and then calls a selection
        /// helper; plain zeroing calls SetZeroInSelection with false.
        /// </summary>
        private void biZeroing_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            SetZeroInSelection(false);
        }

        private void biZeroingWithManualTarget_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            SetZeroWithManualTargetInSelection();
        }

        private void biClearZeroing_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            ClearZeroInSelection();
        }

        private void biEditZeroing_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;

            EditZero();
        }

        /// <summary>
        /// Generic toggle for checkable ribbon items. A sender that is not a ButtonItem is ignored.
        /// </summary>
        internal void biToggleChecked_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            var item = sender as ButtonItem;
            if (item == null) return;
            item.Checked = !item.Checked;
        }

        private void biUseSensNameAsChanName_CheckedChanged(object sender, EventArgs e)
        {
            var item = sender as ButtonItem;
            if (item == null) return;
            // Writes the setting only when it differs from the item state, so an unchanged check
            // does not reassign Settings.Default.
            if (Settings.Default.UseSensNameAsChanName != item.Checked)
            {
                Settings.Default.UseSensNameAsChanName = item.Checked;
            }
        }

        private void biUseCanSigNameAsChanName_CheckedChanged(object sender, EventArgs e)
        {
            var item = sender as ButtonItem;
            if (item == null) return;
            if (Settings.Default.UseCanSigNameAsChanName != item.Checked)
            {
                Settings.Default.UseCanSigNameAsChanName = item.Checked;
            }
        }

        private void biCloneNameToSignal2_CheckedChanged(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            var item = sender as ButtonItem;
            if (item == null) return;
            // The clone flag is true only while the item is both enabled and checked. Settings are
            // written only while the item is enabled, so the stored preference survives while
            // biHideSecondarySignals_CheckedChanged keeps the item disabled.
            m_CloneNameToSignal2 = item.Enabled && item.Checked;
            if (item.Enabled && Settings.Default.CloneNameToSignal2 != item.Checked)
            {
                Settings.Default.CloneNameToSignal2 = item.Checked;
            }
        }

        private void biChangeOutputUnitToPhysUnit_CheckedChanged(object sender, EventArgs e)
        {
            var item = sender as ButtonItem;
            if (item == null) return;
            if (Settings.Default.ChangeOutputUnitToPhysUnit != item.Checked)
            {
                Settings.Default.ChangeOutputUnitToPhysUnit = item.Checked;
            }
            // The sensor subsystem is updated every time, even when the stored setting already
            // matched.
            m_XDevices.Sensor.IsChangeOutputUnitToPhysUnit = item.Checked;
        }

        private void biActivateTedsAfterWritingFromDB_CheckedChanged(object sender, EventArgs e)
        {
            var item = sender as ButtonItem;
            if (item == null) return;
            if (Settings.Default.ActivateTedsAfterWritingFromDB != item.Checked)
            {
                Settings.Default.ActivateTedsAfterWritingFromDB = item.Checked;
            }
        }

        /// <summary>
        /// Shows the connector properties of the active row in a modal dialog. m_XDevices is put
        /// into read-only mode, and the connector's property names are registered as read-only for
        /// the duration of the dialog.
        /// </summary>
        private void biConnectorInfo_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            PauseThread();
            SetStatusText(ctlChannelsContainer_Resources.Show_connector_information);

            var signalData = (SignalData)m_Grid.ActiveSheet.ActiveRow.Tag;
            var connectorRef = m_XDevices.Connector.GetConnectorRefFromObject(signalData);

            try
            {
                m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                m_XDevices.SetReadOnly(true);
                m_XDevices.AddReadOnlyPropertyNames(connectorRef);
                // For analog-in, CAN receive/transmit, fiber and EtherCAT receive channels, extra
                // property names are also hidden in the info view.
                if (signalData.IsAnalogInChannel || signalData.IsCanInChannel || signalData.IsCanTransmitChannel || signalData.IsFiberChannel || signalData.IsEtherCatReceiveChannel)
                {
                    m_XDevices.AddHiddenPropertyNamesForInfo(connectorRef);
                }

                using (var frmConnectorInfo = new frmDialogObjectInfo(m_XDevices, connectorRef))
                {
                    // Set common dialog box design
                    frmConnectorInfo.BackColor = BackColor;
                    frmConnectorInfo.MiscButton.Text = ctlChannelsContainer_Resources.Export;
                    frmConnectorInfo.MiscButton.Visible = true;
                    // The extra dialog button becomes an export button wired to the main form's
                    // ExportXml_Click.
                    frmConnectorInfo.MiscButton.Click += m_frmMain.ExportXml_Click;

                    frmConnectorInfo.Image = GetSensorImage(signalData);
                    frmConnectorInfo.Text = ctlChannelsContainer_Resources.Connector_information + " »" + signalData.ConnectorPath + "«";
                    // Expand/collapse-all is hidden only for CAN-in and EtherCAT receive channels.
                    frmConnectorInfo.HideExpandCollapseAll = signalData.IsCanInChannel || signalData.IsEtherCatReceiveChannel;
                    frmConnectorInfo.ShowDialog(this);
                }
            }
            finally
            {
                // Restores writable mode and clears both name lists even when the dialog throws,
                // so later edits are not left read-only.
                if (m_XDevices != null)
                {
                    m_XDevices.SetReadOnly(false);
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                }
            }

            SetStatusText(null);
            ResumeThread();
        }

        private void biConnectorInfo_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the CAN message submenu each time it opens. The popup is cancelled when a
        /// parent is disabled or the selection holds no CAN signal; an empty sheet returns without
        /// cancelling.
        /// </summary>
        private void biCanBus_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                e.Cancel = true;
                return;
            }

            var sheet = m_Grid.ActiveSheet;
            if (sheet.RowCount == 0)
            {
                return;
            }

            var signalData = GetFirstCanSignalFromGridSelection(sheet);
            if (signalData == null)
            {
                // The resource culture is switched to English only for the log entry and then
                // reset to null, so the log text stays English whatever the UI language is.
                ctlChannelsContainer_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, ctlChannelsContainer_Resources.No_CAN_signal_found);
                ctlChannelsContainer_Resources.Culture = null;
                e.Cancel = true;
                return;
            }

            // Send-all starts disabled and is re-enabled only after messages load, so a failed
            // load leaves it off.
            biSendAllCanMessages.Enabled = false;
            // Walks backwards so RemoveAt does not shift items not yet visited; only items whose
            // names start with the biCanMessage prefix, as created below, are removed and
            // disposed.
            for (int i = biCanBus.SubItems.Count - 1; i >= 0; i--)
            {
                if (biCanBus.SubItems[i].Name.StartsWith("biCanMessage"))
                {
                    biCanBus.SubItems[i].Dispose();
                    biCanBus.SubItems.RemoveAt(i);
                }
            }

            try
            {
                var messageNames = m_XDevices.Channel.GetCanMessageNames(signalData);
                for (int i = 0; i < messageNames.Count; i++)
                {
                    // Each key/value pair becomes one item: the value is the caption and the key,
                    // kept in Tag, is the message id that biCanMessage_Click sends.
                    ButtonItem bi = new ButtonItem("biCanMessage" + i, messageNames.Values[i]);
                    // The first generated item starts a new group, separating the messages from
                    // the static items above.
                    bi.BeginGroup = (i == 0);
                    bi.Tag = messageNames.Keys[i];
                    bi.Click += biCanMessage_Click;
                    // Inserts before the last subitem, so that item stays at the end. With 3 items
                    // left after cleanup, messages go in at index 2, then 3, and so on, in list
                    // order.
                    biCanBus.SubItems.Insert(biCanBus.SubItems.Count - 1, bi);
                }

                if (messageNames.Count > 0)
                {
                    biSendAllCanMessages.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged; the popup still opens showing the static items.
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, CUtil.BuildExceptionString(ex));
            }
        }

        /// <summary>
        /// Sends one CAN message when the clicked item's Tag holds an int id. Any other Tag, or a
        /// sender that is not a ButtonItem, sends -1.
        /// </summary>
        private void biCanMessage_Click(object sender, EventArgs e)
        {
            var signalData = GetFirstCanSignalFromGridSelection(m_Grid.ActiveSheet);
            if (signalData == null)
            {
                ctlChannelsContainer_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, ctlChannelsContainer_Resources.No_CAN_signal_found);
                ctlChannelsContainer_Resources.Culture = null;
                return;
            }

            var item = sender as ButtonItem;
            object msg = item?.Tag;
            if (msg is int)
            {
                var messageId = (int)msg;
                m_XDevices.SendCanMessage(signalData, messageId);
            }
            else
            {
                m_XDevices.SendCanMessage(signalData, -1); // Send all can messages
            }
        }

        private void biCanBusSettings_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            EditCanBusSettings(m_Grid, (int)eMainGridCol.Path);
        }

        private void biResetCanController_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            ResetCanController(m_Grid);
        }

        /// <summary>
        /// The EtherCAT menu opens only when the active row holds a SignalData for an EtherCAT
        /// receive channel; an empty sheet returns without cancelling.
        /// </summary>
        private void biEtherCat_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                e.Cancel = true;
                return;
            }

            var sheet = m_Grid.ActiveSheet;
            if (sheet.RowCount == 0)
            {
                return;
            }

            var sd = sheet.ActiveRow.Tag as SignalData;
            if (sd == null)
            {
                e.Cancel = true;
                return;
            }

            if (!sd.IsEtherCatReceiveChannel)
            {
                e.Cancel = true;
                return;
            }
        }

        private void biEtherCatSettings_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;

            EditEtherCatSettings(m_Grid);
        }

        /// <summary>
        /// Opens the fiber menu only for a fiber channel row. It prefills the threshold read from
        /// the device for that UUID and resets the bandwidth box to "5" on every open.
        /// </summary>
        private void biFiberConnector_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                e.Cancel = true;
                return;
            }

            var sheet = m_Grid.ActiveSheet;
            if (sheet.RowCount == 0)
            {
                return;
            }

            SignalData sd = null;
            var test = sheet.ActiveRow.Tag as SignalData;
            if (test != null && test.IsFiberChannel)
            {
                sd = test;
            }

            if (sd == null)
            {
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "No fiber connector found!");
                e.Cancel = true;
                return;
            }

            var threshold = m_XDevices.Device.ReadMxfsAutoDetectionThreshold(sd.UUID);

            // ToString uses the current culture, which is the same culture the autodetection
            // handler parses with.
            tbiFiberThreshold.TextBox.Text = threshold.ToString();
            tbiFiberBandwidth.TextBox.Text = "5";
        }

        /// <summary>
        /// Tab in this box moves focus to the bandwidth box and selects all of its text; the
        /// bandwidth handler does the reverse, so Tab cycles between the two fields.
        /// </summary>
        private void tbiFiberThreshold_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Tab)
            {
                return;
            }

            tbiFiberBandwidth.Focus();
            tbiFiberBandwidth.SelectionStart = 0;
            tbiFiberBandwidth.SelectionLength = tbiFiberBandwidth.Text.Length;
        }

        private void tbiFiberBandwidth_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Tab)
            {
                return;
            }

            tbiFiberThreshold.Focus();
            tbiFiberThreshold.SelectionStart = 0;
            tbiFiberThreshold.SelectionLength = tbiFiberThreshold.Text.Length;
        }

        /// <summary>
        /// Runs fiber band autodetection on the active fiber row, using the values in the two text
        /// boxes. Afterwards it rebuilds the active signal lists for the selected tree nodes.
        /// </summary>
        private void biFiberBandAutodetection_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;

            var sheet = m_Grid.ActiveSheet;
            if (sheet.RowCount == 0)
            {
                return;
            }

            var sd = (SignalData)sheet.ActiveRow.Tag;
            if (sd.IsFiberChannel == false)
            {
                return;
            }

            SetWaitCursor();
            SetStatusText(ctlChannelsContainer_Resources.Autodetect_fiber_channels);
            PauseThread();
            
            // Remembers the active row and column so the selection can be placed again after the
            // rows are re-hidden.
            var r = sheet.ActiveRowIndex;
            var c = sheet.ActiveColumnIndex;

            try
            {
                // Parsed with the current culture, matching how the threshold box is prefilled;
                // text that is not a number throws here, after the thread has already been paused.
                double threshold =
                    double.Parse(tbiFiberThreshold.TextBox.Text, CultureInfo.CurrentCulture);

                double bandwidth =
                    double.Parse(tbiFiberBandwidth.TextBox.Text, CultureInfo.CurrentCulture);

                m_XDevices.Connector.FiberBandAutodetection(sd, threshold, bandwidth);

                m_XDevices.ListTree.BuildAllActiveSignalLists(GetSelectedTreeNodeUuids());

                if (m_ShowTurnedOffConnectors == false)
                {
                    var rows = sheet.Rows;
                    // c0 is the active row minus the channel number. Example: active row 12 with
                    // ChannelNo 3 gives c0 9; with FiberChannelCount 8 the loop sets visibility on
                    // rows 10 to 16.
                    var c0 = r - sd.ChannelNo;
                    // Skip first FiberChannel because it isn't hidden
                    for (var i = c0 + 1; i < c0 + sd.FiberChannelCount; i++)
                    {
                        var row = rows[i];
                        row.Visible = ((SignalData)row.Tag).IsFiberChannelActive;
                    }

                    // Moves the active cell to row c0, the connector's first fiber channel row,
                    // which is not hidden by the loop.
                    SetActiveCell(m_Grid, c0, c, true);
                }
            }
            finally
            {
                // Runs even when parsing or the device call throws, so the worker thread, status
                // text and cursor are always restored.
                ResumeThread();
                SetStatusText(null);
                SetDefaultCursor();
            }
        }

        private void biFiberBandManualConfiguration_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            EditOpticalChannelConfiguration();
        }

        /// <summary>
        /// Switches the connector LED on and keeps it on while the modal message box is open, then
        /// switches it off. The message shows the UUID in hex and the connector number plus one.
        /// </summary>
        private void biConnectorBlinkLed_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;

            if (m_Grid.ActiveSheet.RowCount == 0)
            {
                return;
            }

            var sd = (SignalData)m_Grid.ActiveSheet.ActiveRow.Tag;
            m_XDevices.Connector.BlinkLed(sd, true);
            CUtil.ShowMsgBox(String.Format(ctlChannelsContainer_Resources.The_LED_of_connector_1_module_0_is_now_blinking_red,
                sd.UuidInHex6, sd.ConnectorNo + 1), ctlChannelsContainer_Resources.Blink_LED, eMsgBoxButtons.OK, MessageBoxIcon.Information);
            m_XDevices.Connector.BlinkLed(sd, false);
        }

        /// <summary>
        /// The check means hide, so the show flag is its inverse. Rows are re-hidden, and the
        /// stored setting is updated even when the sheet is empty.
        /// </summary>
        private void biHideTurnedOffConnectors_CheckedChanged(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;

            var item = sender as ButtonItem;
            if (item == null) return;
            m_ShowTurnedOffConnectors = !item.Checked;

            var sheet = m_Grid.ActiveSheet;
            if (sheet.RowCount > 0)
            {
                var r = sheet.ActiveRowIndex;
                var c = sheet.ActiveColumnIndex;
                HideSignalRows(sheet);
                SetRowsExpandedVisibility(sheet);
                // If the previously active row is now an off connector, selection first moves to
                // the first visible row.
                if (m_ShowTurnedOffConnectors == false && ((SignalData)(sheet.ActiveRow.Tag)).IsOff)
                {
                    SelectFirstVisibleRow();
                }
                // Returns to the original cell only when its row index is above 0 and that row is
                // still visible.
                if (r > 0 && sheet.Rows[r].Visible)
                {
                    SetActiveCell(m_Grid, r, c, true);
                }
            }

            if (Settings.Default.HideDeactivatedChannels != item.Checked)
            {
                Settings.Default.HideDeactivatedChannels = item.Checked;
            }
        }

        /// <summary>
        /// The same handler serves the on and off items: the on state is true only when the sender
        /// is biShuntCalibrationOn. It applies to every selected row whose SignalNo is zero or less
        /// and skips the others.
        /// </summary>
        private void biShuntCalibration_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            var sheet = m_Grid.ActiveSheet;
            if (sheet.RowCount == 0)
            {
                return;
            }

            var on = sender.Equals(biShuntCalibrationOn);
            SetWaitCursor();
            PauseThread();
            try
            {
                var selRows = CUtil.GetAllSelectedRows(sheet);
                foreach (Row row in selRows)
                {
                    var signalData = row.Tag as SignalData;
                    if (signalData != null && signalData.SignalNo <= 0)
                    {
                        m_XDevices.Signal.SetShuntCalibration(signalData, on);
                    }
                }
            }
            finally
            {
                ResumeThread();
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Same pattern as shunt calibration: biExtCalibrationSignalOn means on, and only selected
        /// rows with SignalNo zero or less are changed.
        /// </summary>
        private void biExtCalibrationSignal_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            var sheet = m_Grid.ActiveSheet;
            if (sheet.RowCount == 0)
            {
                return;
            }

            var on = sender.Equals(biExtCalibrationSignalOn);
            SetWaitCursor();
            PauseThread();
            try
            {
                var selRows = CUtil.GetAllSelectedRows(sheet);
                foreach (Row row in selRows)
                {
                    var signalData = row.Tag as SignalData;
                    if (signalData != null && signalData.SignalNo <= 0)
                    {
                        m_XDevices.Signal.SetExtCalibrationSignal(signalData, on);
                    }
                }
            }
            finally
            {
                ResumeThread();
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// As in the next two handlers, the on/off state comes from which ribbon item sent the
        /// click, and the work is delegated to a sheet-level helper.
        /// </summary>
        private void biChargeAmplifierReset_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            var sheet = m_Grid.ActiveSheet;
            var on = sender.Equals(biChargeAmplifierResetOn);
            ChargeAmplifierReset(sheet, on);
        }

        private void biAutoAdjustAutoCal_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            var sheet = m_Grid.ActiveSheet;
            var on = sender.Equals(biAutoAdjustAutoCalOn);
            SetAutoAdjustAutoCal(sheet, on);
        }

        private void biManualSensorSupply_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            var sheet = m_Grid.ActiveSheet;
            var on = sender.Equals(biManualSensorSupplyOn);
            SetManualSensorSupply(sheet, on);
        }

        private void biOutputEnable_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            var sheet = m_Grid.ActiveSheet;
            if (sheet.RowCount == 0)
            {
                return;
            }

            var sd = sheet.ActiveRow.Tag as SignalData;

            SetWaitCursor();
            ButtonItem item = sender as ButtonItem;
            // Toggles the clicked item, sends the new state to the device, and then sets
            // biOutputEnable from sd.IsMX460OutputEnable, so the ribbon shows the state held in sd
            // after the call.
            item.Checked = !item.Checked;
            m_XDevices.Channel.SetMX460OutputEnable(sd, item.Checked);
            biOutputEnable.Checked = sd.IsMX460OutputEnable;
            SetDefaultCursor();
        }

        /// <summary>
        /// Lets through only digit keys (main row and numpad), Enter/Return, Escape, Delete,
        /// Backspace and the arrow keys; every other key is suppressed.
        /// </summary>
        private void tbiOutputDivisor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
            {
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                {
                    if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Return && e.KeyCode != Keys.Escape
                         && e.KeyCode != Keys.Delete
                         && e.KeyCode != Keys.Back
                         && e.KeyCode != Keys.Left && e.KeyCode != Keys.Up && e.KeyCode != Keys.Right && e.KeyCode != Keys.Down)
                    {
                        e.SuppressKeyPress = true;
                        return;
                    }
                }
            }

            // Only Enter or Return applies the value; the other allowed keys just edit the text.
            if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Return)
            {
                return;
            }

            var sheet = m_Grid.ActiveSheet;
            if (sheet.RowCount == 0)
            {
                return;
            }

            // The sender may be a plain TextBox or a TextBoxItem; for the latter its inner TextBox
            // is used.
            var txt = sender as TextBox;
            var itm = sender as TextBoxItem;
            if(itm != null)
            {
                txt = itm.TextBox;
            }
            if (txt != null)
            {
                // uint.TryParse fails for empty, negative or non-numeric text, or values above
                // 4294967295; in that case nothing is sent.
                var value = uint.TryParse(txt.Text, out var num);
                if (value)
                {
                    var sd = sheet.ActiveRow.Tag as SignalData;

                    SetWaitCursor();
                    m_XDevices.Channel.SetMX460OutputDivisor(sd, num);
                    // The box is rewritten from sd.MX460OutputDivisor, so it shows the value held
                    // in sd after the call.
                    tbiOutputDivisor.Text = sd.MX460OutputDivisor.ToString();
                    SetDefaultCursor();
                }
            }
        }

        internal void biEditSignal_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;

            EditSignal();
        }

        internal void biSetIsochronousFlag_Click(object sender, EventArgs e)
        {
            var sheet = m_Grid.ActiveSheet;
            // Sets the flag when the sender is biSetIsochronousFlag and clears it for any other
            // sender.
            SetIsochronousFlagInSelection(sheet, sender.Equals(biSetIsochronousFlag));
        }

        internal void biCopySignal_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            if (biCopySignal.Enabled == false) return;
            if (m_Grid.ActiveSheet.ActiveRow == null)
            {
                return;
            }

            // The clone is taken from the active row's Tag, and both paste items are enabled for
            // it.
            m_SignalClipboard = m_XDevices.Signal.CloneSignal(m_Grid.ActiveSheet.ActiveRow.Tag);
            biPasteSignal.Enabled = true;
            bixPasteSignal.Enabled = true;
        }

        internal void biPasteSignal_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            if (bixPasteSignal.Enabled == false) return;
            // With nothing copied, both paste items are disabled and the click does nothing.
            if (m_SignalClipboard == null)
            {
                biPasteSignal.Enabled = false;
                bixPasteSignal.Enabled = false;
                return;
            }

            var sheet = m_Grid.ActiveSheet;
            SetSignalsInSelection(sheet, m_SignalClipboard);
            // Re-runs the grid's selection-changed handler for the active cell as a 1x1 selection
            // after the paste.
            m_Grid_Model_Selection_Changed(m_Grid, new SheetSelectionModelEventArgs(sheet.ActiveRowIndex, sheet.ActiveColumnIndex, 1, 1));
        }

        internal void biHideSecondarySignals_CheckedChanged(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            var item = sender as ButtonItem;
            if (item == null) return;
            // The check means hide, so visibility is its inverse. While secondary signals are
            // hidden, the clone-name item is disabled and unchecked; when they are shown, it is
            // checked again from the stored setting.
            m_IsSecondarySignalVisible = !item.Checked;
            m_CloneNameToSignal2 = m_IsSecondarySignalVisible && Settings.Default.CloneNameToSignal2;

            biCloneNameToSignal2.Enabled = m_IsSecondarySignalVisible;
            biCloneNameToSignal2.Checked = m_CloneNameToSignal2;
            // The device model gets the same hide flag as the grid rows.
            m_XDevices.IsHideSecondarySignals = !m_IsSecondarySignalVisible;

            var sheet = m_Grid.ActiveSheet;
            if (sheet.RowCount > 0)
            {
                var r = sheet.ActiveRowIndex;
                var c = sheet.ActiveColumnIndex;
                ShowSignalRows(sheet);
                SetRowsExpandedVisibility(sheet);
                // As in the turned-off-connector handler, selection leaves an off row, and the old
                // cell is restored only if its row index is above 0 and the row is still visible.
                if (m_ShowTurnedOffConnectors == false && (sheet.ActiveRow.Tag as SignalData).IsOff)
                {
                    SelectFirstVisibleRow();
                }
                if (r > 0 && sheet.Rows[r].Visible)
                {
                    SetActiveCell(m_Grid, r, c, true);
                }
            }

            if (Settings.Default.HideSecondarySignals != item.Checked)
            {
                Settings.Default.HideSecondarySignals = item.Checked;
            }
        }

        internal void biCheckForDoubleNames_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;
            m_frmMain.CheckForDoubleNames();
        }

        private void biSearchSignalName_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;

            m_frmMain.SearchForSignalName();
        }

        /// <summary>
        /// Acts only on sheets that have exactly ChannelColumn.Count columns. It re-fits SensorPre
        /// when that column is visible, otherwise Sensor when visible, and otherwise nothing.
        /// </summary>
        internal void m_Grid_Resize(object sender, EventArgs e)
        {
            var grid = sender as FpSpread;
            if (grid == null)
            {
                return;
            }
            var sheet = grid.ActiveSheet;

            if (sheet.ColumnCount != (int)ChannelColumn.Count)
            {
                return;
            }

            if (sheet.Columns[(int)ChannelColumn.SensorPre].Visible)
            {
                sheet.SetColumnWidth((int)ChannelColumn.SensorPre, (int)CUtil.GetAlignedColumnWidth(grid, sheet, (int)ChannelColumn.SensorPre));
            }
            else
            {
                if (sheet.Columns[(int)ChannelColumn.Sensor].Visible)
                {
                    sheet.SetColumnWidth((int)ChannelColumn.Sensor, (int)CUtil.GetAlignedColumnWidth(grid, sheet, (int)ChannelColumn.Sensor));
                }
            }
        }

        /// <summary>
        /// Enforces a minimum width of 20 on every changed column. It then re-aligns one column:
        /// the changed column's next visible neighbour, the first changed column, or the start
        /// column.
        /// </summary>
        private void m_Grid_ColumnWidthChanged(object sender, FarPoint.Win.Spread.ColumnWidthChangedEventArgs e)
        {
            var grid = sender as FpSpread;
            if (grid == null)
                return;
            var sheet = grid.ActiveSheet;
            // Only the first entry of ColumnList decides which column gets re-aligned.
            var extents = e.ColumnList[0] as ColumnWidthChangeExtents;

            foreach (ColumnWidthChangeExtents item in e.ColumnList)
            {
                for (var i = item.FirstColumn; i <= item.LastColumn; i++)
                {
                    if (sheet.Columns[i].Width < 20f)
                    {
                        sheet.Columns[i].Width = 20f;
                    }
                }
            }
            int startColumn;
            // The start column is SensorPre when Sensor is hidden, and Sensor otherwise.
            if (sheet.Columns[(int)ChannelColumn.Sensor].Visible == false)
            {
                startColumn = (int)ChannelColumn.SensorPre;
            }
            else
            {
                startColumn = (int)ChannelColumn.Sensor;
            }
            var column = startColumn;
            // For a change between the start column and Value, the search skips hidden columns and
            // the Target and Vcp columns. A change outside that range leaves the start column as
            // the one re-aligned.
            if (extents.FirstColumn >= startColumn && extents.FirstColumn < (int)ChannelColumn.Value)
            {
                column = extents.FirstColumn + 1;
                for (; column < sheet.ColumnCount; column++)
                {
                    if (sheet.Columns[column].Visible
                        && column != (int)ChannelColumn.Target
                        && column != (int)ChannelColumn.Vcp)
                    {
                        break;
                    }
                }
                // Resize column with next visible index if existing
            }
            // When the search runs past the last column, the first changed column is re-aligned
            // instead.
            if (column == sheet.ColumnCount)
            {
                column = extents.FirstColumn;
                // Otherwise resize column with first changed index
            }
            var width = (int)CUtil.GetAlignedColumnWidth(grid, sheet, column);
            sheet.SetColumnWidth(column, width);
        }

        /// <summary>
        /// A double-click on a row header is cancelled and handled as a single cell click, and a
        /// click on a column header is ignored.
        /// </summary>
        private void m_Grid_CellDoubleClick(object sender, CellClickEventArgs e)
        {
            if (e.RowHeader == true)
            {
                e.Cancel = true;
                m_Grid_CellClick(sender, e);
                return;
            }

            if (e.ColumnHeader == true)
            {
                return;
            }

            if (e.Column == (int)ChannelColumn.Value)
            {
                // For the Value column, the SignalData comes from the cell tag at
                // GridTagIndex.DoNotUseNow. The last argument passed is true when that row's
                // height is not enlarged.
                var sd = e.View.GetSheetView().GetTag(e.Row, (int)GridTagIndex.DoNotUseNow) as SignalData;
                HandleReadingDoubleClick(e.View.Owner, e.Row, e.Column, sd.IsEnlargedRowHeight == false);
            }
        }

        #endregion
    }
}
