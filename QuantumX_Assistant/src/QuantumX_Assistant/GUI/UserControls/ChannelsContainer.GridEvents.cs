/*
 * Handles the events of the channel grid (a FarPoint Spread sheet whose rows carry SignalData in
 * their Tag). Right-clicks open a context menu chosen per column. Key handlers drive copy and
 * paste, and together with the combo handlers decide how the OutputUnit editor opens and when it
 * commits. Tooltips show TEDS, calibration and unit status. Edits to name, signal-name and unit
 * cells are checked and then pushed to m_XDevices. Sensors can be dragged onto rows. Every
 * selection change recomputes m_SelectionStates before the buttons are enabled. The flags
 * m_GridKey, m_IsGridKeyDown, m_IsGridAltKeyDown and m_IsComboBoxKeyEsc are set by the key
 * handlers, read by EditModeOn and ComboCloseUp, and reset in EditModeOff.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.Properties;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class ChannelsContainer : UserControl
    {
        #region Event Handler (private)

        #region Grid
        /// <summary>
        /// FarPoint.Win.Spread.SheetView.CellClick event handler
        /// </summary>
        /// <param name="sender">Object that sends the event</param>
        /// <param name="e">Event data</param>
        private void m_Grid_CellClick(object sender, CellClickEventArgs e)
        {
            SheetView sheetView = e.View.GetSheetView();
            // An empty sheet has no rows for the header or menu logic to act on.
            if (sheetView.RowCount == 0)
            {
                return;
            }

            // left click
            if (e.Button == MouseButtons.Left)
            {
                if (e.RowHeader)
                {
                    // A left click on a row header expands or collapses the row through
                    // SetExpandedState.
                    SELDAVIKHeaderRenderer.HandleRowHeaderClick(e, SetExpandedState);
                }
            }

            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // A plain row-header right-click does nothing; only the top-left corner cell, which is
            // both a row and a column header, continues.
            if (e.RowHeader && !e.ColumnHeader)
            {
                return;
            }

            FpSpread spread = sender as FpSpread;
            if (spread is null)
            {
                return;
            }

            // Reaching here with RowHeader set means the corner cell, which opens the columns
            // menu.
            if (e.RowHeader)
            {
                bixColumnsContext.Displayed = false;
                bixColumnsContext.PopupMenu(Control.MousePosition);
                return;
            }

            // A column-header click selects the whole column (row -1, row count -1) with row 0
            // active. The selection handler is called directly so that m_SelectionStates matches
            // before the menu opens.
            if (e.ColumnHeader)
            {
                sheetView.ClearSelection();
                sheetView.SetActiveCell(0, e.Column, true);
                sheetView.AddSelection(-1, e.Column, -1, 1);
                m_Grid_Model_Selection_Changed(spread, new SheetSelectionModelEventArgs(-1, e.Column, -1, 1));
                spread.Refresh();
            }
            else if (!sheetView.IsAnyCellInRowSelected(e.Row))
            {
                SetActiveCell(spread, e.Row, e.Column, true);
                spread.Refresh();
            }

            eMainGridCol column = (eMainGridCol)e.Column;
            switch (column)
            {
                case eMainGridCol.Path:
                    // Each menu is marked not displayed before PopupMenu so it can open again at
                    // the mouse position.
                    bixPathContext.Displayed = false;
                    bixPathContext.PopupMenu(Control.MousePosition);
                    break;
                case eMainGridCol.Type:
                    bixConnectorTypeContext.Displayed = false;
                    bixConnectorTypeContext.PopupMenu(Control.MousePosition);
                    break;
                case eMainGridCol.SensorName:
                    if (e.ColumnHeader)
                    {
                        bixSensorNameContext.Displayed = false;
                        bixSensorNameContext.PopupMenu(Control.MousePosition);
                    }
                    break;
                case eMainGridCol.SignalName:
                    bixSignalNameContext.Displayed = false;
                    bixSignalNameContext.PopupMenu(Control.MousePosition);
                    break;
                // The Teds and Sensor columns share bixSensorContext: Teds hides every item whose
                // name lacks "Teds" and "Tid", and Sensor makes those items visible again.
                case eMainGridCol.Teds:
                    bixSensorContext.Displayed = false;
                    foreach (BaseItem item in bixSensorContext.SubItems)
                    {
                        if (!item.Name.Contains("Teds") && !item.Name.Contains("Tid"))
                        {
                            item.Visible = false;
                        }
                    }
                    bixSensorContext.PopupMenu(Control.MousePosition);
                    break;
                case eMainGridCol.Sensor:
                    bixSensorContext.Displayed = false;
                    foreach (BaseItem item in bixSensorContext.SubItems)
                    {
                        if (!item.Visible && !item.Name.Contains("Teds") && !item.Name.Contains("Tid"))
                        {
                            item.Visible = true;
                        }
                    }
                    bixSensorContext.PopupMenu(Control.MousePosition);
                    break;
                case eMainGridCol.Signal:
                    bixSignalContext.Displayed = false;
                    bixSignalContext.PopupMenu(Control.MousePosition);
                    break;
                case eMainGridCol.Reading:
                    bixReadingContext.Displayed = false;
                    bixReadingContext.PopupMenu(Control.MousePosition);
                    break;
            }
        }

        /// <summary>
        /// FarPoint.Win.Spread.SheetView.KeyPress event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The key is recorded only when the OutputUnit cell is active, so EditModeOn sees a
            // non-'\0' value only for typing into that column.
            m_GridKey = '\0';
            SheetView sheetView = m_Grid.ActiveSheet;
            if (sheetView.RowCount <= 0)
            {
                return;
            }

            if (sheetView.ActiveCell.Column.Index != (int)eMainGridCol.OutputUnit)
            {
                return;
            }

            m_GridKey = e.KeyChar;
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.KeyDown event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_KeyDown(object sender, KeyEventArgs e)
        {
            m_IsGridKeyDown = true;
            // True only for the Alt key pressed alone, so EditModeOn can skip opening the unit
            // editor for menu access.
            m_IsGridAltKeyDown = e.Modifiers == Keys.Alt && e.KeyCode == Keys.Menu;

            m_GridKey = '\0';
            SheetView sheetView = m_Grid.ActiveSheet;
            if (sheetView.RowCount <= 0)
            {
                return;
            }

            int column = sheetView.ActiveColumnIndex;
            bool isNameColumn = column == (int)eMainGridCol.Name || column == (int)eMainGridCol.SignalName;
            bool isReadingColumn = column == (int)eMainGridCol.Reading;
            bool isCopyColumn = isNameColumn || isReadingColumn;
            bool isNameColumnEditable = isNameColumn;
            // Only the Name, SignalName and Reading columns get keyboard copy and paste handling.
            if (!isCopyColumn && !isNameColumnEditable)
            {
                return;
            }

            // copy cell text
            if (isCopyColumn
                && e.Modifiers == Keys.Control
                && e.KeyCode == Keys.C)
            {
                e.Handled = true;
                if (isNameColumn)
                {
                    // Outside edit mode, Ctrl+C in a name column copies the signal name; while
                    // editing, that handler is not called.
                    if (!m_Grid.EditMode)
                    {
                        this.bixCopySignalName_Click(null, EventArgs.Empty);
                    }
                }
                else if (isReadingColumn)
                {
                    this.bixCopyReading_Click(null, EventArgs.Empty);
                }
            }
            // paste cell text
            else if (isNameColumnEditable
                && e.Modifiers == Keys.Control
                && e.KeyCode == Keys.V)
            {
                // Ctrl+V applies only to name columns, so the Reading column is copy-only.
                e.Handled = true;
                if (isNameColumn)
                {
                    this.bixPasteSignalName_Click(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.KeyUp event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_KeyUp(object sender, KeyEventArgs e)
        {
            m_IsGridKeyDown = false;
            m_IsGridAltKeyDown = false;
        }

        private void m_Grid_MouseLeave(object sender, EventArgs e)
        {
            // Disabling the tooltip as well as hiding it keeps it from showing again after the
            // mouse leaves the grid.
            if (superTooltip2.IsTooltipVisible)
            {
                superTooltip2.HideTooltip();
            }
            superTooltip2.Enabled = false;
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.TextTipFetch event handler.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_TextTipFetch(object sender, TextTipFetchEventArgs e)
        {
            if (e.View is null)
            {
                return;
            }

            SheetView sheet = e.View.GetSheetView();
            if (sheet is null)
            {
                return;
            }

            if (sheet.RowCount == 0)
            {
                return;
            }

            // The direct cast assumes every row Tag is SignalData.
            SignalData data = (SignalData)sheet.Rows[e.Row].Tag;
            eMainGridCol column = (eMainGridCol)e.Column;
            string tipText = null;

            // The TEDS note is shown on the Teds column, and also on the Sensor column when the
            // TEDS state is one of the two "NOK_Empty" states.
            if (data.IsAnalogInChannel
                && (column == eMainGridCol.Teds || (column == eMainGridCol.Sensor
                    && (data.TedsState == SignalData.eTedsState.TedsAvailableNOK_Empty
                        || data.TedsState == SignalData.eTedsState.TedsRequiredNOK_Empty))))
            {
                tipText = data.TedsNoteText;

                // Check the TEDS calibration table
                m_XDevices.Channel.GetTedsStatus(data.UUID, data.ConnectorNo, Settings.Default.IgnoreTedsCalTableWarning, out string errorMessage);
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    tipText += "<br/><br/>" + errorMessage;
                }
            }
            else if (column == eMainGridCol.Reading)
            {
                List<string> statusList = new List<string>();
                if (data.IsShuntCalControlEnabled)
                {
                    statusList.Add(ctlChannelsContainer_Resources.Shunt_calibration_is_enabled);
                }
                // The charge-amplifier reset note is added only when external calibration is off,
                // so at most two notes appear.
                if (data.IsExtCalControlEnabled)
                {
                    statusList.Add(ctlChannelsContainer_Resources.External_calibration_signal_is_enabled);
                }
                else if (data.IsChargeAmpResetControlEnabled)
                {
                    statusList.Add(ctlChannelsContainer_Resources.Charge_amplifier_reset_is_enabled);
                }

                if (statusList.Count > 0)
                {
                    tipText = string.Join("<br/>", statusList.ToArray());
                }
            }
            else if (column == eMainGridCol.OutputUnit && data.IsUserUnit)
            {
                tipText = Resources.Not_editable_because_the_physical_unit_is_user_defined;
            }

            // Header cells never show a tip. A channel that is on and has no text hides any
            // visible tip and disables the tooltip.
            if (e.ColumnHeader || e.RowHeader || (string.IsNullOrEmpty(tipText) && !data.IsOff))
            {
                if (superTooltip2.IsTooltipVisible)
                {
                    superTooltip2.HideTooltip();
                    superTooltip2.Enabled = false;
                }
                return;
            }

            if (!data.IsOff)
            {
                if (column == eMainGridCol.Teds)
                {
                    ImageText imageText = (ImageText)e.View.GetSheetView().GetValue(e.Row, e.Column);
                    CUtil.ShowSuperTooltip(superTooltip2, m_Grid, ctlChannelsContainer_Resources.TEDS_status,
                        tipText, null, 300, imageText.Image);
                }
                else if (column == eMainGridCol.Zeroing)
                {
                    ImageText imageText = (ImageText)e.View.GetSheetView().GetValue(e.Row, e.Column);
                    CUtil.ShowSuperTooltip(superTooltip2, m_Grid, ctlChannelsContainer_Resources.Zeroing_status,
                        tipText, null, 300, imageText.Image);
                }
                else if (column == eMainGridCol.OutputUnit)
                {
                    CUtil.ShowSuperTooltip(superTooltip2, m_Grid, CUtil.GetLocalizedEnumText(eMainGridCol.OutputUnit), tipText, null, 300, null);
                }
                else
                {
                    CUtil.ShowSuperTooltip(superTooltip2, m_Grid, Resources.Status, tipText, null, 300, null);
                }
            }
            else
            {
                // A channel that is off always gets the "not assigned" tip whatever column is
                // hovered.
                CUtil.ShowSuperTooltip(superTooltip2, m_Grid, ctlChannelsContainer_Resources.Not_assigned, ctlChannelsContainer_Resources.This_connector_is_turned_offbrTo_turn_it_on_please_assign_a_sensor, null, 300, Resources.Info);
            }
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.EditModeOn event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_EditModeOn(object sender, EventArgs e)
        {
            FpSpread spread = (FpSpread)sender;
            SheetView sv = spread.ActiveSheet;
            Cell cell = sv.ActiveCell;

            bool isNameColumn = cell.Column.Index == (int)eMainGridCol.Name
                || cell.Column.Index == (int)eMainGridCol.SignalName;

            // Only the name, signal-name and OutputUnit columns have editing rules here; other
            // columns edit normally.
            if (!isNameColumn
                && cell.Column.Index != (int)eMainGridCol.OutputUnit)
            {
                return;
            }

            // Cells without a Tag are left editable.
            if (cell.Tag is null)
            {
                return;
            }

            // disable cell editing for module or block
            if ((cell.Tag is bool && (bool)cell.Tag) || !m_AccessRights.EditModule)
            {
                // cancel editing
                bool blocked = false;
                // The edit is cancelled when the cell's Tag is the boolean true, or when the user
                // lacks module edit rights.
                spread.CancelCellEditing();
                // Even with edit rights, a name taken from TEDS with the usage flag set shows a
                // specific alert when LockSignalNamesIfFromTEDS is on. The alert is first cleared
                // with null so the new one replaces any shown alert.
                if (m_AccessRights.EditModule
                    && isNameColumn
                    && Settings.Default.LockSignalNamesIfFromTEDS)
                {
                    // additional check for signals that were configured with TEDS
                    SignalData sd = sv.ActiveRow.Tag as SignalData;
                    if (sd != null
                        && sd.IsNameFromTeds
                        && sd.HasTedsUsageFlag)
                    {
                        blocked = true;
                        m_XDevices.ShowAlert(null);
                        m_XDevices.ShowAlert(ctlChannelsContainer_Resources.Renaming_blocked_because_the_name_originates_from_TEDS);
                    }
                }

                // The error sound plays only when no explanatory alert was shown.
                if (blocked == false)
                {
                    SystemSounds.Hand.Play();
                }
            }
            else if (cell.Column.Index == (int)eMainGridCol.OutputUnit
                && !m_IsGridAltKeyDown
                && m_IsGridKeyDown)
            {
                // open only main editor when typing text other than [Alt] or [Modifier + key]
                cell.Column.Editor.ShowSubEditor();
                // If a character started the edit, the editor is emptied so the typed text
                // replaces the old unit rather than adding to it.
                if (m_GridKey != '\0')
                {
                    cell.Column.Editor.SetEditorValue(string.Empty);
                }
            }
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.EditModeOff event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_EditModeOff(object sender, EventArgs e)
        {
            // Resetting every flag when editing ends keeps key state from one edit out of the
            // next.
            m_GridKey = '\0';
            m_IsGridKeyDown = false;
            m_IsGridAltKeyDown = false;
            m_IsComboBoxKeyEsc = false;
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.ComboDropDown event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_ComboDropDown(object sender, EditorNotifyEventArgs e)
        {
            SheetView sheetView = m_Grid.ActiveSheet;
            if (e.Column == (int)eMainGridCol.OutputUnit)
            {
                // Column index -1 reads the row-level Tag, which holds the row's SignalData.
                SignalData data = (SignalData)sheetView.GetTag(e.Row, -1);
                ComboBoxCellType ct = (ComboBoxCellType)sheetView.Columns[e.Column].CellType;
                int UnitId = m_XDevices.Signal.GetUnitId(data);
                // Offers only units compatible with the signal's unit when a unit id is known (>=
                // 0) and the sensor DB add-in exists; otherwise it offers the full physical-unit
                // list.
                if (UnitId >= 0 && !(m_SensorDBAddIn is null))
                {
                    ct.Items = m_SensorDBAddIn.GetCompatibleUnits(UnitId);
                }
                else
                {
                    ct.Items = XDevices.GetPhysicalUnits();
                }
                m_IsComboBoxKeyEsc = false;
                Control combo = e.EditingControl;
                // Removing before adding keeps a single PreviewKeyDown subscription on an editing
                // control that may be reused across drop-downs.
                combo.PreviewKeyDown -= fpCombo_PreviewKeyDown;
                combo.PreviewKeyDown += fpCombo_PreviewKeyDown;
            }
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.ComboCloseUp event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_ComboCloseUp(object sender, EditorNotifyEventArgs e)
        {
            Control combo = e.EditingControl;
            combo.PreviewKeyDown -= fpCombo_PreviewKeyDown;
            // Closing the list with Escape leaves the edit open; any other close commits it.
            if (m_IsComboBoxKeyEsc == true)
            {
                // do nothing because of cancel
            }
            else
            {
                m_Grid.StopCellEditing();
            }
        }

        private void fpCombo_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Reflects only the last key pressed, so a later key after Escape clears the cancel.
            m_IsComboBoxKeyEsc = e.KeyCode == Keys.Escape;
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.Change event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_Change(object sender, ChangeEventArgs e)
        {
            int rowIndex = e.Row;
            int columnIndex = e.Column;
            if (columnIndex != (int)eMainGridCol.Name
                && columnIndex != (int)eMainGridCol.SignalName
                && columnIndex != (int)eMainGridCol.OutputUnit)
            {
                return;
            }

            SheetView sheetView = m_Grid.ActiveSheet;
            // The event's own view is preferred over the active sheet when one is supplied.
            if (!(e.View is null))
            {
                sheetView = e.View.GetSheetView();
            }

            switch(columnIndex)
            {
                case (int)eMainGridCol.Name:
                    {
                        SignalData data = (SignalData)sheetView.GetTag(rowIndex, -1);
                        string text = sheetView.GetText(rowIndex, columnIndex).Trim();
                        // Trimmed text is passed along with the row index and SetSignalInGrid, so
                        // the device layer can update that row.
                        m_XDevices.Channel.SetChannelName(data, text, rowIndex, SetSignalInGrid);
                    }
                    break;
                case (int)eMainGridCol.SignalName:
                    {
                        SignalData data1 = (SignalData)sheetView.GetTag(rowIndex, -1);
                        string text = sheetView.GetText(rowIndex, columnIndex).Trim();
                        m_XDevices.Signal.SetSignalName(data1, text, rowIndex, SetSignalInGrid);
                        // With the ribbon tab checked and cloning on, an analog input's signal
                        // name is also written to the row directly below.
                        if (m_RibbonTabItem.Checked && m_CloneNameToSignal2 && data1.IsAnalogInChannel)
                        {
                            SignalData data2 = (SignalData)sheetView.GetTag(rowIndex + 1, -1);
                            m_XDevices.Signal.SetSignalName(data2, text, rowIndex + 1, SetSignalInGrid);
                        }
                    }
                    break;
                case (int)eMainGridCol.OutputUnit:
                    {
                        SignalData data = (SignalData)sheetView.GetTag(rowIndex, -1);
                        string text = sheetView.GetText(rowIndex, columnIndex).Trim();

                        // CAN input rows set the CAN physical unit. Other rows set the output
                        // unit, and peak functions are read again when the device has them.
                        if (data.IsCanInChannel)
                        {
                            // CAN box
                            m_XDevices.Signal.SetCanPhysicalUnit(data, text, rowIndex, SetSignalInGrid);
                        }
                        else
                        {
                            m_XDevices.Signal.SetOutputUnit(data, text, rowIndex, SetSignalInGrid);
                            if (m_XDevices.HasPeakFunctions(data))
                            {
                                m_XDevices.Device.RereadPeakFunctions(data.UUID);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.SensorCell_Click event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_SensorCell_Click(object sender, EventArgs e)
        {
            EditSensorAdaptation();
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.m_Grid_FilterCell_Click event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_FilterCell_Click(object sender, EventArgs e)
        {
            EditSignal();
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.DragEnter event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_DragEnter(object sender, DragEventArgs e)
        {
            Form form = FindForm();
            Point pt = form.PointToClient(new Point(e.X, e.Y));
            // Drag-image coordinates are relative to the owning form, not the grid.
            DragDropAPI.ImageList_DragEnter(form.Handle, pt.X, pt.Y);
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.DragOver event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_DragOver(object sender, DragEventArgs e)
        {
            FpSpread spread = (FpSpread)sender;
            Point pt = new Point(e.X, e.Y);
            Form form = FindForm();
            Point p = form.PointToClient(pt);
            DragDropAPI.ImageList_DragMove(p.X, p.Y);

            // Defaults to no drop, so only rows that pass the checks below accept one.
            e.Effect = DragDropEffects.None; // don't drop here

            if (!m_AccessRights.EditModule)
            {
                return;
            }

            pt = spread.PointToClient(pt);
            CellRange cell = spread.GetCellFromPixel(0, 0, pt.X, pt.Y);
            var data = spread.ActiveSheet.GetTag(cell.Row, -1) as SignalData;
            // A drop is allowed on any SignalData row that has no ECU in use, and only for users
            // with module edit rights.
            if (data != null && !data.IsOneEcuInUse)
            {
                spread.Cursor = Cursors.Default;
                e.Effect = DragDropEffects.Move; // drop here
            }
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.DragLeave event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_DragLeave(object sender, EventArgs e)
        {
            DragDropAPI.ImageList_DragLeave(FindForm().Handle);
        }

        /// <summary>
        /// FarPoint.Win.Spread.FpSpread.DragDrop event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_DragDrop(object sender, DragEventArgs e)
        {
            FpSpread spread = (FpSpread)sender;
            DragDropAPI.ImageList_DragLeave(FindForm().Handle);

            Point pt = spread.PointToClient(new Point(e.X, e.Y));
            CellRange cell = spread.GetCellFromPixel(0, 0, pt.X, pt.Y);
            // Drops that map to the (-1, -1) position change nothing.
            if (cell.Contains(-1, -1, -1, -1))
            {
                return;
            }

            // if neccessary clear the selection
            if (!(spread.ActiveSheet.IsBlockSelected && spread.ActiveSheet.IsAnyCellInRowSelected(cell.Row)))
            {
                SetActiveCell(spread, cell.Row, cell.Column, true);
            }
            SetSensorsInSelection(spread.ActiveSheet, e.Data);
        }

        /// <summary>
        /// FarPoint.Win.Spread.Model.SheetSelectionModel.Selection_Changed event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void m_Grid_Model_Selection_Changed(object sender, SheetSelectionModelEventArgs e)
        {
            SheetView sheetView = m_Grid.ActiveSheet;
            SignalData activeData = sheetView.RowCount > 0 && sheetView.ActiveRow != null
                ? sheetView.ActiveRow.Tag as SignalData : null;
            var selectedRows = new List<Row>();
            bool gridIsEmpty = sheetView.RowCount == 0;
            bool hasActiveRow = activeData != null;

            // Exactly one DB sensor is selected when the object exists and is not a List<object>.
            object selSensorObject = m_frmMain.GetSensorObjectFromDB();
            m_SelectionStates.SignalData0 = activeData;
            m_SelectionStates.IsActiveCellNotOff = hasActiveRow && !activeData.IsOff;
            m_SelectionStates.HasActiveCellTestSignal = hasActiveRow && activeData.HasTestSignal;
            m_SelectionStates.IsTedsChipAvailable = hasActiveRow && activeData.IsTedsAvailable;
            m_SelectionStates.IsSingleSensorSelectedInDB = selSensorObject != null && !(selSensorObject is List<object>);
            // These two seed from the active row and are then OR-ed across the selected rows;
            // every other flag is cleared first so nothing from the previous selection remains.
            m_SelectionStates.HasRowInSelectionNoSensor = !m_SelectionStates.IsActiveCellNotOff;
            m_SelectionStates.HasRowInSelectionSensor = m_SelectionStates.IsActiveCellNotOff;
            m_SelectionStates.IsInSensorCol = false;
            m_SelectionStates.IsInSignalCol = false;
            m_SelectionStates.IsBlockSelected = false;
            m_SelectionStates.IsMultipleConnectorTypes = false;
            m_SelectionStates.IsActiveRowOff = false;
            m_SelectionStates.IsActiveRowCanIn = false;
            m_SelectionStates.IsActiveRowEtherCat = false;
            m_SelectionStates.IsActiveRowAIn = false;
            m_SelectionStates.IsActiveRowActive = false;
            m_SelectionStates.IsOffEnabled = false;
            m_SelectionStates.IsCanEnabled = false;
            m_SelectionStates.IsAInEnabled = false;
            m_SelectionStates.HasRowInSelectionAInSignal = false;
            m_SelectionStates.HasRowInSelectionCanInSignal = false;
            m_SelectionStates.HasRowInSelectionEtherCatSignal = false;
            m_SelectionStates.HasRowInSelectionFiberSignal = false;
            m_SelectionStates.HasRowInSelectionActiveSignal = false;
            m_SelectionStates.HasRowInSelectionInactiveSignal = false;
            m_SelectionStates.HasRowInSelectionIsochronousChannel = false;
            m_SelectionStates.HasRowInSelectionNormalChannel = false;
            m_SelectionStates.HasRowInSelectionNoEcuInUse = false;
            m_SelectionStates.IsExtCalAvailable = false;
            m_SelectionStates.IsInhibitAutoCalAvailable = false;
            m_SelectionStates.IsResetChargeAmpAvailable = false;
            m_SelectionStates.IsShuntCalAvailable = false;
            m_SelectionStates.IsManualSensorSupplyAvailable = false;

            if (!gridIsEmpty)
            {
                bool isOff = false;
                bool isCan = false;
                bool isEtherCat = false;
                bool isFiber = false;
                bool isNoModule = false;

                CellRange[] allSelectedCellRanges = CUtil.GetAllSelectedCellRanges(sheetView);

                selectedRows.AddRange(CUtil.GetAllSelectedRows(sheetView, allSelectedCellRanges, null));

                foreach (Row row in selectedRows)
                {
                    SignalData data = row.Tag as SignalData;
                    if (data is null)
                    {
                        continue;
                    }
                    bool isOffFreeConnector = data.IsOff;
                    bool isCanInModule = data.IsCanInChannel;
                    bool isEtherCatRecModule = data.IsEtherCatReceiveChannel;
                    bool isFiberModule = data.IsFiberChannel;
                    // A row is treated as analog input when it is neither off, CAN, fiber nor
                    // EtherCAT.
                    bool isAInModule = !isOffFreeConnector && !isCanInModule && !isFiberModule && !isEtherCatRecModule;
                    bool hasChannelNo = isCanInModule && data.ChannelNo == 0;
                    bool hasMessages = data.IsRtAvailable;
                    bool isEcuInUse = data.IsOneEcuInUse;

                    // These enable flags become true from the first qualifying row and are not
                    // re-evaluated after that.
                    if (m_SelectionStates.IsOffEnabled == false)
                    {
                        // Turning off is possible for any row that is on, except CAN rows whose
                        // ChannelNo is not 0.
                        m_SelectionStates.IsOffEnabled = !isOffFreeConnector && (!isCanInModule || hasChannelNo);
                    }

                    if (m_SelectionStates.IsCanEnabled == false)
                    {
                        m_SelectionStates.IsCanEnabled = !isCanInModule && ((data.IsMX840 && data.ConnectorNo == 0) || data.IsMX471);
                    }

                    if (m_SelectionStates.IsAInEnabled == false)
                    {
                        m_SelectionStates.IsAInEnabled = !data.IsMX471 && !isFiberModule && !isEtherCatRecModule && ((!isAInModule && !isCanInModule) || hasChannelNo);
                    }

                    // Check if block selection is different
                    if (!m_SelectionStates.IsMultipleConnectorTypes)
                    {
                        isOff |= isOffFreeConnector;
                        isCan |= isCanInModule;
                        isEtherCat |= isEtherCatRecModule;
                        isFiber |= isFiberModule;
                        isNoModule |= isAInModule;
                        // Counts how many connector categories have been seen so far: one off row
                        // plus one CAN row gives 2, which sets the flag. Once it is set, the block
                        // stops updating.
                        int connectorTypeCount = (isOff ? 1 : 0) + (isCan ? 1 : 0) + (isEtherCat ? 1 : 0) + (isFiber ? 1 : 0) + (isNoModule ? 1 : 0);
                        m_SelectionStates.IsMultipleConnectorTypes = connectorTypeCount > 1;
                    }

                    // The active-row flags come only from the row whose index equals the active
                    // row index.
                    if (row.Index == sheetView.ActiveRowIndex)
                    {
                        m_SelectionStates.IsActiveRowOff = isOffFreeConnector;
                        m_SelectionStates.IsActiveRowCanIn = isCanInModule;
                        m_SelectionStates.IsActiveRowEtherCat = isEtherCatRecModule;
                        m_SelectionStates.IsActiveRowFiber = isFiberModule;
                        m_SelectionStates.IsActiveRowAIn = isAInModule;
                        m_SelectionStates.IsActiveRowActive = isAInModule
                            || data.IsCanInChannelActive
                            || data.IsFiberChannelActive
                            || data.IsEtherCatReceiveChannelActive;
                    }

                    // Controls
                    m_SelectionStates.HasRowInSelectionNoSensor |= isOffFreeConnector;
                    // Presence flags are OR-ed, so a single matching row in the selection is
                    // enough.
                    m_SelectionStates.HasRowInSelectionSensor |= !isOffFreeConnector;
                    m_SelectionStates.HasRowInSelectionAInSignal |= isAInModule;
                    m_SelectionStates.HasRowInSelectionCanInSignal |= isCanInModule;
                    m_SelectionStates.HasRowInSelectionEtherCatSignal |= isEtherCatRecModule;
                    m_SelectionStates.HasRowInSelectionFiberSignal |= isFiberModule;
                    m_SelectionStates.HasRowInSelectionNoEcuInUse |= !isEcuInUse;
                    // Each control flag is true if any selected row's device has that control.
                    m_SelectionStates.IsExtCalAvailable |= XDevices.ControlExists(data.UUID, XDevices.eQXControl.EXTCALSIGNAL);
                    m_SelectionStates.IsInhibitAutoCalAvailable |= XDevices.ControlExists(data.UUID, XDevices.eQXControl.INHIBITAUTOADJUSTAUTOCAL);
                    m_SelectionStates.IsResetChargeAmpAvailable |= XDevices.ControlExists(data.UUID, XDevices.eQXControl.RESETCHARGEAMPL);
                    m_SelectionStates.IsShuntCalAvailable |= XDevices.ControlExists(data.UUID, XDevices.eQXControl.SHUNTCALIBRATION);
                    m_SelectionStates.IsManualSensorSupplyAvailable |= XDevices.ControlExists(data.UUID, XDevices.eQXControl.SETSENSORSUPPLY);

                    // Count active and inactive rows only if CAN (MX840/1) or FibreOPTIC (MX440) or EtherCatReceive signals are selected.
                    if (isCanInModule || isFiberModule || isEtherCatRecModule)
                    {
                        // For CAN, fiber and EtherCAT rows, isochronous and normal are counted
                        // only among active channels; for other rows they follow IsRtAvailable
                        // directly.
                        bool active = data.IsCanInChannelActive || data.IsFiberChannelActive || data.IsEtherCatReceiveChannelActive;
                        m_SelectionStates.HasRowInSelectionActiveSignal |= active;
                        m_SelectionStates.HasRowInSelectionInactiveSignal |= !active;
                        m_SelectionStates.HasRowInSelectionIsochronousChannel |= (active && hasMessages);
                        m_SelectionStates.HasRowInSelectionNormalChannel |= (active && !hasMessages);
                    }
                    else
                    {
                        m_SelectionStates.HasRowInSelectionIsochronousChannel |= hasMessages;
                        m_SelectionStates.HasRowInSelectionNormalChannel |= !hasMessages;
                    }
                }

                // More than one selected row counts as a block.
                m_SelectionStates.IsBlockSelected = selectedRows.Count > 1;

                foreach (CellRange cellRange in allSelectedCellRanges)
                {
                    // A range whose Column is negative covers whole rows, so it spans every
                    // column. A range with Column 2 and ColumnCount 3 spans columns 2 to 4.
                    int startCol = 0, endCol = sheetView.ColumnCount - 1;
                    if (cellRange.Column >= 0)
                    {
                        startCol = cellRange.Column;
                        endCol = cellRange.Column + cellRange.ColumnCount - 1;
                    }
                    if (!m_SelectionStates.IsInSensorCol)
                    {
                        // True when the range overlaps the Sensor column index.
                        m_SelectionStates.IsInSensorCol |= startCol <= (int)eMainGridCol.Sensor && !(endCol < (int)eMainGridCol.Sensor);
                    }
                    if (!m_SelectionStates.IsInSignalCol)
                    {
                        m_SelectionStates.IsInSignalCol |= startCol <= (int)eMainGridCol.Signal && !(endCol < (int)eMainGridCol.Signal);
                    }
                }
            }

            // Runs even for an empty grid, when activeData is null, so dependent displays and
            // buttons are reset too.
            CanBusLoadHelper.SetSignalData(activeData);
            EnableButtons(selSensorObject);
        }
        #endregion Grid
        #endregion Event Handler
    }
}
