/*
 * Runs the edit commands for the signal in the grid's active row, or in all selected rows:
 * writing, editing and activating TEDS, editing a sensor in the sensor database, and editing
 * special parameters, drift compensation, test signal, IRIG sensor, zero offset, signal settings
 * and zeroing. Most commands follow one sequence. They check that the grid has rows and that the
 * row's SignalData is not off, clear the alert, set the status text and call PauseThread. They
 * then show a frmDialogEditObject on a cloned object while the read-only and hidden property-name
 * lists on m_XDevices are set. If the dialog still holds an object, it is applied back and the
 * affected rows are redrawn through SetSignalInGrid before ResumeThread. The TEDS editor is the
 * exception: it runs on a BackgroundWorker, and the control stays disabled until the worker
 * completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.AdvTree;
using FarPoint.Win;
using FarPoint.Win.Spread;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.QXA.Converter;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls.Renderer;
using eReadingState = SELDAVIK.QuantumX_Assistant.GUI.frmMain.eReadingState;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
  /// <summary>
  /// Container for the sensor grid and application buttons.
  /// </summary>
  public partial class ChannelsContainer : UserControl
  {
    #region Methods

    #region Signal operations

    /// <summary>
    /// The Conditional attribute removes every call to this method unless the WRITE_TEDS symbol is
    /// defined where the call is compiled.
    /// </summary>
    [Conditional("WRITE_TEDS")]
    private void WriteSensorToTeds()
    {
      // Without the sensor database add-in it only beeps, and it returns before the cursor or the
      // pause is changed, so there is nothing to restore.
      if (m_SensorDBAddIn == null)
      {
        SystemSounds.Hand.Play();
        return;
      }
      try
      {
        SetWaitCursor();
        PauseThread();
        var sensorObj = m_frmMain.GetSensorObjectFromDB();
        // Returning here still runs the finally block, so the status text, the pause and the
        // cursor are restored.
        if (sensorObj == null) return;
        // The as-cast yields null if the row's Tag is not a SignalData, and that null value is
        // passed on unchanged.
        var signalData = m_Grid.ActiveSheet.ActiveRow.Tag as SignalData;
        CheckAndWriteTeds(signalData, sensorObj);
      }
      finally
      {
        SetStatusText(null);
        ResumeThread();
        SetDefaultCursor();
      }
    }

    /// <summary>
    /// Has no try/finally: the cursor, the pause and Enabled are restored in
    /// tedsEditThread_RunWorkerCompleted once the worker finishes, not here.
    /// </summary>
    private void OpenTedsEditor()
    {
      var signalData = m_Grid.ActiveSheet.ActiveRow.Tag as SignalData;
      PauseThread();
      SetWaitCursor();
      // Disabling the control blocks input to the grid and its buttons while the editor runs on
      // the worker thread.
      Enabled = false;
      var tedsEditThread = new BackgroundWorker();
      tedsEditThread.DoWork += tedsEditThread_DoWork;
      tedsEditThread.RunWorkerCompleted += tedsEditThread_RunWorkerCompleted;
      // Cancellation is not supported, so the worker always runs until EditTeds returns or throws.
      tedsEditThread.WorkerSupportsCancellation = false;
      // The active row's SignalData travels to tedsEditThread_DoWork as e.Argument.
      tedsEditThread.RunWorkerAsync(signalData);
    }

    private void ActivateTeds()
    {
      var signalData = m_Grid.ActiveSheet.ActiveRow.Tag as SignalData;
      try
      {
        SetWaitCursor();
        PauseThread();
        m_XDevices.ActivateTeds(signalData);
      }
      finally
      {
        SetStatusText(null);
        ResumeThread();
        SetDefaultCursor();
      }
    }

    /// <summary>
    /// Runs on the worker thread and catches every exception itself, so the completed handler
    /// always runs normally and only re-enables the control.
    /// </summary>
    private void tedsEditThread_DoWork(object sender, DoWorkEventArgs e)
    {
      string errorMsg = null;
      string exString = null;
      // Users without the EditTeds right still open the editor, but in read-only mode.
      bool isReadOnly = !m_AccessRights.EditTeds;
      try
      {
        m_XDevices.EditTeds(e.Argument as SignalData, isReadOnly);
      }
      catch (COMException ex)
      {
        // exString is set in each catch branch and later decides whether a message is shown.
        exString = CUtil.BuildExceptionString(ex);
        if (ex.ErrorCode == -2147221164) //Corresponds to REGDB_E_CLASSNOTREG - Class is not registered. 
          errorMsg = ctlChannelsContainer_Resources.There_is_no_or_a_wrong_TEDS_editor_installed;
        else
          errorMsg = ex.Message;
      }
      catch (Exception ex)
      {
        exString = CUtil.BuildExceptionString(ex);
        errorMsg = ex.Message;
      }
      // The message is built only when a caught exception left a non-empty exception string; a
      // successful edit shows nothing.
      if (!string.IsNullOrEmpty(exString))
      {
        Action displayMsg;
        // The exception text is lower-cased, so the code text is matched whatever its case; this
        // text picks the access-rights message over the generic one.
        if (exString.ToLowerInvariant().Contains("800702e4"))
          displayMsg = () =>
          {
            // The resource culture is switched to English for the log entry only, then reset to
            // null so that the message box uses the user's UI language.
            ctlChannelsContainer_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Exclamation, 0, ctlChannelsContainer_Resources.The_QuantumX_Assistant_is_apparently_running_with_different_access_rights.Replace("<br/>", "  ") + " - " + exString);
            ctlChannelsContainer_Resources.Culture = null;
            CUtil.ShowMsgBox(ctlChannelsContainer_Resources.
              The_QuantumX_Assistant_is_apparently_running_with_different_access_rights, ctlChannelsContainer_Resources.Edit_TEDS, eMsgBoxButtons.OK, MessageBoxIcon.Error);
          };
        else
          displayMsg = () =>
          {
            ctlChannelsContainer_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Exclamation, 0, ctlChannelsContainer_Resources.Error_editing_TEDS_ + exString);
            ctlChannelsContainer_Resources.Culture = null;
            CUtil.ShowMsgBox(ctlChannelsContainer_Resources.
              Error_editing_TEDS_ + Environment.NewLine + errorMsg, ctlChannelsContainer_Resources.Edit_TEDS, eMsgBoxButtons.OK, MessageBoxIcon.Error);
          };
        // Invoke runs the message on the control's UI thread and blocks the worker until the box
        // is closed, so the control is re-enabled only after the user dismisses it.
        Invoke(displayMsg);
      }
    }

    /// <summary>
    /// The BackgroundWorker was started from the UI thread, so this runs on that thread and may
    /// touch the control directly; it undoes each step taken in OpenTedsEditor.
    /// </summary>
    private void tedsEditThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      Enabled = true;
      ResumeThread();
      SetStatusText(null);
      SetDefaultCursor();
      this.BringToFront();
    }

    /// <summary>
    /// Sends the active signal to TEDS adaptation or to the sensor database editor, depending on
    /// its TEDS flags and channel kind. CAN and EtherCAT signals only get an explanatory message.
    /// </summary>
    private void EditSensor(object sensorObj = null)
    {
      var sheetView = m_Grid.ActiveSheet;
      if (sheetView.RowCount == 0) return;
      var signalData = (SignalData)sheetView.ActiveRow.Tag;
      if (signalData.IsOff) return;

      m_XDevices.ShowAlert(string.Empty);
      PauseThread();

      // The TEDS path is taken when TEDS is required, or when it is automatic and data is present.
      // Automatic without data falls through to the channel-kind checks below.
      if (signalData.IsTedsRequired || (signalData.IsTedsAuto && signalData.IsTedsAvailable))
      {
        if (!signalData.IsTedsAvailable)
        {
          // TEDS is required but no data is present: show the notice, resume, and stop.
          CUtil.ShowMsgBox(ctlChannelsContainer_Resources.No_TEDS_data_available, ctlChannelsContainer_Resources.Edit_TEDS, eMsgBoxButtons.OK, MessageBoxIcon.Information);
          ResumeThread();
          return;
        }
        // This path returns right away, so the ResumeThread call at the end of the method is not
        // reached from here.
        EditSensorAdaptation();
        return;
      }
      else if (signalData.IsAnalogInChannel || signalData.IsFiberChannelActive)
      {
        // The sensor ID is looked up outside the try, so an exception from the lookup is not
        // caught by the handlers below.
        var sensorId = m_XDevices.Sensor.GetSensorId(signalData);
        try
        {
          // Without the sensor database add-in nothing is edited, and the method just resumes at
          // the end.
          if (m_SensorDBAddIn != null)
          {
            m_SensorDBAddIn.EditSensor(sensorId);
            if (m_frmMain != null)
              m_frmMain.ShowSensorDB();
          }
        }
        catch (System.Collections.Generic.KeyNotFoundException)
        {
          ctlChannelsContainer_Resources.Culture = CUtil.English;
          CUtil.WriteLog(CUtil.eTraceType.Exclamation, 0, ctlChannelsContainer_Resources.Sensor_ID_0_not_found_in_the_active_sensor_databases, sensorId);
          ctlChannelsContainer_Resources.Culture = null;
          CUtil.ShowMsgBox(string.Format(ctlChannelsContainer_Resources.Sensor_ID_0_not_found_in_the_active_sensor_databases, sensorId), ctlChannelsContainer_Resources.Edit_sensor, eMsgBoxButtons.OK, MessageBoxIcon.Error);
        }
        catch (Exception ex)
        {
          ctlChannelsContainer_Resources.Culture = CUtil.English;
          CUtil.WriteLog(CUtil.eTraceType.Exclamation, 0, ctlChannelsContainer_Resources.
        Unexpected_error_trying_to_edit_the_sensor_with_ID_0 + " - " + CUtil.BuildExceptionString(ex), sensorId);
          ctlChannelsContainer_Resources.Culture = null;
          var errString = string.Format(ctlChannelsContainer_Resources.Unexpected_error_trying_to_edit_the_sensor_with_ID_0, sensorId);
          CUtil.ShowMsgBox(errString + Environment.NewLine + "(" + ex.Message + ")", ctlChannelsContainer_Resources.Edit_sensor, eMsgBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      else if (signalData.IsCanInChannel)
      {
        ctlChannelsContainer_Resources.Culture = CUtil.English;
        CUtil.WriteLog(CUtil.eTraceType.Information, 0, ctlChannelsContainer_Resources.Unable_to_find_CAN_sensors_to_edit_in_this_release);
        ctlChannelsContainer_Resources.Culture = null;
        CUtil.ShowMsgBox(ctlChannelsContainer_Resources.Unable_to_find_CAN_sensors_to_edit_in_this_release, ctlChannelsContainer_Resources.Edit_sensor, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
      }
      else if (signalData.IsEtherCatReceiveChannel)
      {
        ctlChannelsContainer_Resources.Culture = CUtil.English;
        CUtil.WriteLog(CUtil.eTraceType.Information, 0, ctlChannelsContainer_Resources.Unable_to_find_EtherCAT_signals_to_edit_in_this_release);
        ctlChannelsContainer_Resources.Culture = null;
        CUtil.ShowMsgBox(ctlChannelsContainer_Resources.Unable_to_find_EtherCAT_signals_to_edit_in_this_release, ctlChannelsContainer_Resources.Edit_sensor, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
      }
      ResumeThread(); 
    }

    /// <summary>
    /// Opens the special-parameter dialog for the active signal. It passes the UUID, the
    /// property-change handler and the signal itself, so the dialog can react while values change.
    /// </summary>
    private void EditSpecialParameters()
    {
      var sheetView = m_Grid.ActiveSheet;
      if (sheetView.RowCount == 0) return;

      var signalData = (SignalData)sheetView.ActiveRow.Tag;
      if (signalData.IsOff) return;

      m_XDevices.ShowAlert(string.Empty);
      SetStatusText(ctlChannelsContainer_Resources.Edit_special_parameters);
      PauseThread();

      // Clears the grid selection before the modal dialog opens.
      sheetView.ClearSelection();
      try
      {
        using (var dlg = new frmDialogEditObject(m_XDevices, signalData.UUID, m_XDevices.HandleChannelPropertyValueChangedEvent, signalData))
        {
          dlg.HelpRequested += m_frmMain.frmMain_HelpRequested;
          dlg.HelpButton = true;
          dlg.BackColor = BackColor;
          dlg.Text = string.Format(ctlChannelsContainer_Resources.Edit_special_parameters_0, signalData.SignalPath + ": " + signalData.SignalName);
          dlg.InfoText = ctlChannelsContainer_Resources.Edit_special_parameters;
          dlg.Image = GetSensorImage(signalData);
          var obj = m_XDevices.Sensor.CloneSpecialParameterObject(signalData);
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
          m_XDevices.SetReadOnly(false);
          // Hides properties on the cloned object that should not appear in this edit dialog.
          m_XDevices.AddHiddenPropertyNamesForEdit(obj);
          dlg.Object = obj;
          dlg.ExpandAll = true;
          dlg.ShowDialog(this);
          // Changes are applied only if the dialog still holds an object after it closes;
          // SetSignalInGrid is handed over so the row at the active index can be redrawn.
          if (dlg.Object != null)
          {
            m_XDevices.Sensor.SetSpecialParameters(signalData, dlg.Object, sheetView.ActiveRowIndex, SetSignalInGrid);
          }
          // Detaches the edited object and resets expansion before the using block disposes the
          // dialog.
          dlg.Object = null;
          dlg.ExpandAll = false;
        }
      }
      finally
      {
        // Resets the shared read-only and hidden lists even if the dialog throws, so the next
        // property grid does not inherit these restrictions.
        if (m_XDevices != null)
        {
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
          m_XDevices.SetReadOnly(false);
        }
      }
      ResumeThread();
    }

    private void EditDriftCompensationParameters()
    {
      var sheetView = m_Grid.ActiveSheet;
      if (sheetView.RowCount == 0) return;

      var signalData = (SignalData)sheetView.ActiveRow.Tag;
      if (signalData.IsOff) return;

      m_XDevices.ShowAlert(string.Empty);
      SetStatusText(ctlChannelsContainer_Resources.Edit_drift_compensation_parameters);
      PauseThread();

      sheetView.ClearSelection();
      try
      {
        // Passes UUID 0 and no change handler or signal, so this dialog edits the clone without
        // live per-change handling.
        using (var dlg = new frmDialogEditObject(m_XDevices, 0, null, null))
        {
          dlg.HelpRequested += m_frmMain.frmMain_HelpRequested;
          dlg.HelpButton = true;
          dlg.BackColor = BackColor;
          dlg.Text = string.Format(ctlChannelsContainer_Resources.Edit_drift_compensation_parameters_0, signalData.SignalPath + ": " + signalData.SignalName);
          dlg.InfoText = ctlChannelsContainer_Resources.Edit_the_drift_compensation_parameters_of_the_active_sensor_type;
          dlg.Image = GetSensorImage(signalData);
          var obj = m_XDevices.Sensor.CloneDriftCompensationObject(signalData);
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
          m_XDevices.SetReadOnly(false);
          // Marks properties of the drift-compensation clone read-only rather than hiding them.
          m_XDevices.AddReadOnlyPropertyNames(obj);
          dlg.Object = obj;
          dlg.ExpandAll = true;
          dlg.ShowDialog(this);
          if (dlg.Object != null)
          {
            m_XDevices.Sensor.SetDriftCompensation(signalData, dlg.Object, sheetView.ActiveRowIndex, SetSignalInGrid);
          }
          dlg.Object = null;
          dlg.ExpandAll = false;
        }
      }
      finally
      {
        if (m_XDevices != null)
        {
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
          m_XDevices.SetReadOnly(false);
        }
      }
      ResumeThread();
    }

    private void EditTestSignal()
    {
      var sheetView = m_Grid.ActiveSheet;
      if (sheetView.RowCount == 0) return;

      var signalData = (SignalData)sheetView.ActiveRow.Tag;
      if (signalData.IsOff) return;

      m_XDevices.ShowAlert(string.Empty);
      SetStatusText(ctlChannelsContainer_Resources.Edit_test_signal);
      PauseThread();

      sheetView.ClearSelection();
      try
      {
        using (var dlg = new frmDialogEditObject(m_XDevices, 0, null, null))
        {
          dlg.BackColor = BackColor;
          // The title uses the channel path rather than the signal path, and the image is a fixed
          // resource, not the sensor image.
          dlg.Text = string.Format(ctlChannelsContainer_Resources.Edit_test_signal_0, signalData.ChannelPath + ": " + signalData.SignalName);
          dlg.InfoText = ctlChannelsContainer_Resources.Edit_test_signal;
          dlg.Image = Properties.Resources.test;
          var obj = m_XDevices.Signal.CloneTestSignalObject(signalData);
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
          m_XDevices.SetReadOnly(false);
          dlg.Object = obj;
          dlg.ExpandAll = true;
          dlg.ShowDialog(this);
          if (dlg.Object != null)
          {
            // No grid callback is passed, so this call itself redraws no grid rows after the test
            // signal is set.
            m_XDevices.Signal.SetTestSignal(signalData, dlg.Object, sheetView.ActiveRowIndex, null);
          }
          dlg.Object = null;
          dlg.ExpandAll = false;
        }
      }
      finally
      {
        if (m_XDevices != null)
        {
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
          m_XDevices.SetReadOnly(false);
        }
      }
      ResumeThread();
    }

    private void EditIrigSignal()
    {
      var sheetView = m_Grid.ActiveSheet;
      if (sheetView.RowCount == 0) return;

      var signalData = (SignalData)sheetView.ActiveRow.Tag;
      if (signalData.IsOff) return;

      m_XDevices.ShowAlert(string.Empty);
      SetStatusText(ctlChannelsContainer_Resources.Edit_IRIG_sensor);
      PauseThread();

      sheetView.ClearSelection();
      try
      {
        using (var dlg = new frmDialogEditObject(m_XDevices, 0, null, null))
        {
          dlg.BackColor = BackColor;
          dlg.Text = string.Format(ctlChannelsContainer_Resources.Edit_IRIG_sensor_0, signalData.ChannelPath + ": " + signalData.SignalName);
          dlg.InfoText = ctlChannelsContainer_Resources.Edit_IRIG_sensor;
          dlg.Image = Properties.Resources.IRIG;
          // The dialog is given irig, which is taken from the cloned irigObj, while irigObj is
          // what gets passed to SetIrigSensor.
          var irigObj = m_XDevices.Sensor.CloneIrigSensor(signalData);
          var irig = m_XDevices.Sensor.GetSensorTypeRefFromObject(irigObj);
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
          m_XDevices.SetReadOnly(false);
          m_XDevices.AddReadOnlyPropertyNames(irig);
          m_XDevices.AddHiddenPropertyNamesForEdit(irig);
          dlg.Object = irig;
          dlg.ExpandAll = true;
          dlg.ShowDialog(this);
          if (dlg.Object != null)
          {
            m_XDevices.Sensor.SetIrigSensor(signalData, irigObj, false, sheetView.ActiveRowIndex, SetSignalInGrid);
            // Button states are refreshed after the IRIG sensor is applied.
            EnableButtons();
          }
          dlg.Object = null;
          dlg.ExpandAll = false;
        }
      }
      finally
      {
        if (m_XDevices != null)
        {
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
          m_XDevices.SetReadOnly(false);
        }
      }
      ResumeThread();
    }

    private void EditZero()
    {
      var sheetView = m_Grid.ActiveSheet;
      if (sheetView.RowCount == 0) return;

      var signalData = (SignalData)sheetView.ActiveRow.Tag;
      if (signalData.IsOff) return;

      m_XDevices.ShowAlert(string.Empty);
      SetStatusText(ctlChannelsContainer_Resources.Edit_zero_offset);
      PauseThread();

      try
      {
        using (var dlg = new frmDialogEditObject(m_XDevices, 0, null, null))
        {
          dlg.HelpRequested += m_frmMain.frmMain_HelpRequested;
          dlg.HelpButton = true;
          dlg.BackColor = BackColor;
          dlg.Text = string.Format(ctlChannelsContainer_Resources.Edit_zero_offset_0, signalData.SignalPath + ": " + signalData.SignalName);
          dlg.InfoText = ctlChannelsContainer_Resources.Edit_zero_offset_info;
          dlg.Image = GetSensorImage(signalData);
          var obj = m_XDevices.Channel.CloneZero(signalData);
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
          m_XDevices.SetReadOnly(false);
          dlg.Object = obj;
          dlg.ExpandAll = true;
          dlg.ShowDialog(this);
          if (dlg.Object != null)
          {
            m_XDevices.Channel.SetZero(signalData, dlg.Object);
            // offset is the row of the channel's first signal. For example, active row 12 with
            // SignalNo 2 and 4 signals per channel redraws rows 10 to 13. This relies on a
            // channel's signals sitting in consecutive rows.
            var offset = sheetView.ActiveRowIndex - signalData.SignalNo;
            for (var i = 0; i < signalData.SignalsPerChannel; i++)
              SetSignalInGrid(offset + i, sheetView.Rows[offset + i].Tag as SignalData);
          }
          dlg.Object = null;
          dlg.ExpandAll = false;
        }
      }
      finally
      {
        if (m_XDevices != null)
        {
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
          m_XDevices.SetReadOnly(false);
        }
      }
      ResumeThread();
    }

    private void EditSignal()
    {
      // Without the EditModule right it returns silently, before any alert, status or pause
      // change.
      if (!m_AccessRights.EditModule) return;

      var sheetView = m_Grid.ActiveSheet;
      if (sheetView.RowCount == 0) return;

      var signalData = (SignalData)sheetView.ActiveRow.Tag;
      if (signalData.IsOff) return;

      m_XDevices.ShowAlert(string.Empty);
      SetStatusText(ctlChannelsContainer_Resources.Edit_signal_settings);
      PauseThread();

      //Get some information about the selected rows
      ParseSelectedRows(sheetView, signalData, out var uuid, out var isMultipleUuids, out var signalsToChangeCount, out var isAnalogIn, out var isCanBus, out var isEtherCatReceive);

      // Counts how many channel kinds occur in the selection. Analog plus CAN gives 2, so the edit
      // is refused, and status and pause are restored before returning.
      if ((isAnalogIn ? 1 : 0) + (isCanBus ? 1 : 0) + (isEtherCatReceive ? 1 : 0) > 1)
      {
        CUtil.ShowMsgBox(ctlChannelsContainer_Resources.Unable_to_edit_different_types_of_signals_in_one_step, ctlChannelsContainer_Resources.Set_signal_in_selection, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
        SetStatusText(null);
        ResumeThread();
        return;
      }

      try
      {
        // With several UUIDs selected, UUID 0 and a null signal are passed, so the dialog is not
        // bound to one signal's live changes.
        using (var dlg = new frmDialogEditObject(m_XDevices, isMultipleUuids ? 0 : uuid, m_XDevices.HandleChannelPropertyValueChangedEvent, isMultipleUuids ? null : signalData))
        {
          dlg.HelpRequested += m_frmMain.frmMain_HelpRequested;
          dlg.HelpButton = true;
          dlg.BackColor = BackColor;
          // A single selected signal gets its own path and name in the title; a multi-row
          // selection gets the set-all-selected title.
          if (signalsToChangeCount == 1)
          {
            dlg.Text = string.Format(ctlChannelsContainer_Resources.Signal_adaptation_0, signalData.SignalPath + ": " + signalData.SignalName);
          }
          else
          {
            dlg.Text = string.Format(ctlChannelsContainer_Resources.Signal_adaptation_0, ctlChannelsContainer_Resources.Set_all_selected);
          }
          dlg.InfoText = ctlChannelsContainer_Resources.Edit_signal_settings_info;
          dlg.Image = GetSensorImage(signalData);
          var obj = m_XDevices.Signal.CloneSignal(signalData);
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
          m_XDevices.SetReadOnly(false);
          m_XDevices.AddReadOnlyPropertyNames(obj);
          m_XDevices.AddHiddenSignalPropertyNamesForEdit(obj);
          // Tells the property grid which sample-rate domain this signal uses before the dialog
          // opens.
          m_XDevices.SetUsedSampleRateDomainForPropertyGrid(signalData);
          dlg.Object = obj;
          dlg.ExpandAll = true;
          dlg.ShowDialog(this);
          if (dlg.Object != null)
          {
            // The edited object is applied to every selected row, not only the active one.
            SetSignalsInSelection(sheetView, dlg.Object);
          }
          dlg.Object = null;
          dlg.ExpandAll = false;
        }
      }
      finally
      {
        if (m_XDevices != null)
        {
          m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
          m_XDevices.SetReadOnly(false);
        }
      }
      SetStatusText(null);
      ResumeThread();
    }
    /// <summary>
    /// Scans the selected rows that carry SignalData and reports the first UUID, the count, and
    /// which channel kinds occur. Each flag only turns from false to true. For example, UUIDs 5, 5,
    /// 7 give firstUuid 5, count 3 and isMultipleUuids true.
    /// </summary>
    private static void ParseSelectedRows(SheetView sheetView, SignalData signalData, out ulong firstUuid, out bool isMultipleUuids, out int signalsToChangeCount, out bool isAnalogIn, out bool isCanBus, out bool isEtherCatReceive)
    {
      firstUuid = 0;
      signalsToChangeCount = 0;
      isMultipleUuids = false;
      isAnalogIn = false;
      isCanBus = false;
      isEtherCatReceive = false;

      foreach (var row in CUtil.GetAllSelectedRows(sheetView, null))
      {
        var data = row.Tag as SignalData;
        if (data == null) continue;
        // 0 means no UUID has been taken yet, so the first row with a non-zero UUID becomes the
        // reference.
        if (firstUuid == 0) firstUuid = data.UUID;
        signalsToChangeCount++;

        // The fiber test reads the signalData parameter, the active row, not the row being
        // scanned.
        if (!isAnalogIn) isAnalogIn |= data.IsAnalogInChannel || signalData.IsFiberChannel;
        if (!isCanBus) isCanBus |= data.IsCanInChannel;
        if (!isEtherCatReceive) isEtherCatReceive |= data.IsEtherCatReceiveChannel;
        if (!isMultipleUuids) isMultipleUuids = firstUuid != data.UUID;
      }
    }

    /// <summary>
    /// Returns the small sensor image for the signal's image key. It returns null when the add-in
    /// or its image list is missing, or when the key is not in the list.
    /// </summary>
    private Image GetSensorImage(SignalData signalData)
    {
      Image image = null;
      if (m_SensorDBAddIn != null && m_SensorDBAddIn.SensorImageListSmall != null)
      {
        var imageKey = signalData.SensorImageKey;
        image = m_SensorDBAddIn.SensorImageListSmall.Images[imageKey];
      }
      // Only a found image is tagged with this marker string.
      if (image != null) image.Tag = "with_background";
      return image;
    }

    /// <summary>
    /// The alert is always cleared, but the connector type is changed only for a channel's first
    /// signal (SignalNo 0) or for a signal that is off.
    /// </summary>
    private void SetConnectorType(SignalData signalData, SignalData.eConnectorTypes connectorType)
    {
      m_XDevices.ShowAlert(string.Empty);
      if (signalData.SignalNo == 0 || signalData.IsOff)
        m_XDevices.Connector.SetConnectorType(signalData, connectorType);
    }

    /// <summary>
    /// Passing true resets zeroing instead of zeroing.
    /// </summary>
    private void ClearZeroInSelection()
    {
      SetZeroInSelection(true);
    }

    /// <summary>
    /// Zeroes, or resets the zero of, every selected signal that is not off and not CAN, and
    /// redraws each affected channel's rows. Progress is shown while it runs.
    /// </summary>
    private void SetZeroInSelection(bool isResetZeroing)
    {
      var sheetView = m_Grid.ActiveSheet;
      var warningAlreadyDisplayed = false;
      if (sheetView.RowCount == 0) return;

      m_XDevices.ShowAlert(string.Empty);
      SetWaitCursor();
      SetStatusText(ctlChannelsContainer_Resources.Zeroing);
      InitProgress();
      PauseThread();

      var rows = new List<Row>(CUtil.GetAllSelectedRows(sheetView, null));
      // Spreads 10 points less than the remaining progress over the rows. Starting at 0 with 4
      // rows, each step is 22.5, reaching 90 before the final 100. With no rows the step is not
      // finite, but the loop never runs.
      var progress = ((100.0 - GetProgress()) - 10.0) / rows.Count;
      foreach (var row in rows)
      {
        if (row.Tag is SignalData signalData && !signalData.IsOff && !signalData.IsCanInChannel)
        {
          // Check if currently zeroing is enabled
          var readingState = GetReadingState(row.Index);
          // Zeroing needs an OK reading state, except when resetting or for counter sensors.
          if (readingState == eReadingState.OK || isResetZeroing || signalData.IsCounterSensor)
          {
            m_XDevices.Channel.SetZero(signalData, isResetZeroing);
          }
          else if (rows.Count == 1)
          {
            // With a single selected row the plain warning is shown; with several rows the warning
            // that invalid signals are ignored is shown once.
            CUtil.ShowMsgBox(ctlChannelsContainer_Resources.Only_valid_signals_eg_no_overload_may_be_zeroed, ctlChannelsContainer_Resources.Zeroing, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
          }
          else if (!warningAlreadyDisplayed)
          {
            warningAlreadyDisplayed = true;
            CUtil.ShowMsgBox(ctlChannelsContainer_Resources.Only_valid_signals_eg_no_overload_may_be_zeroedbrNow_ignoring_all_invalid_ones_for_this_task, ctlChannelsContainer_Resources.Zeroing, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
          }

          // Redraws every signal of the row's channel. For example, row 7 with SignalNo 1 and 3
          // signals per channel redraws rows 6, 7 and 8, whether or not zeroing happened.
          for (var i = -signalData.SignalNo; i < signalData.SignalsPerChannel - signalData.SignalNo; i++)
            SetSignalInGrid(row.Index + i, sheetView.Rows[row.Index + i].Tag as SignalData);
        }
        // Progress advances for every row, including skipped ones, so the steps add up as
        // computed.
        IncrementProgress(progress);
      }
      SetProgress(100);

      ResumeThread();
      SetStatusText(null);
      SetDefaultCursor();
      ExitProgress();
    }
    #endregion
    #endregion
  }
}
