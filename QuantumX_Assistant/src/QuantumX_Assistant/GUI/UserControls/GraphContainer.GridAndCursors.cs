/*
 * Event handlers for the scope graph container: legend, refresh-rate and color choices are written
 * to Settings.Default, two timers drive periodic redraws and deferred chart focus, the cursor
 * panel picks signal, color, width and snap for the cursors and copies cursor readouts to the
 * clipboard, and the signal grid shows per-cell tooltips and turns its button clicks into
 * x-channel, layer, right-axis and trigger selections. The handlers share the curve state
 * m_CurveKeys and m_ICurves, the cursor state m_Cursors and m_CursorKeys, m_Trigger and
 * m_GraphColors. Most handlers end by calling m_IGraph.UpdateGraph or m_IGraph.UpdateAxes so the
 * chart reflects the new state.
 */
namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
  using System;
  using System.Drawing;
  using System.Media;
  using System.Windows.Forms;
  using DevComponents.DotNetBar;
  using DevComponents.Editors;
  using FarPoint.Win;
  using FarPoint.Win.Spread;
  using FarPoint.Win.Spread.CellType;
  using FarPoint.Win.Spread.Model;
  using GUI.Dialogs;
  using SELDAVIK.AddinLibrary;
  using SELDAVIK.AddinLibrary.Interfaces;
  using SELDAVIK.AddinLibrary.QXA;
  using SELDAVIK.QuantumX_Assistant.BusinessTier;
  using SELDAVIK.QuantumX_Assistant.GUI.DataModels;
  using SELDAVIK.QuantumX_Assistant.GUI.UserControls;
  using SELDAVIK.QuantumX_Assistant.Properties;
  using Resources = ctlGraphContainer_Resources;
  using static SELDAVIK.QuantumX_Assistant.BusinessTier.SignalData;
  using static System.Windows.Forms.Control;
  using SELDAVIK.AddinLibrary.SDB;
  using QuantumX_Assistant.Properties;
  using Steema.TeeChart;
  using SELDAVIK.Graph.Interfaces;
  using SELDAVIK.Graph.TeeChartGraph;
  using Steema.TeeChart.Styles;
  using Steema.TeeChart.Tools;
  using PopupItem = DevComponents.DotNetBar.PopupItem;

    public partial class GraphContainer : UserControl
    {
        #region EventHandler

        /// <summary>
        /// Applies the legend flag to the graph first, stores it, then refreshes the axes so the
        /// chart is laid out again with the new legend state.
        /// </summary>
        private void cbiGraphShowLegend_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            m_IGraph.LegendVisible = e.NewChecked.Checked;
            // The setting is written only when it differs, so an unchanged value causes no setter
            // call.
            if (Settings.Default.ScopeShowLegend != e.NewChecked.Checked)
            {
                Settings.Default.ScopeShowLegend = e.NewChecked.Checked;
            }
            m_IGraph.UpdateAxes();
        }

    private void cboiLegendPosition_Click(object sender, EventArgs e)
    {
      // The selected ComboItem's Tag must hold an eLegendPosition value or the cast throws; the
      // setting stores the enum's name, not its number.
      this.m_IGraph.LegendPosition = (eLegendPosition)((sender as ComboBoxItem).SelectedItem as ComboItem).Tag;
      if (Settings.Default.ScopeLegendPosition != m_IGraph.LegendPosition.ToString())
      {
        Settings.Default.ScopeLegendPosition = m_IGraph.LegendPosition.ToString();
      }
      this.m_IGraph.UpdateAxes();
    }

    private void cboiRefreshRate_Click(object sender, EventArgs e)
    {
      // The Tag must be a boxed int. The rate is only persisted here; m_UpdateTimer is not touched
      // by this handler.
      int refreshRate = (int)((sender as ComboBoxItem).SelectedItem as ComboItem).Tag;
      if (Settings.Default.ScopeRefreshRate != refreshRate)
      {
        Settings.Default.ScopeRefreshRate = refreshRate;
      }
    }

    /// <summary>
    /// Only the setting is stored; the graph is not redrawn here.
    /// </summary>
    private void cbiShowNumberInLegend_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
    {
      if (Settings.Default.ScopeShowNumberInLegend != e.NewChecked.Checked)
      {
        Settings.Default.ScopeShowNumberInLegend = e.NewChecked.Checked;
      }
    }

    /// <summary>
    /// One-shot timer: it disables itself on the first tick and then gives the chart control the
    /// focus, so later key presses reach the scope. cbiCursorsActive_CheckedChanged starts it.
    /// </summary>
    private void m_ScopeFocusTimer_Tick(object sender, EventArgs e)
    {
      m_ScopeFocusTimer.Enabled = false;
      Control tChart = m_IGraph as TChart;
      tChart.Select();
      tChart.Focus();
    }

    /// <summary>
    /// Periodic redraw. When the measurement has stopped, the timer turns itself off and raises the
    /// stop button's click, but the rest of this tick still runs once.
    /// </summary>
    private void m_UpdateTimer_Tick(object sender, EventArgs e)
    {
      // Stop time driven graph updates if needed.
      if (!m_XDevices.IsMeasurementRunning)
      {
        m_UpdateTimer.Enabled = false;
        // Raising the click runs the same stop handling as a click by the user.
        biGraphMeasurementStop.RaiseClick();
      }

      // Update axis.
      m_AxisUpdateCounter++;
      // Axes are recomputed only on every m_AxisUpdateCountMax-th tick. With a maximum of 5, ticks
      // 1 to 4 call UpdateGraph, and tick 5 resets the counter to 0 and calls UpdateAxes.
      if (m_AxisUpdateCounter < m_AxisUpdateCountMax)
      {
        m_IGraph.UpdateGraph();
      }
      else
      {
        m_AxisUpdateCounter = 0;
        m_IGraph.UpdateAxes();
      }
    }

    /// <summary>
    /// Centers lblUndoZoom in the resized panel. A 400x300 panel with a 100x20 label puts it at
    /// (150, 140). A panel smaller than the label gives negative coordinates.
    /// </summary>
    private void tcSignalsPanel_Resize(object sender, EventArgs e)
    {
      var panel = sender as Control;
      if (panel == null)
        return;

      int xDelta = (panel.Width - lblUndoZoom.Width) / 2;
      int yDelta = (panel.Height - lblUndoZoom.Height) / 2;
      lblUndoZoom.Location = new Point(xDelta, yDelta);
    }

    /// <summary>
    /// Only a right click opens the menu. The clicked item's Name is kept in bixCopyContext.Tag,
    /// and bixCopyCoordinate_Click reads it to decide which cursor row to copy.
    /// </summary>
    private void CursorCoordinate_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right)
        return;

      bixCopyContext.Tag = (sender as BaseItem).Name;
      bixCopyContext.Popup(Control.MousePosition);
    }

    private void bixCopyCoordinate_Click(object sender, EventArgs e)
    {
      // Any of the three labels of a cursor row selects that row, and an unknown Tag copies
      // nothing. The text is a two-line tab-separated table: a header row with an empty first cell
      // and the X and Y captions, followed by the chosen cursor's name and coordinates.
      switch (bixCopyContext.Tag as string)
      {
        case "lbliCursor1":
        case "lbliCursor1x":
        case "lbliCursor1y":
          Clipboard.SetText("\t" + lbliCursorX.Text + "\t" + lbliCursorY.Text
            + "\n" + lbliCursor1.Text + "\t" + lbliCursor1x.Text + "\t" + lbliCursor1y.Text);
          break;
        case "lbliCursor2":
        case "lbliCursor2x":
        case "lbliCursor2y":
          Clipboard.SetText("\t" + lbliCursorX.Text + "\t" + lbliCursorY.Text
            + "\n" + lbliCursor2.Text + "\t" + lbliCursor2x.Text + "\t" + lbliCursor2y.Text);
          break;
        case "lbliCursor3":
        case "lbliCursor3x":
        case "lbliCursor3y":
          Clipboard.SetText("\t" + lbliCursorX.Text + "\t" + lbliCursorY.Text
            + "\n" + lbliCursor3.Text + "\t" + lbliCursor3x.Text + "\t" + lbliCursor3y.Text);
          break;
      }
    }

    private void bixCopyAllCoordinates_Click(object sender, EventArgs e)
    {
      // Same table layout as the single-row copy, with all three cursor rows, so it pastes into
      // spreadsheet cells.
      Clipboard.SetText("\t" + lbliCursorX.Text + "\t" + lbliCursorY.Text
        + "\n" + lbliCursor1.Text + "\t" + lbliCursor1x.Text + "\t" + lbliCursor1y.Text
        + "\n" + lbliCursor2.Text + "\t" + lbliCursor2x.Text + "\t" + lbliCursor2y.Text
        + "\n" + lbliCursor3.Text + "\t" + lbliCursor3x.Text + "\t" + lbliCursor3y.Text);
    }

    /// <summary>
    /// Runs on both hide and show. Both signal lists are rebuilt from m_CurveKeys in the same
    /// order, so a list index equals an index into m_CurveKeys; the signal click handlers rely on
    /// this.
    /// </summary>
    private void tcCursorsPanel_VisibleChanged(object sender, EventArgs e)
    {
      // Prepare GUI.
      if (!(sender as TabControlPanel).Visible)
      {
        // If the panel is closed, deactivate the cursors (and thus remove overhead).
        cbiCursorsActive.Checked = false;
      }
      else
      {
        // Update the signals lists.
        cboiCursor1Signal.Items.Clear();
        cboiCursor2Signal.Items.Clear();
        foreach (var key in m_CurveKeys)
        {
          // Get caption and remove SN.
          string caption = m_ICurves[key].Caption;
          // Drops the leading serial part of the caption. For key "7.Ch1" and caption "Ch1
          // Voltage", the text after the first '.' is "Ch1", so the caption becomes "Voltage". A
          // key without '.' is compared whole, and a caption without a space stays unchanged.
          if (caption.StartsWith(key.Substring(key.IndexOf('.') + 1)))
          {
            caption = caption.Substring(caption.IndexOf(' ') + 1);
          }

          // Add to lists.
          string item = string.Format("{0}: {1}", key, caption);
          cboiCursor1Signal.Items.Add(item);
          cboiCursor2Signal.Items.Add(item);
        }
        // Each cursor gets back its remembered signal while that key still exists; otherwise it
        // falls back to the first curve, and that key is written into m_CursorKeys. With no
        // curves, the lists stay empty and the keys are left as they are.
        if (m_CurveKeys.Count > 0)
        {
          if (!string.IsNullOrEmpty(m_CursorKeys[0]) && m_CurveKeys.Contains(m_CursorKeys[0]))
          {
            cboiCursor1Signal.SelectedIndex = m_CurveKeys.IndexOf(m_CursorKeys[0]);
          }
          else
          {
            cboiCursor1Signal.SelectedIndex = 0;
            m_CursorKeys[0] = m_CurveKeys[0];
          }
          if (!string.IsNullOrEmpty(m_CursorKeys[1]) && m_CurveKeys.Contains(m_CursorKeys[1]))
          {
            cboiCursor2Signal.SelectedIndex = m_CurveKeys.IndexOf(m_CursorKeys[1]);
          }
          else
          {
            cboiCursor2Signal.SelectedIndex = 0;
            m_CursorKeys[1] = m_CurveKeys[0];
          }
        }

        // Activate if cursors has been already added.
        cbiCursorsActive.Checked = m_Cursors[0].Series != null && m_Cursors[0].Series.Count > 2;
      }

      // Update info in panel.
      m_CursorColor1.Color = m_Cursors[0].Pen.Color;
      // The color swatches are refreshed whether the panel was shown or hidden.
      m_CursorColor2.Color = m_Cursors[1].Pen.Color;

      // remove focus from all controls
      Control tChart = m_IGraph as TChart;
      // Focus goes back to the chart so no panel control keeps it.
      tChart.Select();
      tChart.Focus();
    }

    /// <summary>
    /// Turns every cursor on or off together. It does nothing when there are no curves, or when
    /// none of them holds a point yet (maxIdx stays 0).
    /// </summary>
    private void cbiCursorsActive_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
    {
      // No active data recording.
      if (m_ICurves.Count == 0)
        return;

      // Get maximal curve.
      int maxIdx = 0;
      ICurve curve = null;
      foreach (var key in m_CurveKeys)
      {
        if (maxIdx < m_ICurves[key].XValues.Length)
        {
          if (curve == null)
          {
            curve = m_ICurves[key];
          }
          maxIdx = m_ICurves[key].XValues.Length;
        }
      }
      if (maxIdx == 0)
        return;

      foreach (var cursor in m_Cursors)
      {
        // Activate the cursor and plot it.
        cursor.Active = e.NewChecked.Checked;
        if (cursor.Active)
        {
          // An active cursor keeps its series only while that series is still part of the chart;
          // otherwise it is reattached to the found curve. Deactivating a cursor leaves its series
          // as it is.
          if (cursor.Series == null || (m_IGraph as TChart).Series.IndexOf(cursor.Series) < 0)
          {
            cursor.Series = curve as Series;
          }
        }
      }

      // Put cursors into visible area.
      SetCursorsIntoVisibleArea();

      // Set the following keys to the scope.
      m_ScopeFocusTimer.Enabled = true;
    }

    /// <summary>
    /// SelectedIndex maps into m_CurveKeys because the list was filled in that order. The key is
    /// stored in m_CursorKeys so that reopening the panel restores this choice.
    /// </summary>
    private void cboiCursor1Signal_Click(object sender, EventArgs e)
    {
      // Get new signal.
      if (!(sender is DevComponents.DotNetBar.ComboBoxItem cbi))
        return;
      m_Cursors[0].Series = m_ICurves[m_CurveKeys[cbi.SelectedIndex]] as Series;
      m_IGraph.UpdateGraph();
      m_CursorKeys[0] = m_CurveKeys[cbi.SelectedIndex];
    }

    private void cboiCursor2Signal_Click(object sender, EventArgs e)
    {
      // Get new signal.
      if (!(sender is DevComponents.DotNetBar.ComboBoxItem cbi))
        return;
      m_Cursors[1].Series = m_ICurves[m_CurveKeys[cbi.SelectedIndex]] as Series;
      m_IGraph.UpdateGraph();
      m_CursorKeys[1] = m_CurveKeys[cbi.SelectedIndex];
    }

    private void cboiCursorWidth_Click(object sender, EventArgs e)
    {
      // The width comes from the item's text, so that text must be an integer or int.Parse throws.
      // It is applied to every cursor.
      int width = int.Parse(((DevComponents.DotNetBar.ComboBoxItem)sender).Text);
      foreach (var cursor in m_Cursors)
      {
        cursor.Pen.Width = width;
      }
      m_IGraph.UpdateGraph();
    }

    /// <summary>
    /// Picker 1 colors the first cursor and any other picker colors the second. Both swatches are
    /// refreshed afterwards, so the panel matches the cursors.
    /// </summary>
    private void biCursorColorPicker_SelectedColorChanged(object sender, EventArgs e)
    {
      if (!(sender is ColorPickerDropDown cp))
        return;

      // Get and set new color.
      if (sender.Equals(biCursorColorPicker1))
        m_Cursors[0].Pen.Color = cp.SelectedColor;
      else
        m_Cursors[1].Pen.Color = cp.SelectedColor;

      m_CursorColor1.Color = m_Cursors[0].Pen.Color;
      m_CursorColor2.Color = m_Cursors[1].Pen.Color;
      m_IGraph.UpdateGraph();
    }

    /// <summary>
    /// Snap is set on every cursor, but only active cursors are moved onto a data point right away.
    /// </summary>
    private void cbiCursorSnap_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
    {
      foreach (var cursor in m_Cursors)
      {
        cursor.Snap = e.NewChecked.Checked;
        if (cursor.Active)
        {
          cursor.SnapToPoint();
        }
      }
      m_IGraph.UpdateGraph();

    }

    private void cbiCursorsMoveCoupled_Click(object sender, EventArgs e)
    {
    }

    private void biCursorsSetintoVisibleArea_Click(object sender, EventArgs e)
    {
      SetCursorsIntoVisibleArea();
    }

    /// <summary>
    /// Always disables the tooltip when leaving the grid. m_Grid_MouseMove shows it again through
    /// CUtil.ShowSuperTooltip.
    /// </summary>
    private void m_Grid_MouseLeave(object sender, EventArgs e)
    {
      if (superTooltip3.IsTooltipVisible)
      {
        superTooltip3.HideTooltip();
      }
      superTooltip3.Enabled = false;
    }

    /// <summary>
    /// Builds the tooltip for the hovered grid cell. The title is the localized column name, and
    /// layer columns get the localized "Show" text in front. The body depends on the column and on
    /// whether the row's tag is a SignalData, that is a signal row rather than a group row.
    /// </summary>
    private void m_Grid_MouseMove(object sender, MouseEventArgs e)
    {
      if (!(sender is FpSpread fps))
        return;

      SheetView sv = fps.ActiveSheet;
      if (sv.RowCount == 0)
        return;

      CellRange cr = fps.GetCellFromPixel(0, 0, e.X, e.Y);
      // GetCellFromPixel gives negative indices outside the cells; in that case any visible
      // tooltip is hidden.
      if (cr.Column < 0 || cr.Row < 0)
      {
        if (superTooltip3.IsTooltipVisible)
        {
          superTooltip3.HideTooltip();
          superTooltip3.Enabled = false;
        }
        return;
      }

      string title = string.Empty;
      string body = string.Empty;

      // Set title.
      title = CUtil.GetLocalizedEnumText((eGraphGridCol)(cr.Column));
      if ((cr.Column == (int)eGraphGridCol.Layer1) ||
          (cr.Column == (int)eGraphGridCol.Layer2) || (cr.Column == (int)eGraphGridCol.Layer3))
      {
        title = string.Format("{0} {1}", CUtil.GetLocalizedEnumText(eGraphGridCol.Show), title);
      }

      // Set body.
      var signalData = sv.GetTag(cr.Row, -1) as SignalData;
      bool isSignal = signalData != null;
      switch ((eGraphGridCol)cr.Column)
      {
        case eGraphGridCol.Color:
          if (isSignal)
          {
            body = Resources.Select_the_curve_color_brRight_click_for_a_menu;
          }
          break;
        case eGraphGridCol.XChannel:
          if (isSignal)
          {
            body = Resources.Select_the_signal_to_be_used_for_the_xaxis;
          }
          else
          {
            body = Resources.Select_this_to_use_the_time_axis;
          }
          break;
        case eGraphGridCol.Layer1:
          if (isSignal)
          {
            body = Resources.Choose_the_signals_for_the_first_layer;
          }
          else
          {
            body = Resources.Choose_all_signals_for_the_first_layer;
          }
          break;
        case eGraphGridCol.Layer2:
          if (isSignal)
          {
            body = Resources.Choose_the_signals_for_the_second_layer;
          }
          else
          {
            body = Resources.Choose_all_signals_for_the_second_layer;
          }
          break;
        case eGraphGridCol.Layer3:
          if (isSignal)
          {
            body = Resources.Choose_the_signals_for_the_third_layer;
          }
          else
          {
            body = Resources.Choose_all_signals_for_the_third_layer;
          }
          break;
        case eGraphGridCol.IsRightAxis:
          if (isSignal)
          {
            body = Resources.Select_the_signals_for_the_right_axis;
          }
          break;
        case eGraphGridCol.IsTrigger:
          if (isSignal)
          {
            body = Resources.Select_the_trigger_signal;
          }
          break;
      }
      // Columns without help text, and non-signal rows in columns that have text only for signals,
      // get an empty body, which hides the tooltip instead of showing an empty one.
      if (string.IsNullOrEmpty(body))
      {
        if (superTooltip3.IsTooltipVisible)
        {
          superTooltip3.HideTooltip();
          superTooltip3.Enabled = false;
        }
        return;
      }

      // Show tooltip.
      CUtil.ShowSuperTooltip(superTooltip3, m_Grid, title, body);
    }

    /// <summary>
    /// Handles clicks on the grid's check buttons in four column groups: x channel, layers 1 to 3,
    /// right axis and trigger. Whatever the column, the handler ends by recomputing the axes,
    /// storing the axis state for undoing zoom and scroll, and enabling zoom.
    /// </summary>
    private void m_Grid_ButtonClicked(object sender, EditorNotifyEventArgs e)
    {
      var sv = e.View.GetSheetView();
      var signalData = sv.GetTag(e.Row, -1) as SignalData;

      // Deal with CI-channel selection.
      if (e.Column == (int)eGraphGridCol.XChannel)
      {
        sv.ClearSelection();
        sv.SetActiveCell(e.Row, (int)eGraphGridCol.SignalName, true);
        sv.SetActiveCell(e.Row, e.Column, true);

        // Clicking the current x signal again re-enters this handler for row 0. Row 0 is expected
        // to be a non-signal row, so the call takes the time-axis path.
        if (signalData != null && m_XChannelSignalData == signalData)
        {
          // Same signal selected again - switch back to the time axis.
          m_Grid_ButtonClicked(sender, new EditorNotifyEventArgs(e.View, e.EditingControl, 0, e.Column));
          return;
        }

        // The x-channel column acts like a radio group: the whole column is cleared, then only the
        // clicked row is set.
        sv.Cells[0, e.Column, sv.RowCount - 1, e.Column].Value = false;
        sv.Cells[e.Row, e.Column].Value = true;

        // Selected signal through button needs to be translated into data.
        if (signalData != null)
        {
          // Only these channel kinds can serve as the x axis; any other kind beeps and reverts.
          if (signalData.IsCanInChannel || signalData.IsAnalogInChannel ||
              signalData.IsFiberChannel || signalData.IsAdditionalFunction)
          {
            // Update internal variables.
            m_XChannelRowIndex = e.Row;
            m_XChannelSignalData = signalData;
            m_Trigger.XChannelKey = GetCurveKey(m_XChannelSignalData);
            // The x-axis caption is the string stored as the tag of the row's SignalName cell.
            m_IXAxis.Caption = sv.GetTag(e.Row, (int)eGraphGridCol.SignalName) as string;

            // Check if the used UUID is removed.
            AddUsedUuid(signalData.UUID);
          }
          else
          {
            // Play sound indicating that this channel can not be used.
            SystemSounds.Hand.Play();

            // Reselect old row.
            if (m_XChannelSignalData != null)
            {
              // Reverts to the previous x row. This needs m_XChannelRowIndex to still point to the
              // row of m_XChannelSignalData. The return skips SaveTriggerSettings.
              sv.Cells[e.Row, (int)eGraphGridCol.XChannel].Value = false;
              sv.Cells[m_XChannelRowIndex, (int)eGraphGridCol.XChannel].Value = true;
              return;
            }

            // No CI channel existing => apply to time channel.
            m_Grid_ButtonClicked(sender,
              new EditorNotifyEventArgs(e.View, e.EditingControl, 0, e.Column));
            // With no earlier x signal, the rejected click falls back to the time axis through row
            // 0.
            return;
          }
        }
        else
        {
          // Check if the used UUID is removed.
          if (m_XChannelSignalData != null)
          {
            // Releases the UUID registration of the previous x signal before it is cleared.
            RemoveUsedUuid(m_XChannelSignalData.UUID);
          }

          // Time-axis selected.
          m_XChannelRowIndex = -1;
          m_XChannelSignalData = null;
          m_Trigger.XChannelKey = string.Empty;
          // The suffix shows whether scope time is absolute or relative, depending on
          // m_IsAbsScopeTime.
          m_IXAxis.Caption =
            Resources.Time_in_seconds + (m_IsAbsScopeTime ? " (abs.)" : " (rel.)");

          // Mark the time axis in all rows that are no signals.
          foreach (Row r in sv.Rows)
          {
            // On the time axis, every group row shows the x-channel box as checked.
            if (!(r.Tag is SignalData))
            {
              sv.Cells[r.Index, (int)eGraphGridCol.XChannel].Value = true;
            }
          }
        }

        // Reached after an accepted signal or after switching to the time axis, so the new
        // x-channel key in m_Trigger is persisted.
        SaveTriggerSettings(m_Trigger);
      }

      // Deal with graphic selection.
      if (e.Column >= (int)eGraphGridCol.Layer1 &&
          e.Column <= (int)eGraphGridCol.Layer3)
      {
        bool isLayerActive = (e.EditingControl as FpCheckBox).Checked;
        // Layer1 to Layer3 are taken as adjacent column indices, so the layer index is 0, 1 or 2.
        int layerIdx = e.Column - (int)eGraphGridCol.Layer1;
        if (signalData != null)
        {
          // Select the signal.
          bool isRightAxis = (bool)sv.Cells[e.Row, (int)eGraphGridCol.IsRightAxis].Value;
          string unit = string.Empty;
          // A signal sits in at most one layer: when one is checked, all three layer cells of the
          // row are cleared and only the clicked one is set. The SignalName tag is passed to
          // AddCurve as the unit.
          if (isLayerActive)
          {
            // Update grid view.
            sv.ClearSelection();
            sv.SetActiveCell(e.Row, (int)eGraphGridCol.SignalName, true);
            sv.SetActiveCell(e.Row, e.Column, true);
            sv.Cells[e.Row, (int)eGraphGridCol.Layer1, e.Row,
              (int)eGraphGridCol.Layer3].Value = false;
            sv.Cells[e.Row, e.Column].Value = true;
            unit = sv.GetTag(e.Row, (int)eGraphGridCol.SignalName) as string;
          }

          // Find the group row (not a signal) the signal row belongs to.
          int groupRowIndex = 0;
          // Walks upward to the nearest non-signal row, which is the group this signal belongs to.
          // It stays 0 if none is found.
          for (int rowIdx = e.Row - 1; rowIdx >= 0; rowIdx--)
          {
            if (!(sv.GetTag(rowIdx, -1) is SignalData))
            {
              groupRowIndex = rowIdx;
              break;
            }
          }

          // Update the grid view and add/remove the data.
          bool isAnySignalInactive = false;
          // The group row's box for this layer is checked only if every signal row up to the next
          // group row has this layer checked. For a group at row 3 with signals in rows 4 to 6,
          // rows 4 and 5 checked but row 6 not, the group stays unchecked.
          for (int rowIdx = groupRowIndex + 1; rowIdx < sv.RowCount; rowIdx++)
          {
            if (!(sv.GetTag(rowIdx, -1) is SignalData))
              break;

            if (!(bool)sv.Cells[rowIdx, e.Column].Value)
            {
              isAnySignalInactive = true;
              break;
            }
          }
          sv.Cells[groupRowIndex, (int)eGraphGridCol.Layer1, groupRowIndex,
            (int)eGraphGridCol.Layer3].Value = false;
          if (isAnySignalInactive == false)
          {
            sv.Cells[groupRowIndex, e.Column].Value = true;
          }

          //Update internal data.
          if (isLayerActive)
          {
            // The subscription and the curve are added together and removed together, in mirrored
            // order.
            m_XDevices.AddToSubscriptions(signalData);
            AddCurve(signalData, layerIdx, isRightAxis, GetColor(sv, e.Row), unit, e.Row);
          }
          else
          {
            m_XDevices.RemoveFromSubscriptions(signalData);
            RemoveCurve(signalData);
          }
        }
        else
        {
          // Update grid view.
          sv.ClearSelection();
          sv.SetActiveCell(e.Row, (int)eGraphGridCol.SignalName, true);
          sv.SetActiveCell(e.Row, e.Column, true);
          sv.Cells[e.Row, (int)eGraphGridCol.Layer1, e.Row,
            (int)eGraphGridCol.Layer3].Value = false;
          sv.Cells[e.Row, e.Column].Value = isLayerActive;
          for (int rowIdx = e.Row + 1; rowIdx < sv.RowCount; rowIdx++)
          {
            signalData = sv.GetTag(rowIdx, -1) as SignalData;
            if (signalData == null)
              break;

            sv.Cells[rowIdx, (int)eGraphGridCol.Layer1, rowIdx,
              (int)eGraphGridCol.Layer3].Value = false;
            bool isRightAxis = (bool)sv.Cells[rowIdx, (int)eGraphGridCol.IsRightAxis].Value;
            if (isLayerActive)
            {
              string unit = sv.GetTag(rowIdx, (int)eGraphGridCol.SignalName) as string;
              sv.Cells[rowIdx, e.Column].Value = isLayerActive;
              m_XDevices.AddToSubscriptions(signalData);
              AddCurve(signalData, layerIdx, isRightAxis, GetColor(sv, rowIdx), unit, rowIdx);
            }
            else
            {
              m_XDevices.RemoveFromSubscriptions(signalData);
              RemoveCurve(signalData);
            }
          }
        }
        // ConfigLayers runs after any layer change, whether a single signal or a whole group
        // changed.
        ConfigLayers();
      }
      // Deal with right axis button.
      else if (e.Column == (int)eGraphGridCol.IsRightAxis)
      {
        string curveKey = GetCurveKey(signalData);
        // Nothing happens unless the signal is currently plotted as a curve.
        if (m_ICurves.ContainsKey(curveKey))
        {
          IAxis oldAxis = m_ICurves[curveKey].VerticalAxis;
          // Each axis system has a left and a right axis: index AxisSystemNo*2 is the left one,
          // and +1 is the right one. AxisSystemNo 1 with the box checked gives index 3.
          int axisIdx = m_CurveConfigs[curveKey].AxisSystemNo * 2;
          if ((e.EditingControl as FpCheckBox).Checked)
          {
            axisIdx += 1;
          }

          // Disconnect curves (temporarily).
          foreach (var key in m_CurveKeys)
          {
            // All curves are taken off the graph while the vertical axis is reassigned, and then
            // put back in m_CurveKeys order.
            m_IGraph.RemoveCurveFromGraph(m_ICurves[key]);
          }

          // Update association with YAxis.
          m_ICurves[curveKey].VerticalAxis = m_IYAxis[axisIdx];

          // Reconnect curves.
          foreach (var key in m_CurveKeys)
          {
            m_IGraph.AddCurveToGraph(m_ICurves[key]);
          }

          // Update internal data.
          m_CurveConfigs[curveKey].IsRightAxis = (e.EditingControl as FpCheckBox).Checked;
          // Both the old and the new axis captions are rebuilt, since each may now show a
          // different set of units.
          SetUnitInAxisCaption(oldAxis);
          SetUnitInAxisCaption(m_IYAxis[axisIdx]);
          ConfigLayers();
        }
      }

      // Deal with button in trigger panel (exclusive selection!).
      if (e.Column == (int)eGraphGridCol.IsTrigger)
      {
        // The trigger column is exclusive like the x-channel column: it is cleared, then the
        // clicked row is set and its curve key becomes the trigger key.
        sv.ClearSelection();
        sv.SetActiveCell(e.Row, (int)eGraphGridCol.SignalName, true);
        sv.SetActiveCell(e.Row, e.Column, true);

        sv.Cells[0, e.Column, sv.RowCount - 1, e.Column].Value = false;
        sv.Cells[e.Row, e.Column].Value = true;
        m_Trigger.TriggerKey = GetCurveKey(signalData);

        SaveTriggerSettings(m_Trigger);
      }

      // These three steps run for every button click, including clicks that changed nothing.
      m_IGraph.UpdateAxes();
      StoreAxisInformationForUndoZoomScroll();
      EnableZoomScroll();
    }

    /// <summary>
    /// In the Color column, a left click on a cell with a value opens the color picker. A right
    /// click opens the color menu, and the picker item in it is enabled only for a non-header cell
    /// with a value. Right clicks elsewhere open the UUID copy menu only in RnD mode and only for
    /// rows whose tag is a ulong.
    /// </summary>
    private void m_Grid_CellClick(object sender, CellClickEventArgs e)
    {
      // Ignore row header.
      if (e.RowHeader)
        return;

      if (e.Column == (int)eGraphGridCol.Color)
      {
        Point anchor = m_Grid.PointToScreen(new Point(e.X, e.Y));
        if (e.Button == MouseButtons.Left && e.View.GetSheetView().Cells[e.Row, e.Column].Value != null)
        {
          // Open color chooser.
          bixColorPicker.Popup(anchor);
        }
        else if (e.Button == MouseButtons.Right)
        {
          // Open color chooser context menu.
          if (!e.ColumnHeader && e.View.GetSheetView().Cells[e.Row, e.Column].Value != null)
          {
            // Makes the clicked cell active, because bixColorPicker_SelectedColorChanged writes
            // into the active cell.
            e.View.GetSheetView().SetActiveCell(e.Row, e.Column);
          }
          bixColorPicker.Enabled = !e.ColumnHeader && e.View.GetSheetView().ActiveCell.Value != null;
          bixColorContext.Popup(anchor);
        }
      }
      else if (e.Button == MouseButtons.Right && CUtil.CommandLineArgs.SELDAVIKRnD && !e.ColumnHeader && m_Grid.ActiveSheet.GetTag(e.Row, -1) is ulong)
      {
        // Open copy-UUID context menu.
        bixGridContext.Tag = e.Row;
        // The row index is handed to the menu through its Tag.
        bixGridContext.Popup(MousePosition);
      }
    }

    /// <summary>
    /// Adds the graph colors that are missing from the picker. SubItems[0] is a label, SubItems[1]
    /// holds the standard colors, and the last item stays last. On the first missing color, a
    /// "custom colors" label cloned from SubItems[0] is inserted at index 2.
    /// </summary>
    private void bixColorPicker_PopupOpen(object sender, PopupOpenEventArgs e)
    {
      var cp = sender as ColorPickerDropDown;
      ItemContainer cic = null;
      foreach (var color in m_GraphColors)
      {
        // Is the color already in the list?
        bool isInList = false;
        for (int idx = 0; idx < cp.SubItems[1].SubItems.Count; idx++)
        {
          if (color == (cp.SubItems[1].SubItems[idx] as ColorItem).Color)
          {
            isInList = true;
            break;
          }
        }
        if (!isInList)
        {
          // Add a label "custom color" to the popup window (only once).
          if (cp.SubItems.Count == 3)
          {
            var li = cp.SubItems[0].Clone() as LabelItem;
            li.Text = Resources.Custom_Colors;
            cp.SubItems.Insert(2, li);
          }
          else
          {
            // Element has been added already => search in ItemContainers for
            // presence.
            for (int idx = 3; idx < cp.SubItems.Count - 1; idx++)
            {
              cic = cp.SubItems[idx] as ItemContainer;
              for (int idx2 = 0; idx2 < cic.SubItems.Count; idx2++)
              {
                if (color == (cic.SubItems[idx2] as ColorItem).Color)
                {
                  isInList = true;
                  break;
                }
              }
              if (isInList)
              {
                break;
              }
            }
          }
        }
        if (!isInList)
        {
          // Add the new container if needed.
          if (cic == null || cic.SubItems.Count == cScrollMargin)
          {
            cic = cp.SubItems[1].Clone() as ItemContainer;
            cic.SubItems.Clear();
            cp.SubItems.Insert(cp.SubItems.Count - 1, cic);
          }

          // Add Color to container.
          var ci = new ColorItem();
          ci.Color = color;
          ci.Click += colorItem_Click;
          cic.SubItems.Add(ci);
        }
      }
    }

    /// <summary>
    /// A custom color item goes through the same handler as a selection made in the picker.
    /// </summary>
    private void colorItem_Click(object sender, EventArgs e)
    {
      bixColorPicker.SelectedColor = (sender as ColorItem).Color;
      bixColorPicker_SelectedColorChanged(bixColorPicker, e);
    }

    /// <summary>
    /// Closes the menu, writes the color into the active grid cell and into m_GraphColors at the
    /// row's signal number, recolors the curve if that signal is plotted, and persists the whole
    /// color list as a string when it changed.
    /// </summary>
    private void bixColorPicker_SelectedColorChanged(object sender, EventArgs e)
    {
      if (!(sender is ColorPickerDropDown cp))
        return;

      // Make the context menu vanish.
      cp.ClosePopup();

      // Set the color in the grid.
      var c = cp.SelectedColor;
      m_Grid.ActiveSheet.ActiveCell.Value = c;
      var signalData = m_Grid.ActiveSheet.GetTag(m_Grid.ActiveSheet.ActiveRowIndex,
        -1) as SignalData;

      // Store the color internally and update the graph.
      m_GraphColors[GetSignalNo(m_Grid.ActiveSheet.ActiveRowIndex)] = c;
      string curveKey = GetCurveKey(signalData);
      if (m_ICurves.ContainsKey(curveKey))
      {
        m_ICurves[curveKey].Color = c;
        m_IGraph.UpdateGraph();
      }

      // Store the color settings.
      string colorsStr = ConvertColorListToString(m_GraphColors);
      if (Settings.Default.ScopeGraphColors != colorsStr)
      {
        Settings.Default.ScopeGraphColors = colorsStr;
      }
    }

    #endregion
  }
}
