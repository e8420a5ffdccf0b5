/*
 * Manages the signal grid beside the scope chart and the chart state tied to it. SetSignalsInGrid
 * calls ClearGrid, which copies the current curve configurations into m_OldCurveConfigs and
 * removes every curve. It then rebuilds the grid from the signal lists, with a header row per
 * device followed by its signal rows. Signals that were plotted before get their curves back with
 * their old axis settings. The grid, the chart and the DAQ helpers share m_CurveConfigs,
 * m_CurveKeys, m_ICurves, m_UsedCurveUuids, m_ZeroTime and m_Trigger. EvaluateAndStoreZeroTimes
 * must store a zero time for a UUID before TimeZeroingAndHandleOverflows shifts that UUID's
 * timestamps, because the latter reads m_ZeroTime[uuid] directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SELDAVIK.Graph.Interfaces;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using DevComponents.Editors.DateTimeAdv;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.Modules;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using Steema.TeeChart;
using SELDAVIK.AddinLibrary;
using SELDAVIK.Graph.TeeChartGraph;
using SELDAVIK.DaqUtils;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class GraphContainer : UserControl
    {
        #region Events
        #region Cursors initialization

        /// <summary>
        /// Moves every active cursor to the middle of its data, or of the visible axis range while
        /// zoomed, and then runs cursor_Change once per cursor with the final position. Afterwards
        /// the chart is redrawn and gets the keyboard focus.
        /// </summary>
        private void SetCursorsIntoVisibleArea()
        {
            // initialize the cursors after changing chart settings
            foreach (var cursor in m_Cursors)
            {
                if (cursor.Active)
                {
                    // The handler is detached so that writing Snap, XValue and YValue below does
                    // not call cursor_Change once per assignment. It is called once, directly,
                    // further down.
                    cursor.Change -= cursor_Change;
                    if (cursor.Snap)
                    {
                        // Snap is cleared before the position is written and is restored from the
                        // snap checkbox once the new position is set.
                        cursor.Snap = false;
                    }
                    CursorChangeEventArgs newSnapPointArgs;
                    if (!m_IsZoomed)
                    {
                        // Unzoomed, the cursor is placed on the middle sample of its series. An
                        // empty series leaves the cursor where it is.
                        if (cursor.Series.Count > 0)
                        {
                            // Integer division picks the upper middle sample: a count of 7 gives
                            // index 3 and a count of 8 gives index 4.
                            int halfIndex = cursor.Series.Count / 2;
                            cursor.XValue = cursor.Series.XValues[halfIndex];
                            cursor.YValue = cursor.Series.YValues[halfIndex];
                        }
                    }
                    else
                    {
                        // While zoomed, the cursor goes to the centre of its series' own axes,
                        // e.g. a horizontal Min 2 and Max 6 give XValue 4. This branch writes the
                        // values even for an empty series.
                        cursor.XValue = ((cursor.Series.CustomHorizAxis as IAxis).Min + (cursor.Series.CustomHorizAxis as IAxis).Max) / 2.0;
                        cursor.YValue = ((cursor.Series.CustomVertAxis as IAxis).Min + (cursor.Series.CustomVertAxis as IAxis).Max) / 2.0;
                    }
                    cursor.Snap = cbiCursorSnap.Checked;
                    newSnapPointArgs = new CursorChangeEventArgs();
                    newSnapPointArgs.Series = cursor.Series;
                    // SnapPoint is -1 when snapping is off; otherwise it is the point index that
                    // SnapToPoint returns for the new position.
                    newSnapPointArgs.SnapPoint = cbiCursorSnap.Checked ? cursor.SnapToPoint() : -1;
                    newSnapPointArgs.XValue = cursor.XValue;
                    newSnapPointArgs.YValue = cursor.YValue;
                    // The direct call passes cursor_Change the same kind of arguments a real
                    // cursor move would, so everything it updates reflects the new position
                    // exactly once.
                    this.cursor_Change(cursor, newSnapPointArgs);
                    // The handler is attached again only after the direct call, so later user
                    // moves are handled as before.
                    cursor.Change += new CursorChangeEventHandler(cursor_Change);
                }
            }
            // Focusing the chart after the redraw sends keyboard input to it rather than to the
            // ribbon control that changed the settings.
            m_IGraph.UpdateGraph();
            Control c = (Control)(m_IGraph as TChart);
            c.Select();
            c.Focus();
        }
        #endregion // Cursors initialization
        #endregion // Events

        #region Overridden functions
        /// <summary>
        /// Merges this container's ribbon bars into the host ribbon and returns the merged tab
        /// item, or null for a null ribbon without changing anything. The tab item and ribbon
        /// references are kept so that RejectRibbonTab can undo the merge.
        /// </summary>
        public RibbonTabItem InjectRibbonTab(RibbonControl ribbon)
        {
            #region Condition-Check
            if (ribbon == null)
            {
                return null;
            }
            #endregion // Condition-Check

            if (null != m_RibbonTabItem)
            {
                // Removing a handler built with new EventHandler works because delegates compare
                // equal by target and method. Removing it first keeps a repeated injection from
                // leaving the handler on the previous tab item.
                m_RibbonTabItem.CheckedChanged -= new EventHandler(Tab_CheckedChanged);
            }

            m_RibbonControl = ribbon;
            ribbonBarMergeContainer1.MergeRibbonBars(ribbon);
            m_RibbonControl.SelectedRibbonTabChanged += new EventHandler(m_RibbonControl_SelectedRibbonTabChanged);

            m_RibbonTabItem = ribbonBarMergeContainer1.RibbonTabItem;
            // The tab is set to unchecked before Tab_CheckedChanged is attached, so this initial
            // state change does not reach the handler.
            m_RibbonTabItem.Checked = false;
            m_RibbonTabItem.Panel.PerformLayout();
            m_RibbonTabItem.CheckedChanged += new EventHandler(Tab_CheckedChanged);

            return m_RibbonTabItem;
        }

        /// <summary>
        /// Reverses InjectRibbonTab. It detaches both handlers, drops the stored references and
        /// removes the merged bars. A null ribbon returns before anything is detached.
        /// </summary>
        public void RejectRibbonTab(RibbonControl ribbon)
        {
            #region Crashvermeidung
            if (null == ribbon)
            {
                return;
            }
            #endregion // Crashvermeidung

            if (null != m_RibbonTabItem)
            {
                m_RibbonTabItem.CheckedChanged -= new EventHandler(Tab_CheckedChanged);
            }

            if (null != m_RibbonControl)
            {
                m_RibbonControl.SelectedRibbonTabChanged -= new EventHandler(m_RibbonControl_SelectedRibbonTabChanged);
            }
            m_RibbonControl = null;
            m_RibbonTabItem = null;

            // The bars are removed from the ribbon passed in, because m_RibbonControl has already
            // been cleared at this point.
            ribbonBarMergeContainer1.RemoveMergedRibbonBars(ribbon);
        }

        /// <summary>
        /// Applies the renderer's grid colours and then tints checkbox columns 1 and 5. Rows
        /// without a SignalData tag, which are the device header rows, get the column header
        /// background so they stand apart from signal rows.
        /// </summary>
        public void SetColors(Office2007Renderer renderer)
        {
            CUtil.SetGridColor(m_Grid, renderer);

            #region Condition-Check
            if (null == renderer)
            {
                return;
            }
            #endregion // Condition-Check

            SheetView v = m_Grid.ActiveSheet;

            v.Columns[1].BackColor = renderer.ColorTable.Menu.FileColumnTwoBackground;
            v.Columns[5].BackColor = renderer.ColorTable.Menu.FileColumnTwoBackground;
            foreach (Row row in m_Grid.ActiveSheet.Rows)
            {
                // SetSignalsInGrid tags device rows with a ulong UUID and signal rows with their
                // SignalData, so this type test tells the two apart.
                if (!(row.Tag is SignalData))
                {
                    v.Cells[row.Index, 0, row.Index, v.ColumnCount - 1].BackColor = v.ColumnHeader.DefaultStyle.BackColor;
                }
            }
        }

        /// <summary>
        /// Makes the container visible and brings it to the front, together with the panel of its
        /// merged ribbon tab when a tab has been injected.
        /// </summary>
        public void ShowContainer(NodeCollection systemTreeViewNodes, bool isClosing)
        {
            if (false == this.Visible)
            {
                this.Visible = true;
            }

            this.BringToFront();
            if (null != m_RibbonTabItem)
            {
                m_RibbonTabItem.Panel.BringToFront();
            }
        }
        #endregion // Overridden functions

        #region Workaround
        /// <summary>
        /// calculates the number of the signals in the signaltree before this row
        /// </summary>
        /// <param name="signalRowNo"></param>
        /// <returns></returns>
        private int GetSignalNo(int signalRowNo)
        {
            // Each row before signalRowNo counts once when GetCurveKey returns a non-empty key for
            // the row's tag cast to SignalData. Device rows, whose tag is a UUID, pass null here.
            // For example, rows 0 (device), 1 and 2 (signals) with signalRowNo 3 count the two
            // signal rows when both have keys.
            int iRetVal = 0;
            for (int i = 0; i < signalRowNo; i++)
            {
                if (false == String.IsNullOrEmpty(GetCurveKey(m_Grid.ActiveSheet.GetTag(i, -1) as SignalData)))
                {
                    iRetVal++;
                }
            }
            return iRetVal;
        }

        private void SelectTabSignals()
        {
            // The tab is set only when another tab is active, so an already selected signals tab
            // is left alone.
            if (!tabiSignals.IsSelected)
            {
                tabControl1.SelectedTab = tabiSignals;
            }
        }

        /// <summary>
        /// Updates the status bar text of the main form.
        /// </summary>
        /// <param name="text"></param>
        private void SetStatusText(string text = null)
        {
            (this.Parent as frmMain).SetStatusText(text);
        }
        #endregion // Workaround

        #region CurveConfig
        /// <summary>
        /// Adds a number which is the times a key (uuid+sensorrange) is in the dictionary,
        /// so it can be removed if the counter reaches 0
        /// </summary>
        /// <param name="uuid"></param>
        private void AddUsedUuid(ulong uuid)
        {
            // This is a reference count per UUID: the first use stores 1 and later uses add 1. For
            // example, adding a UUID twice and removing it once leaves 1, and a second removal
            // deletes the entry.
            if (!m_UsedCurveUuids.ContainsKey(uuid))
            {
                m_UsedCurveUuids.Add(uuid, 1);
                return;
            }
            m_UsedCurveUuids[uuid] += 1;
        }

        /// <summary>
        /// Decrements the counter of the times a uuid key is in the dictionary (corresponds with how often
        /// a signal with this key will be plotted in the curve)
        /// </summary>
        /// <param name="uuid"></param>
        private void RemoveUsedUuid(ulong uuid)
        {
            // Unknown UUIDs are ignored. The entry is deleted once its count drops to zero, so
            // ContainsKey tells whether any curve still uses the UUID.
            if (m_UsedCurveUuids.ContainsKey(uuid))
            {
                m_UsedCurveUuids[uuid] -= 1;
                if (m_UsedCurveUuids[uuid] <= 0)
                {
                    m_UsedCurveUuids.Remove(uuid);
                }
            }
        }

        /// <summary>
        /// Reads the minimum time and stores it in a dictionary (used to calculate scopetimes with the minimum being 0)
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool EvaluateAndStoreZeroTimes(CMeasuringThreadWorker.GetDaqValuesEventArgs e)
        {
            // In synchronous mode, all queues share one zero time, which is the earliest first
            // timestamp seen so far. Otherwise each UUID keeps the smallest first timestamp seen
            // for its own queue.
            if (cbiSynchronous.Checked)
            {
                double iMin = double.MaxValue;
                bool takeFirstStart = false;
                // The stored minimum seeds the search. In this mode every entry is brought down to
                // the same value, so the first entry represents all of them. In absolute scope
                // time the entries hold 0.0, so m_FirstTimeStamp is used instead.
                if (m_ZeroTime.Count > 0)
                {
                    // The stored value is seeded from the first entry in the dictionary. In this
                    // mode every entry is brought to the same minimum, so any entry would serve.
                    // For absolute scope time the entries hold 0.0, so the earliest timestamp is used.
                    Dictionary<ulong, double>.Enumerator enm = m_ZeroTime.GetEnumerator();
                    enm.MoveNext();
                    iMin = m_IsAbsScopeTime ? m_FirstTimeStamp : enm.Current.Value;
                }

                for (int queueIndex = 0; queueIndex < e.TimeStamps.Length; queueIndex++)
                {
                    if (e.TimeStamps[queueIndex] == null || e.TimeStamps[queueIndex].Length == 0)
                    {
                        continue;
                    }
                    // takeFirstStart records that a new, earlier minimum replaced a finite one,
                    // whether stored or from an earlier queue in this batch. For example, stored
                    // 5.0 with queues starting at 7.0 and 4.0 gives iMin 4.0 and takeFirstStart
                    // true.
                    if (iMin > e.TimeStamps[queueIndex][0])
                    {
                        if (iMin < double.MaxValue)
                        {
                            takeFirstStart = true;
                        }
                        iMin = e.TimeStamps[queueIndex][0];
                    }
                }
                // When no queue in the batch has samples, nothing is stored and the caller gets
                // false.
                if (iMin == double.MaxValue)
                {
                    return false;
                }
                // In absolute scope time the earliest timestamp is kept in m_FirstTimeStamp and
                // the stored zero time is 0.0, so timestamps keep their absolute values.
                if (m_IsAbsScopeTime)
                {
                    m_FirstTimeStamp = iMin;
                    iMin = 0.0;
                }

                // Every queue gets a key here, including queues with no samples in this batch.
                // Existing entries are not overwritten here; lowering them is done below.
                for (int queueIndex = 0; queueIndex < e.TimeStamps.Length; queueIndex++)
                {
                    // Queue indexes below m_CurveKeys.Count map to the curves in key order. Any
                    // further queue belongs to the x-channel signal. For example, with 3 curves
                    // and 4 queues, queue 3 uses m_XChannelSignalData.UUID. Curves that share a
                    // UUID share one entry.
                    ulong key = (queueIndex < m_CurveKeys.Count) ? m_CurveConfigs[m_CurveKeys[queueIndex]].SignalData.UUID : m_XChannelSignalData.UUID;
                    if (!m_ZeroTime.ContainsKey(key))
                    {
                        m_ZeroTime.Add(key, iMin);
                    }
                }

                if (takeFirstStart)
                {
                    // The dictionary is copied to a list because its values are changed while
                    // iterating. Only entries above the new minimum are lowered. With 0.0 entries
                    // in absolute mode, nothing changes.
                    foreach (KeyValuePair<ulong, double> handleKey in new List<KeyValuePair<ulong, double>>(m_ZeroTime))
                    {
                        if (handleKey.Value > iMin)
                        {
                            m_ZeroTime[handleKey.Key] = iMin;
                        }
                    }
                }
            }
            else
            {
                for (int queueIndex = 0; queueIndex < e.TimeStamps.Length; queueIndex++)
                {
                    if (e.TimeStamps[queueIndex] == null || e.TimeStamps[queueIndex].Length == 0)
                    {
                        continue;
                    }

                    // Each queue's zero time is its own first sample. An existing entry is only
                    // lowered, e.g. stored 3.0 and a new first sample of 2.5 give 2.5, while 3.5
                    // leaves 3.0.
                    double iMin = e.TimeStamps[queueIndex][0];
                    if (m_IsAbsScopeTime)
                    {
                        // In absolute mode, only the earliest timestamp over all queues is
                        // tracked, and 0.0 is stored per key.
                        if (m_FirstTimeStamp > e.TimeStamps[queueIndex][0])
                        {
                            m_FirstTimeStamp = e.TimeStamps[queueIndex][0];
                        }
                        iMin = 0.0;
                    }
                    ulong key = (queueIndex < m_CurveKeys.Count) ? m_CurveConfigs[m_CurveKeys[queueIndex]].SignalData.UUID : m_XChannelSignalData.UUID;
                    if (!m_ZeroTime.ContainsKey(key))
                    {
                        m_ZeroTime.Add(key, iMin);
                    }
                    else if (m_ZeroTime[key] > iMin)
                    {
                        m_ZeroTime[key] = iMin;
                    }
                }
                // False is returned only while no key has ever been stored. A batch of empty
                // queues after earlier data still returns true.
                if (m_ZeroTime.Count == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adjust the scopetimes from all signals in one queue so that the values all start to zero with the minimum scopetime
        /// to correct the overflow values (if existing) with the float infinity or max overflow value
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="timeStamps"></param>
        /// <param name="values"></param>
        private void TimeZeroingAndHandleOverflows(ulong uuid, double[] timeStamps, double[] values)
        {
            // The arrays are changed in place, and values must be at least as long as timeStamps.
            // For example, a zero time of 10.0 turns the timestamps 10.0 and 10.5 into 0.0 and
            // 0.5.
            for (int i = 0; i < timeStamps.Length; i++)
            {
                timeStamps[i] -= m_ZeroTime[uuid];
                #region Correction of Overflow values
                // NaN and positive infinity become +m_OverflowValue and negative infinity becomes
                // its negative. That puts them at the limit, so the check below treats them like
                // any other overflow.
                if (double.IsNaN(values[i]) || double.IsPositiveInfinity(values[i]))
                {
                    values[i] = m_OverflowValue;
                }
                else if (double.IsNegativeInfinity(values[i]))
                {
                    values[i] = -m_OverflowValue;
                }
                // Any magnitude at or above the limit is clamped to plus or minus the limit, or
                // set to 0.0 when overflows are shown as zero. With a limit of 1e6, a value of
                // -2e6 becomes -1e6, or 0.0 under that option, and so does NaN.
                if (System.Math.Abs(values[i]) >= m_OverflowValue)
                {
                    if (m_OverflowAsZero)
                    {
                        values[i] = 0.0;
                    }
                    else if (values[i] >= 0.0)
                    {
                        values[i] = m_OverflowValue;
                    }
                    else
                    {
                        values[i] = -m_OverflowValue;
                    }
                }
                #endregion
            }
        }
        #endregion // CurveConfig

        #region IGraph stuff
        private void DisableZoomScroll()
        {
            // Note: "zoom" is the magnifier, "scroll" enables the arrows to move the whole graph (also via mousewheel)
            TChart tChart = (m_IGraph as TChart);
            // Zoom and panning are both switched off. EnableZoomScroll turns them back on once a
            // curve has enough data.
            tChart.Zoom.Allow = false;
            tChart.Panning.Allow = ScrollModes.None;
        }

        /// <summary>
        /// If there are any actual values in any curve, zoom and scroll are allowed (they need actual values)
        /// </summary>
        private void EnableZoomScroll()
        {
            bool allowZoom = false;
            foreach (string curveKey in m_ICurves.Keys)
            {
                // Curves whose key starts with "dummy" never enable zooming.
                if (curveKey.StartsWith("dummy"))
                {
                    continue;
                }
                // allowZoom is overwritten on each pass but the loop stops at the first true
                // value. The result is therefore true when any other curve has at least two X
                // values.
                allowZoom = (m_ICurves[curveKey].XValues != null && m_ICurves[curveKey].XValues.Length > 1);
                if (allowZoom)
                {
                    break;
                }
            }
            TChart tChart = (m_IGraph as TChart);
            tChart.Zoom.Allow = allowZoom;
            // With horizontal zoom checked, panning is limited to the vertical direction;
            // otherwise panning works in both directions.
            ScrollModes scrollMode = cbiHorizontalZoom.Checked ? ScrollModes.Vertical : ScrollModes.Both;
            tChart.Panning.Allow = allowZoom ? scrollMode : ScrollModes.None;
        }
        #endregion // IGraph stuff

        #region recorder interaction
        private void ResumeThread()
        {
            // The pause and resume delegates are optional, and each call does nothing while its
            // delegate is not set.
            if (m_ResumeThreadFunc != null)
            {
                m_ResumeThreadFunc();
            }
        }

        private void PauseThread()
        {
            if (m_PauseThreadFunc != null)
            {
                m_PauseThreadFunc();
            }
        }
        #endregion // recorder interaction

        #region XAxis/YAxis
        /// <summary>
        /// Translates the xaxis or one of the yaxes from the axis ribbon dropdown selection
        /// </summary>
        /// <param name="comboBoxItem"></param>
        /// <returns></returns>
        private IAxis GetSelectedAxis(ComboBoxItem comboBoxItem)
        {
            ComboItem comboItem = comboBoxItem.SelectedItem as ComboItem;
            IAxis iAxis = null;
            // The item's Tag selects the axis: a negative int means the x-axis and any other int
            // is an index into m_IYAxis. For example, -1 gives the x-axis and 2 gives the third
            // y-axis. No selection or a non-int tag gives null.
            if ((null != comboItem) && (comboItem.Tag is int))
            {
                if ((int)comboItem.Tag < 0)
                {
                    iAxis = m_IXAxis;
                }
                else
                {
                    iAxis = m_IYAxis[(int)comboItem.Tag];
                }
            }
            return iAxis;
        }
        #endregion // XAxis/YAxis

        #region minAxis/maxAxis/MasterSlaveAxis stuff

        /// <summary>
        /// Widens a vertical axis by one pixel at each end. The axis's current limits are turned
        /// into pixel rows and moved one pixel outward. StartPosition and EndPosition become
        /// percentages of the chart rectangle's height, and the limits become the values at the
        /// widened pixels.
        /// </summary>
        private static void SetAxisFromMinMax(TChart tChart, IAxis iAxis)
        {
            Steema.TeeChart.Axis axis = iAxis as Steema.TeeChart.Axis;

            // Maximum lies toward the top, so 1 is subtracted for pixel1 and 1 is added for
            // pixel2.
            int pixel1 = axis.CalcYPosValue(axis.Maximum) - 1;
            int pixel2 = axis.CalcYPosValue(axis.Minimum) + 1;

            Rectangle chartRect = tChart.Chart.ChartRect;

            // For example, with ChartRect Top 50 and Height 400, a maximum at pixel 101 gives
            // pixel1 100 and a start of 12.5%, and a minimum at pixel 351 gives pixel2 352 and an
            // end of 75.5%.
            iAxis.StartPosition = 100.0 * (pixel1 - chartRect.Top) / chartRect.Height;
            iAxis.EndPosition = 100.0 * (pixel2 - chartRect.Top) / chartRect.Height;

            // The lower pixel2 is passed as the minimum and the upper pixel1 as the maximum.
            axis.SetMinMax(axis.CalcPosPoint(pixel2), axis.CalcPosPoint(pixel1));
        }
        #endregion // minAxis/maxAxis/MasterSlaveAxis stuff

        #region AxisBackup
        private void StoreAxisInformationForUndoZoomScroll()
        {
            // While zoomed, the existing backups are kept so that they still hold the axes from
            // before the first zoom. Otherwise they are replaced, with the x-axis first and then
            // the y-axes in m_IYAxis order.
            if (m_IsZoomed)
            {
                return;
            }
            m_AxisZoomBackups.Clear();
            m_AxisZoomBackups.Add(new AxisBackup(m_IXAxis));
            foreach (IAxis iAxis in m_IYAxis)
            {
                m_AxisZoomBackups.Add(new AxisBackup(iAxis));
            }
        }
        #endregion // AxisBackup

        private void FocusTextBoxItem(TextBoxItem tbi)
        {
            // After the focus moves, the whole text is selected so that typing replaces it.
            tbi.Focus();
            tbi.SelectionStart = 0;
            tbi.SelectionLength = tbi.Text.Length;
        }

        private static int CalcTrailingDecimalPlaces(IAxis iAxis)
        {
            // Reads the decimal exponent of the axis span from E notation. For example, a span of
            // 0.05 is written "5.000000E-002", and the part after 'E' parses as -2.
            string endpoints = String.Format("{0:E}", Math.Abs(iAxis.Max - iAxis.Min));
            int powerToTen = endpoints.IndexOf('E');

            // A span without an 'E', such as NaN or infinity, falls back to exponent 0.
            if (0 <= powerToTen)
            {
                endpoints = endpoints.Substring(++powerToTen);
            }
            else
            {
                endpoints = "0";
                powerToTen = 0;
            }

            int trailingDecimalPlaces;
            // A positive exponent gives 0 places, and an exponent e of 0 or below gives -e + 1.
            // For example, a span of 0.05 gives 3, a span of 3 gives 1, a span of 250 gives 0, and
            // a span of 0 gives 1.
            if (!int.TryParse(endpoints, out trailingDecimalPlaces) || trailingDecimalPlaces > 0)
            {
                trailingDecimalPlaces = 0;
            }
            else
            {
                trailingDecimalPlaces = -trailingDecimalPlaces + 1;
            }
            // Very small spans are capped, e.g. 1e-12 would give 13 places but returns 8.
            if (trailingDecimalPlaces > 8)
            {
                trailingDecimalPlaces = 8;
            }

            return trailingDecimalPlaces;
        }

        public void ClearGrid()
        {
            // Empties the grid and removes all curves. It first copies the curve configurations,
            // which SetSignalsInGrid uses to restore axis settings for signals shown again.
            SelectTabSignals();

            SheetView sheet = m_Grid.ActiveSheet;
            sheet.ClearRange(0, 0, sheet.RowCount, sheet.ColumnCount, true);
            sheet.RowCount = 0;

            m_OldCurveConfigs.Clear();
            // The SortedList constructor copies the entries, so clearing m_CurveConfigs below
            // leaves the copy intact. The CurveConfig objects themselves are shared with the copy.
            m_OldCurveConfigs = new SortedList<string, CurveConfig>(m_CurveConfigs);
            // Curves are removed by walking m_CurveKeys before that list is cleared. Curves under
            // other keys in m_ICurves are left in place.
            foreach (string curveKey in m_CurveKeys)
            {
                m_IGraph.RemoveCurveFromGraph(m_ICurves[curveKey]);
                m_ICurves.Remove(curveKey);
            }
            m_CurveConfigs.Clear();
            m_CurveKeys.Clear();
            m_UsedCurveUuids.Clear();

            if (biGraphMeasurementStart.Enabled)
            {
                biGraphMeasurementStart.Enabled = false;
            }
            DisableZoomScroll();
            // Raising the undo-zoom button's click runs its handler as if the user had clicked it,
            // which resets the zoom state of the now empty chart.
            if (m_IsZoomed)
            {
                biUndoZoom.RaiseClick();
            }
        }

        /// <summary>
        /// Rebuilds the grid from the given signal lists. Signals of the first list are appended in
        /// order, with a device header row each time the UUID changes. In later lists,
        /// additional-function and digital I/O signals are inserted directly after the last row of
        /// their device. Signals that had curves before ClearGrid get their curves back. The
        /// trigger is then defaulted, and column widths and axis captions are updated.
        /// </summary>
        public void SetSignalsInGrid(bool isActiveSignalsOnly, bool isShowSecondarySignals, ImageList.ImageCollection images, params List<SignalData>[] signalDataLists)
        {
            m_Grid.SuspendLayout();
            ClearGrid();

            SheetView sheet = m_Grid.ActiveSheet;

            #region Check trigger and x-channel keys
            // If a trigger or x-channel key is set and at least one signal passes the filters, any
            // key that no shown signal has is cleared. When no signal passes, both keys are left
            // unchanged.
            if (!String.IsNullOrEmpty(m_Trigger.TriggerKey) || !String.IsNullOrEmpty(m_Trigger.XChannelKey))
            {
                bool isAnySignalShown = false;
                bool isXChannelFound = false;
                bool isTriggerFound = false;
                foreach (List<SignalData> signalDataList in signalDataLists)
                {
                    foreach (SignalData sD in signalDataList)
                    {
                        if (!sD.IsValidSignal)
                        {
                            continue;
                        }
                        // Secondary signals, those with SignalNo above 0, are skipped unless they
                        // are requested or real-time data is available for them.
                        if (!isShowSecondarySignals && sD.SignalNo > 0 && !sD.IsRtAvailable)
                        {
                            continue;
                        }
                        if (isActiveSignalsOnly && !sD.IsSensorConnected && !sD.IsMathChannelActive && !sD.IsPeakChannelActive && !sD.IsLimitSwitchChannelActive)
                        {
                            continue;
                        }

                        isAnySignalShown = true;
                        string curveKey = GetCurveKey(sD);
                        if (curveKey == m_Trigger.TriggerKey)
                        {
                            isTriggerFound = true;
                        }
                        if (curveKey == m_Trigger.XChannelKey)
                        {
                            isXChannelFound = true;
                        }
                    }
                }
                if (isAnySignalShown)
                {
                    if (!isTriggerFound)
                    {
                        m_Trigger.TriggerKey = string.Empty;
                    }
                    if (!isXChannelFound)
                    {
                        m_Trigger.XChannelKey = string.Empty;
                    }
                }
            }
            #endregion // Check trigger and x-channel keys

            ulong deviceUuid = 0;
            int rowNo = 0;
            int signalCount = 0;
            string triggerKey = string.Empty;
            string firstCurveKey = string.Empty;
            bool isFirstList = true;

            foreach (List<SignalData> signalDataList in signalDataLists)
            {
                foreach (SignalData sD in signalDataList)
                {
                    if (!sD.IsValidSignal || !sD.IsDaqAvailable)
                    {
                        continue;
                    }
                    if (!isShowSecondarySignals && sD.SignalNo > 0 && !sD.IsRtAvailable)
                    {
                        continue;
                    }
                    if (isActiveSignalsOnly && !sD.IsSensorConnected && !sD.IsMathChannelActive && !sD.IsPeakChannelActive && !sD.IsLimitSwitchChannelActive && !sD.IsDigitalIO)
                    {
                        continue;
                    }

                    #region Insert row behind the signals of the same device
                    // Searching upward finds the last signal row of the same device, since header
                    // rows have a UUID tag and give null here. For example, with rows A, A.1, A.2,
                    // B, B.1, a new digital signal of A goes in at row 3. B's rows shift to 4 and
                    // 5, and any stored GridRowNo of 3 or more is incremented.
                    int deviceRowNo = -1;
                    if (!isFirstList && (sD.IsAdditionalFunction || sD.IsDigitalIO))
                    {
                        deviceRowNo = sheet.RowCount;
                        while (--deviceRowNo >= 0)
                        {
                            SignalData rowSignalData = sheet.GetTag(deviceRowNo, -1) as SignalData;
                            if ((null != rowSignalData) && (rowSignalData.UUID == sD.UUID))
                            {
                                break;
                            }
                        }
                        // The found UUID is kept in deviceUuid so that no second header is written
                        // below. A signal of a device with no row yet resets it to 0, which forces
                        // a new header at the end.
                        if (deviceRowNo >= 0)
                        {
                            deviceUuid = sD.UUID;
                            rowNo = deviceRowNo + 1;
                            // When the matching row is the last one, the grid grows by one row and
                            // no later rows need shifting.
                            if (rowNo < sheet.RowCount)
                            {
                                sheet.AddRows(rowNo, 1);
                                foreach (CurveConfig curveConfig in m_CurveConfigs.Values)
                                {
                                    if (curveConfig.GridRowNo >= rowNo)
                                    {
                                        curveConfig.GridRowNo++;
                                    }
                                }
                            }
                            else
                            {
                                sheet.RowCount++;
                            }
                        }
                        else
                        {
                            deviceUuid = 0;
                        }
                    }
                    #endregion // Insert row behind the signals of the same device

                    #region Device row
                    // A header row is written whenever the UUID differs from the previous
                    // signal's. It is tagged with the UUID and has empty image cells in columns 0,
                    // 5 and 6, the device name spanning columns 7 and 8, and header colouring.
                    if (deviceUuid != sD.UUID)
                    {
                        deviceUuid = sD.UUID;
                        rowNo = sheet.RowCount;
                        sheet.RowCount++;
                        sheet.SetTag(rowNo, -1, deviceUuid);
                        sheet.Cells[rowNo, 6].CellType = new ImageCellType();
                        sheet.Cells[rowNo, 6].Value = null;
                        sheet.Cells[rowNo, 5].CellType = new ImageCellType();
                        sheet.Cells[rowNo, 5].Value = null;
                        sheet.Cells[rowNo, 0].CellType = new ImageCellType();
                        sheet.Cells[rowNo, 0].Value = null;
                        sheet.AddSpanCell(rowNo, 7, 1, 2);
                        sheet.Cells[rowNo, 0, rowNo, sheet.ColumnCount - 1].BackColor = sheet.ColumnHeader.DefaultStyle.BackColor;
                        sheet.Cells[rowNo, 0, rowNo, sheet.ColumnCount - 1].Border = new BevelBorder(BevelBorderType.Raised);
                        sheet.SetText(rowNo, 7, String.Format("{0} ({1})", sD.DeviceName, SignalData.GetUuidInHex6(deviceUuid)));
                        sheet.Cells[rowNo, 7].Font = m_GridFontBold;
                        // The header's column 1 checkbox is checked exactly when no x-channel key
                        // is set, while a signal row's checkbox is checked when it is the x
                        // channel.
                        sheet.Cells[rowNo, 1].Value = String.IsNullOrEmpty(m_Trigger.XChannelKey);

                        // A device seen for the first time gets a packet rate of 60. The rate is
                        // shown in column 9 only when the SELDAVIKRnD command-line flag is set.
                        if (!m_XDevices.EthernetPacketRates.ContainsKey(deviceUuid))
                        {
                            m_XDevices.EthernetPacketRates.Add(deviceUuid, 60u);
                        }
                        if (CUtil.CommandLineArgs.SELDAVIKRnD)
                        {
                            sheet.SetText(rowNo, 9, String.Format(ctlGraphContainer_Resources._1__0ms_Ethernet_packetrate, m_XDevices.EthernetPacketRates[deviceUuid]));
                        }
                    }
                    #endregion // Device row

                    #region Signal row
                    // Rows are appended for the first list and for later signals whose device had
                    // no row. Otherwise rowNo already points at the row inserted above.
                    if (isFirstList || deviceRowNo < 0)
                    {
                        rowNo = sheet.RowCount;
                        sheet.RowCount++;
                    }

                    string curveKey = GetCurveKey(sD);
                    if (String.IsNullOrEmpty(firstCurveKey))
                    {
                        firstCurveKey = curveKey;
                    }

                    // Axis system and side come from the copy made in ClearGrid. A new signal gets
                    // -1, which leaves the axis checkboxes in columns 2 to 4 unchecked and creates
                    // no curve.
                    bool isOldCurve = m_OldCurveConfigs.ContainsKey(curveKey);
                    bool isRightAxis = isOldCurve ? m_OldCurveConfigs[curveKey].IsRightAxis : false;
                    int axisSystemNo = isOldCurve ? m_OldCurveConfigs[curveKey].AxisSystemNo : -1;

                    // triggerKey stays empty until a row matches the stored trigger key, so an
                    // empty triggerKey after the loop means the trigger signal is not in the grid.
                    if (String.IsNullOrEmpty(triggerKey) && (m_Trigger.TriggerKey == curveKey))
                    {
                        triggerKey = curveKey;
                    }
                    bool isTrigger = (triggerKey == curveKey);

                    // The header is 1-based as connector.channel.signal, e.g. connector 0, channel
                    // 2, signal 0 gives "1.3.1". Peak, math, limit-switch and digital channels
                    // instead use the prefixes P, M, L, DI and DO with channel and signal.
                    string rowHeaderText = String.Format("{0}.{1}.{2}", sD.ConnectorNo + 1, sD.ChannelNo + 1, sD.SignalNo + 1);
                    if (sD.IsPeakChannel)
                    {
                        rowHeaderText = String.Format("P.{0}.{1}", sD.ChannelNo + 1, sD.SignalNo + 1);
                    }
                    else if (sD.IsMathChannel)
                    {
                        rowHeaderText = String.Format("M.{0}.{1}", sD.ChannelNo + 1, sD.SignalNo + 1);
                    }
                    else if (sD.IsLimitSwitchChannel)
                    {
                        rowHeaderText = String.Format("L.{0}.{1}", sD.ChannelNo + 1, sD.SignalNo + 1);
                    }
                    else if (sD.IsDigitalInChannel)
                    {
                        rowHeaderText = String.Format("DI.{0}.{1}", sD.ChannelNo + 1, sD.SignalNo + 1);
                    }
                    else if (sD.IsDigitalOutChannel)
                    {
                        rowHeaderText = String.Format("DO.{0}.{1}", sD.ChannelNo + 1, sD.SignalNo + 1);
                    }

                    sheet.RowHeader.Cells[rowNo, 0].Value = rowHeaderText;
                    sheet.Cells[rowNo, 1].Value = (curveKey == m_Trigger.XChannelKey);
                    sheet.Cells[rowNo, 2].Value = (axisSystemNo == 0);
                    sheet.Cells[rowNo, 3].Value = (axisSystemNo == 1);
                    sheet.Cells[rowNo, 4].Value = (axisSystemNo == 2);
                    sheet.Cells[rowNo, 5].Value = isRightAxis;
                    sheet.Cells[rowNo, 6].Value = isTrigger;

                    // When the signals outnumber the palette, the standard colours are appended
                    // again and the palette is saved to the settings. For example, with 8 colours
                    // the ninth signal grows the palette to 16 and takes index 8.
                    if (m_GraphColors.Count <= signalCount)
                    {
                        m_GraphColors.AddRange(m_StandardGraphColors);
                        SELDAVIK.QuantumX_Assistant.Properties.Settings.Default.ScopeGraphColors = ConvertColorListToString(m_GraphColors);
                    }
                    sheet.Cells[rowNo, 0].Value = m_GraphColors[signalCount % m_GraphColors.Count];
                    sheet.SetText(rowNo, 7, sD.SignalOrChannelName);

                    Image image = null;
                    string imageText = string.Empty;
                    // Sensor channels take their image from the list by sensor key, with the
                    // built-in pressure image if "PRESSURE" is missing. Other channel types use
                    // fixed resource icons and their function or pin settings text.
                    if (sD.IsAnalogInChannel || sD.IsFiberChannel || sD.IsCanInChannel)
                    {
                        string imageKey = sD.SensorImageKey;
                        if (images != null)
                        {
                            image = images[imageKey];
                            if (image == null && imageKey.Equals("PRESSURE"))
                            {
                                image = SELDAVIK.QuantumX_Assistant.Properties.Resources.Pressure;
                            }
                        }
                        imageText = sD.SensorText;
                    }
                    else
                    {
                        if (sD.IsPeakChannel)
                        {
                            image = SELDAVIK.QuantumX_Assistant.Properties.Resources.Peak;
                        }
                        else if (sD.IsMathChannel)
                        {
                            image = SELDAVIK.QuantumX_Assistant.Properties.Resources.Fx;
                        }
                        else if (sD.IsLimitSwitchChannel)
                        {
                            image = SELDAVIK.QuantumX_Assistant.Properties.Resources.IO_LimitValues;
                        }
                        else if (sD.IsDigitalInChannel)
                        {
                            image = SELDAVIK.QuantumX_Assistant.Properties.Resources.DigitalIn;
                        }
                        else if (sD.IsDigitalOutChannel)
                        {
                            image = SELDAVIK.QuantumX_Assistant.Properties.Resources.DigitalOut;
                        }

                        if (sD.IsAdditionalFunction)
                        {
                            imageText = sD.FunctionSettingsText;
                        }
                        else if (sD.IsDigitalIO)
                        {
                            imageText = sD.DigitalIOPinSettingsText;
                        }
                    }

                    sheet.SetValue(rowNo, 8, new ImageText(image, imageText));
                    sheet.SetTag(rowNo, 7, sD.OutputUnit);
                    sheet.SetText(rowNo, 9, sD.FilterText);
                    // The SignalData row tag marks this as a signal row for SetColors, GetSignalNo
                    // and the device-row search above. The output unit in column 7's tag feeds the
                    // axis captions.
                    sheet.SetTag(rowNo, -1, sD);

                    // Only signals that were plotted before are subscribed again and drawn on
                    // their old axis in this row's colour. A cursor bound to the same key is moved
                    // onto the new series.
                    if (isOldCurve)
                    {
                        m_XDevices.AddToSubscriptions(sD);
                        AddCurve(sD, axisSystemNo, isRightAxis, m_GraphColors[signalCount % m_GraphColors.Count], sD.OutputUnit, rowNo);
                        if (m_CursorKeys.Contains(curveKey))
                        {
                            m_Cursors[m_CursorKeys.IndexOf(curveKey)].Series = m_ICurves[curveKey] as Series;
                        }
                    }
                    signalCount++;
                    #endregion // Signal row
                }
                isFirstList = false;
            }

            // If no row matched the trigger key, the trigger falls back to the first signal's key,
            // and the trigger checkbox is set in row 1, the row below the first header.
            if (String.IsNullOrEmpty(triggerKey) && sheet.RowCount > 1)
            {
                m_Trigger.TriggerKey = firstCurveKey;
                sheet.Cells[1, 6].Value = true;
            }

            // Layers are configured only when at least one curve was recreated.
            if (m_CurveConfigs.Count > 0)
            {
                ConfigLayers();
            }

            m_Grid.ResumeLayout();
            // The trigger settings are saved after the key checks above may have cleared or
            // replaced the keys.
            SaveTriggerSettings(m_Trigger);

            // The row header is set to 80% of its preferred width, and every column except
            // checkbox and colour columns is sized to its content.
            sheet.RowHeader.Columns[0].Width = 0.8F * sheet.RowHeader.Columns[0].GetPreferredWidth();
            foreach (Column item in sheet.Columns)
            {
                if (!((item.CellType is CheckBoxCellType) || (item.CellType is SELDAVIK.Modules.ColorCellType)))
                {
                    item.Width = item.GetPreferredWidth();
                }
            }

            foreach (IAxis iAxis in m_IYAxis)
            {
                SetUnitInAxisCaption(iAxis);
            }

            m_IGraph.UpdateAxes();

            TChart tChart = (m_IGraph as TChart);
            // A wait cursor left on the chart is reset once the grid and the axes are rebuilt.
            if (tChart.Cursor == Cursors.WaitCursor)
            {
                tChart.Cursor = Cursors.Default;
            }
        }

        public void SaveDiagram()
        {
            // The suggested name is "Graph_" followed by the current time in the yyyyMMdd_HHmmss
            // pattern, so repeated saves get distinct names.
            saveDiagramDialog.FileName = "Graph_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            if (saveDiagramDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // A write-protected file is overwritten only after the user agrees. Its read-only flag
            // is cleared first so that File.Delete can remove it.
            if (File.Exists(saveDiagramDialog.FileName))
            {
                FileAttributes fileAttributes = File.GetAttributes(saveDiagramDialog.FileName);
                if ((fileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    if (DialogResult.Yes != CUtil.ShowMsgBox(ctlGraphContainer_Resources.The_file_is_write_protectedbrDo_you_want_to_overwrite_it, ctlGraphContainer_Resources.Save,
                                                          eMsgBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        return;
                    }
                    File.SetAttributes(saveDiagramDialog.FileName, fileAttributes & ~FileAttributes.ReadOnly);
                }
                File.Delete(saveDiagramDialog.FileName);
            }

            try
            {
                // The graph chooses the output format. An extension it does not support shows a
                // warning naming that extension, and other exceptions propagate to the caller.
                m_IGraph.SaveAs(saveDiagramDialog.FileName);
            }
            catch (NotSupportedException)
            {
                CUtil.ShowMsgBox(String.Format(ctlGraphContainer_Resources.The_chosen_extension_0_is_not_supportedbrPlease_try_another_one,
                        Path.GetExtension(saveDiagramDialog.FileName)),
                        ctlGraphContainer_Resources.Save, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch
            {
                throw;
            }
        }
    }
}
