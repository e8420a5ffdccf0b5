/*
 * Applies bus-, signal- and TEDS-related settings to the channel grid's selected rows, and opens
 * edit dialogs for CAN bus, EtherCAT and optical-channel configurations. Each grid row's Tag
 * carries the SignalData that the m_XDevices calls work on. The bulk setters share one sequence:
 * wait cursor and status text, InitProgress and PauseThread, collect the selected rows, apply the
 * change per row, optionally close a multiple-settings batch and restore the selection, then undo
 * the UI state. The dialog editors pick the first qualifying selected row and hand clones of its
 * settings to a dialog. Around each dialog they set read-only and hidden property names on
 * m_XDevices, and clear them again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using SELDAVIK.QuantumX_Assistant.Properties;
using eReadingState = SELDAVIK.QuantumX_Assistant.GUI.frmMain.eReadingState;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
   public partial class ChannelsContainer: UserControl
   {
      #region Methods

      /// <summary>
      /// Sets the TEDS usage mode on every selected row that is switched on, is not a CAN-In
      /// channel and has SignalNo 0. Each call passes SetSignalInGrid so the device layer can
      /// redraw the affected row.
      /// </summary>
      private void SetTedsUsageInSelection(SheetView sheetView, XDevices.eTedsUsage tedsUsage)
      {
         // An empty sheet has nothing to select, so this returns before any cursor, progress or
         // thread state is touched and nothing needs undoing.
         if (sheetView.RowCount == 0) return;

         m_XDevices.ShowAlert(null);
         SetWaitCursor();
         SetStatusText(ctlChannelsContainer_Resources.Set_TEDS_usage);
         InitProgress();
         PauseThread();
	        // The selected ranges are kept as well as the rows, because the multiple-settings
	        // branch below re-applies the same ranges after the grid is refreshed.
	        CellRange[] cellRanges          = CUtil.GetAllSelectedCellRanges(sheetView);
	        // GetAllSelectedRows receives MultipleSettingsBeginStandard, and IsDoMultipleSettings
	        // is read only after this call. The flag therefore reflects the state after row
	        // collection.
	        var         selectedRows        = new List<Row>(CUtil.GetAllSelectedRows(sheetView, cellRanges, m_XDevices.MultipleSettingsBeginStandard));
			bool        isDoMultipleSettings = m_XDevices.IsDoMultipleSettings;
		// Progress is spread over the rows and leaves 10 points of headroom before the final
		// SetProgress(100). For example, starting at 0 with 30 selected rows, each row adds 3,
		// reaching 90.
		double      progressPerRow       = (100 - GetProgress() - 10) / selectedRows.Count;

			foreach (var row in selectedRows) 
	        {
		        // The direct cast assumes every selected row carries a SignalData tag. The other
		        // bulk setters instead use "as" with a null check.
		        var signalData = (SignalData) row.Tag;
		        if (!signalData.IsOff &&
		            !signalData.IsCanInChannel &&
		            signalData.SignalNo == 0) // do not set to non master signal channels, signal manager takes care for this
		        {
			        m_XDevices.SetTedsUsage(signalData, tedsUsage, row.Index, SetSignalInGrid);
		        }

		        IncrementProgress(progressPerRow);
	        }
         // In a multiple-settings batch the rows are finished with one MultipleSettingsEnd call.
         // The grid is then refreshed as a whole rather than row by row.
         if (isDoMultipleSettings)
         {
            m_XDevices.MultipleSettingsEnd(false);

            // The active cell is captured before RefreshGrid and re-applied after it, together
            // with every original selection range, so the user keeps the same position and
            // selection.
            int activeRowIndex = sheetView.ActiveRowIndex;
            int activeColIndex = sheetView.ActiveColumnIndex;
            RefreshGrid();
            SetActiveCell(m_Grid, activeRowIndex, activeColIndex, true);

            foreach (var cr in cellRanges)
            {
               sheetView.AddSelection(cr.Row, cr.Column, cr.RowCount, cr.ColumnCount);
            }
         }

         SetProgress(100);
         // ResumeThread is called only when the thread is still paused at this point, unlike
         // SetSignalsInSelection, which always calls it.
         if (IsThreadPaused()) ResumeThread();
         SetStatusText(null);
         SetDefaultCursor();
         ExitProgress();

      }

      /// <summary>
      /// Copies one signal, given by signalDataTag, into every visible selected row that is not
      /// switched off. signalDataTag is first cloned once as a check that it can be resolved; each
      /// row then clones that copy again in SetSignal.
      /// </summary>
      private void SetSignalsInSelection(SheetView sheetView, object signalDataTag)
      {
         if (signalDataTag == null) return;
         if (sheetView.RowCount == 0) return;

         m_XDevices.ShowAlert(null);
         SetWaitCursor();
         SetStatusText(ctlChannelsContainer_Resources.Set_Signal);
         InitProgress();
         PauseThread();

         object signal = m_XDevices.Signal.CloneSignal(signalDataTag);
         // A failed clone means the signal reference cannot be resolved. The method shows a
         // warning and unwinds the thread, status, cursor and progress state it set up, without
         // touching any row.
         if (signal == null)
         {
            CUtil.ShowMsgBox(ctlChannelsContainer_Resources.Unable_to_set_the_signal_reference_not_found
               , ctlChannelsContainer_Resources.Set_signal_in_selection, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
            ResumeThread();
            SetStatusText(null);
            SetDefaultCursor();
            ExitProgress();
            return;
         }
         // The fixed 5 points account for the clone step, so the per-row share below is computed
         // from the remaining range.
         IncrementProgress(5);

		   CellRange[] cellRanges          = CUtil.GetAllSelectedCellRanges(sheetView);
		   var         selectedRows        = new List<Row>(CUtil.GetAllSelectedRows(sheetView, cellRanges, m_XDevices.MultipleSettingsBeginStandard));
		   bool        isDoMultipleSettings = m_XDevices.IsDoMultipleSettings;
		   double      progressPerRow       = (100 - GetProgress() - 10) / selectedRows.Count;

		   foreach (var row in selectedRows) 
	   {
		   // Rows without a SignalData tag are skipped but still advance the progress bar, so the
		   // bar still ends near 90 before SetProgress(100).
		   var signalData = row.Tag as SignalData;

		   if (signalData != null) SetSignal(sheetView, row.Index, signalData, signal);
		   IncrementProgress(progressPerRow);
	   }

         if (isDoMultipleSettings)
         {
            m_XDevices.MultipleSettingsEnd(false);

            int activeRowIndex = sheetView.ActiveRowIndex;
            int activeColIndex = sheetView.ActiveColumnIndex;
            RefreshGrid();
            SetActiveCell(m_Grid, activeRowIndex, activeColIndex, true);

            foreach (var cr in cellRanges)
            {
               sheetView.AddSelection(cr.Row, cr.Column, cr.RowCount, cr.ColumnCount);
            }
         }
         else if (!m_IsSecondarySignalVisible)
         {
            ShowSignalRows(sheetView);
         }

         SetProgress(100);
         ResumeThread();
         SetStatusText(null);
         SetDefaultCursor();
         ExitProgress();
      }

      /// <summary>
      /// Applies the signal only to rows that are visible and not switched off. A fresh clone per
      /// row means rows do not share one signal object; if the clone fails, the row is skipped
      /// silently.
      /// </summary>
      private void SetSignal(SheetView sheetView, int rowNo, SignalData signalData, object signal)
      {
         if (sheetView.Rows[rowNo].Visible &&  
             !signalData.IsOff)
         {
            object signalDataTag = m_XDevices.Signal.CloneSignal(signal);
            if (signalDataTag != null)
            {
               m_XDevices.Signal.SetSignal(signalData, signalDataTag, rowNo, SetSignalInGrid);
            }
         }
      }

      /// <summary>
      /// Switches isochronous data transfer on or off for each selected row that is switched on.
      /// CAN-In, EtherCAT receive and fiber channels qualify only when that channel is active.
      /// </summary>
      private void SetIsochronousFlagInSelection(SheetView sheetView, bool isSet)
      {
         if (sheetView.RowCount == 0) return;

         m_XDevices.ShowAlert(null);
         SetWaitCursor();

         // Only the status text depends on isSet. The per-row work passes the same flag straight
         // to SetIsochronousFlag.
         if (isSet)
         {
            SetStatusText(ctlChannelsContainer_Resources.Activate_isochronous_data_transfer);
         }
         else
         {
            SetStatusText(ctlChannelsContainer_Resources.Deactivate_isochronous_data_transfer);
         }

         InitProgress();
         PauseThread();
         CellRange[] cellRanges          = CUtil.GetAllSelectedCellRanges(sheetView);
         var         selectedRows        = new List<Row>(CUtil.GetAllSelectedRows(sheetView, cellRanges, m_XDevices.MultipleSettingsBeginStandard));
         bool        isDoMultipleSettings = m_XDevices.IsDoMultipleSettings;
         double      progressPerRow       = (100 - GetProgress() - 10) / selectedRows.Count;

         foreach (var row in selectedRows)
         {
            var signalData = row.Tag as SignalData;
            if (signalData != null && !signalData.IsOff)
            {
               // is not a CAN-In internal channel and can CAN-In channel is active or
               // is not a EtherCAT receive channel and can EtherCAT receive channel is active
               if ((!signalData.IsCanInChannel || signalData.IsCanInChannelActive) &&
                   (!signalData.IsEtherCatReceiveChannel || signalData.IsEtherCatReceiveChannelActive) &&
                   (!signalData.IsFiberChannel || signalData.IsFiberChannelActive)
                  )
               {
                  m_XDevices.Signal.SetIsochronousFlag(signalData, isSet, row.Index, SetSignalInGrid);
               }
            }
            IncrementProgress(progressPerRow);
         }
         if (isDoMultipleSettings)
         {
            m_XDevices.MultipleSettingsEnd(false);

            int activeRowIndex = sheetView.ActiveRowIndex;
            int activeColIndex = sheetView.ActiveColumnIndex;
            RefreshGrid();
            SetActiveCell(m_Grid, activeRowIndex, activeColIndex, true);

            foreach (CellRange cr in cellRanges)
            {
               sheetView.AddSelection(cr.Row, cr.Column, cr.RowCount, cr.ColumnCount);
            }
         }
         SetProgress(100);

         // Without a batch there is no RefreshGrid. Signal rows are re-shown when secondary
         // signals are hidden, and the current active cell is set again through SetActiveCell.
         if (!isDoMultipleSettings)
         {
            if (!m_IsSecondarySignalVisible)
            {
               ShowSignalRows(sheetView);
            }
            int activeRowIndex = sheetView.ActiveRowIndex;
            int activeColIndex = sheetView.ActiveColumnIndex;
            SetActiveCell(m_Grid, activeRowIndex, activeColIndex, true);
         }

         if (IsThreadPaused()) ResumeThread();
         SetStatusText(null);
         SetDefaultCursor();
         ExitProgress();
      }

      /// <summary>
      /// Classifies the reading shown in column 11 of the given row by its text prefix. The error
      /// prefix is tested first, so a text matching several prefixes yields NOK. Oversteer or
      /// no-sensor prefixes yield OVR. Emptiness is tested only after all prefix checks.
      /// </summary>
      private eReadingState GetReadingState(int rowNo)
      {
         string text = m_Grid.ActiveSheet.GetText(rowNo, 11);
         if (text.StartsWith(m_ErrorText))
         {
            return eReadingState.NOK;
         }
         if (text.StartsWith(m_OversteerText) || text.StartsWith(m_NoSensorText))
         {
            return eReadingState.OVR;
         }
         if (string.IsNullOrEmpty(text))
         {
            return eReadingState.Empty;
         }
         return eReadingState.OK;
      }

      /// <summary>
      /// Resets the CAN controller of the active row's connector, but only after the user answers
      /// Yes. Any other answer, an empty sheet or a row without SignalData leaves the device
      /// untouched.
      /// </summary>
      internal void ResetCanController(FpSpread grid)
      {
         SheetView sheetView = grid.ActiveSheet;
         if (sheetView.RowCount == 0) return;

         SetActiveCell(m_Grid, sheetView.ActiveRowIndex, sheetView.ActiveColumnIndex, true);
         // Column index -1 reads the tag stored for the row itself rather than for a cell. The
         // connector number is shown 1-based in the question, e.g. ConnectorNo 0 appears as
         // connector 1.
         var signalData = sheetView.GetTag(sheetView.ActiveRowIndex, -1) as SignalData;
         if (signalData == null) return;
         if (CUtil.ShowMsgBox(string.Format(ctlChannelsContainer_Resources.Do_you_really_want_to_reset_CAN_controller_number_0, signalData.ConnectorNo + 1)
                             , ctlChannelsContainer_Resources.Reset_CAN_controller, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
         {
            return;
         }
         m_XDevices.Connector.ResetCanController(signalData.UUID, signalData.ConnectorNo);
      }

      /// <summary>
      /// Opens the CAN bus dialog for the first selected row whose connector has CAN bus settings.
      /// On OK it writes back the bus settings, the ECU/DBC/SKB assignment, CAN messages and error
      /// mode, then rebuilds the value index lists. pathColIndex is the column made active
      /// afterwards.
      /// </summary>
      internal void EditCanBusSettings(FpSpread grid, int pathColIndex)
      {
         // The paused state on entry decides in the finally block whether this method resumes the
         // thread. A thread already paused by the caller stays paused.
         bool wasThreadPaused       = IsThreadPaused();
         bool wasCanBusEditingReady = false;
         SignalData signalData = null;

         SheetView sheetView = grid.ActiveSheet;
         if (sheetView.RowCount == 0) return;
         // The loop stops at the first row with CAN bus settings and makes it active. signalData
         // keeps the tag of the last row examined.
         foreach (Row row in CUtil.GetAllSelectedRows(sheetView))
         {
            signalData = row.Tag as SignalData;
            if (m_XDevices.Connector.HasCanBusSettings(signalData))
            {
               SetActiveCell(grid, row.Index, 0, true);
               break;
            }
         }

         try
         {
            SetWaitCursor();

            if (!wasThreadPaused) PauseThread();
            m_XDevices.ShowAlert(null);

            using (frmDialogCanBusSettings frmDlg = new frmDialogCanBusSettings(m_XDevices))
            {
               frmDlg.HelpRequested += new HelpEventHandler(m_frmMain.frmMain_HelpRequested);
               frmDlg.HelpButton     = true;
               frmDlg.Text          += string.Format(ctlChannelsContainer_Resources._0_Connector_1, signalData.UuidInHex6, signalData.ConnectorNo + 1);

               // The dialog edits clones, so cancelling leaves the device settings unchanged. The
               // clones are compared and applied only after OK.
               object canBusClone = m_XDevices.Connector.GetCanBusClone(signalData);
               frmDlg.CanBus = canBusClone;
               object canBusErrorMode = m_XDevices.Connector.GetCanBusErrorModeClone(signalData);
               frmDlg.ErrorMode = canBusErrorMode;

               var ecuCount = m_XDevices.Connector.GetEcuCount(canBusClone);
               var ecuActiveFlags = new List<bool>(ecuCount);
               var ecuDbcFileNames = new List<string>(ecuCount);
               var ecuSkbFileNames = new List<string>(ecuCount);
               // The lists are sized for every ECU, but the count is clamped to at most one. For
               // example, a bus with 3 ECUs loads and edits only ECU index 0, and a bus with none
               // skips the ECU lists entirely.
               ecuCount = ecuCount > 0 ? 1 : 0;
               if (ecuCount > 0)
               {
                  for (int i = 0; i < ecuCount; i++)
                  {
                     ecuActiveFlags.Add(m_XDevices.Connector.IsEcuActive(canBusClone, i));
                     ecuDbcFileNames.Add(m_XDevices.Connector.GetEcuDbcFilename(canBusClone, i));
                     ecuSkbFileNames.Add(m_XDevices.Connector.GetEcuSkbFilename(canBusClone, i));
                  }
                  frmDlg.EcuActiveFlags = ecuActiveFlags;
                  frmDlg.EcuDbcFileNames = ecuDbcFileNames;
                  frmDlg.EcuSkbFileNames = ecuSkbFileNames;
               }

               // The read-only and hidden property names are reset and then rebuilt from the bus
               // clone before the dialog shows it. The finally block clears them again whatever
               // the outcome.
               m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
               m_XDevices.SetReadOnly(false);
               m_XDevices.AddReadOnlyPropertyNames(canBusClone);
               m_XDevices.AddHiddenPropertyNamesForEdit(canBusClone);

               if (frmDlg.ShowDialog(this) == DialogResult.OK)
               {
                  SetWaitCursor();
                  CUtil.WriteLog(CUtil.eTraceType.UI, 0, "Modifying CAN Bus settings...");
                  wasCanBusEditingReady = true;
                  
                  // Bus settings are written only when at least one setting in the clone differs
                  // from the current ones.
                  if (m_XDevices.Connector.HasOneCanBusCloneSettingChanged(signalData, canBusClone))
                  {
                     m_XDevices.Connector.SetCanBusSettings(signalData, canBusClone);
                  }

                  // Records whether an ECU was in use before the edit; this is re-read after any
                  // ECU change below.
                  bool hasToSetCan = signalData.IsOneEcuInUse;

                  if (ecuCount > 0)
                  {
                     var dbcFilename = ecuDbcFileNames[0];
                     var skbFilename = ecuSkbFileNames[0];
                     bool isValidDbcAssigned = !string.IsNullOrEmpty(dbcFilename);
                     bool isValidDbcPathAssigned = isValidDbcAssigned && System.IO.File.Exists(dbcFilename);
                     bool isValidSkbPathAssigned = !string.IsNullOrEmpty(skbFilename) && System.IO.File.Exists(skbFilename);
                     // Only one ECU branch runs. assignedOn: an ECU was in use and a DBC name is
                     // set, but neither file exists; only the active flags are re-applied, without
                     // file names. assignedOff: an ECU was in use and no DBC name is set; the ECU
                     // settings are cleared with nulls. assignedFile: a DBC or SKB file exists on
                     // disk; the files are applied.
                     bool assignedOn = hasToSetCan && isValidDbcAssigned &&
                                       (!isValidDbcPathAssigned && !isValidSkbPathAssigned);
                     bool assignedOff = hasToSetCan && !isValidDbcAssigned;
                     bool assignedFile = isValidDbcPathAssigned || isValidSkbPathAssigned;
                     if (assignedOn)
                     {
                        m_XDevices.Connector.SetEcuSettings(signalData, canBusClone, ecuActiveFlags, null, null);
                     }
                     else if (assignedOff)
                     {
                        m_XDevices.Connector.SetEcuSettings(signalData, canBusClone, null, null, null);
                     }
                     else if (assignedFile)
                     {
                        List<object> signals = new List<object>();
                        // The signal list is read from the DBC file name even when only the SKB
                        // file exists.
                        signals.AddRange(m_SensorDBAddIn.GetAllCanSignalsFromDbcFile(dbcFilename));
                        if (signalData.ChannelCount < signals.Count)
                        {
                           // The warning is written to the log in English by switching the
                           // resource culture temporarily. The culture is reset to null before the
                           // same text is built again for the alert in the UI language.
                           ctlChannelsContainer_Resources.Culture = CUtil.English;
                           CUtil.WriteLog(CUtil.eTraceType.Warning, 0
                              , ctlChannelsContainer_Resources.Not_enough_CANIn_channels_for_the_CAN_sensors_available_0__1
                              , signalData.ChannelCount, signals.Count);
                           ctlChannelsContainer_Resources.Culture = null;
                           var msg = string.Format(ctlChannelsContainer_Resources.Not_enough_CANIn_channels_for_the_CAN_sensors_available_0__1, 
                              signalData.ChannelCount, signals.Count);
                           m_XDevices.ShowAlert(msg);
                        }
                        // The current bus settings are snapshotted before the file-based ECU
                        // settings are applied. If applying fails, that snapshot is restored
                        // through SetCanBus.
                        object rollbackCanBusClone = m_XDevices.Connector.GetCanBusClone(signalData);
                        if (isValidDbcPathAssigned)
                        {
                           // The || short-circuits: if assigning CAN sensors fails, SetEcuSettings
                           // is not called. Either failure triggers the rollback.
                           if (!m_XDevices.Sensor.SetCanSensorsFrom0AndDisableTheRest(signalData, signals
                                                                                     , biUseCanSigNameAsChanName.Checked) ||
                               !m_XDevices.Connector.SetEcuSettings(signalData, canBusClone, ecuActiveFlags, ecuDbcFileNames, ecuSkbFileNames))
                           {
                              SetWaitCursor();
                              CUtil.WriteLog(CUtil.eTraceType.Error, 0
                                , "Terminating action and rollback.");
                              m_XDevices.Connector.SetCanBus(signalData, rollbackCanBusClone);
                           }
                        }
                        else if (isValidSkbPathAssigned)
                        {
                           if (!m_XDevices.Connector.SetEcuSettings(signalData, canBusClone, ecuActiveFlags, ecuDbcFileNames, ecuSkbFileNames))
                           {
                              SetWaitCursor();
                              CUtil.WriteLog(CUtil.eTraceType.Error, 0
                                , "Terminating action and rollback.");
                              m_XDevices.Connector.SetCanBus(signalData, rollbackCanBusClone);
                           }
                        }
                     }
                     // Re-read because the ECU settings above can change whether an ECU is in use.
                     // This decides whether CAN messages are set from the clone.
                     hasToSetCan = signalData.IsOneEcuInUse;
                  }

                  if (!hasToSetCan)
                  {
                     m_XDevices.Channel.SetCanMessages(signalData, canBusClone);
                  }

                  // The error mode is read back from the dialog and written only when the dialog
                  // holds a non-null value.
                  if (frmDlg.ErrorMode != null)
                  {
                     m_XDevices.Connector.SetCanBusErrorMode(signalData, frmDlg.ErrorMode);
                  }

                  CUtil.WriteLog(CUtil.eTraceType.UI, 0, "...finished modifying CAN Bus settings.");
               }
            }
         }
         finally
         {
            if (m_XDevices != null)
            {
               m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
               m_XDevices.SetReadOnly(false);

               // After an OK, the value index lists are rebuilt, the system tree selection is
               // re-run and the active row is reselected in the path column. On this path the
               // thread is not resumed here. Without OK it is resumed only if this method paused
               // it.
               if (wasCanBusEditingReady)
               {
                  int newActiveRowIndex = sheetView.ActiveRowIndex;
                  m_XDevices.ListTree.BuildValueIndexLists();
                  m_frmMain.PerformSystemTreeAfterSelect();
                  SetActiveCell(grid, newActiveRowIndex, pathColIndex, true);
               }
               else if (!wasThreadPaused)
               {
                  ResumeThread();
               }
            }

            SetDefaultCursor();
         }
      }

      /// <summary>
      /// Opens a generic object editor on the EtherCAT settings of the first selected row that has
      /// them. On OK it writes them back and raises a reboot hint when the sync manager layout
      /// changed.
      /// </summary>
      internal void EditEtherCatSettings(FpSpread grid)
      {
         SignalData signalData = null;
         object etherCatSettings = null;
         SheetView sheetView   = grid.ActiveSheet;
         // The active cell is captured before the search loop moves it, so the cell active when
         // the method was called is restored after a successful edit.
         int       rowIndex    = sheetView.ActiveRowIndex;
         int       columnIndex = sheetView.ActiveColumnIndex;

         if (sheetView.RowCount == 0) return;
         
         foreach (Row row in CUtil.GetAllSelectedRows(sheetView))
         {
            signalData = row.Tag as SignalData;
            // The settings object fetched here is both the one shown in the dialog and the one
            // written back. The dialog edits it directly.
            etherCatSettings = m_XDevices.Connector.GetEtherCatSettings(signalData, true);
            if (etherCatSettings != null)
            {
               SetActiveCell(grid, row.Index, 0, true);
               break;
            }
         }

         try
         {
            CUtil.SetWaitCursor(this);
            PauseThread();

            using (frmDialogEditObject frmDlg = new frmDialogEditObject(m_XDevices, 0))
            {
               frmDlg.Text += string.Format(" »{0}«", signalData.UuidInHex6);
               frmDlg.InfoText = ctlChannelsContainer_Resources.Edit_the_EtherCAT_settings;
               frmDlg.Image = m_ImglSystem.Images["EtherCAT"];
               m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
               m_XDevices.SetReadOnly(false);
               m_XDevices.AddReadOnlyPropertyNames(etherCatSettings);
               m_XDevices.AddHiddenPropertyNamesForEdit(etherCatSettings);

               frmDlg.Object = etherCatSettings;

               if (frmDlg.ShowDialog(this) == DialogResult.OK)
               {
                  // if layout has changed show a hint 
                  bool isLayoutChanged = m_XDevices.Connector.IsEtherCATSyncManagerLayoutDifferent(signalData, etherCatSettings);
                  m_XDevices.Connector.SetEtherCatSettings(signalData, etherCatSettings);
                  SetActiveCell(grid, rowIndex, columnIndex, true);
                  if (isLayoutChanged)
                  {
                     // Same pattern as the CAN warning: the log entry uses the English culture,
                     // and the alert uses the UI culture after the reset to null.
                     ctlOutputsContainer_Resources.Culture = CUtil.English;
                     CUtil.WriteLog(CUtil.eTraceType.Warning, 0
                        , ctlOutputsContainer_Resources.Syncmanager_layout_setting_changedbrPlease_reboot_the_module_manually_to_activate_the_setting);
                     ctlOutputsContainer_Resources.Culture = null;
                     m_XDevices.ShowAlert(ctlOutputsContainer_Resources.Syncmanager_layout_setting_changedbrPlease_reboot_the_module_manually_to_activate_the_setting);
                  }
               }
            }
         }
         finally
         {
            if (m_XDevices != null)
            {
               m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
               m_XDevices.SetReadOnly(false);
               // Unlike EditCanBusSettings, the thread is resumed unconditionally here, regardless
               // of whether it was paused on entry.
               ResumeThread();
            }

            CUtil.SetDefaultCursor(this);
         }
      }

      /// <summary>
      /// Lets the user configure the optical (fiber) channels of the active row's connector. The
      /// new configuration is assigned and the active-signal lists are rebuilt. When turned-off
      /// connectors are hidden, fiber row visibility is updated to match.
      /// </summary>
      private void EditOpticalChannelConfiguration()
      {
         SheetView sheetView = m_Grid.ActiveSheet;
         if (sheetView.RowCount == 0) return;

         SignalData signalData = (SignalData)sheetView.ActiveRow.Tag;
         // Only fiber channel rows have an optical configuration; any other row returns before the
         // cursor or thread state changes.
         if (!signalData.IsFiberChannel)
         {
            return;
         }

         SetWaitCursor();
         SetStatusText(ctlChannelsContainer_Resources.Manually_configure_optical_channels);

         PauseThread();

         int rowIndex    = sheetView.ActiveRowIndex;
         int columnIndex = sheetView.ActiveColumnIndex;

         using (frmDialogEditOpticalChannels frmDlg = new frmDialogEditOpticalChannels())
         {
            frmDlg.BackColor = BackColor;

            frmDlg.Text += string.Format(" »{0}«", signalData.ConnectorPath);
            frmDlg.ConnectorDescription = string.Format("{0} ({1}) - {2} {3}", signalData.DeviceName, signalData.UuidInHex6
               ,barConnectors.Text, signalData.ConnectorNo + 1);

            frmDlg.FiberChannelConfigurations = m_XDevices.Channel.GetFiberChannelConfigurations(signalData);

            frmDlg.ShowDialog(this);

            SetWaitCursor();

            // A cancelled dialog changes nothing; only the cursor, status text and thread state
            // are restored below.
            if (!frmDlg.IsCanceled)
            {
               try
               {
                  m_XDevices.Connector.AssignFiberChannelConfigurations(signalData, frmDlg.FiberChannelConfigurations);
               }
               catch (Exception)
               {
               }

               // active channels may result in additional system tree entries, these
               // have to be updated in the value lists
               m_XDevices.ListTree.BuildAllActiveSignalLists(GetSelectedTreeNodeUuids());

               if (!m_ShowTurnedOffConnectors)
               {
                  var sheetRows = sheetView.Rows;
                  // Rows of a connector's fiber channels are assumed to be consecutive, so the
                  // first row is the active row minus the channel number. For example, active row
                  // 12 with ChannelNo 2 gives first row 10. With FiberChannelCount 4, the loop
                  // updates rows 11 to 13 and leaves row 10 as it is.
                  int firstFiberChanIndex = rowIndex - signalData.ChannelNo;
                  for (int rowNo = firstFiberChanIndex+1; rowNo < firstFiberChanIndex+signalData.FiberChannelCount; rowNo++)
                  {
                     Row    row        = (Row)sheetRows[rowNo];
                     var sigData    = (SignalData)row.Tag;
                     row.Visible    = sigData.IsFiberChannelActive;
                  }

                  // The active cell moves to the connector's first fiber row, which the visibility
                  // loop never hides.
                  SetActiveCell(m_Grid, firstFiberChanIndex, columnIndex, true);
               }
            }
         }

         ResumeThread();
         SetStatusText(null);
         SetDefaultCursor();
      }

      /// <summary>
      /// Stopping is done only by clearing the cbiCanBusLoadActive check state.
      /// </summary>
      private void StopCanBusLoadPolling()
      {
         cbiCanBusLoadActive.Checked = false;
      }

      /// <summary>
      /// Chooses which multiple-settings begin action matches the selection. Fiber is checked first
      /// and maps to the standard action, so a selection containing both fiber and CAN-In rows gets
      /// the standard action. CAN-In comes before EtherCAT, and a selection with neither keeps the
      /// standard action.
      /// </summary>
      private Action GetMultiSelectBeginAction(tSelectionStates selectionStates)
      {
         Action multisettingsBegin = m_XDevices.MultipleSettingsBeginStandard;
         if (selectionStates.HasRowInSelectionFiberSignal)
         {
            multisettingsBegin = m_XDevices.MultipleSettingsBeginStandard;
         }
         else if (selectionStates.HasRowInSelectionCanInSignal)
         {
            multisettingsBegin = m_XDevices.MultipleSettingsBeginCanIn;
         }
         else if (selectionStates.HasRowInSelectionEtherCatSignal)
         {
            multisettingsBegin = m_XDevices.MultipleSettingsBeginEtherCat;
         }
         return multisettingsBegin;
      }

      public void SetImageLists()
      {
         // Clearing first keeps repeated calls from appending duplicates. The first key therefore
         // lands at index 0, which the positional lookup in the comment below relies on.
         imglTeds.Images.Clear();

         // Every eTedsState gets a key, in the order of its values (the grid takes the image at
         // (int)TedsState). Unknown shows the NOK icon, a TID-only chip where TEDS is expected the
         // NC icon, and the calibration-table warning the OK icon.
         imglTeds
            .AddImage(
               SignalData.eTedsState.TedsAvailableNC.ToString(), Resources.TEDS_if_available_NC)
            .AddImage(
               SignalData.eTedsState.TedsAvailableOK.ToString(), Resources.TEDS_if_available_OK)
            .AddImage(
               SignalData.eTedsState.TedsAvailableNOK_CheckSum.ToString(), Resources.TEDS_if_available_NOK)
            .AddImage(
               SignalData.eTedsState.TedsAvailableNOK_Empty.ToString(), Resources.TEDS_if_available_NOK)
            .AddImage(
               SignalData.eTedsState.TedsAvailableNOK_WrongType.ToString(), Resources.TEDS_if_available_NOK)
            .AddImage(
               SignalData.eTedsState.TedsAvailableNOK_Busy.ToString(), Resources.TEDS_if_available_Busy)
            .AddImage(
               SignalData.eTedsState.TedsAvailableOK_PressureOK.ToString(), Resources.TEDS_if_available_OK)
            .AddImage(
               SignalData.eTedsState.TedsAvailableOK_PressureBelow.ToString(), Resources.TEDS_if_available_PBelow)
            .AddImage(
               SignalData.eTedsState.TedsAvailableNOK_PressureAbove.ToString(), Resources.TEDS_if_available_PAbove)
            .AddImage(
               SignalData.eTedsState.TedsAvailableNOK_Unknown.ToString(), Resources.TEDS_if_available_NOK)
            .AddImage(
               SignalData.eTedsState.TedsAvailable_TidOnly.ToString(), Resources.TEDS_if_available_NC)
            .AddImage(
               SignalData.eTedsState.TedsAvailableOK_CalTableWarning.ToString(), Resources.TEDS_if_available_OK)
            .AddImage(
               SignalData.eTedsState.TedsRequiredNC.ToString(), Resources.TEDS_required_NC)
            .AddImage(
               SignalData.eTedsState.TedsRequiredOK.ToString(), Resources.TEDS_required_OK)
            .AddImage(
               SignalData.eTedsState.TedsRequiredNOK_CheckSum.ToString(), Resources.TEDS_required_NOK)
            .AddImage(
               SignalData.eTedsState.TedsRequiredNOK_Empty.ToString(), Resources.TEDS_required_NOK)
            .AddImage(
               SignalData.eTedsState.TedsRequiredNOK_WrongType.ToString(), Resources.TEDS_required_NOK)
            .AddImage(
               SignalData.eTedsState.TedsRequiredNOK_Busy.ToString(), Resources.TEDS_required_Busy)
            .AddImage(
               SignalData.eTedsState.TedsRequiredOK_PressureOK.ToString(), Resources.TEDS_required_OK)
            .AddImage(
               SignalData.eTedsState.TedsRequiredOK_PressureBelow.ToString(), Resources.TEDS_required_PBelow)
            .AddImage(
               SignalData.eTedsState.TedsRequiredNOK_PressureAbove.ToString(), Resources.TEDS_required_PAbove)
            .AddImage(
               SignalData.eTedsState.TedsRequiredNOK_Unknown.ToString(), Resources.TEDS_required_NOK)
            .AddImage(
               SignalData.eTedsState.TedsRequired_TidOnly.ToString(), Resources.TEDS_required_NC)
            .AddImage(
               SignalData.eTedsState.TedsRequiredOK_CalTableWarning.ToString(), Resources.TEDS_required_OK)
            .AddImage(
               SignalData.eTedsState.TedsVirtual.ToString(), Resources.TEDS_virtual)
            .AddImage(
               SignalData.eTedsState.TidOnlyNC.ToString(), Resources.TID_only_NC)
            .AddImage(
               SignalData.eTedsState.TidOnly.ToString(), Resources.TID_only);
      }

      #endregion
   }
}
