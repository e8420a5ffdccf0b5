/*
 * Handles the user and data events of a chart control that shows measured signals as curves beside
 * a grid, where each signal has a row. Button and menu handlers reset curve colors and edit a
 * device's Ethernet packet rate and the chart title. Chart handlers zoom, scroll and undo zoom by
 * rewriting the Y and X axis ranges, keep a legend tooltip in step with the mouse, and move two
 * cursor tools whose readouts are built in m_CursorLabels and painted after each redraw.
 * GetDaqValues takes blocks from the measuring thread, prepares their timestamps, passes them
 * through m_Trigger and appends what it releases to the curves. Zoom state is shared through
 * m_IsZoomed (set by zoom and scroll, cleared by undo), m_LastYAxisStates and m_ScrollDeltaUndo,
 * and the trigger is stored as XML text in the application settings and restored by InitTrigger.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.Graph.Interfaces;
using FarPoint.Win.Spread;
using Steema.TeeChart.Drawing;
using System.Xml.Serialization;
using System.IO;
using SELDAVIK.DaqUtils;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    /// <summary>
    /// The per row "attached" grid used for the graph lines of one device
    /// </summary>
    public partial class GraphContainer : UserControl
    {
        /// <summary>
        /// Reset the graph colors to default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bixColorResetToDefault_Click(object sender, EventArgs e)
        {
            // The reset only runs after the user confirms with Yes; any other answer leaves the
            // colors, the settings and the curves untouched.
            if (CUtil.ShowMsgBox(ctlGraphContainer_Resources.Do_you_really_want_to_reset_the_curve_colors_to_default, ctlGraphContainer_Resources.Reset,
                                 eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // ensure that each color is at least one time used after that, independent of amount of configured graph colors. 
            int loop = Math.Max(1, (m_GraphColors.Count + m_StandardGraphColors.Length - 1) / m_StandardGraphColors.Length);
            // The old list is replaced by whole copies of the standard palette, as many as the
            // ceiling of the old count over the palette length, and at least one. With 10
            // configured and 8 standard colors, (10 + 7) / 8 = 2 copies give 16 entries, so every
            // index used before still has a color.
            m_GraphColors.Clear();
            for (int l = 0; l < loop; l++)
            {
                m_GraphColors.AddRange(m_StandardGraphColors);
            }
            string serialized = ConvertColorListToString(m_GraphColors);
            // The setting is assigned only when the serialized text differs, so an unchanged
            // palette leaves the settings object alone.
            if (Properties.Settings.Default.ScopeGraphColors != serialized)
            {
                Properties.Settings.Default.ScopeGraphColors = serialized;
            }
            // grdRowNo counts only rows that yield a non-empty curve key. Colors are handed out in
            // palette order to those rows, and rows without a key neither use up a color nor
            // change.
            int grdRowNo = 0;
            for (int i = 0; i < m_Grid.ActiveSheet.RowCount; i++)
            {
                string curveKey = GetCurveKey(m_Grid.ActiveSheet.GetTag(i, -1) as SignalData);
                if (!string.IsNullOrEmpty(curveKey))
                {
                    if (m_ICurves.ContainsKey(curveKey))
                    {
                        // Only curves present in m_ICurves are recolored, but the grid's color
                        // cell is set for every keyed row.
                        m_ICurves[curveKey].Color = m_GraphColors[grdRowNo];
                    }
                    m_Grid.ActiveSheet.Cells[i, 0].Value = m_GraphColors[grdRowNo];
                    ++grdRowNo;
                }
            }
            // The chart is redrawn once, after all curves and cells have been updated.
            m_IGraph.UpdateGraph();
        }

        private void bixChangeEthernetPacketRate_Click(object sender, EventArgs e)
        {
            // The context menu Tag is read as the grid row number; a null Tag becomes -1 and ends
            // the handler.
            int gridRowNr = (int?)bixGridContext.Tag ?? -1;
            if (gridRowNr < 0)
            {
                return;
            }
            SheetView sv = m_Grid.ActiveSheet;
            // The row tag is read as the device UUID; a null tag becomes 0, and 0 is treated as no
            // device.
            ulong uuid = (ulong?)sv.GetTag(gridRowNr, -1) ?? 0;
            if (uuid == 0)
            {
                return;
            }
            // A device with no entry in EthernetPacketRates is offered 60 as its current rate.
            uint packetRate = (uint)(m_XDevices.EthernetPacketRates.ContainsKey(uuid) ? m_XDevices.EthernetPacketRates[uuid] : (uint)60);
            using (var packetrateInput = new frmDialogEnterString())
            {
                Image image = Properties.Resources.A.Clone() as Image;
                image.Tag = "with_background";
                packetrateInput.Image = image;
                packetrateInput.Text = ctlGraphContainer_Resources.Ethernet_packetrate;
                packetrateInput.InfoText = ctlGraphContainer_Resources.Please_specify_the_Ethernet_packetrate_in_ms;
                packetrateInput.EditString = packetRate.ToString();
                packetrateInput.InputType = frmDialogEnterString.eInputType.Integer;
                packetrateInput.MinimumSize = new System.Drawing.Size(400, 200);
                // Only OK applies the input; cancelling leaves both the rate and the grid text
                // unchanged.
                if (packetrateInput.ShowDialog(this) == DialogResult.OK)
                {
                    // uint.TryParse rejects text that is not a number in uint range, such as
                    // negative values or values above uint.MaxValue; 0 is accepted.
                    if (!uint.TryParse(packetrateInput.EditString, out packetRate))
                    {
                        CUtil.ShowMsgBox(ctlGraphContainer_Resources.Please_enter_a_positive_number, ctlGraphContainer_Resources.Ethernet_packetrate,
                                         eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // An existing entry is overwritten, even with 60. A new entry is only added
                    // when the rate differs from 60, so a device left at 60 gets no entry and
                    // keeps falling back to that value.
                    if (m_XDevices.EthernetPacketRates.ContainsKey(uuid))
                    {
                        m_XDevices.EthernetPacketRates[uuid] = packetRate;
                    }
                    else if (packetRate != 60)
                    {
                        m_XDevices.EthernetPacketRates.Add(uuid, packetRate);
                    }
                    // Column 9 holds the packet rate text, which m_IGraph_MouseMove reads as the
                    // second detail line of the legend tooltip.
                    sv.SetText(gridRowNr, 9, string.Format(ctlGraphContainer_Resources._1__0ms_Ethernet_packetrate, packetRate));
                }
            }
        }
        /// <summary>
        /// Turns the chart's pixel zoom rectangle into new axis ranges. In a zoom in both
        /// directions, each Y axis keeps only the part the rectangle overlaps and axes outside it
        /// are hidden; in every zoom the X axis takes the rectangle's left and right edges. The
        /// resulting Y axis states are stored in m_LastYAxisStates.
        /// </summary>
        private void m_IGraph_Zoomed(object sender, EventArgs e)
        {
            CUtil.SetWaitCursor(this);
            // Only the first zoom locks the grid and shows the undo label, because m_IsZoomed
            // stays set until m_IGraph_UndoneZoom clears it.
            if (!m_IsZoomed)
            {
                m_IsZoomed = true;
                m_Grid.Enabled = false;
                lblUndoZoom.Visible = true;
                lblUndoZoom.BringToFront();
            }
            Steema.TeeChart.TChart tChart = sender as Steema.TeeChart.TChart;
            // Zoom.x0 to y1 are pixel coordinates, so every later comparison with axis positions
            // is made in pixels.
            Rectangle zoomRect = Rectangle.FromLTRB(tChart.Zoom.x0, tChart.Zoom.y0, tChart.Zoom.x1, tChart.Zoom.y1);
            // The offsets are cleared so the new ranges begin and end exactly at the chosen edges,
            // without pixel padding.
            foreach (IAxis iAxis in m_UsedIYAxises)
            {
                (iAxis as Steema.TeeChart.Axis).MaximumOffset = 0;
                (iAxis as Steema.TeeChart.Axis).MinimumOffset = 0;
            }
            if (tChart.Zoom.Direction == Steema.TeeChart.ZoomDirections.Both)
            {
                foreach (IAxis iAxis in m_UsedIYAxises)
                {
                    Steema.TeeChart.Axis axy = iAxis as Steema.TeeChart.Axis;
                    // scrollMarginBefore is the pixel of the axis maximum (its top) moved up by
                    // half of cScrollMargin. scrollMarginAfter is the pixel of the axis minimum
                    // (its bottom) moved down by the same amount.
                    int scrollMarginBefore = axy.CalcYPosValue(axy.MaxYValue) - cScrollMargin / 2;
                    int scrollMarginAfter = axy.CalcYPosValue(axy.MinYValue) + cScrollMargin / 2;
                    // hasConstantTop means the zoom top lies at least cScrollMargin/2 below the
                    // axis top pixel, and hasConstantTopAfter means it lies at least that far
                    // above the axis bottom pixel. The two Bottom flags test the zoom bottom in
                    // the same way.
                    bool hasConstantTop = zoomRect.Top >= (scrollMarginBefore + cScrollMargin);
                    bool hasConstantBottom = zoomRect.Bottom >= (scrollMarginBefore + cScrollMargin);
                    bool hasConstantTopAfter = zoomRect.Top <= (scrollMarginAfter - cScrollMargin);
                    bool hasConstantBottomAfter = zoomRect.Bottom <= (scrollMarginAfter - cScrollMargin);
                    // The axis stays visible when the rectangle's bottom is below the axis top and
                    // its top is above the axis bottom, each by half the margin; in other words,
                    // when the rectangle overlaps the axis span.
                    if (hasConstantBottom && hasConstantTopAfter)
                    {
                        if (!iAxis.Visible)
                        {
                            iAxis.Visible = true;
                        }
                        // If the zoom top cuts into the axis, the axis starts at the chart top and
                        // the value at the zoom top becomes its new maximum. Otherwise the axis
                        // top lies inside the rectangle and is scaled into the view: with
                        // scrollMarginBefore at 140, zoom top 100 and height 200, StartPosition is
                        // 100 * (140 - 100) / 200 = 20 percent.
                        if (hasConstantTop)
                        {
                            iAxis.StartPosition = 0;
                            scrollMarginBefore = zoomRect.Top;
                        }
                        else
                        {
                            iAxis.StartPosition = 100.0 * (scrollMarginBefore - zoomRect.Top) / zoomRect.Height;
                        }
                        // The bottom end works the same way: either an end at 100 percent with the
                        // zoom bottom as the new minimum, or a percentage of the rectangle height
                        // measured from its top.
                        if (hasConstantBottomAfter)
                        {
                            iAxis.EndPosition = 100;
                            scrollMarginAfter = zoomRect.Bottom;
                        }
                        else
                        {
                            iAxis.EndPosition = 100.0 * (scrollMarginAfter - zoomRect.Top) / zoomRect.Height;
                        }
                        // Both arguments are converted with the axis scale from before this call,
                        // and SetMinMax then applies them as the minimum (bottom pixel) and the
                        // maximum (top pixel).
                        axy.SetMinMax(axy.CalcPosPoint(scrollMarginAfter), axy.CalcPosPoint(scrollMarginBefore));
                    }
                    else
                    {
                        // Hide it
                        if (iAxis.Visible)
                        {
                            iAxis.Visible = false;
                        }
                        // A hidden axis is still positioned and rescaled with the same formulas,
                        // using the unclamped margins. For an axis above or below the rectangle,
                        // the percentages fall below 0 or above 100.
                        iAxis.StartPosition = 100.0 * (scrollMarginBefore - zoomRect.Top) / zoomRect.Height;
                        iAxis.EndPosition = 100.0 * (scrollMarginAfter - zoomRect.Top) / zoomRect.Height;
                        axy.SetMinMax(axy.CalcPosPoint(scrollMarginAfter), axy.CalcPosPoint(scrollMarginBefore));
                    }
                }
                // Check wether all axises are hidden. If yes, revert to before
                bool isSomeYAxisVisible = false;
                foreach (IAxis iAxis in m_UsedIYAxises)
                {
                    if (iAxis.Visible)
                    {
                        isSomeYAxisVisible = true;
                        break;
                    }
                }
                // The Y axes fall back to m_LastYAxisStates, the states stored after the previous
                // zoom, only when every axis would be hidden and a scroll has set
                // m_ScrollDeltaUndo. Resetting it to Point.Empty limits this to once per scroll.
                if (!isSomeYAxisVisible && m_ScrollDeltaUndo != Point.Empty)
                {
                    foreach (AxisBackup backup in m_LastYAxisStates)
                    {
                        backup.Revert();
                    }
                    m_ScrollDeltaUndo = Point.Empty;
                }
                foreach (string curveKey in m_CurveKeys)
                {
                    // realign the visibility of the curve with the visibility of the axis where the curve is attached to
                    m_ICurves[curveKey].Visible = m_ICurves[curveKey].VerticalAxis.Visible;
                }
            }
            else
            {
                // In a horizontal-only zoom the Y axes keep their ranges and get an offset of 5
                // back on both ends.
                foreach (IAxis iAxis in m_UsedIYAxises)
                {
                    (iAxis as Steema.TeeChart.Axis).MaximumOffset = 5;
                    (iAxis as Steema.TeeChart.Axis).MinimumOffset = 5;
                }
            }
            // The X axis follows the rectangle's left and right pixels, converted to values with
            // its current scale, whatever the zoom direction.
            Steema.TeeChart.Axis steemaAxis = m_IXAxis as Steema.TeeChart.Axis;
            steemaAxis.MaximumOffset = 0;
            steemaAxis.MinimumOffset = 0;
            steemaAxis.SetMinMax(steemaAxis.CalcPosPoint(zoomRect.Left), steemaAxis.CalcPosPoint(zoomRect.Right));
            m_IGraph.UpdateAxes();
            // Update backups
            m_LastYAxisStates.Clear();
            // Refreshed after every zoom, so the list holds the Y axis states of the latest zoom,
            // which a later all-hiding zoom can return to.
            foreach (IAxis iAxis in m_UsedIYAxises)
            {
                m_LastYAxisStates.Add(new AxisBackup(iAxis));
            }
            if (!biUndoZoom.Enabled)
            {
                biUndoZoom.Enabled = true;
            }
            CUtil.SetDefaultCursor(this);
        }

        /// <summary>
        /// Disables the undo button even when no zoom is active. Only when zoomed does it show the
        /// curves again, revert the axes held in m_AxisZoomBackups, redraw and unlock the grid.
        /// </summary>
        private void m_IGraph_UndoneZoom(object sender, EventArgs e)
        {
            if (biUndoZoom.Enabled)
            {
                biUndoZoom.Enabled = false;
            }
            if (!m_IsZoomed)
            {
                return;
            }
            m_IsZoomed = false;
            // Curves hidden by m_IGraph_Zoomed because their axis was hidden are made visible
            // again before the axes are reverted.
            foreach (string curveKey in m_CurveKeys)
            {
                if (!m_ICurves[curveKey].VerticalAxis.Visible)
                {
                    m_ICurves[curveKey].Visible = true;
                }
            }
            foreach (AxisBackup backup in m_AxisZoomBackups)
            {
                backup.Revert();
            }
            m_IGraph.UpdateGraph();
            lblUndoZoom.Visible = false;
            m_Grid.Enabled = true;
        }

        /// <summary>
        /// Turns a scroll into a zoom. The distance between each axis's current maximum pixel and
        /// its start pixel is the scroll amount; it is kept in m_ScrollDeltaUndo, and the chart
        /// rectangle shifted against it is applied as a new zoom rectangle.
        /// </summary>
        private void m_IGraph_Scroll(object sender, EventArgs e)
        {
            // This is the same zoom-mode entry as in m_IGraph_Zoomed, so scrolling alone also
            // locks the grid until undo.
            if (!m_IsZoomed)
            {
                m_IsZoomed = true;
                m_Grid.Enabled = false;
                lblUndoZoom.Visible = true;
                lblUndoZoom.BringToFront();
            }
            Steema.TeeChart.TChart tChart = m_IGraph as Steema.TeeChart.TChart;
            // Only the first Y axis sets the vertical shift, and its pixel delta is negated while
            // the X delta is not.
            Steema.TeeChart.Axis steemaAxisY = m_IYAxis[0] as Steema.TeeChart.Axis;
            Steema.TeeChart.Axis steemaAxisX = m_IXAxis as Steema.TeeChart.Axis;
            int deltaX = steemaAxisX.CalcYPosValue(m_IXAxis.Max) - steemaAxisX.IStartPos;
            int deltaY = -(steemaAxisY.CalcYPosValue(m_IYAxis[0].Max) - steemaAxisY.IStartPos);
            // A non-empty m_ScrollDeltaUndo is what lets m_IGraph_Zoomed fall back to the last Y
            // axis states when a zoom would hide every axis.
            m_ScrollDeltaUndo = new Point(deltaX, deltaY);
            Rectangle displaced = tChart.Chart.ChartRect;
            // Offsetting by the negated deltas moves the rectangle; for example, deltaX 30 and
            // deltaY -10 shift it 30 pixels left and 10 down.
            displaced.Offset(-deltaX, -deltaY);
            tChart.Zoom.ZoomRect(displaced);

            if (!biUndoZoom.Enabled)
            {
                biUndoZoom.Enabled = true;
            }
        }

        private void m_IGraph_MouseMove(object sender, MouseEventArgs e)
        {
            int idx = (sender as SELDAVIK.Graph.TeeChartGraph.Graph).Legend.Clicked(e.X, e.Y);
            // The tooltip is only rebuilt when the legend item under the mouse changes; an index
            // of -1 for no item ends in hiding the tooltip below.
            if (m_LastLegendToolTipIndex == idx)
            {
                return;
            }
            // Legend entries beyond the number of curve keys have no grid row and are treated like
            // empty space.
            if (m_CurveKeys.Count() <= idx)
            {
                idx = -1;
            }
            m_LastLegendToolTipIndex = idx;
            if (idx < 0)
            {
                m_LegendSuperToolTipProvider.Hide();
                return;
            }
            // The curve's config maps the legend index to its grid row. Column 7 gives the tooltip
            // title, and columns 8 and 9 give the two detail lines.
            int grdPos = m_CurveConfigs[m_CurveKeys[idx]].GridRowNo;
            string details = m_Grid.ActiveSheet.GetText(grdPos, 8) + Environment.NewLine + m_Grid.ActiveSheet.GetText(grdPos, 9);
            ShowLegendTooltip(m_Grid.ActiveSheet.GetText(grdPos, 7), details, null, null);
        }

        private void m_IGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // The position comes from the screen cursor, converted to chart client coordinates,
            // rather than from e.
            m_LastMousePos = (m_IGraph as Steema.TeeChart.TChart).PointToClient(Cursor.Position);
        }

        private void m_IGraph_ClickTitle(object sender, MouseEventArgs e)
        {
            using (var titleInput = new frmDialogEnterString())
            {
                titleInput.EditString = m_IGraph.Title;
                titleInput.InfoText = ctlGraphContainer_Resources.Enter_the_new_title_text;
                Image image = Properties.Resources.A.Clone() as Image;
                image.Tag = "with_background";
                titleInput.Image = image;
                // The dialog is owned by the parent control, and the title changes and the chart
                // redraws only on OK.
                if (titleInput.ShowDialog(Parent) == DialogResult.OK)
                {
                    m_IGraph.Title = titleInput.EditString;
                    m_IGraph.UpdateGraph();
                }
            }
        }
        private void cursor_Change(object sender, Steema.TeeChart.Tools.CursorChangeEventArgs e)
        {
            // refresh the UI
            int cursorNo = m_Cursors.IndexOf(sender as Steema.TeeChart.Tools.CursorTool);
            // Y values use the label format of the snapped series' own vertical axis, and x values
            // use the X axis format.
            string format = (e.Series as ICurve).VerticalAxis.LabelsFormat;
            // The differences are always cursor 2 minus cursor 1, whichever cursor moved.
            double dx = m_Cursors[1].XValue - m_Cursors[0].XValue;
            double dy = m_Cursors[1].YValue - m_Cursors[0].YValue;
            m_CursorLabels[cursorNo * 2] = e.XValue.ToString(m_IXAxis.LabelsFormat);
            m_CursorLabels[cursorNo * 2 + 1] = e.YValue.ToString(format);
            m_CursorLabels[4] = dx.ToString(m_IXAxis.LabelsFormat);
            m_CursorLabels[5] = dy.ToString(format);
            if (dx != 0)
            {
                // The frequency is 1/|dx| scaled to a unit: dx = 0.0005 gives 2000, shown as
                // "2.000 kHz", and dx = 2e-7 gives 5e6, shown as "5.000 MHz".
                double fx = Math.Abs(1 / dx);
                if (fx >= 1e6)
                {
                    m_CursorLabels[6] = (fx / 1e6).ToString("0.000") + " MHz";
                }
                else if (fx >= 1000)
                {
                    m_CursorLabels[6] = (fx / 1000).ToString("0.000") + " kHz";
                }
                else
                {
                    m_CursorLabels[6] = fx.ToString("0.000") + " Hz";
                }
            }
            else
            {
                // Equal x positions would divide by zero, so the frequency shows "-".
                m_CursorLabels[6] = "-";
            }
            // The labels show positions and differences; slot 6 only appears in the text drawn by
            // m_IGraph_AfterDraw.
            lbliCursor1x.Text = m_CursorLabels[0];
            lbliCursor1y.Text = m_CursorLabels[1];
            lbliCursor2x.Text = m_CursorLabels[2];
            lbliCursor2y.Text = m_CursorLabels[3];
            lbliCursor3x.Text = m_CursorLabels[4];
            lbliCursor3y.Text = m_CursorLabels[5];
            m_IGraph.UpdateGraph();
        }

        private void m_IGraph_AfterDraw(object sender, Graphics3D g)
        {
            if (!cbiCursorsActive.Checked)
            {
                return;
            }
            // An empty list means no readout has been built yet; the slots read below require at
            // least seven entries.
            if (m_CursorLabels.Count == 0)
            {
                return;
            }
            string cursorInfo = string.Format("x1={0}; y1={1}   x2={2}; y2={3}   dx={4}; dy={5}",
                                              m_CursorLabels[0], m_CursorLabels[1], m_CursorLabels[2], m_CursorLabels[3], m_CursorLabels[4], m_CursorLabels[5]);
            // The frequency is appended only when m_XChannelSignalData is null.
            if (m_XChannelSignalData == null)
            {
                cursorInfo += string.Format("   fx={0}", m_CursorLabels[6]);
            }
            Rectangle chartRange = (sender as Steema.TeeChart.TChart).Chart.ChartRect;
            int x0 = chartRange.Left;
            // The text starts at the chart's left edge, placed one text height above the plot area
            // plus one pixel, so it ends at the area's top.
            int y0 = chartRange.Top - (int)g.TextHeight(cursorInfo) + 1;
            g.TextOut((m_IXAxis as Steema.TeeChart.Axis).Labels.Font, x0, y0, cursorInfo);
        }

        private void m_IGraph_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (!cbiCursorsActive.Checked)
            {
                return;
            }
            if (e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)
            {
                return;
            }
            Steema.TeeChart.Tools.CursorTool cursor = null;
            // Left and Right move the first cursor, and Up and Down move the second. Right and
            // Down step forward through the series points; Left and Up step backward.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                cursor = m_Cursors[0];
            }
            else
            {
                cursor = m_Cursors[1];
            }
            // A cursor must be snapped to a series that has points, or the key is ignored.
            if (cursor.Series == null) { return; }
            if (cursor.Series.XValues.Count == 0) { return; }
            try
            {
                CUtil.SetWaitCursor(this);
                // The Change handler is detached while the cursor moves and is called once by hand
                // with the final position. The finally block reattaches it and resets the mouse
                // cursor, even if a step throws.
                cursor.Change -= cursor_Change;
                // If the cursor is not snapped, the point nearest to it in the cursor's style
                // becomes the start.
                int snapIndex = cursor.SnapToPoint();
                if (snapIndex < 0)
                {
                    // no snap: get nearest
                    double distance;
                    snapIndex = cursor.NearestPoint(cursor.Style, out distance);
                }
                // Choose a scroll factor, 1 is OK
                int d = 1;
                // Shift multiplies the step count by 100 and Control by cScrollMargin, so both
                // together give 100 * cScrollMargin steps.
                if (e.Shift)
                {
                    d *= 100;
                }
                if (e.Control)
                {
                    d *= cScrollMargin;
                }
                // If holding the key, we will scroll this many steps
                double currentX = cursor.XValue;
                double currentY = cursor.YValue;
                int nextSnap = 0;
                int last = 0;
                if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
                {
                    nextSnap = snapIndex + 1;
                    last = cursor.Series.XValues.Count;
                }
                else
                {
                    nextSnap = snapIndex - 1;
                    last = -1;
                }
                // Only points whose x or y differ from the last counted point use up a step, so
                // repeated identical points are skipped: with d = 1, start index 10 and point 11
                // equal to it, point 12 becomes the target. If the series ends before d reaches 0,
                // snapIndex keeps its start value and the cursor stays put.
                while (nextSnap != last)
                {
                    if (cursor.Series.XValues[nextSnap] != currentX || cursor.Series.YValues[nextSnap] != currentY)
                    {
                        --d;
                        if (d == 0)
                        {
                            snapIndex = nextSnap;
                            break;
                        }
                        currentX = cursor.Series.XValues[nextSnap];
                        currentY = cursor.Series.YValues[nextSnap];
                    }
                    if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
                    {
                        ++nextSnap;
                    }
                    else
                    {
                        --nextSnap;
                    }
                }
                cursor.XValue = cursor.Series.XValues[snapIndex];
                cursor.YValue = cursor.Series.YValues[snapIndex];
                // The arguments are built by hand so cursor_Change refreshes the readout just as
                // for a Change event from the chart.
                var args = new Steema.TeeChart.Tools.CursorChangeEventArgs();
                args.Series = cursor.Series;
                args.SnapPoint = cursor.SnapToPoint();
                args.XValue = cursor.XValue;
                args.YValue = cursor.YValue;
                cursor_Change(cursor, args);
            }
            finally
            {
                cursor.Change += cursor_Change;
                CUtil.SetDefaultCursor(this);
            }
        }



        /// <summary>
        /// Callback from the logging thread that values have been read
        /// </summary>
        /// <param name="sender">Caller</param>
        /// <param name="e">Data</param>
        public void GetDaqValues(Object sender, CMeasuringThreadWorker.GetDaqValuesEventArgs e)
        {
            bool stopSingleShot = false;
            // isXIndependent is true when the trigger names an X channel; curves are then plotted
            // against that channel's values instead of time.
            bool isXIndependent = !string.IsNullOrEmpty(m_Trigger.XChannelKey);
            if (m_ICurves.Count <= 1)
            {
                //Stray message after stop scope button pressed
                return;
            }
            if (e.TimeStamps == null || e.TimeStamps.Length == 0)
            {
                return;
            }
            // Zero times are evaluated until there is one per used curve UUID, and a block for
            // which EvaluateAndStoreZeroTimes fails is dropped entirely.
            if (m_ZeroTime.Count != m_UsedCurveUuids.Count)
            {
                if (!EvaluateAndStoreZeroTimes(e))
                {
                    return;
                }
                // m_LastBlockTimestamp is keyed by subscription index, and each index in this
                // block gets a 0 entry if it has none yet.
                if (m_LastBlockTimestamp.Count < e.TimeStamps.Length)
                {
                    for (int i = m_LastBlockTimestamp.Count; i < e.TimeStamps.Length; i++)
                    {
                        m_LastBlockTimestamp.Add(i, 0);
                    }
                }
            }
            for (int i = 0; i < e.Values.Length; i++)
            {
                // Null value arrays are replaced by empty ones, together with their timestamps, so
                // m_Trigger.AppendValues receives arrays at every index.
                if (e.Values[i] == null)
                {
                    e.Values[i] = new double[0];
                    e.TimeStamps[i] = new double[0];
                }
                if (e.Values[i].Length == 0)
                {
                    continue;
                }
                // Any index past the curve keys is treated as the X channel.
                string key = i < m_CurveKeys.Count ? m_CurveKeys[i] : m_Trigger.XChannelKey;
                if ((!m_ICurves.ContainsKey(key)) && key != m_Trigger.XChannelKey)
                {
                    continue;
                }

                // check if we have an equal timestamp (can happen if we don't get a value from alias device with X-Y-measurement)
                if (m_LastBlockTimestamp[i] > 0 && m_LastBlockTimestamp[i] >= e.TimeStamps[i][0] - 1E-5)
                {
                    // same as last time
                    CUtil.WriteLog(CUtil.eTraceType.kInfo, 0, "### Timestamp of subscription {0} not changed or in the past! {1} >= {2}", i, m_LastBlockTimestamp[i], e.TimeStamps[i][0]);
                }
                // The timestamp check above only logs; the block is still processed and becomes
                // the new reference, and a 0 entry never triggers the message.
                m_LastBlockTimestamp[i] = e.TimeStamps[i][0];
                ulong uuid = i < m_CurveKeys.Count ? m_CurveConfigs[m_CurveKeys[i]].SignalData.UUID : m_XChannelSignalData.UUID;
                TimeZeroingAndHandleOverflows(uuid, e.TimeStamps[i], e.Values[i]);
                // In single shot without a trigger, the measurement stops once any subscription's
                // last timestamp reaches the time window, e.g. TimeWindow 10 and a last timestamp
                // of 10.2. With absolute scope time, the first timestamp is subtracted first.
                if (m_Trigger.IsSingleShot && m_Trigger.Type == Trigger.TriggerType.None && !stopSingleShot)
                {
                    double lastTimestamp = e.TimeStamps[i][e.TimeStamps[i].Length - 1];
                    if (!m_IsAbsScopeTime)
                    {
                        stopSingleShot = lastTimestamp >= m_Trigger.TimeWindow;
                    }
                    else
                    {
                        stopSingleShot = (lastTimestamp - m_FirstTimeStamp) >= m_Trigger.TimeWindow;
                    }
                }
            }
            // Fill the values, may return a value right away
            m_Trigger.AppendValues(e.TimeStamps, e.Values);
            // Trigger status is only shown for triggered modes while the measurement runs, and
            // DataReady takes precedence over IsTriggered.
            if (m_Trigger.Type != Trigger.TriggerType.None && m_XDevices.IsMeasurementRunning)
            {
                if (m_Trigger.DataReady)
                {
                    SetStatusText(ctlGraphContainer_Resources.Triggered);
                }
                else if (m_Trigger.IsTriggered)
                {
                    SetStatusText(ctlGraphContainer_Resources.Triggered_waiting_for_data);
                }
                else
                {
                    SetStatusText(ctlGraphContainer_Resources.Waiting_for_trigger);
                }
            }
            // Nothing is drawn until the trigger releases a set; x, y and triggerPoint come from
            // m_Trigger.GetValues.
            if (m_Trigger.DataReady)
            {
                double[][] x;
                double[][] y;
                double triggerPoint;
                m_Trigger.GetValues(out x, out y, out triggerPoint);
                // Attach the values to the graph
                double endOfDisplayWindow = 0;
                int indexOfXChannel = m_Trigger.XChannelIndex;
                // If triggered, the end of the display window is defined by the triggerpoint + twindow - pretrigger
                if (!isXIndependent)
                {
                    // With a trigger, the window ends at triggerPoint - PreTriggerTime +
                    // TimeWindow, e.g. 5.0 - 1.0 + 4.0 = 8.0. Without one, it ends at the largest
                    // last x over all non-empty sets. In X-Y mode it stays 0.
                    if (m_Trigger.Type != Trigger.TriggerType.None)
                    {
                        endOfDisplayWindow = triggerPoint - m_Trigger.PreTriggerTime + m_Trigger.TimeWindow;
                    }
                    else
                    {
                        foreach (double[] xVal in x)
                        {
                            int len = xVal != null ? xVal.Length : 0;
                            if (len == 0)
                            {
                                continue;
                            }
                            double setMax = xVal[len - 1];
                            if (endOfDisplayWindow < setMax)
                            {
                                endOfDisplayWindow = setMax;
                            }
                        }
                    }
                }
                for (int i = 0; i < y.Length; i++)
                {
                    // When there are more data sets than curve keys, time mode logs it while X-Y
                    // mode ignores the extra set; either way the loop stops.
                    if (m_CurveKeys.Count <= i)
                    {
                        if (!isXIndependent)
                        {
                            // The resource culture is English only for the log text; resetting it
                            // to null lets resource texts follow the current UI culture again.
                            ctlGraphContainer_Resources.Culture = CUtil.English;
                            CUtil.WriteLog(CUtil.eTraceType.kInfo, 0, ctlGraphContainer_Resources.GetDaqValues__More_values_than_curves_received);
                            ctlGraphContainer_Resources.Culture = null;
                        }
                        break;
                    }
                    string rowKey = m_CurveKeys[i];
                    if (!m_ICurves.ContainsKey(rowKey))
                    {
                        continue;
                    }
                    if (y[i] == null || y[i].Length == 0)
                    {
                        // Keep the datasets aligned by using old values
                        if (m_ICurves[rowKey].XValues.Length == 0)
                        {
                            continue;
                        }
                        x[i] = new double[] { m_ICurves[rowKey].XValues[m_ICurves[rowKey].XValues.Length - 1] };
                        y[i] = new double[] { m_ICurves[rowKey].YValues[m_ICurves[rowKey].YValues.Length - 1] };
                    }
                    if (!isXIndependent)
                    {
                        // Update curve data
                        if (m_ICurves[rowKey].T0 < 0)
                        {
                            m_ICurves[rowKey].T0 = x[i][0];
                        }
                        m_ICurves[rowKey].AppendValues(x[i], y[i], endOfDisplayWindow);
                    }
                    else
                    {
                        if (m_ICurves[rowKey].T0 < 0)
                        {
                            m_ICurves[rowKey].T0 = 0;
                        }
                        // In X-Y mode each curve receives the X channel's set together with its
                        // own.
                        m_ICurves[rowKey].AppendValues(x[indexOfXChannel], y[indexOfXChannel], x[i], y[i]);
                    }
                }
                if (!isXIndependent)
                {
                    // We draw 3 dummy lines to provide enough space for 5 axis
                    for (int i = 1; i <= 3; i++)
                    {
                        // Dummy curves 1 to 3 get a pair of points at the window end when they are
                        // empty or their last point is at least one time window behind, so they
                        // grow once per window rather than with every block.
                        ICurve dummy = m_ICurves[string.Format(cDummyNameFormat, i)];
                        bool addValues = dummy.XValues.Length == 0;
                        if (!addValues)
                        {
                            addValues = (endOfDisplayWindow - dummy.XValues[dummy.XValues.Length - 1]) >= m_Trigger.TimeWindow;
                        }
                        if (addValues)
                        {
                            dummy.AppendValues(new double[] { endOfDisplayWindow, endOfDisplayWindow }, cDummyYValues, endOfDisplayWindow);
                        }
                    }
                }
                // Set the horizontal marker
                if (m_Trigger.Type == Trigger.TriggerType.None)
                {
                    m_TriggerMarker.Active = false;
                }
                else
                {
                    m_TriggerMarker.Active = true;
                    m_TriggerMarker.Value = triggerPoint;
                }
                // With a trigger, single shot stops after the first released set; without one, it
                // stops when stopSingleShot was set above. Stopping goes through the stop button's
                // click.
                if (stopSingleShot || (m_Trigger.IsSingleShot && m_Trigger.Type != Trigger.TriggerType.None))
                {
                    biGraphMeasurementStop.RaiseClick();
                }
            }
        }

        /// <summary>
        /// Set up the trigger defined by the user
        /// </summary>
        private void InitTrigger()
        {
            // A new default trigger is created and saved at once when nothing is stored or the
            // stored text cannot be read.
            m_Trigger = GetTriggerSettings();
            if (m_Trigger == null)
            {
                // Create a default
                m_Trigger = new Trigger();
                SaveTriggerSettings(m_Trigger);
            }
            else
            {
                // Ignore configured hysteresis because is has no effect when calculting on whole block at once
                m_Trigger.Hysteresis = 0;
            }
            // The image index is cleared before the matching type button is clicked; any type
            // other than Falling or Rising selects None.
            biGraphTriggerType.ImageIndex = -1;
            switch (m_Trigger.Type)
            {
                case Trigger.TriggerType.Falling:
                    biGraphTriggerFalling.RaiseClick();
                    break;

                case Trigger.TriggerType.Rising:
                    biGraphTriggerRising.RaiseClick();
                    break;

                default:
                    biGraphTriggerNone.RaiseClick();
                    break;
            }
            // Each field is filled and then its LostFocus handler is run, so the stored values go
            // through the same handling as typed input.
            tbiTimeWindow.Text = m_Trigger.TimeWindow.ToString();
            tbiTimeWindow_LostFocus(tbiTimeWindow, EventArgs.Empty);
            // A non-zero PreTriggerPercentage is shown as a percentage (25 becomes 0.25 and then
            // "25%"); otherwise the pretrigger time is shown.
            tbiTriggerPretrigger.Text = m_Trigger.PreTriggerPercentage == 0 ? m_Trigger.PreTriggerTime.ToString() : (m_Trigger.PreTriggerPercentage / 100.0).ToString("##%");
            tbiTriggerPretrigger_LostFocus(tbiTriggerPretrigger, EventArgs.Empty);
            tbiTriggerLevel.Text = m_Trigger.Level.ToString();
            tbiTriggerLevel_LostFocus(tbiTriggerLevel, EventArgs.Empty);
            cbiSynchronous.Checked = m_Trigger.IsSynchronous;
            cbiSingleShot.Checked = m_Trigger.IsSingleShot;
        }

        private Trigger GetTriggerSettings()
        {
            Trigger trigger = null;
            // Returns null when the setting is empty or cannot be deserialized; the error is
            // logged, and InitTrigger then stores a default in its place.
            if (!string.IsNullOrEmpty(Properties.Settings.Default.ScopeTriggerObject))
            {
                string serialized = Properties.Settings.Default.ScopeTriggerObject;
                try
                {
                    trigger = (Trigger)m_TriggerSerializer.Deserialize(new StringReader(serialized));
                }
                catch (Exception ex)
                {
                    ctlGraphContainer_Resources.Culture = CUtil.English;
                    CUtil.WriteLog(CUtil.eTraceType.kError, 0, ctlGraphContainer_Resources.Unable_to_deserialize_the_trigger_settings_ + CUtil.BuildExceptionString(ex));
                    ctlGraphContainer_Resources.Culture = null;
                }
            }
            return trigger;
        }

        private void SaveTriggerSettings(Trigger trigger)
        {
            try
            {
                StringBuilder buffer = new StringBuilder();
                string serialized = "";
                using (TextWriter textWriter = new StringWriter(buffer))
                {
                    // The writer's output collects in buffer, which is read after the writer is
                    // disposed.
                    m_TriggerSerializer.Serialize(textWriter, trigger);
                    textWriter.Flush();
                }
                serialized = buffer.ToString();
                // The setting is assigned only when the text changed, and a serialization error is
                // logged and leaves the stored settings as they were.
                if (Properties.Settings.Default.ScopeTriggerObject != serialized)
                {
                    Properties.Settings.Default.ScopeTriggerObject = serialized;
                }
            }
            catch (Exception ex)
            {
                ctlGraphContainer_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.kError, 0, ctlGraphContainer_Resources.Unable_to_serialize_the_trigger_settings_ + CUtil.BuildExceptionString(ex));
                ctlGraphContainer_Resources.Culture = null;
            }
        }
    }
}
