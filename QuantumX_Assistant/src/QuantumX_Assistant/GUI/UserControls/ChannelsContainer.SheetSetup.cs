/*
 * Sets up the columns of the channel grid and keeps the ribbon and context-menu items in step with
 * the current selection. InitSheetView gives each column its header text, cell type, alignment and
 * width, then empties the sheet so rows can be filled in later. The widths come from a saved
 * setting when it can be used and from a built-in list of defaults otherwise. EnableButtons reads
 * m_SelectionStates together with access rights, ribbon tab state and the clipboards, and sets
 * Enabled or Checked on each item. The remaining helpers pass status and progress calls to the
 * main form when one is set, pause and resume background polling, and switch the wait cursor.
 */
using DevComponents.DotNetBar;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.CommonHelpers;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Action = System.Action;
using Resources = SELDAVIK.QuantumX_Assistant.Properties.Resources;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class ChannelsContainer : UserControl
    {
        #region private NestedClasses

        /// <summary>
        /// Values are column indexes 0 to 11 in display order. The width array in InitSheetView is
        /// indexed by these values, so its entries must follow the same order.
        /// </summary>
        private enum eMainGridCol
        {
            /// <summary>
            /// Each later member counts up by one from here, so Teds is 5, SignalNum is 8, Zeroing
            /// is 10 and Reading is 11.
            /// </summary>
            Path = 0,
            Type,
            Name,
            SignalName,
            SensorName,
            Teds,
            Sensor,
            Signal,
            SignalNum,
            OutputUnit,
            Zeroing,
            Reading
        }

        /// <summary>
        /// The same columns under the names the grid's resize and double-click handlers use.
        /// </summary>
        private enum ChannelColumn
        {
            SensorPre = eMainGridCol.SensorName,
            Sensor = eMainGridCol.Sensor,
            Target = eMainGridCol.Zeroing,
            Vcp = eMainGridCol.SignalNum,
            Value = eMainGridCol.Reading,
            /// <summary>
            /// One past Reading, so 12, the number of grid columns.
            /// </summary>
            Count = eMainGridCol.Reading + 1
        }

        /// <summary>
        /// Column index given to GetTag: -1 reads the row's tag, which holds the row's SignalData.
        /// </summary>
        private enum GridTagIndex
        {
            DoNotUseNow = -1
        }

        /// <summary>
        /// What the active cell and the selection hold, gathered when the selection changes; the
        /// ribbon and context menu items are enabled from it. A struct, so each copy keeps its own
        /// flags.
        /// </summary>
        public struct tSelectionStates
        {
            /// <summary>
            /// SignalData of the active row. EnableButtons treats null as "no channel" and disables
            /// the items that need one.
            /// </summary>
            public SignalData SignalData0;
            public bool IsActiveCellNotOff;
            public bool HasActiveCellTestSignal;
            public bool IsTedsChipAvailable;
            public bool IsSingleSensorSelectedInDB;
            public bool HasRowInSelectionNoSensor;
            public bool HasRowInSelectionSensor;
            public bool IsInSensorCol;
            public bool IsInSignalCol;
            public bool IsBlockSelected;
            public bool IsMultipleConnectorTypes;
            public bool IsActiveRowOff;
            public bool IsActiveRowCanIn;
            public bool IsActiveRowEtherCat;
            public bool IsActiveRowFiber;
            public bool IsActiveRowAIn;
            public bool IsActiveRowActive;
            /// <summary>
            /// These three flags enable the Off, CAN and analog-input items under biConnectorType.
            /// </summary>
            public bool IsOffEnabled;
            public bool IsCanEnabled;
            public bool IsAInEnabled;
            public bool HasRowInSelectionAInSignal;
            public bool HasRowInSelectionCanInSignal;
            public bool HasRowInSelectionEtherCatSignal;
            public bool HasRowInSelectionFiberSignal;
            public bool HasRowInSelectionActiveSignal;
            public bool HasRowInSelectionInactiveSignal;
            public bool HasRowInSelectionIsochronousChannel;
            public bool HasRowInSelectionNormalChannel;
            public bool HasRowInSelectionNoEcuInUse;
            public bool IsExtCalAvailable;
            public bool IsInhibitAutoCalAvailable;
            public bool IsResetChargeAmpAvailable;
            public bool IsShuntCalAvailable;
            public bool IsManualSensorSupplyAvailable;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Builds the column layout of a sheet from the eMainGridCol order and ends with an empty
        /// sheet. Every column block writes its header into row 0 of the column header, so that
        /// header row must exist before this runs.
        /// </summary>
        private void InitSheetView(SheetView sheetView)
        {
            sheetView.ZoomFactor = Settings.Default.frmMainGridZoomFactor;
            // Removing before adding keeps repeated calls from subscribing the selection handler
            // twice.
            sheetView.Models.Selection.Changed -= m_Grid_Model_Selection_Changed;
            sheetView.Models.Selection.Changed += m_Grid_Model_Selection_Changed;

            float[] columnWidths = null;

            // An empty or missing setting leaves columnWidths null, and the defaults below are
            // then used.
            if (!String.IsNullOrEmpty(Settings.Default.frmMainGridColumnWidths))
            {
                columnWidths = CUtil.GetColWidthsArray(Settings.Default.frmMainGridColumnWidths);
            }

            // When saved widths exist and entry 5 is not the fixed 20 of the Teds column, a width
            // of 90 is inserted at SensorName's index 4 and the later entries move up by one. For
            // example, 11 saved entries with 150 at index 5 become 12 entries with 90 at index 4
            // and 150 at index 6.
            if (columnWidths != null && columnWidths[5] != 20f)
            {
                var templist = new List<float>(columnWidths); // convert to list
                templist.Insert(4, 90);
                columnWidths = templist.ToArray(); // convert back to array
            }
            else if (columnWidths == null || columnWidths.Length < 12)
            {
                // Used when nothing was saved, or when entry 5 was 20 but fewer than 12 entries
                // exist. There is one width per eMainGridCol value, and SignalNum gets 0 because
                // that column is hidden.
                columnWidths = new[] { 140f, 50, 90, 90, 90, 20, 150f, 250f, 0f, 80f, 20f, 229f };
            }

            #region Path

            // Path cells are read-only and static. MergePolicy.Always joins adjacent cells that
            // hold the same value, so repeated paths show as a single block.
            var column = sheetView.Columns[(int)eMainGridCol.Path];
            var cell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.Path];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eMainGridCol.Path);
            column.CellType = new TextCellType { ReadOnly = true, Static = true };
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = columnWidths[(int)eMainGridCol.Path];
            column.MergePolicy = MergePolicy.Always;

            #endregion Path

            #region Type

            column = sheetView.Columns[(int)eMainGridCol.Type];
            cell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.Type];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eMainGridCol.Type);
            column.CellType = new TextCellType { ReadOnly = true, Static = true };
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = columnWidths[(int)eMainGridCol.Type];
            column.MergePolicy = MergePolicy.Always;

            #endregion Type

            #region Name

            column = sheetView.Columns[(int)eMainGridCol.Name];
            cell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.Name];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eMainGridCol.Name);
            // Name is editable text of up to 1024 characters. It has no merge policy, so each row
            // keeps its own cell.
            column.CellType = new TextCellType { MaxLength = 1024 };
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = columnWidths[(int)eMainGridCol.Name];

            #endregion Name

            #region SignalName

            column = sheetView.Columns[(int)eMainGridCol.SignalName];
            cell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.SignalName];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eMainGridCol.SignalName);
            column.CellType = new TextCellType { MaxLength = 1024 };
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = columnWidths[(int)eMainGridCol.SignalName];

            #endregion SignalName

            #region SensorName

            column = sheetView.Columns[(int)eMainGridCol.SensorName];
            cell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.SensorName];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eMainGridCol.SensorName);
            // Read-only like Path, but with a 1024-character limit. Equal neighbouring sensor
            // names are merged.
            column.CellType = new TextCellType { ReadOnly = true, Static = true, MaxLength = 1024 };
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = columnWidths[(int)eMainGridCol.SensorName];
            column.MergePolicy = MergePolicy.Always;

            #endregion SensorName

            #region TEDS

            // The header text comes straight from the resources, not from the enum text. The
            // column shows an image on the left and cannot be resized.
            column = sheetView.Columns[(int)eMainGridCol.Teds];
            cell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.Teds];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = Resources.TEDS_choosing;
            column.CellType = new ImageTextCellType { ImagePosition = ImageTextCellType.eImagePosition.Left };
            column.HorizontalAlignment = CellHorizontalAlignment.Center;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = columnWidths[(int)eMainGridCol.Teds];
            column.MergePolicy = MergePolicy.None; // none due to images
            column.Resizable = false;

            #endregion TEDS

            #region Sensor

            column = sheetView.Columns[(int)eMainGridCol.Sensor];
            cell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.Sensor];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eMainGridCol.Sensor);
            // The popup cell type is bound to m_Grid, and clicks in this column go to
            // m_Grid_SensorCell_Click.
            column.CellType = new ImageTextPopupCellType(m_Grid) { ImagePosition = ImageTextCellType.eImagePosition.Left };
            ((ImageTextPopupCellType)column.CellType).Click += m_Grid_SensorCell_Click;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = columnWidths[(int)eMainGridCol.Sensor];

            #endregion Sensor

            #region Signal

            column = sheetView.Columns[(int)eMainGridCol.Signal];
            cell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.Signal];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eMainGridCol.Signal);
            // Signal cells use a text popup, and clicks in them go to m_Grid_FilterCell_Click.
            column.CellType = new TextPopupCellType(m_Grid);
            ((TextPopupCellType)column.CellType).Click += m_Grid_FilterCell_Click;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = columnWidths[(int)eMainGridCol.Signal];

            #endregion Signal

            #region SignalNum

            column = sheetView.Columns[(int)eMainGridCol.SignalNum];
            cell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.SignalNum];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eMainGridCol.SignalNum);
            column.CellType = new NumberCellType { ReadOnly = true, Static = true };
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = columnWidths[(int)eMainGridCol.SignalNum];
            // The column is still set up but hidden, so its values remain in the sheet.
            column.Visible = false;

            #endregion SignalNum

            #region OutputUnit

            column = sheetView.Columns[(int)eMainGridCol.OutputUnit];
            cell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.OutputUnit];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eMainGridCol.OutputUnit);
            // An editable combo box that returns string values and searches as several characters
            // are typed. It shows up to 20 entries when dropped down.
            var disableableComboBoxCellType = new DisableableComboBoxCellType
            {
                Editable = true,
                EditorValue = EditorValue.String,
                AutoSearch = AutoSearch.MultipleCharacter,
                MaxDrop = 20
            };
            column.CellType = disableableComboBoxCellType;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = columnWidths[(int)eMainGridCol.OutputUnit];

            #endregion OutputUnit

            #region Zeroing

            column = sheetView.Columns[(int)eMainGridCol.Zeroing];
            cell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.Zeroing];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            // Like Teds, the header text comes from the resources, and the image column has a
            // fixed width.
            cell.Value = Resources.Zeroing;
            column.CellType = new ImageTextCellType { ImagePosition = ImageTextCellType.eImagePosition.Left };
            column.HorizontalAlignment = CellHorizontalAlignment.Center;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = columnWidths[(int)eMainGridCol.Zeroing];
            column.MergePolicy = MergePolicy.None; // none due to images
            column.Resizable = false;

            #endregion Zeroing

            #region Reading

            column = sheetView.Columns[(int)eMainGridCol.Reading];
            cell = sheetView.ColumnHeader.Cells[0, (int)eMainGridCol.Reading];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eMainGridCol.Reading);
            // Readings are right-aligned, with the image to the right of the text.
            column.CellType = new ImageTextCellType { ImagePosition = ImageTextCellType.eImagePosition.Right };
            column.HorizontalAlignment = CellHorizontalAlignment.Right;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = columnWidths[(int)eMainGridCol.Reading];
            // The reading column is drawn as green text on a black background.
            column.BackColor = Color.Black;
            column.ForeColor = Color.FromArgb(0, 192, 0);

            #endregion Reading

            // The header row is made 2.5 times taller than its current height.
            sheetView.ColumnHeader.Rows[0].Height *= 2.5f;

            sheetView.RowHeader.Columns[0].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheetView.RowHeader.Columns[0].VerticalAlignment = CellVerticalAlignment.Center;
            sheetView.RowHeader.Columns.Default.Resizable = false;

            sheetView.SheetCornerStyle.Locked = false;
            sheetView.SheetCornerStyle.Parent = "HeaderDefault";
            sheetView.SheetName = "Sheet1";
            sheetView.ReferenceStyle = ReferenceStyle.A1;

            // Clears cell data over the whole sheet, then drops every row. The column settings
            // made above stay in place for the rows added later.
            sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
            sheetView.RowCount = 0;
        }

        /// <summary>
        /// Puts the focus in the text box and selects all of its text, so typing replaces the
        /// current value.
        /// </summary>
        private static void FocusTextBoxItem(TextBoxItem tbi)
        {
            tbi.Focus();
            tbi.SelectionStart = 0;
            tbi.SelectionLength = tbi.Text.Length;
        }

        /// <summary>
        /// Status and progress calls do nothing when m_frmMain is null, and GetProgress then
        /// returns 0.
        /// </summary>
        private void SetStatusText(string text = null) => m_frmMain?.SetStatusText(text);

        private void InitProgress() => m_frmMain?.InitProgress();
        private void ExitProgress() => m_frmMain?.ExitProgress();

        private int GetProgress() => m_frmMain?.GetProgress() ?? 0;
        private void SetProgress(int value) => m_frmMain?.SetProgress(value);
        private void IncrementProgress(double value) => m_frmMain?.IncrementProgress(value);

        /// <summary>
        /// Returns false when no pause query delegate has been set.
        /// </summary>
        private bool IsThreadPaused() => m_IsThreadPausedFunc != null && m_IsThreadPausedFunc();

        /// <summary>
        /// CAN bus load polling is paused before the pause delegate runs. ResumeThread undoes the
        /// two steps in the reverse order.
        /// </summary>
        private void PauseThread()
        {
            CanBusLoadHelper.PauseCanBusLoadPolling();
            m_PauseThreadFunc?.Invoke();
        }

        private void ResumeThread()
        {
            m_ResumeThreadFunc?.Invoke();
            CanBusLoadHelper.ResumeCanBusLoadPolling();
        }

        /// <summary>
        /// Sets both the current cursor and UseWaitCursor. SetDefaultCursor clears them in the
        /// opposite order.
        /// </summary>
        private void SetWaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
            UseWaitCursor = true;
        }

        private void SetDefaultCursor()
        {
            UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Recomputes the Enabled and Checked state of the ribbon and context-menu items. It relies
        /// on m_SelectionStates, so that struct must already describe the current selection. With
        /// no active sheet or no rows it returns at once and the items keep their previous state.
        /// </summary>
        internal void EnableButtons(object sensorObj = null)
        {
            if (m_Grid.ActiveSheet == null || m_Grid.ActiveSheet.RowCount == 0)
                return;

            if (sensorObj == null)
            {
                // With no sensor passed in, the sensor currently chosen in the main form's
                // database is used. That sensor decides whether biSetSensor can be enabled.
                sensorObj = m_frmMain.GetSensorObjectFromDB();
            }

            var isEditable = m_AccessRights.EditModule;
            var isTedsEditable = m_AccessRights.EditTeds;
            // True when either ribbon tab is checked. A null tab counts as unchecked.
            var isDeviceVisible = (m_RibbonTabItem?.Checked ?? false) || ((m_SignalsRibbonTabItem?.Checked) ?? false);
            var localSignalData = m_SelectionStates.SignalData0;
            // Needs a SignalData for the active row and a load value of at least 0 from the
            // connector. A negative result leaves this false.
            var isCanBusLoadAvailable = localSignalData != null && m_XDevices.Connector.GetCanBusLoad(m_SelectionStates.SignalData0) >= 0.0;

            #region bixCopySignalName must be ahead of bixPasteSignalName

            bixCopySignalName.Enabled = m_Grid.ActiveSheet.ActiveColumnIndex == (int)eMainGridCol.SignalName && isDeviceVisible;
            // This reads the Enabled value just set on the copy item. If the two lines were
            // swapped, paste would use the copy item's stale state.
            bixPasteSignalName.Enabled = bixCopySignalName.Enabled && Clipboard.ContainsText() && isEditable;

            #endregion bixCopySignalName must be ahead of bixPasteSignalName

            // Setting a sensor needs a sensor from the database, no ECU in use in the selection, a
            // row that is not EtherCAT, and edit rights.
            biSetSensor.Enabled = sensorObj != null && m_SelectionStates.HasRowInSelectionNoEcuInUse && !m_SelectionStates.IsActiveRowEtherCat && isEditable;
            biResetSensor.Enabled = m_SelectionStates.IsActiveRowActive && m_SelectionStates.HasRowInSelectionNoEcuInUse && !m_SelectionStates.IsActiveRowEtherCat && isEditable;

            bixActivateSignal.Enabled = m_SelectionStates.HasRowInSelectionInactiveSignal && m_SelectionStates.HasRowInSelectionNoEcuInUse && isEditable;
            bixDeactivateSignal.Enabled = m_SelectionStates.HasRowInSelectionActiveSignal && m_SelectionStates.HasRowInSelectionNoEcuInUse && isEditable;

            biEditSensorAdaptation.Enabled = m_SelectionStates.IsActiveRowActive && m_SelectionStates.HasRowInSelectionNoEcuInUse && isEditable;
            // Sensors can be edited on analog-input rows, or on fiber rows only when they are
            // active.
            biEditSensor.Enabled = m_SelectionStates.IsActiveCellNotOff && (m_SelectionStates.IsActiveRowAIn || (m_SelectionStates.IsActiveRowFiber && m_SelectionStates.IsActiveRowActive)) && isEditable;

            bixEditSpecialParameters.Enabled = localSignalData != null && localSignalData.IsSpecialParametersAvailable && isEditable;
            bixEditDriftCompensationParameters.Enabled = localSignalData != null && localSignalData.IsDriftCompensationParameterAvailable && isEditable;

            // TEDS reading needs a TEDS chip and a selection that is not a block. Writing also
            // needs exactly one sensor selected in the database and TEDS edit rights.
            biReadTeds.Enabled = m_SelectionStates.IsTedsChipAvailable && !m_SelectionStates.IsBlockSelected;
            biWriteTeds.Enabled = biReadTeds.Enabled && m_SelectionStates.IsSingleSensorSelectedInDB && isTedsEditable;
            biTedsEditor.Enabled = m_SelectionStates.IsTedsChipAvailable && !m_SelectionStates.IsBlockSelected;

            biSensorInfo.Enabled = m_SelectionStates.IsActiveRowActive;
            biCopySensor.Enabled = m_SelectionStates.IsInSensorCol && m_SelectionStates.IsActiveRowActive && isDeviceVisible;
            // Depends on biCopySensor being set just above, and also needs something in the sensor
            // clipboard.
            biPasteSensor.Enabled = biCopySensor.Enabled && m_SensorClipboard != null && m_SelectionStates.HasRowInSelectionNoEcuInUse && isEditable;

            #region bixCopySensor must be ahead of bixPasteSensor

            // The bix items copy the state of their bi counterparts, so those must be computed
            // first.
            bixCopySensor.Enabled = biCopySensor.Enabled;
            bixPasteSensor.Enabled = biPasteSensor.Enabled;

            #endregion bixCopySensor must be ahead of bixPasteSensor

            bixEditTestSignal.Enabled = m_SelectionStates.HasActiveCellTestSignal;
            // The IRIG capability check is passed localSignalData even when it is null.
            bixEditIrigSensor.Enabled = m_XDevices.Sensor.IsIrigSensorCapable(localSignalData) && isEditable;

            biTEDS.Enabled = m_SelectionStates.HasRowInSelectionAInSignal && isEditable;

            biEditSignal.Enabled = (m_SelectionStates.IsActiveCellNotOff) && isEditable;
            bixEditSignal.Enabled = biEditSignal.Enabled;

            biCopySignal.Enabled = m_SelectionStates.IsInSignalCol && isDeviceVisible;
            // Pasting a signal needs the copy item enabled, a stored signal in the clipboard, and
            // edit rights.
            biPasteSignal.Enabled = biCopySignal.Enabled && m_SignalClipboard != null && isEditable;
            bixCopySignal.Enabled = biCopySignal.Enabled;
            bixPasteSignal.Enabled = biPasteSignal.Enabled;

            // Set is offered when the selection holds a normal channel, and Clear when it holds an
            // isochronous one. A mixed selection enables both.
            biSetIsochronousFlag.Enabled = m_SelectionStates.HasRowInSelectionNormalChannel && isEditable;
            bixSetIsochronousFlag.Enabled = biSetIsochronousFlag.Enabled;
            biClearIsochronousFlag.Enabled = m_SelectionStates.HasRowInSelectionIsochronousChannel && isEditable;
            bixClearIsochronousFlag.Enabled = biClearIsochronousFlag.Enabled;

            bixCopyReading.Enabled = m_Grid.ActiveSheet.ActiveColumnIndex == (int)eMainGridCol.Reading && isDeviceVisible;

            // Zeroing needs a row with a sensor and an analog or fiber signal in the selection.
            // Clear and edit zeroing follow the same rule.
            biZeroing.Enabled = m_SelectionStates.HasRowInSelectionSensor && (m_SelectionStates.HasRowInSelectionAInSignal || m_SelectionStates.HasRowInSelectionFiberSignal) && isEditable;
            biClearZeroing.Enabled = biZeroing.Enabled;
            biEditZeroing.Enabled = biZeroing.Enabled;


            biCanBus.Enabled = m_SelectionStates.IsActiveRowCanIn;
            biCanBusSettings.Enabled = biCanBus.Enabled && isEditable;
            biResetCanController.Enabled = biCanBus.Enabled && isEditable;
            // The item stays enabled while it is checked, even when no load value is available, so
            // a checked item can still be cleared. mciCanBusLoad follows it.
            cbiCanBusLoadActive.Enabled = isCanBusLoadAvailable || cbiCanBusLoadActive.Checked;
            mciCanBusLoad.Enabled = cbiCanBusLoadActive.Enabled;

            biConnectorEtherCat.Enabled = m_SelectionStates.IsActiveRowEtherCat;
            biEtherCatSettings.Enabled = biConnectorEtherCat.Enabled && isEditable;

            biFiberConnector.Enabled = m_SelectionStates.IsActiveRowFiber;
            biFiberBandAutodetection.Enabled = biFiberConnector.Enabled && isEditable;
            biFiberBandManualConfiguration.Enabled = biFiberConnector.Enabled && isEditable;

            #region biConnectorType

            biConnectorType.Enabled = isEditable;
            // A connector type is shown as checked only when the whole selection has one connector
            // type and it matches the active row.
            biConnectorTypeOff.Checked = !m_SelectionStates.IsMultipleConnectorTypes && m_SelectionStates.IsActiveRowOff;
            biConnectorTypeCAN.Checked = !m_SelectionStates.IsMultipleConnectorTypes && m_SelectionStates.IsActiveRowCanIn;
            biConnectorTypeAIn.Checked = !m_SelectionStates.IsMultipleConnectorTypes && m_SelectionStates.IsActiveRowAIn;

            biConnectorTypeOff.Enabled = m_SelectionStates.IsOffEnabled;
            biConnectorTypeCAN.Enabled = m_SelectionStates.IsCanEnabled;
            biConnectorTypeAIn.Enabled = m_SelectionStates.IsAInEnabled;
            #endregion biConnectorType

            biConnectorBlinkLed.Enabled = localSignalData != null && !m_SelectionStates.IsActiveRowEtherCat;
            bixConnectorBlinkLed.Enabled = biConnectorBlinkLed.Enabled;

            // Calls the popup-open handler directly with null sender and arguments to refresh the
            // connector options items. That handler therefore has to accept nulls.
            biConnectorOptions_PopupOpen(null, null);
        }

        #endregion private methods
    }
}
