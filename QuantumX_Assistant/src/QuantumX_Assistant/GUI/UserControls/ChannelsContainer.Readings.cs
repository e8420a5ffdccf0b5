/*
 * Shows live readings and handles device and sensor-database events for the channel grid. Each
 * singleshot result from the measuring thread is turned into a status icon, a text and a colour
 * for each visible row of the Reading column. Sensor edits can be written back to the sensor
 * database add-in. The rest sets up ribbon items from saved settings and command-line flags, sets
 * grid options, and subscribes the grid's event handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using SELDAVIK.QuantumX_Assistant.GUI.CommandManager;
using DevComponents.DotNetBar;
using System.Globalization;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread.Tips;
using SELDAVIK.Modules;
using SELDAVIK.AddinLibrary.QXA;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Server;
using System.Runtime.Remoting;
using SELDAVIK.AddinLibrary.SDB;
using System.Media;
using eReadingState = SELDAVIK.QuantumX_Assistant.GUI.frmMain.eReadingState;
using XDevicesHelpers = SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using Resources = SELDAVIK.QuantumX_Assistant.GUI.UserControls; // the namespace of the ctl*_Resources classes

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
  public partial class ChannelsContainer : UserControl
  {
    /// <summary>
    /// Status icons keyed by the names of eReadingState values; readings look up an image with
    /// iState.ToString(), so each state that can occur needs an image under that exact key.
    /// </summary>
    ImageList m_ImglRowStatus;

    /// <summary>
    /// Turns one singleshot result into per-row reading cells: a null Values array marks every
    /// valid signal as an error; otherwise each row picks its value with its signal's ValueIndex
    /// and gets a state, text and colour.
    /// </summary>
    public void m_MeasuringThread_GetSingleshotValues (object sender, CMeasuringThreadWorker.GetSingleshotValuesEventArgs e)
    {
      var activeSheet = m_Grid.ActiveSheet;
      // An empty sheet leaves nothing to update, so the cell invalidation at the end is skipped
      // too.
      if (activeSheet.RowCount == 0)
        return;

      string sErrMsg = String.Empty;
      eReadingState iState = eReadingState.Empty;

      if (e.Values == null)
      {
        CUtil.WriteLog (CUtil.eTraceType.DETAILS, 0, "GetSingleshotValues() - no values.");

        // Without values, every row is written whether or not it is in view; rows without a
        // SignalData tag count as valid and so show the error state.
        for (int i = 0; i < Math.Min (activeSheet.RowCount, m_ReadingDatas.GetLength (0)); i++)
        {
          if ((activeSheet.Rows[i].Tag as SignalData)?.IsValidSignal ?? true)
          {
            iState = eReadingState.NOK;
            sErrMsg = m_ErrorText;
          }
          else
          {
            iState = eReadingState.Empty;
            sErrMsg = String.Empty;
          }
          (m_ReadingDatas[i, 0] as ImageText).SetProperties (m_ImglRowStatus.Images [iState.ToString ()], sErrMsg, Color.Red);
        }
      }
      else
      {
        // The row count is capped by the reading cells so that m_ReadingDatas[i, 0] stays in
        // range; extra rows are only logged.
        var rowCount = Math.Min (activeSheet.RowCount, m_ReadingDatas.Length);

        // These counters and example paths gather repeated per-row problems into one log line each
        // after the loop, not one line per row.
        int nbIncorrectIndex = 0;
        int nbNotEnoughValues = 0;
        string exampleIncorrectIndex = string.Empty;
        string exampleNotEnoughValues = string.Empty;

        if (activeSheet.RowCount > m_ReadingDatas.Length)
        {
          CUtil.WriteLog (CUtil.eTraceType.ERROR, 0, "Main - There are more rows than data fields ({0} > {1})", activeSheet.RowCount, m_ReadingDatas.Length);
        }

        for (int i = 0; i < rowCount; i++)
        {
          var sigData = activeSheet.Rows [i].Tag as SignalData;
          // row visibility has besser security than column visibility.
          // if the scrollbar is a litte bit down the column is not visible but row is visible.

          bool rowColIsVisible = activeSheet.Rows [i].Visible && m_Grid.IsCellInView(0/*firstvisible col*/, 0/*first Row*/, i/*row*/, (int)eMainGridCol.Reading);
          // -1 stands for "no index", both for rows without SignalData and for signals that report
          // -1.
          var valueIndex = sigData?.ValueIndex ?? -1;
          var isOverflow = false;

          if ((sigData != null && sigData.IsValidSignal))
          {
            // if monitor is visible
            if (rowColIsVisible)
            {
              // there are devices where channels are not counted (MX471, MX460)
              if (e.Values.Length > 0 && valueIndex < e.Values.Length)
              {
                if (sigData == null || !sigData.IsSensorConnected)
                {

                  iState = eReadingState.Empty;
                  sErrMsg = m_NoSensorText;
                }
                else if (valueIndex == -1)
                {
                  ++nbIncorrectIndex;
                  if (nbIncorrectIndex == 1)
                  {
                    // keep the first signal path; by the way they should be all the same
                    exampleIncorrectIndex = sigData.SignalPath;
                  }
                  iState = eReadingState.NOK;
                  sErrMsg = m_ErrorText;
                 }

                else
                {
                  // Status and value share the same index, so e.Status must be at least as long as
                  // e.Values for this lookup to stay in range.
                  XDevices.eDAQValueState DAQState = (XDevices.eDAQValueState) e.Status [valueIndex];
                  double dValue = e.Values [valueIndex];

                  // Test signals show the Test state whatever the device reports.
                  if (sigData.IsTestSignal)
                    iState = eReadingState.Test;
                  else
                  {
                    if (DAQState == XDevices.eDAQValueState.NOK)
                      iState = eReadingState.NOK;
                    else
                    {
                      bool hasSpecCtrlOn = sigData.IsChargeAmpResetControlEnabled || sigData.IsExtCalControlEnabled || sigData.IsShuntCalControlEnabled;
                      bool hasOverflow = sigData.IsMeasValOverflow;
                      bool hasInvalid = sigData.IsMeasValInvalid;

                      // Overflow means a device overflow state, the notification flags both set,
                      // or a value whose magnitude reaches m_OverflowValue; the bounds include
                      // equality, so a value exactly equal to -m_OverflowValue counts.
                      isOverflow = (sigData.IsWithNotifications && hasOverflow && hasInvalid) || DAQState == XDevices.eDAQValueState.PosOVR || DAQState == XDevices.eDAQValueState.NegOVR
                        || dValue <= -m_OverflowValue || dValue >= m_OverflowValue;
                      // Active charge-amp reset, external or shunt calibration control turns the
                      // normal states into their calibration variants.
                      if (hasOverflow || isOverflow)
                        iState = hasSpecCtrlOn ? eReadingState.CalSigOVR : eReadingState.OVR;
                      else
                        iState = hasSpecCtrlOn ? eReadingState.CalSigOK : eReadingState.OK;
                    }
                  }

                  // A null text means "not yet formatted"; later steps fill it in or fall back to
                  // the error text.
                  sErrMsg = null;
                  if (iState == eReadingState.NOK)
                  {
                    // A NOK reading with a real number keeps a null text here and ends up showing
                    // m_ErrorText anyway; only NaN is checked.
                    if (double.IsNaN (dValue))
                      sErrMsg = m_ErrorText;
                  }
                  else if (isOverflow && iState == eReadingState.OVR || iState == eReadingState.CalSigOVR)
                    sErrMsg = m_OversteerText;
                  else if (m_XDevices != null)
                  {
                    // Uses the device's display format for this index when one exists.
                    if (valueIndex < m_XDevices.DisplayFormats.Count && m_XDevices.DisplayFormats [valueIndex] != null)
                      sErrMsg = dValue.ToString (m_XDevices.DisplayFormats [valueIndex]);

                    // A missing or too long result falls back to invariant formatting; a
                    // 16-character formatted value is replaced, a 15-character one is kept.
                    if (sErrMsg == null || sErrMsg.Length > 15)
                      sErrMsg = dValue.ToString (CultureInfo.InvariantCulture);
                  }

                  if (sErrMsg == null)
                    sErrMsg = m_ErrorText;

                  // The unit is appended to every text from this branch, so an error text reads as
                  // the error plus the unit.
                  sErrMsg = sErrMsg + " " + sigData.OutputUnit;
                }
              }
              else
              {
                ++nbNotEnoughValues;
                if (nbNotEnoughValues == 1)
                {
                  // keep the first signal path; by the way they should be all the same
                  exampleNotEnoughValues = sigData.SignalPath;
                }
                iState = eReadingState.NOK;
                sErrMsg = m_ErrorText;
              }
            }
          }
          else if (sigData == null)
          {
            iState = eReadingState.NOK;
            sErrMsg = m_ErrorText;
          }
          else
          {
            iState = eReadingState.Empty;
            sErrMsg = String.Empty;
          }

          // The state is written only for rows in view; for hidden rows iState and sErrMsg may
          // still hold a previous row's values, but they are never used.
          if (rowColIsVisible)
          {
            var it = m_ReadingDatas [i, 0] as ImageText;
            // Charge-Amp is getting overflow if hold-reset-state is release. Show only warning-state (Orange text)
            Color run = Color.Empty;
            // OK and CalSigOK and any state not listed keep Color.Empty.
            switch (iState)
            {
              case eReadingState.Empty:
                run = Color.Gray;
                break;
              case eReadingState.NOK:
                run = Color.Red;
                break;
              case eReadingState.OVR:
              case eReadingState.CalSigOVR:
                run = Color.Orange;
                break;
              case eReadingState.Test:
                run = Color.Yellow;
                break;
            }
            it.SetProperties (m_ImglRowStatus.Images [iState.ToString ()], sErrMsg, run);
          }
        }

        // Logged once per result, with the first signal path as an example.
        if (nbIncorrectIndex > 0)
        {
          CUtil.WriteLog(CUtil.eTraceType.DETAILS, 0, "GetSingleshotValues() - there were {0} invalid value index errors ({1}).", nbIncorrectIndex, exampleIncorrectIndex);
        }
        if (nbNotEnoughValues > 0)
        {
          CUtil.WriteLog(CUtil.eTraceType.DETAILS, 0, "GetSingleshotValues() - there were {0} not enough values errors ({1}).", nbNotEnoughValues, exampleNotEnoughValues);
        }
      }
      // Forces the visible Reading cells to repaint after their ImageText objects have changed.
      CUtil.InvalidateVisibleCellsOfColumn (m_Grid, (int) eMainGridCol.Reading);
    }

    void m_XDevices_ConnectionStateChanged (object sender, XDevices.ConnectionStateChangedEventArgs e)
    {
      // Both ribbon panels follow the device connection: they are enabled only while Connected and
      // disabled for every other state.
      bool bEnable = e.ConnectionState == XDevices.eConnectionState.Connected;

      // Either tab item may be null; the one that is missing is skipped.
      if (m_RibbonTabItem != null)
        m_RibbonTabItem.Panel.Enabled = bEnable;

      if (m_SignalsRibbonTabItem != null)
        m_SignalsRibbonTabItem.Panel.Enabled = bEnable;
    }

    /// <summary>
    /// Refreshes every grid row of each analog input on the changed device channel; a channel with
    /// no matching signals leaves the grid unchanged.
    /// </summary>
    void m_XDevices_ChannelDataChanged (object sender, XDevices.ChannelDataChangedEventArgs e)
    {
      var datas = m_XDevices.ActiveSignalDatas.FindAllAnalogIns (e.Uuid, e.ConnectorNo, e.ChannelNo);
      if (datas.Count == 0)
        return;

      var activeSheet = m_Grid.ActiveSheet;
      foreach (var data in datas)
        XDevicesHelpers.SignalHelper.RefreshGridDisplay (activeSheet, SetSignalInGrid, data);
    }

    /// <summary>
    /// Writes the sensor being edited in an edit dialog back to the sensor database, either in full
    /// or only its scaling.
    /// </summary>
    void UpdateSensor_Click (object sender, EventArgs e)
    {
      // The clicked button sits on an edit dialog whose Tag holds the sensor object being edited.
      var frmEdit = ((ButtonX) sender).FindForm () as frmDialogEditObject;
      Object objEdit = frmEdit?.Tag;
      var id = m_XDevices.Sensor.GetSensorId (objEdit);
      Object objDB = null;

      try
      {
        // The sensor must already be in the database; a lookup failure leaves objDB null and ends
        // the method below.
        objDB = m_SensorDBAddIn.GetSensor (id);
      }
      catch (KeyNotFoundException)
      {
        // The resource culture is set to English only for the log entry and reset before the
        // message box, so the log stays English while the user sees the UI language.
        Resources.ctlChannelsContainer_Resources.Culture = CUtil.English;
        CUtil.WriteLog (CUtil.eTraceType.ERROR, 0, Resources.ctlChannelsContainer_Resources.Writable_sensor_with_ID_0_not_found_in_the_active_sensor_databases, id);
        Resources.ctlChannelsContainer_Resources.Culture = null;
        CUtil.ShowMsgBox (string.Format (Resources.ctlChannelsContainer_Resources.Writable_sensor_with_ID_0_not_found_in_the_active_sensor_databases, id), Resources.ctlChannelsContainer_Resources.Update, MessageBoxIcon.Error);
      }
      catch (Exception ex)
      {
        Resources.ctlChannelsContainer_Resources.Culture = CUtil.English;
        CUtil.WriteLog (CUtil.eTraceType.ERROR, 0, Resources.ctlChannelsContainer_Resources.Unexpected_error_trying_to_edit_the_sensor_with_ID_0 + " - " + CUtil.BuildExceptionString (ex), id);
        Resources.ctlChannelsContainer_Resources.Culture = null;
        var msg = string.Format (Resources.ctlChannelsContainer_Resources.Unexpected_error_trying_to_edit_the_sensor_with_ID_0, id);
        CUtil.ShowMsgBox (msg + Environment.NewLine + "(" + ex.Message + ")", Resources.ctlChannelsContainer_Resources.Update, MessageBoxIcon.Error);
      }

      if (objDB == null)
        return;

      // Yes updates the whole sensor, No only the adaptation (scaling), Cancel aborts.
      var dlgRes = CUtil.ShowMsgBox(Resources.ctlChannelsContainer_Resources.Do_you_want_to_update_the_whole_sensor_settingsbrOtherwise_only_the_adaptation_will_be_updated, Resources.ctlChannelsContainer_Resources.Update + " »" + m_XDevices.Sensor.GetSensorName(objDB) + "«", eMsgBoxButtons.YesNoCancel, MessageBoxIcon.Question);
      if (dlgRes == DialogResult.Cancel)
      {
        System.Media.SystemSounds.Hand.Play();
        return;
      }

      bool onlyAdaptation = dlgRes != DialogResult.Yes;

      Resources.ctlChannelsContainer_Resources.Culture = CUtil.English;
      CUtil.WriteLog(CUtil.eTraceType.INFSTOR, 0, onlyAdaptation ? Resources.ctlChannelsContainer_Resources.Update_adaptation_in_sensor_DB : Resources.ctlChannelsContainer_Resources.Update_sensor_in_sensor_DB);
      Resources.ctlChannelsContainer_Resources.Culture = null;

      try
      {
        if (onlyAdaptation)
          objEdit = m_XDevices.Sensor.CloneSensorAndReplaceScaling(objDB, m_XDevices.Sensor.GetScalingObject(objEdit));

        m_SensorDBAddIn.SetSensor (objEdit);
        CUtil.ShowMsgBox (onlyAdaptation ? Resources.ctlChannelsContainer_Resources.Adaptation_successfully_updated : Resources.ctlChannelsContainer_Resources.Sensor_successfully_updated,
          Resources.ctlChannelsContainer_Resources.Update, MessageBoxIcon.Information);
      }
      catch (Exception ex)
      {
        Resources.ctlChannelsContainer_Resources.Culture = CUtil.English;
        CUtil.WriteLog (CUtil.eTraceType.ERROR, 0, Resources.ctlChannelsContainer_Resources.Unexpected_error_trying_to_edit_the_sensor_with_ID_0 + " - " + CUtil.BuildExceptionString (ex), id);
        Resources.ctlChannelsContainer_Resources.Culture = null;
        var msg = string.Format (Resources.ctlChannelsContainer_Resources.Unexpected_error_trying_to_edit_the_sensor_with_ID_0, id);
        CUtil.ShowMsgBox (msg + Environment.NewLine + "(" + ex.Message + ")", Resources.ctlChannelsContainer_Resources.Update, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Writes a sensor shown in an info dialog (its Object) or an edit dialog (its Tag) to the
    /// sensor database, asking first if its ID is already there.
    /// </summary>
    void WriteSensorToDB_Click (object sender, EventArgs e)
    {
      var frm = ((Control) sender).FindForm ();
      var frmInfo = frm as frmDialogObjectInfo;
      var frmEdit = frm as frmDialogEditObject;
      Object obj = frmInfo?.Object ?? frmEdit?.Tag;
      var id = m_XDevices.Sensor.GetSensorId (obj);

      Resources.ctlChannelsContainer_Resources.Culture = CUtil.English;
      CUtil.WriteLog (CUtil.eTraceType.INFSTOR, 0, Resources.ctlChannelsContainer_Resources.Write_to_Sensor_Database);
      Resources.ctlChannelsContainer_Resources.Culture = null;
      try
      {
        // Checks for an existing entry so an overwrite needs confirmation; No or Cancel ends
        // without writing.
        var tmp = m_SensorDBAddIn.GetSensor (id);
        if (tmp != null)
        {
          Resources.ctlChannelsContainer_Resources.Culture = CUtil.English;
          CUtil.WriteLog (CUtil.eTraceType.DETAILS, 0, Resources.ctlChannelsContainer_Resources.The_sensor_with_ID_0_already_exists_in_the_sensor_database, id);
          Resources.ctlChannelsContainer_Resources.Culture = null;
          if (CUtil.ShowMsgBox(string.Format(Resources.ctlChannelsContainer_Resources.The_sensor_with_ID_0_already_exists_in_the_sensor_database, id), Resources.ctlChannelsContainer_Resources.Write_to_Sensor_Database, eMsgBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
            return;
        }
      }
      catch (KeyNotFoundException)
      { }
      catch (Exception ex)
      {
        Resources.ctlChannelsContainer_Resources.Culture = CUtil.English;
        CUtil.WriteLog (CUtil.eTraceType.ERROR, 0, Resources.ctlChannelsContainer_Resources.Unexpected_error_trying_to_get_the_sensor_with_ID_0 + " - " + CUtil.BuildExceptionString (ex), id);
        Resources.ctlChannelsContainer_Resources.Culture = null;
        var msg = string.Format (Resources.ctlChannelsContainer_Resources.Unexpected_error_trying_to_get_the_sensor_with_ID_0, id);
        CUtil.ShowMsgBox (msg + Environment.NewLine + "(" + ex.Message + ")", Resources.ctlChannelsContainer_Resources.Update, MessageBoxIcon.Error);
      }

      try
      {
        m_SensorDBAddIn.SetSensor (obj);

        CUtil.ShowMsgBox (Resources.ctlChannelsContainer_Resources.Sensor_successfully_written_to_database, Resources.ctlChannelsContainer_Resources.Write_to_Sensor_Database, MessageBoxIcon.Information);
      }
      catch (KeyNotFoundException)
      {
        Resources.ctlChannelsContainer_Resources.Culture = CUtil.English;
        CUtil.WriteLog (CUtil.eTraceType.ERROR, 0, Resources.ctlChannelsContainer_Resources.Unable_to_write_the_sensor_into_the_active_sensor_database);
        Resources.ctlChannelsContainer_Resources.Culture = null;
        CUtil.ShowMsgBox (Resources.ctlChannelsContainer_Resources.Unable_to_write_the_sensor_into_the_active_sensor_database, Resources.ctlChannelsContainer_Resources.Update, MessageBoxIcon.Error);
      }
      catch (Exception ex)
      {
        Resources.ctlChannelsContainer_Resources.Culture = CUtil.English;
        CUtil.WriteLog (CUtil.eTraceType.ERROR, 0, Resources.ctlChannelsContainer_Resources.Unexpected_error_trying_to_edit_the_sensor_with_ID_0 + " - " + CUtil.BuildExceptionString (ex), id);
        Resources.ctlChannelsContainer_Resources.Culture = null;
        var msg = string.Format (Resources.ctlChannelsContainer_Resources.Unexpected_error_trying_to_edit_the_sensor_with_ID_0, id);
        CUtil.ShowMsgBox (msg + Environment.NewLine + "(" + ex.Message + ")", Resources.ctlChannelsContainer_Resources.Update, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Copies the CAN bus load chart options into the application settings, assigning each one only
    /// when it differs from the stored value.
    /// </summary>
    void CanBusLoadHelper_SettingChanged (object sender, XDevicesHelpers.CanBusLoadHelper.SettingChangedEventArgs e)
    {
      if (Properties.Settings.Default.CanBusLoadMonitoringLineChart != e.Settings.IsLineChart)
        Properties.Settings.Default.CanBusLoadMonitoringLineChart = e.Settings.IsLineChart;

      if (Properties.Settings.Default.CanBusLoadShowFiftyPercentLine != e.Settings.IsFiftyPercentLineVisible)
        Properties.Settings.Default.CanBusLoadShowFiftyPercentLine = e.Settings.IsFiftyPercentLineVisible;

      if (Properties.Settings.Default.CanBusLoadMonitoringSpeed != e.Settings.PollingInterval)
        Properties.Settings.Default.CanBusLoadMonitoringSpeed = e.Settings.PollingInterval;
    }

    /// <summary>
    /// Sets the initial ribbon state: output and MX460 items start disabled, some items are shown
    /// only for certain command-line flags, and check states come from saved settings.
    /// </summary>
    void Init ()
    {
      biOutputEnable.Enabled = false;
      tbiOutputDivisor.Enabled = false;
      biMX460.Enabled = false;

      bool showMX460 = CUtil.CommandLineArgs.IXVIVAN;
      biMX460.Visible = showMX460;
      biAutoAdjustAutoCal.Visible = false;
      biConnectorTypeOff.Visible = CUtil.CommandLineArgs.AllowOff;
      bixConnectorTypeOff.Visible = biConnectorTypeOff.Visible;
      biFiberSettings.Visible = false;

      tbiFiberThreshold.KeyPress += CUtil.HandleKeyPressDoubleValue;
      tbiFiberBandwidth.KeyPress += CUtil.HandleKeyPressDoubleValue;

      // Hidden columns are stored as names of eMainGridCol values separated by ';'; only
      // SensorName is read back here.
      if (!string.IsNullOrEmpty (Properties.Settings.Default.frmMainGridHiddenColumns))
      {
        var hiddenCols = new List<string> (Properties.Settings.Default.frmMainGridHiddenColumns.Split (';'));
        // The flag is true only while this code sets the checkbox, so code that reads it can tell
        // this change apart from a user click.
        m_IsHideColFromCode = true;
        if (hiddenCols.Contains (eMainGridCol.SensorName.ToString ()))
          bixHideSensorName.Checked = true;
        m_IsHideColFromCode = false;
      }

      m_ShowTurnedOffConnectors = !Properties.Settings.Default.HideDeactivatedChannels;
      m_IsSecondarySignalVisible = !Properties.Settings.Default.HideSecondarySignals;
      // Copying the name to the second signal is on only while secondary signals are shown,
      // whatever the saved setting is.
      m_CloneNameToSignal2 = m_IsSecondarySignalVisible && Properties.Settings.Default.CloneNameToSignal2;
      biUseSensNameAsChanName.Checked = Properties.Settings.Default.UseSensNameAsChanName;
      biUseCanSigNameAsChanName.Checked = Properties.Settings.Default.UseCanSigNameAsChanName;
      biActivateTedsAfterWritingFromDB.Checked = Properties.Settings.Default.ActivateTedsAfterWritingFromDB;
      biHideTurnedOffConnectors.Checked = Properties.Settings.Default.HideDeactivatedChannels;
      biHideSecondarySignals.Checked = Properties.Settings.Default.HideSecondarySignals;
      biCloneNameToSignal2.Checked = m_IsSecondarySignalVisible && Properties.Settings.Default.CloneNameToSignal2;
      biChangeOutputUnitToPhysUnit.Checked = Properties.Settings.Default.ChangeOutputUnitToPhysUnit;
    }

    /// <summary>
    /// Sets grid options: focus rendering is turned off for grids not placed directly on this
    /// control, and Return clears the cell instead of its default action.
    /// </summary>
    void SetGridProperties (FpSpread grid)
    {
      if (grid == null)
        return;

      if (grid.Parent != this)
        grid.FocusRenderer = null;

      grid.GetInputMap (InputMapMode.WhenFocused).Put (new Keystroke (Keys.Return, Keys.None), SpreadActions.ClearCell);

      // Bold variant of the grid font, kept for later use.
      m_GridFontBold = new Font (grid.Font, FontStyle.Bold);

      SuperTooltipInfo tool = new SuperTooltipInfo();
      // Attaches an empty tooltip to the grid and starts with tooltips disabled.
      superTooltip2.SetSuperTooltip (grid, tool);
      superTooltip2.Enabled = false;
    }

    /// <summary>
    /// Subscribes this control's handlers to one grid; each call adds another subscription, so it
    /// should run once per grid.
    /// </summary>
    void SetGridEvents (FpSpread grid)
    {
      if (grid == null)
        return;

      grid.Resize += m_Grid_Resize;
      grid.ColumnWidthChanged += m_Grid_ColumnWidthChanged;
      grid.CellDoubleClick += m_Grid_CellDoubleClick;
      grid.CellClick += m_Grid_CellClick;
      grid.ComboDropDown += m_Grid_ComboDropDown;
      grid.ComboCloseUp += m_Grid_ComboCloseUp;
      grid.TextTipFetch += m_Grid_TextTipFetch;
      // Cell notes keep their text but show no indicator mark.
      grid.CellNoteIndicatorVisible = false;

      grid.EditModeOn += m_Grid_EditModeOn;
      grid.EditModeOff += m_Grid_EditModeOff;
      grid.Change += m_Grid_Change;
      grid.KeyPress += m_Grid_KeyPress;
      grid.KeyDown += m_Grid_KeyDown;
      grid.KeyUp += m_Grid_KeyUp;
      grid.MouseLeave += m_Grid_MouseLeave;
      grid.DragEnter += m_Grid_DragEnter;
      grid.DragOver += m_Grid_DragOver;
      grid.DragLeave += m_Grid_DragLeave;
      grid.DragDrop += m_Grid_DragDrop;

      // Needed so the grid raises the drag events subscribed above.
      grid.AllowDrop = true;
    }
  }
}
