#region File header
//==============================================================================================
//   Container for all controls belonging to the graphical display of curves
//==============================================================================================
// File:       GraphContainer.cs
// Purpose:    Graphical Display control for the QuantumX Assistant
#endregion

#region Using Directives

using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using SELDAVIK.DaqUtils;
using SELDAVIK.QuantumX_Assistant.AddInLibrary;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.Constants;
using SELDAVIK.QuantumX_Assistant.GUI.SharedForms;
using Resources = SELDAVIK.QuantumX_Assistant.GUI.UserControls; // the namespace of the ctl*_Resources classes

#endregion

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class GraphContainer : UserControl
    {
        #region Ribbon Graph Measurement Event Handling

        /// <summary>
        /// Starts a measurement. It first runs the value-count, trigger and YX-mode checks, and any
        /// failed check returns before subscriptions change or the ribbon is locked. It then fixes
        /// the trigger and X channel indices, disables the ribbon while remembering each item's
        /// enabled state, resets the curves and resumes the acquisition thread. The stop handler
        /// undoes the subscription and UI changes made here.
        /// </summary>
        private void biGraphMeasurementStart_Click(object sender, EventArgs e)
        {
            // Clicks are ignored unless the ribbon tab item this container belongs to is checked.
            // The cast requires m_RibbonTabItem to be a ButtonItem.
            if (!((ButtonItem)m_RibbonTabItem).Checked)
            {
                return;
            }

            // A click arriving while any parent of the sender is disabled is dropped.
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            CUtil.WriteLog(CUtil.eTraceType.Debug_Print, 0, "biGraphMeasurementStart_Click");

            #region Check Size of displayed Values

            // A firmware mix that may break synchronization only raises an alert; the start still
            // continues.
            if (m_XDevices.IsSyncProblemPresent())
            {
                string sMessage = Resources.ctlGraphContainer_Resources.The_modules_loaded_contain_a_mix_of_firmware_versions_that_might_break_the_synchronization;
                m_XDevices.ShowAlert(sMessage);
            }

            // The overflow threshold is reloaded from the settings on every start, so a settings
            // change takes effect at the next measurement.
            m_OverflowValue = SELDAVIK.QuantumX_Assistant.Properties.Settings.Default.MinOverflowValue;

            // Adds up the sample rates of all displayed curves. The sum times the time window
            // estimates how many values the graph would have to hold.
            double dblSampleRateS = 0;
            foreach (string sCurveKey in m_CurveKeys)
            {
                dblSampleRateS += m_CurveConfigs[sCurveKey].SignalData.SampleRate;
            }

            // For example, four curves at 100000 each give 400000; with a time window of 10 that
            // is 4000000, above the 2000000 limit. The message then shows 4000, the product
            // divided by 1000.
            if ((dblSampleRateS * m_Trigger.TimeWindow) > 2000000.0)
            {
                string strMsg = String.Format(Resources.ctlGraphContainer_Resources.The_selected_signals_and_time_window_result_in_too_many_values_to_be_displayed, (dblSampleRateS * m_Trigger.TimeWindow) / 1000.0);
                CUtil.ShowMsgBox(strMsg, Resources.ctlGraphContainer_Resources.Start_measurement, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            #endregion

            #region Check Trigger Setup

            // The trigger key is set but matches neither a displayed curve nor the X channel, so
            // the trigger channel has been removed from the display.
            if (!string.IsNullOrEmpty(m_Trigger.TriggerKey) &&
                  !m_ICurves.ContainsKey(m_Trigger.TriggerKey) &&
                    (m_Trigger.TriggerKey != m_Trigger.XChannelKey))
            {
                // An active trigger on a missing channel aborts the start. With trigger type None,
                // only the trigger bar is disabled; the stop handler re-enables it.
                if (m_Trigger.Type != SELDAVIK.DaqUtils.Trigger.TriggerType.None)
                {
                    // The Trigger Channel has been removed. Warn the User
                    CUtil.ShowMsgBox(Resources.ctlGraphContainer_Resources.Triggering_is_active_but_no_curve_is_selected, Resources.ctlGraphContainer_Resources.Start_measurement, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    barGraphTrigger.Enabled = false;
                }
            }

            #endregion

            // The channel count starts as the current subscription count and is raised by one
            // below if the X channel must be subscribed only for this run.
            m_Trigger.NumChannels = m_XDevices.NumberOfSignals;

            #region Check XChannel (for YX Mode)

            // A non-empty X channel key means YX mode. In that mode every subscribed signal must
            // be of the same kind as the X channel.
            if (!string.IsNullOrEmpty(m_Trigger.XChannelKey))       // YX Mode Active ?
            {

                // A CAN input X channel requires every subscription to be a CAN input as well.
                if (m_XChannelSignalData.IsCanInChannel)    // XChannel is of type CAN IN ?
                {
                    foreach (SignalData sdItem in m_XDevices.Subscriptions)
                    {
                        if (!sdItem.IsCanInChannel)
                        {
                            CUtil.ShowMsgBox(Resources.ctlGraphContainer_Resources.The_selected_curves_must_be_of_the_same_kind_in_yx_mode, Resources.ctlGraphContainer_Resources.Start_measurement, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                else if (m_XChannelSignalData.IsAnalogInChannel || m_XChannelSignalData.IsFiberChannelActive || m_XChannelSignalData.IsAdditionalFunction) // XChannel is of type AnalogIn or Optic ?
                {
                    // An analog, fiber or additional-function X channel allows only subscriptions
                    // from that same group.
                    foreach (SignalData sdItem in m_XDevices.Subscriptions)
                    {
                        if (!(sdItem.IsAnalogInChannel || sdItem.IsFiberChannel || sdItem.IsAdditionalFunction))
                        {
                            CUtil.ShowMsgBox(Resources.ctlGraphContainer_Resources.The_selected_curves_must_be_of_the_same_kind_in_yx_mode, Resources.ctlGraphContainer_Resources.Start_measurement, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    // All subscriptions must also match the X channel's output rate exactly,
                    // compared as doubles with no tolerance.
                    double dblSampleRate = m_XChannelSignalData.OutputRate;
                    foreach (SignalData sdItem in m_XDevices.Subscriptions)
                    {
                        if (dblSampleRate != sdItem.OutputRate)
                        {
                            CUtil.ShowMsgBox(Resources.ctlGraphContainer_Resources.The_selected_curves_must_not_havebrdifferent_sample_rates_in_yx_mode, Resources.ctlGraphContainer_Resources.Start_measurement, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                // An X channel that is not itself displayed is appended as an extra subscription,
                // so its index is the last position. The stop handler removes it again.
                if (!m_CurveKeys.Contains(m_Trigger.XChannelKey)) // XChannel is not selected for graphical display
                {
                    m_Trigger.NumChannels++;
                    m_XDevices.AddToSubscriptions(m_XChannelSignalData);
                    m_Trigger.XChannelIndex = m_XDevices.Subscriptions.Count - 1;
                }
                else
                {
                    // A displayed X channel takes its index from its position in m_CurveKeys.
                    m_Trigger.XChannelIndex = m_CurveKeys.IndexOf(m_Trigger.XChannelKey);
                }
            }
            else
            {
                // -1 marks that no X channel is in use, i.e. a normal Y over time display.
                m_Trigger.XChannelIndex = -1;
            }

            #endregion

            // The trigger index falls back to 0 (the first curve) when no trigger key is set or
            // the key matches neither a curve nor the X channel.
            m_Trigger.TriggerIndex = 0;
            if (!string.IsNullOrEmpty(m_Trigger.TriggerKey))
            {
                if (m_CurveKeys.Contains(m_Trigger.TriggerKey))
                {
                    m_Trigger.TriggerIndex = m_CurveKeys.IndexOf(m_Trigger.TriggerKey);
                }
                else if (m_Trigger.TriggerKey == m_Trigger.XChannelKey)
                {
                    m_Trigger.TriggerIndex = m_Trigger.XChannelIndex;
                }
            }

            // Zoom and scroll are locked during the measurement. An active zoom is undone first,
            // so the run starts on the unzoomed axes.
            DisableZoomScroll();
            if (m_IsZoomed)
            {
                biUndoZoom.RaiseClick();
            }

            // The start button stays disabled until the stop handler re-enables it.
            biGraphMeasurementStart.Enabled = false;

            // The dictionary is cleared before it is filled because Add throws on a duplicate key.
            // For the same reason, item names must be unique across both the ribbon items and the
            // quick toolbar items.
            m_OldControlStates.Clear();
            foreach (BaseItem bi in m_RibbonControl.Items)
            {
                // This container's own tab item stays enabled so the graph ribbon remains
                // reachable during the measurement.
                if (!bi.Equals(m_RibbonTabItem))
                {
                    m_OldControlStates.Add(bi.Name, bi.Enabled);
                    bi.Enabled = false;
                }
            }
            foreach (BaseItem bi in m_RibbonControl.QuickToolbarItems)
            {
                // Quick toolbar items without a name are skipped, because the name is the key
                // under which their state is restored.
                if (!String.IsNullOrEmpty(bi.Name))
                {
                    m_OldControlStates.Add(bi.Name, bi.Enabled);
                    bi.Enabled = false;
                }
            }
            // The grid and the left split panel are hidden or locked for the run; the stop handler
            // reverses each of these settings.
            m_Grid.Enabled = false;

            splitContainer1.Panel1Collapsed = true;
            splitContainer1.IsSplitterFixed = true;
            cboiRefreshRate.Enabled = false;
            cbiSynchronous.Enabled = false;
            biGraphMeasurementStop.Enabled = true;

            // Measurement cursors are switched off at every start.
            cbiCursorsActive.Checked = false;

            // Search for the earliest timestamp to zero out

            m_FirstTimeStamp = double.MaxValue;
            // Per-run timestamp state is reset. m_FirstTimeStamp starts at double.MaxValue so that
            // the first real timestamp is always smaller and replaces it.
            m_ZeroTime.Clear();
            m_LastBlockTimestamp.Clear();

            // After the reset, three placeholder curves (indices 1 to 3) are seeded with the dummy
            // values. Their keys, built from cDummyNameFormat, must exist in m_ICurves or the
            // lookup throws.
            m_IGraph.ResetCurves();
            for (int i = 1; i <= 3; i++)       // Curve Initialization
            {
                m_ICurves[string.Format(cDummyNameFormat, i)].AppendValues(cDummyXValues, cDummyYValues, 0);
            }

            // The X unit is seconds for time plots; in YX mode it becomes the X channel's output
            // unit.
            string strXUnit = "s"; // Time in seconds

            if (!string.IsNullOrEmpty(m_Trigger.XChannelKey))
            {
                strXUnit = m_XChannelSignalData.OutputUnit;
            }


            // Each curve's dt is derived from its output rate, whatever the X axis shows. For
            // example, a rate of 500 gives 1000 / 500 = 2.
            foreach (string sCurveKey in m_CurveKeys)                   // Setting of the dt value according to the sample rate
            {
                // Set the dt value independent of the X Axis according to the sample rate
                if (m_CurveConfigs[sCurveKey].SignalData.OutputRate > 0)
                {
                    m_ICurves[sCurveKey].dt = 1000.0 / m_CurveConfigs[sCurveKey].SignalData.OutputRate;
                }
                else
                {
                    // A zero or negative rate sets dt to 0 instead of dividing, since 1000 / 0
                    // would give infinity.
                    m_ICurves[sCurveKey].dt = 0;
                }

                m_ICurves[sCurveKey].XUnit = strXUnit; // The X Axis is always the same for all curves
            }
            
            // The panel and splitter are redrawn so the disabled state is visible before the wait
            // cursor appears and trigger initialization runs.
            m_RibbonTabItem.Panel.Refresh();

            splitContainer1.Refresh();
            CUtil.SetWaitCursor(this);
            // Initialize runs only after NumChannels and the trigger and X channel indices are
            // set, so it sees the final channel layout.
            m_Trigger.Initialize();

            // The synchronous flag is handed to the devices before the acquisition thread resumes.
            m_XDevices.IsSynchronousDAQ = m_Trigger.IsSynchronous;
            
            if (m_Trigger.Type != SELDAVIK.DaqUtils.Trigger.TriggerType.None)
            {
                SetStatusText(Resources.ctlGraphContainer_Resources.Waiting_for_trigger);
            }
            // If the devices report no running measurement after the thread resumes, the start
            // failed. The stop handler is then raised to restore the UI and subscriptions.
            ResumeThread();

            CUtil.SetDefaultCursor(this);
            if (!m_XDevices.IsMeasurementRunning)
            {
                biGraphMeasurementStop.RaiseClick();
            }
        }
        
        /// <summary>
        /// Stops a measurement and reverses the start handler's changes. The stop button is
        /// disabled first, then the acquisition thread is paused before subscriptions or controls
        /// change.
        /// </summary>
        private void biGraphMeasurementStop_Click(object sender, EventArgs e)
        {
            biGraphMeasurementStop.Enabled = false;
            PauseThread();

            // A temporary X channel subscription (YX mode, X channel not displayed) is removed
            // again, so the subscription list matches the displayed curves.
            if (!string.IsNullOrEmpty(m_Trigger.XChannelKey) && !m_CurveKeys.Contains(m_Trigger.XChannelKey))
            {
                // The XChannel signalData is not used for display
                m_XDevices.RemoveFromSubscriptions(m_XChannelSignalData);
            }

            // DoEvents processes pending window messages before the axes are recalculated and the
            // controls are re-enabled.
            Application.DoEvents();
            m_IGraph.UpdateAxes();

            splitContainer1.IsSplitterFixed = false;
            splitContainer1.Panel1Collapsed = false;
            barGraphTrigger.Enabled = true;
            m_Grid.Enabled = true;

            // Ribbon items get back the enabled state saved at start. Items with no saved state,
            // such as ones added during the run, are enabled.
            foreach (BaseItem bi in m_RibbonControl.Items)
            {
                if (!bi.Equals(m_RibbonTabItem))
                {
                    if (m_OldControlStates.ContainsKey(bi.Name))
                    {
                        bi.Enabled = m_OldControlStates[bi.Name];
                    }
                    else
                    {
                        bi.Enabled = true;
                    }   
                }
            }
            foreach (BaseItem bi in m_RibbonControl.QuickToolbarItems)
            {
                if (!String.IsNullOrEmpty(bi.Name))
                {
                    if (m_OldControlStates.ContainsKey(bi.Name))
                    {
                        bi.Enabled = m_OldControlStates[bi.Name];
                    }
                    else
                    {
                        bi.Enabled = true;
                    }
                }
            }
            // Clearing the saved states keeps the next start's Add calls from hitting existing
            // keys.
            m_OldControlStates.Clear();

            // These are the controls the start handler disabled directly. Together with
            // EnableZoomScroll and the cleared status text, this returns the UI to its idle state.
            cboiRefreshRate.Enabled = true;
            cbiSynchronous.Enabled = true;
            biGraphMeasurementStart.Enabled = true;
            
            EnableZoomScroll();
            SetStatusText(null);
        }

        #endregion

        #region Ribbon Graph Trigger Event Handling

        /// <summary>
        /// Leaving the time window text box applies its text through the same handler as choosing a
        /// value.
        /// </summary>
        private void tbiTimeWindow_LostFocus(object sender, EventArgs e)
        {
            cboiTimeWindow_SelectedValueChanged(sender, e);
        }

        /// <summary>
        /// A preset from the drop-down is copied into the text box first, since the shared handler
        /// reads only the text box.
        /// </summary>
        private void biTimeWindowDropDown_Click(object sender, EventArgs e)
        {
            tbiTimeWindow.Text = (sender as ButtonItem).Text;
            cboiTimeWindow_SelectedValueChanged(sender, e);
        }

        /// <summary>
        /// Applies the time window typed in the text box. Text that does not parse is ignored, and
        /// the previous window stays in effect.
        /// </summary>
        private void cboiTimeWindow_SelectedValueChanged(object sender, EventArgs e)
        {
            double dblTempValue;
            if (double.TryParse(tbiTimeWindow.Text, out dblTempValue))
            {
                // When the pretrigger is given as a time (percentage 0), it may not exceed the
                // window. For example, window 2 with pretrigger 5 clamps the pretrigger to 2. The
                // pretrigger handler then sees window 2 not below 2, so it does not call back
                // here.
                if (m_Trigger.PreTriggerPercentage == 0)
                {
                    if (m_Trigger.PreTriggerTime > dblTempValue)
                    {
                        m_Trigger.PreTriggerTime = dblTempValue;
                        tbiTriggerPretrigger.Text = dblTempValue.ToString();
                        tbiTriggerPretrigger_LostFocus(tbiTriggerPretrigger, EventArgs.Empty);
                    }
                }

                // Each curve's visible X range is set to the new window before the trigger stores
                // it and the settings are saved.
                foreach (SELDAVIK.Graph.Interfaces.ICurve curve in m_IGraph.Curves)
                {
                    curve.VisibleRangeInXAxisUnits = dblTempValue;
                }

                m_Trigger.TimeWindow = dblTempValue;
                SaveTriggerSettings(m_Trigger);
            }
        }


        /// <summary>
        /// The synchronous choice is stored and saved at once; the devices pick it up at the next
        /// start.
        /// </summary>
        private void cbiSynchronous_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            m_Trigger.IsSynchronous = e.NewChecked.Checked;
            SaveTriggerSettings(m_Trigger);
        }

        /// <summary>
        /// The single-shot choice is stored and saved right away.
        /// </summary>
        private void cbiSingleShot_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            m_Trigger.IsSingleShot = e.NewChecked.Checked;
            SaveTriggerSettings(m_Trigger);
        }

        /// <summary>
        /// Shared handler for the trigger type menu buttons. The chosen button's image and text are
        /// copied to the drop-down button, with '&amp;' mnemonic markers removed.
        /// </summary>
        private void biGraphTriggerType_Click(object sender, EventArgs e)
        {
            ButtonItem bi = sender as ButtonItem;
            if (bi == null)
            {
                return;
            }

            biGraphTriggerType.ImageIndex = bi.ImageIndex;
            biGraphTriggerType.Text = bi.Text.Replace("&", string.Empty) + " <expand/>";

            // The ribbon panel is laid out again so the changed button text and width show
            // immediately.
            if (m_RibbonTabItem != null)
            {
                m_RibbonTabItem.Panel.SuspendLayout();
                m_RibbonTabItem.Panel.Refresh();
                m_RibbonTabItem.Panel.PerformLayout();
                m_RibbonTabItem.Panel.ResumeLayout();
            }

            // The sender decides the type. A sender that is none of the three buttons leaves the
            // type unchanged but still updates the controls and saves.
            if (sender.Equals(biGraphTriggerNone))
            {
                m_Trigger.Type = SELDAVIK.DaqUtils.Trigger.TriggerType.None;
            }
            else if (sender.Equals(biGraphTriggerRising))
            {
                m_Trigger.Type = SELDAVIK.DaqUtils.Trigger.TriggerType.Rising;
            }
            else if (sender.Equals(biGraphTriggerFalling))
            {
                m_Trigger.Type = SELDAVIK.DaqUtils.Trigger.TriggerType.Falling;
            }

            // Trigger level and pretrigger can be edited only while a trigger type other than None
            // is chosen.
            tbiTriggerLevel.Enabled = (m_Trigger.Type != SELDAVIK.DaqUtils.Trigger.TriggerType.None);
            tbiTriggerPretrigger.Enabled = (m_Trigger.Type != SELDAVIK.DaqUtils.Trigger.TriggerType.None);

            if (m_XDevices != null)
            {
                // During a running measurement the status text follows the new type at once.
                if (m_XDevices.IsMeasurementRunning)
                {
                    if (m_Trigger.Type != SELDAVIK.DaqUtils.Trigger.TriggerType.None)
                    {
                        SetStatusText(Resources.ctlGraphContainer_Resources.Waiting_for_trigger);
                    }
                    else
                    {
                        SetStatusText(null);
                    }
                }
            }


            SaveTriggerSettings(m_Trigger);
        }

        /// <summary>
        /// The trigger level is stored only if the text parses as a double; otherwise the old level
        /// stays.
        /// </summary>
        private void tbiTriggerLevel_LostFocus(object sender, EventArgs e)
        {
            double dTemp = 0;
            if (double.TryParse((sender as TextBoxItem).Text, out dTemp))
            {
                m_Trigger.Level = dTemp;
                SaveTriggerSettings(m_Trigger);
            }
        }

        /// <summary>
        /// Accepts either a pretrigger time such as "0.5" or a percentage such as "25%".
        /// </summary>
        private void tbiTriggerPretrigger_LostFocus(object sender, EventArgs e)
        {
            string strText = (sender as TextBoxItem).Text;
            double dblTemp = 0;
            if (double.TryParse(strText, out dblTemp))
            {
                // A pretrigger longer than the window enlarges the window. For example, window 1
                // with pretrigger 3 sets window 3, and the window handler then updates the curve
                // ranges and saves.
                if (m_Trigger.TimeWindow < dblTemp)
                {
                    m_Trigger.TimeWindow = dblTemp;
                    tbiTimeWindow.Text = dblTemp.ToString();
                    tbiTimeWindow_LostFocus(tbiTimeWindow, EventArgs.Empty);
                }

                m_Trigger.PreTriggerTime = dblTemp;
                SaveTriggerSettings(m_Trigger);
            }
            else
            {
                byte bTemp;
                // Text that is not a number must end in '%' and hold a value from 0 to 255 to fit
                // a byte. For example, "25%" stores 25; "300%" or "25" without a sign-free parse
                // is ignored.
                if (strText.Contains("%") && byte.TryParse(strText.TrimEnd(new char[] { '%' }), out bTemp))
                {
                    m_Trigger.PreTriggerPercentage = bTemp;
                    SaveTriggerSettings(m_Trigger);
                }
            }
        }


        /// <summary>
        /// Horizontal zoom on means zooming in both directions; off allows vertical zoom only. This
        /// relies on the graph being a TeeChart TChart.
        /// </summary>
        private void cbiHorizontalZoom_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            Steema.TeeChart.TChart tc = (m_IGraph as Steema.TeeChart.TChart);
            if (e.NewChecked.Checked)
            {
                tc.Zoom.Direction = Steema.TeeChart.ZoomDirections.Both;
            }
            else
            {
                tc.Zoom.Direction = Steema.TeeChart.ZoomDirections.Vertical;

            }

            EnableZoomScroll();

            // The setting is written only when it differs from the stored value.
            if (SELDAVIK.QuantumX_Assistant.Properties.Settings.Default.ScopeHorizZoom != e.NewChecked.Checked)
            {
                SELDAVIK.QuantumX_Assistant.Properties.Settings.Default.ScopeHorizZoom = e.NewChecked.Checked;
            }
        }

        #endregion

        #region Ribbon Axis Settings EventHandling

        /// <summary>
        /// Each time the axis settings bar becomes visible, its controls are refilled for the
        /// currently selected axis by raising that combo box's click.
        /// </summary>
        private void barGraphAxisSettings_VisibleChanged(object sender, EventArgs e)
        {
            if (!(sender as Control).Visible)
            {
                return;
            }

            cboiSelectedAxis.RaiseClick();
        }

        /// <summary>
        /// Loads the selected axis into the settings controls. m_FillingSettings is set so the
        /// change handlers raised by setting Checked or Text here do not write back to the axis.
        /// </summary>
        private void cboiSelectedAxis_Click(object sender, EventArgs e)
        {
            SELDAVIK.Graph.Interfaces.IAxis iAxis = GetSelectedAxis(sender as ComboBoxItem);
            if (iAxis == null)
            {
                return;
            }


            m_FillingSettings = true;

            // Range autoscaling is offered for Y axes only. On the X axis the option and its span
            // field are disabled.
            cbiAutoScaleRange.Enabled = (!iAxis.Equals(m_IXAxis));

            liSpan.Enabled = cbiAutoScaleRange.Enabled;
            tbiAutoScaleRange.Enabled = cbiAutoScaleRange.Enabled && cbiAutoScaleRange.Checked;

            if (iAxis.Logarithmic)
            {
                cbiLogarithmic.Checked = true;
            }
            else
            {
                cbiLinear.Checked = true;
            }

            // Any mode other than Automatic or Range is shown as manual scaling.
            if (iAxis.AutoScaleMode == SELDAVIK.Graph.Interfaces.eAutoScaleMode.Automatic)
            {
                cbiAutoScaleNormal.Checked = true;
            }
            else if (iAxis.AutoScaleMode == SELDAVIK.Graph.Interfaces.eAutoScaleMode.Range)
            {
                cbiAutoScaleRange.Checked = true;
            }
            else
            {
                cbiManualScaling.Checked = true;
            }

            // The decimal count builds a fixed-point format. For example, 3 gives "F3", which
            // shows 1.23456 as 1.235.
            int iDecimalPlaces = CalcTrailingDecimalPlaces(iAxis);

            tbiAutoScaleRange.Text = iAxis.AutoScaleRange.ToString("F" + iDecimalPlaces.ToString());
            tbiManualScalingMin.Text = iAxis.Min.ToString("F" + iDecimalPlaces.ToString());
            tbiManualScalingMax.Text = iAxis.Max.ToString("F" + iDecimalPlaces.ToString());
            // The default label format maps to the first list entry.
            if (iAxis.LabelsFormat == cDefaultLabelFormat)
            {
                cboiLabelFormat.SelectedIndex = 0;
            }
            else
            {
                // Other label formats are stored with '.' and shown with the current culture's
                // decimal separator. The second character of 1.1.ToString() is that separator, for
                // example ',' under a German culture.
                cboiLabelFormat.Text = iAxis.LabelsFormat.Replace('.', Convert.ToChar(1.1.ToString().Substring(1, 1)));
            }

            // An increment of 0 means automatic tick spacing and selects the first entry.
            if (iAxis.Increment == 0.0)
            {
                cboiTickSpacing.SelectedIndex = 0;
            }
            else
            {
                cboiTickSpacing.Text = iAxis.Increment.ToString();
            }

            cbiShowGrid.Checked = iAxis.GridVisible;

            m_FillingSettings = false;
        }

        /// <summary>
        /// Shared handler for the three scaling mode check boxes. The text fields and the sensor
        /// range button are enabled before the filling check, so they follow the mode even while
        /// settings are being loaded.
        /// </summary>
        private void cbiAutoScaleNormal_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            tbiAutoScaleRange.Enabled = sender.Equals(cbiAutoScaleRange) && e.NewChecked.Checked;

            tbiManualScalingMin.Enabled = sender.Equals(cbiManualScaling) && e.NewChecked.Checked;
            tbiManualScalingMax.Enabled = sender.Equals(cbiManualScaling) && e.NewChecked.Checked;

            biSensorRange.Enabled = sender.Equals(cbiManualScaling) && e.NewChecked.Checked;

            if (m_FillingSettings)
            {
                return;
            }

            SELDAVIK.Graph.Interfaces.IAxis iAxis = GetSelectedAxis(cboiSelectedAxis);
            if (iAxis == null)
            {
                return;
            }

            // Writes the mode to the axis only when it actually changes, so an already active mode
            // is not recalculated.
            if (sender.Equals(cbiAutoScaleNormal))
            {
                if (iAxis.AutoScaleMode != SELDAVIK.Graph.Interfaces.eAutoScaleMode.Automatic)
                {
                    iAxis.AutoScaleMode = SELDAVIK.Graph.Interfaces.eAutoScaleMode.Automatic;
                }
            }
            else if (sender.Equals(cbiAutoScaleRange))
            {
                if (iAxis.AutoScaleMode != SELDAVIK.Graph.Interfaces.eAutoScaleMode.Range)
                {
                    iAxis.AutoScaleMode = SELDAVIK.Graph.Interfaces.eAutoScaleMode.Range;
                    double dblTempRange = 0;

                    // A range of 0 adopts the current span. For example, Min -2 and Max 8 gives a
                    // range of 10.
                    if (double.TryParse(tbiAutoScaleRange.Text, out dblTempRange))
                    {
                        if (dblTempRange == 0)
                        {
                            dblTempRange = Math.Abs(iAxis.Max - iAxis.Min);
                            iAxis.AutoScaleRange = dblTempRange;
                        }
                        else if (dblTempRange > 0)
                        {
                            iAxis.AutoScaleRange = dblTempRange;

                            double dblPosition = double.NaN;
                            int iMaxCount = 0;

                            // Only while no measurement runs, the last value of curves on this
                            // axis becomes the centre. dblPosition ends up as the last matching
                            // curve in m_CurveKeys order, and iMaxCount as the longest length.
                            if (!m_XDevices.IsMeasurementRunning)
                            {
                                // Search for the recent displayed value (latest value) from all curves which are rendered at the selected Y Axis
                                // take max oscilloscope range
                                foreach (string strKey in m_CurveKeys)
                                {
                                    if (m_ICurves[strKey].VerticalAxis.Equals(iAxis) && (m_ICurves[strKey].YValues.Length > 0))
                                    {
                                        dblPosition = m_ICurves[strKey].YValues[m_ICurves[strKey].YValues.Length - 1];
                                        if (iMaxCount < m_ICurves[strKey].YValues.Length)
                                        {
                                            iMaxCount = m_ICurves[strKey].YValues.Length;
                                        }
                                    }
                                }
                            }

                            // With a centre and more than two points, the axis is centred on it.
                            // For example, centre 3 with range 4 gives Min 1 and Max 5.
                            if (!double.IsNaN(dblPosition) && (iMaxCount > 2))
                            {
                                iAxis.Min = dblPosition - (dblTempRange / 2);
                                iAxis.Max = iAxis.Min + dblTempRange;
                            }
                            else
                            {
                                // Otherwise the current span is widened or narrowed evenly on both
                                // sides. For example, Min 0, Max 10 and range 20 give 5 per side,
                                // so Min -5 and Max 15.
                                double dblTemp = (dblTempRange - (iAxis.Max - iAxis.Min)) / 2;
                                iAxis.Min -= dblTemp;
                                iAxis.Max += dblTemp;
                            }
                        }
                    }
                }
            }
            else if (sender.Equals(cbiManualScaling))
            {
                if (iAxis.AutoScaleMode != SELDAVIK.Graph.Interfaces.eAutoScaleMode.Manual)
                {
                    iAxis.AutoScaleMode = SELDAVIK.Graph.Interfaces.eAutoScaleMode.Manual;
                    double dblTempAxis = 0;

                    // In manual mode, Min and Max are each taken from their text box only if that
                    // text parses; an invalid field keeps the axis value.
                    if (double.TryParse(tbiManualScalingMin.Text, out dblTempAxis))
                    {
                        iAxis.Min = dblTempAxis;
                    }
                    if (double.TryParse(tbiManualScalingMax.Text, out dblTempAxis))
                    {
                        iAxis.Max = dblTempAxis;
                    }
                }
            }

            // The axes are redrawn, then the result is stored as the state that undoing zoom or
            // scroll returns to.
            m_IGraph.UpdateAxes();
            StoreAxisInformationForUndoZoomScroll();

            // The text boxes are rewritten with the resulting values under the filling guard, so
            // their own handlers do not react. The flag's prior value is restored afterwards.
            bool bOldFillingSettings = m_FillingSettings;
            m_FillingSettings = true;

            int iDecimalPlaces = CalcTrailingDecimalPlaces(iAxis);

            tbiAutoScaleRange.Text = iAxis.AutoScaleRange.ToString("F" + iDecimalPlaces.ToString());
            tbiManualScalingMin.Text = iAxis.Min.ToString("F" + iDecimalPlaces.ToString());
            tbiManualScalingMax.Text = iAxis.Max.ToString("F" + iDecimalPlaces.ToString());

            m_FillingSettings = bOldFillingSettings;

        }

        /// <summary>
        /// Applies a typed span to the selected axis. Only a positive value that differs from the
        /// current span is taken.
        /// </summary>
        private void tbiAutoScaleRange_LostFocus(object sender, EventArgs e)
        {
            if (m_FillingSettings)
            {
                return;
            }

            SELDAVIK.Graph.Interfaces.IAxis iAxis = GetSelectedAxis(cboiSelectedAxis);

            if (iAxis == null)
            {
                return;
            }

            double dblTempRange = 0;

            if (double.TryParse((sender as TextBoxItem).Text, out dblTempRange))
            {
                if ((dblTempRange > 0) && (iAxis.AutoScaleRange != dblTempRange))
                {
                    // The autoscale range has been changed

                    iAxis.AutoScaleRange = dblTempRange;
                    // In range mode the span is adjusted evenly around the current centre, the
                    // same way as when range mode is chosen.
                    if (iAxis.AutoScaleMode == SELDAVIK.Graph.Interfaces.eAutoScaleMode.Range)
                    {
                        double dblTemp = (dblTempRange - (iAxis.Max - iAxis.Min)) / 2;
                        iAxis.Min -= dblTemp;
                        iAxis.Max += dblTemp;
                    }
                }
            }

            // Axes are updated and stored for undo even when the text was invalid or unchanged.
            m_IGraph.UpdateAxes();
            StoreAxisInformationForUndoZoomScroll();
        }

        /// <summary>
        /// Shared by the Min and Max text boxes; the sender decides which limit is set. Input is
        /// ignored unless the axis is in manual mode.
        /// </summary>
        private void tbiManualScalingMin_LostFocus(object sender, EventArgs e)
        {
            if (m_FillingSettings)
            {
                return;
            }

            SELDAVIK.Graph.Interfaces.IAxis iAxis = GetSelectedAxis(cboiSelectedAxis);
            if (iAxis == null)
            {
                return;
            }

            if (iAxis.AutoScaleMode != SELDAVIK.Graph.Interfaces.eAutoScaleMode.Manual)
            {
                return;
            }

            double dblTempAxis = 0;
            if (double.TryParse((sender as TextBoxItem).Text, out dblTempAxis))
            {
                if (sender.Equals(tbiManualScalingMin))
                {
                    if (iAxis.Min != dblTempAxis)
                    {
                        iAxis.Min = dblTempAxis;
                    }
                }
                else
                {
                    if (iAxis.Max != dblTempAxis)
                    {
                        iAxis.Max = dblTempAxis;
                    }
                }
            }

            m_IGraph.UpdateAxes();
            StoreAxisInformationForUndoZoomScroll();
        }


        /// <summary>
        /// Scales the selected axis to its signal's sensor range. The X axis uses the X channel,
        /// and only in YX mode.
        /// </summary>
        private void biSensorRange_Click(object sender, EventArgs e)
        {
            SELDAVIK.Graph.Interfaces.IAxis iAxis = GetSelectedAxis(cboiSelectedAxis);
            if (iAxis == null)
            {
                return;
            }

            SignalData signalDataTemp = null;

            if (iAxis.Equals(m_IXAxis))
            {
                if (string.IsNullOrEmpty(m_Trigger.XChannelKey))
                {
                    return;
                }
                signalDataTemp = m_XChannelSignalData;
            }
            else
            {
                // A Y axis uses the signal of the first curve in m_CurveKeys drawn on it. Without
                // such a curve nothing changes.
                foreach (string sCurveKey in m_CurveKeys)
                {
                    if (m_ICurves[sCurveKey].VerticalAxis.Equals(iAxis))
                    {
                        signalDataTemp = m_CurveConfigs[sCurveKey].SignalData;
                        break;
                    }
                }
            }

            if (signalDataTemp == null)
            {
                return;
            }

            // The returned array holds the minimum at index 0 and the maximum at index 1.
            double[] dblSensorRange = m_XDevices.Sensor.GetSensorRange(signalDataTemp);

            // Sensor range scaling switches the axis to manual mode, so the limits are not
            // overwritten by autoscaling.
            if (iAxis.AutoScaleMode != SELDAVIK.Graph.Interfaces.eAutoScaleMode.Manual)
            {
                iAxis.AutoScaleMode = SELDAVIK.Graph.Interfaces.eAutoScaleMode.Manual;
            }

            iAxis.Min = dblSensorRange[0];
            iAxis.Max = dblSensorRange[1];


            // Checking manual scaling under the filling guard updates the field enabling without
            // running the mode logic again.
            m_FillingSettings = true;

            int iDecimalPlaces = CalcTrailingDecimalPlaces(iAxis);

            cbiManualScaling.Checked = true;
            tbiManualScalingMin.Text = iAxis.Min.ToString("F" + iDecimalPlaces.ToString());
            tbiManualScalingMax.Text = iAxis.Max.ToString("F" + iDecimalPlaces.ToString());

            m_FillingSettings = false;

            m_IGraph.UpdateAxes();
        }

        /// <summary>
        /// Shared by the linear and logarithmic check boxes. Only the box being checked acts, so
        /// the matching uncheck event is ignored.
        /// </summary>
        private void cbiLinear_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            if (m_FillingSettings)
            {
                return;
            }

            SELDAVIK.Graph.Interfaces.IAxis iAxis = GetSelectedAxis(cboiSelectedAxis);
            if (iAxis == null)
            {
                return;
            }

            if (!e.NewChecked.Checked)
            {
                return;
            }

            if (sender.Equals(cbiLogarithmic))
            {
                // Logarithmic scaling is refused while Min or Max is negative. Checking linear
                // instead raises this handler again and leaves the axis linear.
                if ((iAxis.Min < 0.0) || (iAxis.Max < 0.0))
                {
                    cbiLinear.Checked = true;
                    return;
                }
            }

            iAxis.Logarithmic = sender.Equals(cbiLogarithmic);

            m_IGraph.UpdateAxes();
        }

        /// <summary>
        /// The first entry selects the default label format. Other entries have the culture's
        /// decimal separator turned back into '.', for example "0,00" into "0.00".
        /// </summary>
        private void cboiLabelFormat_Click(object sender, EventArgs e)
        {
            if (m_FillingSettings)
            {
                return;
            }

            SELDAVIK.Graph.Interfaces.IAxis iAxis = GetSelectedAxis(cboiSelectedAxis);
            if (iAxis == null)
            {
                return;
            }

            ComboBoxItem cbiTemp = sender as ComboBoxItem;
            string strTemp = cDefaultLabelFormat;

            if ((cbiTemp != null) && (cbiTemp.SelectedIndex > 0))
            {
                strTemp = cbiTemp.Text.Replace(Convert.ToChar(1.1.ToString().Substring(1, 1)), '.');
            }

            if (iAxis.LabelsFormat != strTemp)
            {
                iAxis.LabelsFormat = strTemp;
            }

            m_IGraph.UpdateAxes();
        }

        /// <summary>
        /// "Auto" maps to an increment of 0, which the loading code shows again as the first entry.
        /// Other text is parsed with the current culture.
        /// </summary>
        private void cboiTickSpacing_Click(object sender, EventArgs e)
        {
            if (m_FillingSettings)
            {
                return;
            }

            SELDAVIK.Graph.Interfaces.IAxis iAxis = GetSelectedAxis(cboiSelectedAxis);
            if (iAxis == null)
            {
                return;
            }

            double dblTemp = 0.0;
            string strText = (sender as ComboBoxItem).Text;
            if (strText != "Auto")
            {
                dblTemp = double.Parse(strText);
            }

            if (iAxis.Increment != dblTemp)
            {
                iAxis.Increment = dblTemp;
            }

            m_IGraph.UpdateAxes();
        }

        /// <summary>
        /// The grid visibility follows the check box for the selected axis only.
        /// </summary>
        private void cbiShowGrid_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            if (m_FillingSettings)
            {
                return;
            }

            SELDAVIK.Graph.Interfaces.IAxis iAxis = GetSelectedAxis(cboiSelectedAxis);
            if (iAxis == null)
            {
                return;
            }

            if (iAxis.GridVisible != e.NewChecked.Checked)
            {
                iAxis.GridVisible = e.NewChecked.Checked;
            }

            m_IGraph.UpdateAxes();
        }

        #endregion

        #region Ribbon Graph Practical EventHandling

        /// <summary>
        /// The sender's image index picks a row of m_GraphBackgroundColors. An index past the last
        /// row falls back to row 0, and the chosen row is saved in the settings.
        /// </summary>
        private void biGraphColorScheme_Click(object sender, EventArgs e)
        {
            biGraphColorScheme.ImageIndex = (sender as ButtonItem).ImageIndex;
            int iColIDX = biGraphColorScheme.ImageIndex;
            if (m_GraphBackgroundColors.GetUpperBound(0) < iColIDX)
            {
                iColIDX = 0;
            }

            SELDAVIK.QuantumX_Assistant.Properties.Settings.Default.ScopeColorStyle = iColIDX;
            // Column 0 is the background start colour, which the legend background also uses.
            // Column 1 is the end colour, and column 2 colours the border, every axis, the header
            // font and the legend font.
            m_IGraph.BackgroundStartColor = m_GraphBackgroundColors[iColIDX, 0];
            m_IGraph.BackgroundEndColor = m_GraphBackgroundColors[iColIDX, 1];
            m_IGraph.BorderColor = m_GraphBackgroundColors[iColIDX, 2];
            
            // Set the axis color
            foreach (SELDAVIK.Graph.Interfaces.IAxis ia in m_IYAxis)
            {
                ia.Color = m_GraphBackgroundColors[iColIDX, 2];
            }
            m_IXAxis.Color = m_GraphBackgroundColors[iColIDX, 2];

            // Set the titles and legend color, according to the inverted colors
            Steema.TeeChart.TChart tc = m_IGraph as Steema.TeeChart.TChart;
            tc.Header.Font.Color = m_GraphBackgroundColors[iColIDX, 2];
            tc.Legend.Font.Color = m_GraphBackgroundColors[iColIDX, 2];
            tc.Legend.Color = m_GraphBackgroundColors[iColIDX, 0];

            // The graph is redrawn once, after all colours are set.
            m_IGraph.UpdateGraph();
        }

        private void biGraphCurvesPrint_Click(object sender, EventArgs e)
        {
            m_IGraph.Print();
        }

        private void biGraphCurvesSave_Click(object sender, EventArgs e)
        {
            SaveDiagram();
        }

        private void biCopyToClipboard_Click(object sender, EventArgs e)
        {
            m_IGraph.CopyToClipboard();
        }

        /// <summary>
        /// Compression is applied and saved, but the graph is redrawn here only while no
        /// measurement runs.
        /// </summary>
        private void cbiGraphCompressed_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            m_IGraph.Compressed = e.NewChecked.Checked;
            if (SELDAVIK.QuantumX_Assistant.Properties.Settings.Default.ScopeCompressed != e.NewChecked.Checked)
            {
                SELDAVIK.QuantumX_Assistant.Properties.Settings.Default.ScopeCompressed = e.NewChecked.Checked;
            }

            if (m_XDevices != null)
            {
                if (!m_XDevices.IsMeasurementRunning)
                {
                    m_IGraph.UpdateGraph();
                }
            }
        }

        /// <summary>
        /// The overflow-as-zero choice is kept in a field and saved in the settings only when it
        /// changes.
        /// </summary>
        private void cbiGraphOverflowAsZero_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            m_OverflowAsZero = e.NewChecked.Checked;
            if (SELDAVIK.QuantumX_Assistant.Properties.Settings.Default.ScopeOverflowAsZero != m_OverflowAsZero)
            {
                SELDAVIK.QuantumX_Assistant.Properties.Settings.Default.ScopeOverflowAsZero = e.NewChecked.Checked;
            }
        }

        #endregion
    }
}
