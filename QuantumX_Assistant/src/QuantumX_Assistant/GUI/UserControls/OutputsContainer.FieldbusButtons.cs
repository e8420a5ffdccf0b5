/*
 * Event handlers for the fieldbus and output menu buttons of the outputs grid. They cover
 * connector types for additional connectors, sending CAN messages, assigning CAN IDs, editing CAN
 * transmission settings, EtherCAT and PROFINET settings, GSD and Vector export, and
 * XCP-on-Ethernet activation and mapping. Each handler first returns if a parent of the sender is
 * disabled, then reads the selection from m_Grid.ActiveSheet, where every row's Tag holds its
 * SignalData, and applies changes through m_XDevices.Connector or m_XDevices.Channel. After
 * structural changes, the handlers rebuild the value index lists and the active signal list, then
 * restore the previously active cell. Longer edits pause the worker thread and show a wait cursor,
 * and undo both in a finally block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.Collections.Generic;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.Properties;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.AdvTree;
using MBusinessLogicCenter;
using SELDAVIK.AddinLibrary.QXA;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class OutputsContainer : UserControl
    {
        /// <summary>
        /// Buttons from both the biOut and bix sets map to the same connector type. If the sender
        /// matches none of them, conType keeps the enum's zero value.
        /// </summary>
        private void biOutConnectorType_Click(object sender, EventArgs e)
        {
            if(CUtil.IsOneParentDisabled(sender)) return;

            SetStatusText(ctlOutputsContainer_Resources.Set_additional_connector_type);

            var conType = default(SignalData.eConnectorTypes);
            if(sender == biOutConnectorTypeAOut || sender == bixConnectorTypeAOut)
            {
                conType = SignalData.eConnectorTypes.AOut;
            }
            else if(sender == biOutConnectorTypeCAN || sender == bixConnectorTypeCAN)
            {
                conType = SignalData.eConnectorTypes.CanTrans;
            }
            else if (sender == biOutConnectorTypeEtherCAT || sender == bixConnectorTypeEtherCAT)
            {
                conType = SignalData.eConnectorTypes.EtherCAT;
            }
            else if (sender == biOutConnectorTypeProfinet || sender == bixConnectorTypeProfinet)
            {
                conType = SignalData.eConnectorTypes.ProfinetTrans;
            }

            // The active row index is captured before the loop so that the same row can be
            // reselected after the grid is rebuilt.
            SheetView SV = m_Grid.ActiveSheet;
            int indexRow = SV.ActiveRowIndex;
            // Works on a list copy of the selected rows, so the loop does not enumerate the
            // selection directly while connectors change.
            foreach(Row row in CUtil.GetAllSelectedRows(SV).ToList())
            {
                SignalData SD = row?.Tag as SignalData;
                // Only rows flagged as additional connectors take part. The next checks keep rows
                // whose channel type fits the selected tab. On the CAN tab, both
                // CanTransmitMapping and CanTransmit rows pass.
                if(SD == null || !SD.IsAdditionalConnector) continue;

                if(tabiAOuts.IsSelected && SD.ChannelType != SignalData.eChannelTypes.AnalogOut) continue;
                if(tabiCanOut.IsSelected && !(SD.ChannelType == SignalData.eChannelTypes.CanTransmitMapping || SD.ChannelType == SignalData.eChannelTypes.CanTransmit)) continue;
                if (tabiEtherCat.IsSelected && SD.ChannelType != SignalData.eChannelTypes.EtherCatTransmit) continue;
                if (tabiProfinet.IsSelected && SD.ChannelType != SignalData.eChannelTypes.ProfinetTransmit) continue;

                // The connector type changes only on channel 0 or on a channel that is switched
                // off. Other selected rows are skipped silently.
                if(SD.ChannelNo == 0 || SD.IsOff == true)
                {
                    // This flag is read before SetAdditionalConnectorType runs, so it reflects the
                    // signal's IsOff and MX410 state as they were before the change.
                    bool doSetAOutChannelName = SD.IsMX410 && SD.IsOff && biOutUseSourceName.Checked;

                    m_XDevices.Connector.SetAdditionalConnectorType(SD, conType);

                    if(doSetAOutChannelName) ChannelHelper.SetAOutChannelName(SD);
                }
            }

            // The connector change alters the signal structure, so the index lists are rebuilt
            // first, then the grid, and only then is the cursor returned to the type column of the
            // original row.
            m_XDevices.ListTree.BuildValueIndexLists();
            BuildActiveSignalList(m_SystemTreeView.GetCheckedTags<ulong>());
            SetActiveCell(m_Grid, indexRow, (int)eAction.ColType, true);

            SetStatusText(null);
        }

        /// <summary>
        /// Rebuilds the dynamic CAN message entries each time the popup opens. The popup is
        /// cancelled when the parent is disabled or no CAN signal is selected. An empty grid
        /// returns without cancelling.
        /// </summary>
        private void biOutCanBus_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if(CUtil.IsOneParentDisabled(sender))
            {
                e.Cancel = true;
                return;
            }

            SheetView SV = m_Grid.ActiveSheet;
            if(SV.RowCount == 0) return;

            SignalData SD = GetFirstCanSignalFromGridSelection(SV);
            if(SD == null)
            {
                // The resource culture is switched to English only for the log entry, so log text
                // does not depend on the UI language. Setting it back to null restores the current
                // UI culture for later lookups.
                ctlOutputsContainer_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, ctlOutputsContainer_Resources.No_CAN_signal_found);
                ctlOutputsContainer_Resources.Culture = null;
                e.Cancel = true;
                return;
            }

            // Send-all starts disabled and is enabled again only if at least one message name is
            // found.
            biOutSendAllCanMessages.Enabled = false;

            //remove all previous created CAN send messages
            for(int i = biOutCanBus.SubItems.Count - 1; i >= 0; i--)
            {
                if(biOutCanBus.SubItems[i].Name.StartsWith("biCanMessage"))
                {
                    biOutCanBus.SubItems[i].Dispose();
                    biOutCanBus.SubItems.RemoveAt(i);
                }
            }

            try
            {
                // The returned list is read by index through both Keys and Values. Each value
                // becomes a menu caption and each key is stored in the item's Tag for the click
                // handler.
                var list = m_XDevices.Channel.GetCanMessageNames(SD);

                for(int i = 0; i < list.Count; i++)
                {
                    // Inserting at Count - 1 keeps the menu's last item at the end. With [A, B]
                    // left after cleanup, message 0 goes to index 1, giving [A, M0, B], and
                    // message 1 goes to index 2, giving [A, M0, M1, B].
                    var item = new ButtonItem("biCanMessage" + i.ToString(), list.Values[i]);
                    // Only the first generated item starts a group, so one separator sets the
                    // messages apart from the items above them.
                    item.BeginGroup = (i == 0);
                    item.Tag = list.Keys[i];
                    item.Click += biOutCanMessage_Click;
                    biOutCanBus.SubItems.Insert(biOutCanBus.SubItems.Count - 1, item);
                }

                if(list.Count > 0)
                {
                    biOutSendAllCanMessages.Enabled = true;
                }
            }
            catch(Exception ex)
            {
                // A failure while reading message names is only logged. HandleCanEnableButtons
                // still runs below.
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, CUtil.BuildExceptionString(ex));
            }

            HandleCanEnableButtons(SD);
        }

        /// <summary>
        /// Sends the message for the first CAN signal in the selection. An int Tag selects that
        /// message key. Any other sender, or a Tag that is not an int, sends with -1.
        /// </summary>
        private void biOutCanMessage_Click(object sender, EventArgs e)
        {
            if(CUtil.IsOneParentDisabled(sender)) return;

            SignalData SD = GetFirstCanSignalFromGridSelection(m_Grid.ActiveSheet);
            if(SD == null)
            {
                ctlOutputsContainer_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, ctlOutputsContainer_Resources.No_CAN_signal_found);
                ctlOutputsContainer_Resources.Culture = null;
                return;
            }

            var menuItem = sender as ButtonItem;
            if(menuItem != null && menuItem.Tag is int)
            {
                m_XDevices.SendCanMessage(SD, (int)menuItem.Tag);
            }
            else
            {
                m_XDevices.SendCanMessage(SD, -1);
            }
        }

        /// <summary>
        /// Hands the grid to the channels container's CAN bus dialog. Nothing happens if the main
        /// form or the container is not set.
        /// </summary>
        private void biOutCanBusSettings_Click(object sender, EventArgs e)
        {
            if(CUtil.IsOneParentDisabled(sender)) return;

            if(m_frmMain != null && m_frmMain.ChannelsContainer != null)
            {
                m_frmMain.ChannelsContainer.EditCanBusSettings(m_Grid, 1);
            }
        }

        private void biOutResetCanController_Click(object sender, EventArgs e)
        {
            if(CUtil.IsOneParentDisabled(sender)) return;

            if(m_frmMain != null && m_frmMain.ChannelsContainer != null)
            {
                m_frmMain.ChannelsContainer.ResetCanController(m_Grid);
            }
        }

        /// <summary>
        /// Assigns consecutive CAN IDs to all active CAN transmit channels of the active row's
        /// signal, starting from an ID the user enters.
        /// </summary>
        private void biOutAssignMessageIDs_Click(object sender, EventArgs e)
        {
            if(CUtil.IsOneParentDisabled(sender)) return;

            SheetView SV = m_Grid.ActiveSheet;
            if(SV.RowCount == 0) return;

            int indexRow = SV.ActiveRowIndex;
            int indexCol = SV.ActiveColumnIndex;

            try
            {
                CUtil.SetWaitCursor(this);
                PauseThread();

                // The channel list comes from the active row only, not from the whole selection.
                List<SignalData> SDs = m_XDevices.Channel.GetActiveCanTransmitChannels(SV.ActiveRow.Tag as SignalData);
                if(SDs == null || SDs.Count == 0)
                {
                    ctlOutputsContainer_Resources.Culture = CUtil.English;
                    CUtil.WriteLog(CUtil.eTraceType.Warning, 0, ctlOutputsContainer_Resources.No_CAN_signals_found_for_assignment);
                    ctlOutputsContainer_Resources.Culture = null;
                    CUtil.ShowMsgBox(ctlOutputsContainer_Resources.No_CAN_signals_found_for_assignment, ctlOutputsContainer_Resources.Assign, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                List<object> mappings = null;
                // When the first signal uses mapping messages, duplicate identifiers are removed
                // first and mappings are collected. The loop below reads mappings[i] alongside
                // SDs[i], so the two lists must line up by index.
                if(SDs[0].IsCanTransmitMappingMessageActive)
                {
                    ChannelHelper.RemoveMessagesOfDuplicateIdentifer(SDs);
                    ChannelHelper.GetCanTransmitMappings(SDs, out mappings);
                }

                using(var dlg = new frmDialogEnterString())
                {
                    // The resource image is cloned and given the with_background tag before it is
                    // handed to the dialog.
                    Image img = (Image)SELDAVIK.QuantumX_Assistant.Properties.Resources.A.Clone();
                    img.Tag = "with_background";

                    dlg.Image = img;
                    dlg.Text = ctlOutputsContainer_Resources.Assign;
                    dlg.InfoText = ctlOutputsContainer_Resources.Please_specify_the_first_message_ID_to_be_assigned;
                    // The input box is prefilled with the identifier text for ID 0.
                    dlg.EditString = XDevices.GetCanIdentifier(0);
                    dlg.InputType = frmDialogEnterString.eInputType.Hex;
                    if(dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        InitProgress();

                        // The loop uses 90 percent of the progress bar. With 3 signals each step
                        // adds 30. The finally block then sets 90 and 100 around the list rebuild.
                        double incrementVal = 90.0 / SDs.Count;

                        uint canStartID = 0;
                        // Text without a 0x prefix is parsed as decimal, and text with the prefix
                        // is parsed as hex after stripping it. For example, 0x100 gives 256, so
                        // channel 3 gets ID 259. Invalid text makes Parse throw, and the outer
                        // finally still ends the action.
                        if(!dlg.EditString.StartsWith("0x")) canStartID = uint.Parse(dlg.EditString);
                        else canStartID = uint.Parse(dlg.EditString.Substring(2), System.Globalization.NumberStyles.HexNumber);

                        int indexRowTag = -1;
                        // The grid row of the first signal is passed to every SetCanID call as the
                        // row to update.
                        Row rowTag = SV.GetRowFromTag(null, SDs[0]);
                        if(rowTag != null) indexRowTag = rowTag.Index;

                        // Bulk mode is used only for more than one signal. The matching
                        // MultipleSettingsEnd in the finally block checks the same condition, so
                        // begin and end stay paired.
                        if(SDs.Count > 1) MultipleSettingsBegin();

                        try
                        {
                            for(int i = 0; i < SDs.Count; i++)
                            {
                                SignalData sd = SDs[i];
                                if(mappings != null) sd.Tag = mappings[i];
                                m_XDevices.Channel.SetCanID(sd, canStartID + (uint)sd.ChannelNo, indexRowTag, new SetSignalDataDelegate(SetSignalInGrid));

                                IncrementProgress(incrementVal);
                            }
                        }
                        finally
                        {
                            if(SDs.Count > 1) m_XDevices.MultipleSettingsEnd();

                            SetProgress(90);
                            m_XDevices.ListTree.BuildValueIndexLists();
                            BuildActiveSignalList(m_SystemTreeView.GetCheckedTags<ulong>());
                            SetProgress(100);
                            SetActiveCell(m_Grid, indexRow, indexCol, true);
                        }
                    }
                }
            }
            finally
            {
                // Passes the paused state to EndAction so that it can resume the thread and clear
                // the wait cursor.
                EndAction(IsThreadPaused());
            }
        }

        /// <summary>
        /// Edits the transmission type of the first selected mapping-message signal, then applies
        /// the edited object to every selected signal that has mapping messages active.
        /// </summary>
        private void biOutSetCanTransmissionType_Click(object sender, EventArgs e)
        {
            if(CUtil.IsOneParentDisabled(sender)) return;

            SheetView SV = m_Grid.ActiveSheet;
            if(SV.RowCount == 0) return;

            int indexRow = SV.ActiveRowIndex;
            int indexCol = SV.ActiveColumnIndex;

            try
            {
                CUtil.SetWaitCursor(this);
                PauseThread();

                InitProgress();
                // Selected rows without SignalData, or without an active mapping message, are
                // dropped. If none remain, SD is null and is passed on as null.
                var SDs = CUtil.GetAllSelectedRows(SV).Select(row => row.Tag as SignalData).Where(sd => sd != null && sd.IsCanTransmitMappingMessageActive).ToList();
                var SD = SDs.FirstOrDefault();
                var obj = ChannelHelper.GetCanMessageTransmissionType(SD);
                
                using(var dlg = new frmDialogEditObject(m_XDevices, 0, null, null))
                {
                    dlg.Image = GetChannelImage(SD);

                    // The dialog title and info text come from the button's super tooltip, when
                    // one is set.
                    SuperTooltipInfo superTooltip = superTooltip1.GetSuperTooltip(biOutSetCanTransmissionType);
                    if (superTooltip != null)
                    {
                        dlg.Text = superTooltip.HeaderText;
                        dlg.InfoText = superTooltip.BodyText;
                    }

                    // The property filter lists are shared state in m_XDevices. They are cleared
                    // and made writable first, then the read-only and hidden names for this object
                    // are registered before the dialog shows it.
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.SetReadOnly(false);
                    m_XDevices.AddReadOnlyPropertyNames(obj);
                    m_XDevices.AddHiddenPropertyNamesForEdit(obj);

                    dlg.Object = obj;
                    dlg.ExpandAll = true;
                    dlg.ShowDialog(this);

                    // The modal dialog may have reset the cursor, so the wait cursor is set again
                    // before applying changes.
                    CUtil.SetWaitCursor(this);

                    if(!dlg.IsCanceled)
                    {
                        // Applies the one edited object to all collected signals.
                        // IncrementProgress is passed in so that the call can advance the progress
                        // bar per signal.
                        m_XDevices.Channel.SetCanMessageTransmissionTypes(SDs, obj, IncrementProgress);

                        SetProgress(100);
                        SetActiveCell(m_Grid, indexRow, indexCol, true);
                    }
                }
            }
            finally
            {
                EndAction(IsThreadPaused());
            }
        }

        /// <summary>
        /// Works like the transmission-type handler but edits the measurement value source type.
        /// Only hidden property names are registered, so no property is marked read-only here.
        /// </summary>
        private void biOutChangeCanSignalSettings_Click(object sender, EventArgs e)
        {
            if(CUtil.IsOneParentDisabled(sender)) return;

            // The active cell is read before the row count check. On an empty sheet the handler
            // returns before using it.
            int indexRow = m_Grid.ActiveSheet.ActiveRowIndex;
            int indexCol = m_Grid.ActiveSheet.ActiveColumnIndex;

            SheetView SV = m_Grid.ActiveSheet;
            if(SV.RowCount == 0) return;

            try
            {
                CUtil.SetWaitCursor(this);
                PauseThread();
                InitProgress();
                var SDs = CUtil.GetAllSelectedRows(SV).Select(row => row.Tag as SignalData).Where(sd => sd != null && sd.IsCanTransmitMappingMessageActive).ToList();
                var SD = SDs.FirstOrDefault();
                var obj = ChannelHelper.GetCanTransmissionSourceTypeMeasVal(SD);
                
                using(var dlg = new frmDialogEditObject(m_XDevices, 0, null, null))
                {
                    dlg.Image = GetChannelImage(SD);

                    SuperTooltipInfo superTooltip = superTooltip1.GetSuperTooltip(biOutSetCanTransmissionType);
                    if (superTooltip != null)
                    {
                        dlg.Text = superTooltip.HeaderText;
                        dlg.InfoText = superTooltip.BodyText;
                    }

                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.SetReadOnly(false);
                    m_XDevices.AddHiddenPropertyNamesForEdit(obj);

                    dlg.Object = obj;
                    dlg.ExpandAll = true;
                    dlg.ShowDialog(this);

                    CUtil.SetWaitCursor(this);

                    if(!dlg.IsCanceled)
                    {
                        m_XDevices.Channel.SetCanMessageTransmissionSourceTypeMeasVals(SDs, obj, IncrementProgress);

                        SetProgress(100);
                        SetActiveCell(m_Grid, indexRow, indexCol, true);
                    }
                }
            }
            finally
            {
                EndAction(IsThreadPaused());
            }
        }

        /// <summary>
        /// The EtherCAT popup opens only when the active row holds a signal that is an EtherCAT
        /// transmit channel. Otherwise it is cancelled so that its enable state is never computed
        /// for other channels.
        /// </summary>
        private void biOutEtherCat_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                e.Cancel = true;
                return;
            }
            SheetView SV = m_Grid.ActiveSheet;
            if (SV.RowCount == 0) return;

            SignalData SD = SV.ActiveRow.Tag as SignalData;
            if (SD == null)
            {
                e.Cancel = true;
                return;
            }

            if (!SD.IsEtherCatTransmitChannel)
            {
                e.Cancel = true;
                return;
            }

            HandleEtherCatEnableButtons(SD);
        }

        /// <summary>
        /// Edits the EtherCAT settings of the first selected row that returns a settings object.
        /// </summary>
        private void biOutEtherCatSettings_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;

            SignalData SD = null;
            object obj = null;

            SheetView SV = m_Grid.ActiveSheet;
            // The original active cell is stored before the loop moves the active cell to the row
            // being edited, and is restored after a successful edit.
            int indexRow = SV.ActiveRowIndex;
            int indexCol = SV.ActiveColumnIndex;

            if (SV.RowCount == 0) return;

            // Stops at the first row with non-null settings and makes it the active selected cell.
            // If no row returns settings, SD and obj keep the values from the last row checked.
            foreach (Row row in CUtil.GetAllSelectedRows(SV))
            {
                SD = row.Tag as SignalData;
                obj = m_XDevices.Connector.GetEtherCatSettings(SD);
                if (obj != null)
                {
                    SetActiveCell(m_Grid, row.Index, (int)eAction.Selected, true);
                    break;
                }
            }

            try
            {
                CUtil.SetWaitCursor(this);
                PauseThread();

                using (var dlg = new frmDialogEditEtherCat(m_XDevices))
                {
                    // Help requests from the dialog go to the main form's help handler.
                    dlg.HelpRequested += new HelpEventHandler(m_frmMain.frmMain_HelpRequested);
                    dlg.HelpButton = true;

                    // The signal's six-digit hex UUID is appended to the dialog caption.
                    dlg.Text += string.Format(" »{0}«", SD.UuidInHex6);

                    dlg.InfoText = ctlOutputsContainer_Resources.Edit_the_EtherCAT_settings;
                    dlg.Image = GetChannelImage(SD);

                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.SetReadOnly(false);
                    m_XDevices.AddReadOnlyPropertyNames(obj);
                    m_XDevices.AddHiddenPropertyNamesForEdit(obj);

                    dlg.SignalData = SD;
                    dlg.Object = obj;
                    dlg.UUID = SD.UUID;
                    dlg.ExpandAll = true;
                    dlg.SystemTreeView = m_SystemTreeView;
                    dlg.ImageListSystem = m_ImglSystem;

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // The sync manager layout is compared before SetEtherCatSettings writes
                        // obj, because the comparison needs the device state from before the
                        // change.
                        bool isOutputWaveformPropsInconsistent = m_XDevices.Connector.IsEtherCATSyncManagerLayoutDifferent(SD, obj);

                        m_XDevices.Connector.SetEtherCatSettings(SD, obj);
                        // If the dialog reports that a reload is needed, the index and signal
                        // lists are rebuilt. Otherwise only the EtherCAT view is refreshed.
                        if (dlg.IsReloadNeeded)
                        {
                            m_XDevices.ListTree.BuildValueIndexLists();
                            BuildActiveSignalList(m_SystemTreeView.GetCheckedTags<ulong>());
                        }
                        else
                        {
                            RefreshEtherCat();
                        }
                        SetActiveCell(m_Grid, indexRow, indexCol, true);

                        // A changed sync manager layout needs a manual module reboot. This is
                        // logged in English and also shown to the user as an alert.
                        if(isOutputWaveformPropsInconsistent) 
                        {
                            ctlOutputsContainer_Resources.Culture = CUtil.English;
                            CUtil.WriteLog(CUtil.eTraceType.Warning, 0, ctlOutputsContainer_Resources.Syncmanager_layout_setting_changedbrPlease_reboot_the_module_manually_to_activate_the_setting);
                            ctlOutputsContainer_Resources.Culture = null;
                            m_XDevices.ShowAlert(ctlOutputsContainer_Resources.Syncmanager_layout_setting_changedbrPlease_reboot_the_module_manually_to_activate_the_setting);
                        }
                    }
                }
            }
            finally
            {
                // The property filter lists are cleared and the thread is resumed only while
                // m_XDevices exists. The cursor is reset in every case.
                if (m_XDevices != null)
                {
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.SetReadOnly(false);
                    ResumeThread();
                }
                CUtil.SetDefaultCursor(this);
            }
        }

        /// <summary>
        /// The PROFINET popup opens only when the active row holds a PROFINET transmit channel
        /// signal.
        /// </summary>
        private void biOutProfinet_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                e.Cancel = true;
                return;
            }
            SheetView SV = m_Grid.ActiveSheet;
            if (SV.RowCount == 0) return;

            SignalData SD = SV.ActiveRow.Tag as SignalData;
            if (SD == null)
            {
                e.Cancel = true;
                return;
            }

            if (!SD.IsProfinetTransmitChannel)
            {
                e.Cancel = true;
                return;
            }

            HandleProfinetEnableButtons(SD);
        }

        /// <summary>
        /// Same selection rule as the EtherCAT settings handler: the first selected row with
        /// PROFINET settings becomes active and is edited.
        /// </summary>
        private void biOutProfinetSettings_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;

            SignalData SD = null;
            object obj = null;

            SheetView SV = m_Grid.ActiveSheet;
            int indexRow = SV.ActiveRowIndex;
            int indexCol = SV.ActiveColumnIndex;

            if (SV.RowCount == 0) return;

            foreach (Row row in CUtil.GetAllSelectedRows(SV))
            {
                SD = row.Tag as SignalData;
                obj = m_XDevices.Connector.GetProfinetSettings(SD);
                if (obj != null)
                {
                    SetActiveCell(m_Grid, row.Index, (int)eAction.Selected, true);
                    break;
                }
            }

            try
            {
                CUtil.SetWaitCursor(this);
                PauseThread();

                // The dialog gets the signal's UUID, the property-changed handler and the signal
                // itself. After OK, the edited object is written back with SetProfinetSettings.
                using (var dlg = new frmDialogEditObject(m_XDevices, SD.UUID, HandlePropertyValueChangedEvent, SD))
                {
                    dlg.HelpRequested += new HelpEventHandler(m_frmMain.frmMain_HelpRequested);
                    dlg.HelpButton = true;

                    dlg.Text += string.Format(" »{0}«", SD.UuidInHex6);

                    dlg.InfoText = ctlOutputsContainer_Resources.Edit_PROFINET_port_settings;
                    dlg.Image = GetChannelImage(SD);

                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.SetReadOnly(false);
                    m_XDevices.AddReadOnlyPropertyNames(obj);
                    m_XDevices.AddHiddenPropertyNamesForEdit(obj);

                    dlg.Object = obj;
                    dlg.ExpandAll = true;

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        m_XDevices.Connector.SetProfinetSettings(SD, obj);

                        SetActiveCell(m_Grid, indexRow, indexCol, true);
                    }
                }
            }
            finally
            {
                if (m_XDevices != null)
                {
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.SetReadOnly(false);
                    ResumeThread();
                }
                CUtil.SetDefaultCursor(this);
            }
        }

        private void biOutExportGSDFile_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;

            Export2GSD();
        }

        private void biOutExportVectorFile_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;

            Export2Vector();
        }

        /// <summary>
        /// The XCP-on-Ethernet popup requires the selection state to report XCP on Ethernet and the
        /// active signal to be an XCP memory mapping. Otherwise it is cancelled.
        /// </summary>
        private void biOutXcpOnEthernet_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                e.Cancel = true;
                return;
            }

            SheetView SV = m_Grid.ActiveSheet;
            if (SV.RowCount == 0) return;

            SignalData SD = SV.ActiveRow.Tag as SignalData;
            if (SD == null)
            {
                e.Cancel = true;
                return;
            }

            if (!m_SelectionStates.IsXcpOnEthernet || !SD.IsXcpMemoryMapping)
            {
                e.Cancel = true;
                return;
            }

            HandleXcpOnEthernetEnableButtons(SD);
        }

        /// <summary>
        /// Toggles XCP-on-Ethernet activation for the active memory-mapping signal. This handler
        /// has no parent-disabled check.
        /// </summary>
        private void biOutXcpOnEthernetActivation_CheckedChanged(object sender, EventArgs e)
        {
            SheetView SV = m_Grid.ActiveSheet;
            if (SV.RowCount == 0) return;

            SignalData SD = SV.ActiveRow.Tag as SignalData;

            if (SD == null) return;

            if (!SD.IsXcpMemoryMapping) return;

            SetStatusText(ctlOutputsContainer_Resources.Set_XCP_on_Ethernet_activation);
            int indexRow = SV.ActiveRowIndex;

            // If the connector refuses the change, the handler returns before the wait cursor and
            // thread pause, so nothing needs to be undone.
            if (!m_XDevices.Connector.SetXcpOnEthernetActivation(SD, biOutXcpOnEthernetActivation.Checked))
            {
                return;
            }

            // On deactivation the target row moves back by the channel number. For example, active
            // row 12 of channel 4 becomes row 8 after the rebuild.
            if (!biOutXcpOnEthernetActivation.Checked)
            {
                indexRow = indexRow - SD.ChannelNo;
            }

            CUtil.SetWaitCursor(this);
            PauseThread();
            m_XDevices.ListTree.BuildValueIndexLists();
            BuildActiveSignalList(m_SystemTreeView.GetCheckedTags<ulong>());
            SetActiveCell(m_Grid, indexRow, (int)eAction.ColType, true);
            SetStatusText(null);
            ResumeThread();
            CUtil.SetDefaultCursor(this);
        }

        /// <summary>
        /// Maps every node of the sources tree onto the active signal's XCP-on-Ethernet memory
        /// mapping, after confirmation if active mappings exist.
        /// </summary>
        private void biOutAssignAllSignals_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender)) return;

            SheetView SV = m_Grid.ActiveSheet;
            if (SV.RowCount == 0) return;

            SignalData SD = SV.ActiveRow.Tag as SignalData;

            if (m_XDevices.Channel.GetActiveXcpOnEthernetMemoryMappings(SD).Count > 0)
            {
                // The question box uses the clicked button's text as its caption. Any answer other
                // than Yes leaves existing mappings untouched.
                if (CUtil.ShowMsgBox(ctlOutputsContainer_Resources.There_are_active_channels_that_would_be_overwritten_br_br_Do_you_want_to_proceed,
                                    ((ButtonItem)sender).Text, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            int indexRow = SV.ActiveRowIndex;
            int indexCol = SV.ActiveColumnIndex;

            InitProgress();

            try
            {
                CUtil.SetWaitCursor(this);
                PauseThread();

                MultipleSettingsBegin();

                // Every node from SourcesTreeView.AllNodes is passed in one batch between
                // MultipleSettingsBegin and MultipleSettingsEnd.
                m_XDevices.Channel.SetXcpOnEthernetMemoryMappingSources(SD, (from Node n in SourcesTreeView.AllNodes select n), IncrementProgress);
            }
            finally
            {
                // The bulk mode is ended and the lists are rebuilt in the finally block, so the
                // grid is refreshed even if setting the sources throws.
                m_XDevices.MultipleSettingsEnd();

                SetProgress(90);
                m_XDevices.ListTree.BuildValueIndexLists();
                BuildActiveSignalList(m_SystemTreeView.GetCheckedTags<ulong>());
                SetProgress(100);
                SetActiveCell(m_Grid, indexRow, indexCol, true);

                EndAction(IsThreadPaused());
            }
        }
    }
}
