/*
 * Shows a list of fiber channel configuration objects in a spreadsheet grid and lets the user edit
 * their active flag, the low and high detection range, and the reference wavelength. Setting
 * FiberChannelConfigurations clears the grid and fills it: row 0 holds the connector description
 * and each channel goes in the row after its channel number, with the configuration object kept in
 * the row Tag. Each cell edit is written straight back to that object through ChannelHelper.
 * m_OrgValues keeps the values from before the first edit of each row, so OK is enabled only while
 * at least one row differs from how it started. Click and selection handlers move focus from
 * read-only columns to the first editable column on their right.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.Properties;
using DotNetBar_LabelX = DevComponents.DotNetBar.LabelX;
using AlignH = FarPoint.Win.Spread.CellHorizontalAlignment;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    public partial class frmDialogEditOpticalChannels : frmDialogTemplate
    {
        #region types

        /// <summary>
        /// Enum order gives the grid column indices, and ColCount is the total number of columns.
        /// SetSignalInGrid and InitSheetView also use the literal indices 0 to 6, so reordering
        /// these members moves data into the wrong columns.
        /// </summary>
        [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eOpticalChannelGridCol>))]
        private enum eOpticalChannelGridCol
        {
            // ReSharper disable UnusedMember.Local
            Channel,
            SignalName,
            SensorSetting,
            Active,
            DetectionRangeLow,
            DetectionRangeHigh,
            ReferenceWavelength,
            ColCount
            // ReSharper restore UnusedMember.Local
        }

        #endregion

        #region private members


        /// <summary>
        /// Created once in the constructor inside panel2; every handler and helper works on its
        /// ActiveSheet.
        /// </summary>
        private readonly FpSpread m_Grid;

        /// <summary>
        /// Keyed by grid row and holding the GetFiberChannelConfigValues tuple from before that
        /// row's first edit. A row is removed once its values match this tuple again, so Count is
        /// the number of rows with real changes.
        /// </summary>
        private readonly IDictionary<int, (bool, double, double, double)> m_OrgValues =
            new Dictionary<int, (bool, double, double, double)>();

        /// <summary>
        /// Built in SetGridProperties from the grid font and cloned for the connector description
        /// cell, so it must exist before ShowFiberChannels runs.
        /// </summary>
        private Font m_GridFontBold;
        private IList<object> m_FiberChannelConfigurations;

        #endregion

        #region ctors

        // ReSharper disable once UnusedMember.Global
        public frmDialogEditOpticalChannels()
        {
            // The designer controls must exist first, because the grid is created inside panel2.
            InitializeComponent();

            // CreateGrid calls SetGridProperties and SetGridEvents on the new grid, which sets the
            // bold font and attaches all the m_Grid_ handlers before any rows are shown.
            m_Grid = CUtil.CreateGrid("m_Grid", panel2, SetGridProperties, SetGridEvents);

            // Builds a sheet with ColCount columns and then runs InitSheetView on it to set up the
            // headers and cell types.
            CUtil.InitSheetView(m_Grid.ActiveSheet, SELDAVIKHeaderRenderer.Default, (int) eOpticalChannelGridCol.ColCount, 1, InitSheetView);

            SetColors(GlobalManager.Renderer as DevComponents.DotNetBar.Rendering.Office2007Renderer);
        }

        #endregion

        #region properties

        /// <summary>
        /// Passes straight through to the info label; its height is fitted to the text only in the
        /// form's Resize handler.
        /// </summary>
        public string InfoText
        {
            get => lblInfo.Text;
            set => lblInfo.Text = value;
        }

        /// <summary>
        /// Read only when the grid is filled, so it must be set before FiberChannelConfigurations
        /// for the description to appear in row 0.
        /// </summary>
        public string ConnectorDescription { get; set; }

        /// <summary>
        /// Setting this rebuilds the grid at once, and the rows hold the given objects directly, so
        /// edits change the caller's configuration objects in place.
        /// </summary>
        public IList<object> FiberChannelConfigurations
        {
            get => m_FiberChannelConfigurations;
            set
            {
                m_FiberChannelConfigurations = value;
                ShowFiberChannels();
            }
        }

        #endregion

        #region event handling

        /// <summary>
        /// OK starts disabled because m_OrgValues is empty. The resize handler is called here so
        /// the label gets its height before the user resizes the form.
        /// </summary>
        private void frmDialogEditOpticalChannels_Load(object sender, EventArgs e)
        {
            panel2.BringToFront();
            EnableButtons();
            frmDialogEditOpticalChannels_Resize(this, EventArgs.Empty);
        }

        private void frmDialogEditOpticalChannels_Resize(object sender, EventArgs e)
        {
            // The label never gets shorter than 48 pixels, even for short or empty text.
            var height = Math.Max(48, lblInfo.GetPreferredSize(lblInfo.Size).Height);
            if (lblInfo.Height != height)
            {
                lblInfo.Height = height;
            }
        }

        /// <summary>
        /// Widens or narrows the signal name column to the width given by GetAlignedColumnWidth,
        /// less 2 pixels.
        /// </summary>
        private void m_Grid_Resize(object sender, EventArgs e)
        {
            if (!(sender is FpSpread fpSpread))
            {
                return;
            }

            var sheetView = fpSpread.ActiveSheet;
            // The handler can run before InitSheetView has set the full column count; without this
            // check the column index could be out of range.
            if (sheetView.ColumnCount != (int) eOpticalChannelGridCol.ColCount)
            {
                return;
            }

            var signalCol = (int) eOpticalChannelGridCol.SignalName;

            if (sheetView.Columns[signalCol].Visible)
            {
                sheetView.SetColumnWidth(signalCol, (int) CUtil.GetAlignedColumnWidth(fpSpread, sheetView, signalCol, 20) - 2);
            }
        }

        /// <summary>
        /// After the user drags a column border, one column is refitted to take up the change.
        /// Dragging a column from SignalName (1) to DetectionRangeHigh (5) refits the next visible,
        /// resizable column, so dragging column 4 refits column 5. Dragging any other column, such
        /// as the reference wavelength column (6), refits the signal name column.
        /// </summary>
        private void m_Grid_ColumnWidthChanged(object sender, FarPoint.Win.Spread.ColumnWidthChangedEventArgs e)
        {
            if (!(sender is FpSpread fpSpread))
            {
                return;
            }

            var sheetView = fpSpread.ActiveSheet;
            var ce = e.ColumnList[0] as ColumnWidthChangeExtents;

            var signalCol = (int) eOpticalChannelGridCol.SignalName;
            var firstColDragged = (int) eOpticalChannelGridCol.SignalName;
            // ReferenceWavelength minus 1 is DetectionRangeHigh, the last column that has an
            // editable neighbour on its right.
            var lastColDragged = (int) eOpticalChannelGridCol.ReferenceWavelength - 1;

            int j;
            if (ce.FirstColumn >= firstColDragged && ce.FirstColumn <= lastColDragged)
            {
                // next visible and resizable column
                j = ce.FirstColumn + 1;
                for (; j < sheetView.ColumnCount; j++)
                {
                    if (sheetView.Columns[j].Visible && sheetView.Columns[j].Resizable)
                    {
                        break;
                    }
                }
            }
            else
            {
                j = signalCol;
            }

            // No visible, resizable column was found to the right, so the dragged column itself is
            // refitted.
            if (j == sheetView.ColumnCount)
            {
                j = ce.FirstColumn;
            }

            sheetView.SetColumnWidth(j, (int) CUtil.GetAlignedColumnWidth(fpSpread, sheetView, j, 20) - 2);
        }

        /// <summary>
        /// Cancelling the click keeps the grid from selecting a read-only cell after
        /// CheckAndAdaptSelection has moved the active cell to an editable column.
        /// </summary>
        private void m_Grid_CellClick(object sender, CellClickEventArgs e)
        {
            e.Cancel = CheckAndAdaptSelection(e.View.GetSheetView(), e.Row, e.Column);
        }

        private void m_Grid_CellDoubleClick(object sender, CellClickEventArgs e)
        {
            m_Grid_CellClick(sender, e);
        }

        /// <summary>
        /// Only the Active check box column is handled; clicks on other button cells are left to
        /// the grid.
        /// </summary>
        private void m_Grid_ButtonClicked(object sender, EditorNotifyEventArgs e)
        {
            var sheetView = e.View.GetSheetView();
            if (e.Column != (int)eOpticalChannelGridCol.Active)
            {
                return;
            }

            sheetView.ClearSelection();
            // SetActiveCell needs to be called twice to bypass the
            // display bug in the CheckBoxCellType renderer
            sheetView.SetActiveCell(e.Row, e.Column + 1, true);
            sheetView.SetActiveCell(e.Row, e.Column, true);
        }

        /// <summary>
        /// Copies an edited cell value into the row's configuration object and updates the change
        /// tracking. The original tuple is read before any setter runs, so for a row's first edit
        /// it holds the pre-edit state. For example, if a low range of 1.0 is changed to 2.0, the
        /// row is added to m_OrgValues and OK is enabled; changing it back to 1.0 makes the values
        /// equal again, the row is removed, and OK is disabled if no other row is changed.
        /// </summary>
        private void m_Grid_Change(object sender, ChangeEventArgs e)
        {
            var sheetView = e.View.GetSheetView();

            // The Tag is set in SetSignalInGrid. The connector description row 0 has no Tag, but
            // its only cell is read-only.
            object fiberChannelConfig = sheetView.Rows[e.Row].Tag;

            var configValueOrg = m_OrgValues.ContainsKey(e.Row)
                ? m_OrgValues[e.Row]
                : ChannelHelper.GetFiberChannelConfigValues(fiberChannelConfig);

            var val = sheetView.GetValue(e.Row, e.Column);
            // A cleared cell, or a value of another type, gives 0.0 for the number columns and
            // false for the check box.
            var valObj = val as double? ?? 0.0;
            var valBool = val as bool? ?? false;

            switch (e.Column)
            {
                case (int)eOpticalChannelGridCol.Active:
                    if (val == null)
                    {
                        // A cleared check box cell is written back as 0, matching the 1/0 values
                        // that SetSignalInGrid stores.
                        sheetView.SetValue(e.Row, e.Column, valBool ? 1 : 0);
                    }

                    ChannelHelper.SetFiberChannelActive(fiberChannelConfig, valBool);
                    break;
                case (int)eOpticalChannelGridCol.DetectionRangeLow:
                    if (val == null)
                    {
                        sheetView.SetValue(e.Row, e.Column, valObj);
                    }

                    ChannelHelper.SetFiberChannelDetectionRangeLow(fiberChannelConfig, valObj);
                    break;
                case (int)eOpticalChannelGridCol.DetectionRangeHigh:
                    if (val == null)
                    {
                        sheetView.SetValue(e.Row, e.Column, valObj);
                    }

                    ChannelHelper.SetFiberChannelDetectionRangeHigh(fiberChannelConfig, valObj);
                    break;
                case (int)eOpticalChannelGridCol.ReferenceWavelength:
                    if (val == null)
                    {
                        sheetView.SetValue(e.Row, e.Column, valObj);
                    }

                    ChannelHelper.SetFiberChannelReferenceWavelength(fiberChannelConfig, valObj);
                    break;
                default:
                    // Read-only columns change nothing in the configuration, so tracking and
                    // buttons stay as they are.
                    return;
            }

            var configValueAct = ChannelHelper.GetFiberChannelConfigValues(fiberChannelConfig);
            if (configValueOrg.Item1 == configValueAct.Item1 && configValueOrg.Item2 == configValueAct.Item2 &&
                configValueOrg.Item3 == configValueAct.Item3 && configValueOrg.Item4 == configValueAct.Item4)
            {
                m_OrgValues.Remove(e.Row);
            }
            else
            {
                if (!m_OrgValues.ContainsKey(e.Row))
                {
                    m_OrgValues.Add(e.Row, configValueOrg);
                }
                else
                {
                    // The row was already recorded as changed and still differs, so OK is already
                    // enabled and nothing needs updating.
                    return;
                }
            }

            EnableButtons();
        }

        /// <summary>
        /// The return value is ignored here, because a selection change cannot be cancelled; only
        /// the active cell is moved.
        /// </summary>
        private void m_Grid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CheckAndAdaptSelection(e.View.GetSheetView(), e.Range.Row, e.Range.Column);
        }

        #endregion

        #region public methods

        /// <summary>
        /// Applies the renderer colors to the grid, then shades the three read-only columns. The
        /// shade is RGB 240,240,240, shifted to 235,240,245 when the Office2010Blue style is
        /// active.
        /// </summary>
        public void SetColors(Office2007Renderer renderer)
        {
            CUtil.SetGridColor(m_Grid, renderer);

            // Keeps the grid from showing selection blocks, so only the active cell is
            // highlighted.
            m_Grid.RetainSelectionBlock = false;
            m_Grid.SelectionBlockOptions = SelectionBlockOptions.None;

            var lightTheme = DevComponents.DotNetBar.StyleManager.Style == DevComponents.DotNetBar.eStyle.Office2010Blue;

            var backgroundColor = Color.FromArgb(240 - (lightTheme ? 5 : 0), 240, 240 + (lightTheme ? 5 : 0));

            var sheetView = m_Grid.ActiveSheet;

            sheetView.Columns[(int)eOpticalChannelGridCol.Channel].BackColor = backgroundColor;
            sheetView.Columns[(int)eOpticalChannelGridCol.SignalName].BackColor = backgroundColor;
            sheetView.Columns[(int)eOpticalChannelGridCol.SensorSetting].BackColor = backgroundColor;
        }

        #endregion

        #region private methods

        #region grid init

        /// <summary>
        /// Called by CreateGrid on the new grid before any rows are shown. Typing into a cell
        /// replaces its contents, and Shift+Enter moves to the previous row as the opposite of
        /// Enter.
        /// </summary>
        private void SetGridProperties(FpSpread grid)
        {
            if (grid != null)
            {
                grid.BringToFront();
                grid.EditModeReplace = true;

                grid.GetInputMap(InputMapMode.WhenFocused).Put(new Keystroke(Keys.Enter, Keys.Shift), SpreadActions.MoveToPreviousRow);

                m_GridFontBold = new Font(grid.Font, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Attaches all grid handlers once at creation; none of them are ever removed.
        /// </summary>
        private void SetGridEvents(FpSpread grid)
        {
            if (grid != null)
            {
                grid.Resize += new EventHandler(m_Grid_Resize);
                grid.ColumnWidthChanged += m_Grid_ColumnWidthChanged;
                grid.CellClick += m_Grid_CellClick;
                grid.CellDoubleClick += m_Grid_CellDoubleClick;
                grid.ButtonClicked += m_Grid_ButtonClicked;
                grid.Change += m_Grid_Change;
                grid.SelectionChanged += m_Grid_SelectionChanged;
            }
        }

        /// <summary>
        /// Sets up two header rows. Each column spans both rows except the detection range pair,
        /// which shares one top cell and has its own label in the second row. Channel and Active
        /// are narrow fixed columns with vertical header text; the three number columns show
        /// fixed-point values.
        /// </summary>
        private void InitSheetView(SheetView sheetView)
        {
            var seldavikHeaderRendererCenter = new SELDAVIKHeaderRenderer { TextOrientation = FarPoint.Win.TextOrientation.TextVerticalFlipped, ButtonTextAlign = FarPoint.Win.ButtonTextAlign.TextTopPictBottom };
            var seldavikHeaderRendererLeft = new SELDAVIKHeaderRenderer { WordWrap = true };

            sheetView.ColumnHeaderRowCount = 2;

            // select only single cells
            sheetView.SelectionPolicy = FarPoint.Win.Spread.Model.SelectionPolicy.Single;
            sheetView.SelectionUnit = FarPoint.Win.Spread.Model.SelectionUnit.Cell;

            // The user's decimals setting, passed through FromTo(0, 6), sets the decimal places of
            // all three number columns.
            var numOfDigits = Settings.Default.frmDialogEditOpticalChannels_Decimals.FromTo(0, 6);

            // Col Zero (channel)
            sheetView.AddColumnHeaderSpanCell(0, 0, 2, 1);
            var boardInBayColumn = sheetView.Columns[(int)eOpticalChannelGridCol.Channel];
            var boardInBayCell = sheetView.ColumnHeader.Cells[0, 0];
            boardInBayCell.HorizontalAlignment = AlignH.Center;
            boardInBayCell.VerticalAlignment = CellVerticalAlignment.Center;
            boardInBayCell.Value = CUtil.GetLocalizedEnumText(eOpticalChannelGridCol.Channel);
            boardInBayCell.Renderer = seldavikHeaderRendererCenter;
            var textCellTypeGroupByValue = new TextCellType { ReadOnly = true, Static = true };
            boardInBayColumn.CellType = textCellTypeGroupByValue;
            boardInBayColumn.HorizontalAlignment = AlignH.Right;
            boardInBayColumn.VerticalAlignment = CellVerticalAlignment.Center;
            boardInBayColumn.Width = 25;
            boardInBayColumn.Resizable = false;

            // Col One (signalName)
            sheetView.AddColumnHeaderSpanCell(0, 1, 2, 1);
            var signalNameColumn = sheetView.Columns[(int)eOpticalChannelGridCol.SignalName];
            var signalNameCell = sheetView.ColumnHeader.Cells[0, 1];
            signalNameCell.HorizontalAlignment = AlignH.Center;
            signalNameCell.VerticalAlignment = CellVerticalAlignment.Center;
            signalNameCell.Value = CUtil.GetLocalizedEnumText(eOpticalChannelGridCol.SignalName);
            signalNameCell.Renderer = seldavikHeaderRendererLeft;
            textCellTypeGroupByValue = new TextCellType { ReadOnly = true, Static = true };
            signalNameColumn.CellType = textCellTypeGroupByValue;
            signalNameColumn.VerticalAlignment = CellVerticalAlignment.Center;
            signalNameColumn.Width = 200;

            // Col two (sensorSetting)
            sheetView.AddColumnHeaderSpanCell(0, 2, 2, 1);
            var sensorSettingColumn = sheetView.Columns[(int)eOpticalChannelGridCol.SensorSetting];
            var sensorSettingCell = sheetView.ColumnHeader.Cells[0, 2];
            sensorSettingCell.HorizontalAlignment = AlignH.Center;
            sensorSettingCell.VerticalAlignment = CellVerticalAlignment.Center;
            sensorSettingCell.Value = CUtil.GetLocalizedEnumText(eOpticalChannelGridCol.SensorSetting);
            sensorSettingCell.Renderer = seldavikHeaderRendererLeft;
            textCellTypeGroupByValue = new TextCellType { ReadOnly = true, Static = true };
            sensorSettingColumn.CellType = textCellTypeGroupByValue;
            sensorSettingColumn.VerticalAlignment = CellVerticalAlignment.Center;
            sensorSettingColumn.Width = 200;
            
            // Col three (active)
            sheetView.AddColumnHeaderSpanCell(0, 3, 2, 1);
            var activeColumn = sheetView.Columns[(int)eOpticalChannelGridCol.Active];
            var activeCell = sheetView.ColumnHeader.Cells[0, 3];
            activeCell.HorizontalAlignment = AlignH.Center;
            activeCell.VerticalAlignment = CellVerticalAlignment.Center;
            activeCell.Value = CUtil.GetLocalizedEnumText(eOpticalChannelGridCol.Active);
            activeCell.Renderer = seldavikHeaderRendererCenter;
            // CheckAndAdaptSelection and the ButtonClicked handler use this cell type to recognise
            // the editable Active column.
            CustomCheckBoxCellType checkBoxCellType = new CustomCheckBoxCellType();
            checkBoxCellType.ThreeState = false;
            checkBoxCellType.Caption = string.Empty;
            checkBoxCellType.TextAlign = FarPoint.Win.ButtonTextAlign.TextBottomPictTop;
            activeColumn.CellType = checkBoxCellType;
            activeColumn.HorizontalAlignment = AlignH.Right;
            activeColumn.VerticalAlignment = CellVerticalAlignment.Center;
            activeColumn.Width = 18;
            activeColumn.Resizable = false;

            // Col four (DetectionRangeLow and DetectionRange High)
            sheetView.AddColumnHeaderSpanCell(0, (int) eOpticalChannelGridCol.DetectionRangeLow, 1, 2);
            sheetView.ColumnHeader.Cells[0, (int) eOpticalChannelGridCol.DetectionRangeLow].Value = Resources.eOpticalChannelGridCol_DetectionRange;

            var detectionRangeLowCol = sheetView.Columns[(int) eOpticalChannelGridCol.DetectionRangeLow];
            var detectionRangeLowCell = sheetView.ColumnHeader.Cells[1, (int) eOpticalChannelGridCol.DetectionRangeLow];
            detectionRangeLowCell.HorizontalAlignment = AlignH.Center;
            detectionRangeLowCell.VerticalAlignment = CellVerticalAlignment.Center;
            detectionRangeLowCell.Value = CUtil.GetLocalizedEnumText(eOpticalChannelGridCol.DetectionRangeLow);
            detectionRangeLowCell.Renderer = seldavikHeaderRendererLeft;

            // Each number column gets its own NumberCellType instance rather than one shared
            // instance.
            var numberCellTypeDetectionRange = new NumberCellType
            {
                DecimalPlaces = numOfDigits,
                FixedPoint = true
            };
            detectionRangeLowCol.CellType = numberCellTypeDetectionRange;

            detectionRangeLowCol.HorizontalAlignment = AlignH.Right;
            detectionRangeLowCol.VerticalAlignment = CellVerticalAlignment.Center;
            detectionRangeLowCol.Width = 75;

            var detectionRangeHighCol = sheetView.Columns[(int) eOpticalChannelGridCol.DetectionRangeHigh];
            var detectionRangeHighCell = sheetView.ColumnHeader.Cells[1, (int) eOpticalChannelGridCol.DetectionRangeHigh];
            detectionRangeHighCell.HorizontalAlignment = AlignH.Center;
            detectionRangeHighCell.VerticalAlignment = CellVerticalAlignment.Center;
            detectionRangeHighCell.Value = CUtil.GetLocalizedEnumText(eOpticalChannelGridCol.DetectionRangeHigh);
            detectionRangeHighCell.Renderer = seldavikHeaderRendererLeft;

            numberCellTypeDetectionRange = new NumberCellType
            {
                DecimalPlaces = numOfDigits,
                FixedPoint = true
            };
            detectionRangeHighCol.CellType = numberCellTypeDetectionRange;

            detectionRangeHighCol.HorizontalAlignment = AlignH.Right;
            detectionRangeHighCol.VerticalAlignment = CellVerticalAlignment.Center;
            detectionRangeHighCol.Width = 75;

            // Col six (referenceWavelength)
            sheetView.AddColumnHeaderSpanCell(0, 6, 2, 1);
            var refWavelengthColumn = sheetView.Columns[6];
            var refWavelengthCell = sheetView.ColumnHeader.Cells[0, 6];
            refWavelengthCell.HorizontalAlignment = AlignH.Center;
            refWavelengthCell.VerticalAlignment = CellVerticalAlignment.Center;
            refWavelengthCell.Value = CUtil.GetLocalizedEnumText(eOpticalChannelGridCol.ReferenceWavelength);
            refWavelengthCell.Renderer = seldavikHeaderRendererLeft;

            numberCellTypeDetectionRange = new NumberCellType
            {
                DecimalPlaces = numOfDigits,
                FixedPoint = true
            };
            refWavelengthColumn.CellType = numberCellTypeDetectionRange;

            refWavelengthColumn.HorizontalAlignment = AlignH.Right;
            refWavelengthColumn.VerticalAlignment = CellVerticalAlignment.Center;
            refWavelengthColumn.Width = 75;

            // Gives the top header row extra height for the vertical captions of the narrow
            // columns.
            sheetView.ColumnHeader.Rows[0].Height *= 2;
            sheetView.RowHeader.Columns[0].HorizontalAlignment = AlignH.Center;
            sheetView.RowHeader.Columns[0].VerticalAlignment = CellVerticalAlignment.Center;
            sheetView.RowHeader.Columns.Default.Resizable = false;

            sheetView.SheetCornerStyle.Locked = false;
            sheetView.SheetCornerStyle.Parent = "HeaderDefault";

            sheetView.SheetName = "Sheet1";
            sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            // Leaves the sheet with no data rows until FiberChannelConfigurations is set.
            ClearRows(sheetView);
        }

        /// <summary>
        /// Clears contents and formatting, then sets RowCount to 0; an already empty sheet is left
        /// as it is.
        /// </summary>
        private static void ClearRows(SheetView sheetView)
        {
            if (sheetView.RowCount > 0)
            {
                sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
                sheetView.RowCount = 0;
            }
        }
        #endregion

        private void EnableButtons()
        {
            // OK stays enabled as long as at least one row has values different from its original
            // state.
            OkEnable = m_OrgValues.Count > 0;
        }

        /// <summary>
        /// Rebuilds the grid from the current configurations. A null or empty list leaves a grid
        /// with no rows, not even the connector row.
        /// </summary>
        private void ShowFiberChannels()
        {
            var sheetView = m_Grid.ActiveSheet;

            ClearRows(sheetView);

            if (m_FiberChannelConfigurations == null || m_FiberChannelConfigurations.Count == 0)
            {
                return;
            }

            // additional row for the connector description
            sheetView.RowCount = m_FiberChannelConfigurations.Count + 1;

            var cellConnectorDescription = sheetView.Cells[0, 0];
            cellConnectorDescription.ColumnSpan = sheetView.ColumnCount;
            cellConnectorDescription.HorizontalAlignment = CellHorizontalAlignment.Left;
            cellConnectorDescription.Value = ConnectorDescription;
            // Cloned so the cell has its own font object, separate from m_GridFontBold.
            cellConnectorDescription.Font = (Font) m_GridFontBold.Clone();

            foreach (var fiberChannelConfig in m_FiberChannelConfigurations)
            {
                SetSignalInGrid(fiberChannelConfig);
            }
        }

        /// <summary>
        /// Returns true when it has moved the active cell, so the caller can cancel the click. An
        /// editable column (number or check box) is left as it is. For a read-only column the first
        /// editable column to its right is chosen: clicking Channel (0) or SensorSetting (2) moves
        /// to Active (3) in the same row. If no such column is found, it returns false.
        /// </summary>
        private static bool CheckAndAdaptSelection(SheetView sheetView,  int selectedRowNo,  int selectedColNo)
        {
            // we only do something, if we are changing the value - otherwise let the selection happen
            if (sheetView.Columns[selectedColNo].CellType is NumberCellType ||
                sheetView.Columns[selectedColNo].CellType is CustomCheckBoxCellType)
            {
                return false;
            }

            for (var col = selectedColNo + 1; col < sheetView.ColumnCount; col++)
            {
                if (sheetView.Columns[col].CellType is NumberCellType ||
                    sheetView.Columns[col].CellType is CustomCheckBoxCellType)
                {
                    sheetView.SetActiveCell(selectedRowNo, col);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes one configuration into the row after its channel number, so channel 0 goes to row
        /// 1 and shows 1. A null configuration or a negative channel number is skipped without any
        /// message.
        /// </summary>
        private void SetSignalInGrid(object fiberChannelConfig)
        {
            if (fiberChannelConfig == null)
            {
                return;
            }

            var number = ChannelHelper.GetFiberChannelNumber(fiberChannelConfig);
            if (number < 0)
            {
                return;
            }

            if (InvokeRequired)
            {
                // Called again on the thread that owns the grid, because the grid may only be
                // changed from there.
                Invoke(new Action<object>(SetSignalInGrid), new object[] { fiberChannelConfig });
                return;
            }

            number++;

            var sheetView = m_Grid.ActiveSheet;
            // Adds rows when the channel number is higher than the list length. For example,
            // channel 7 in a list of four needs row 8, so RowCount becomes 9 and the rows between
            // stay empty.
            if (sheetView.RowCount < number + 1)
            {
                sheetView.RowCount = number + 1;
            }

            sheetView.Cells[number, 0].Value = ChannelHelper.GetFiberChannelNumber(fiberChannelConfig) + 1;
            sheetView.Cells[number, 1].Value = ChannelHelper.GetFiberChannelSignalName(fiberChannelConfig);
            sheetView.Cells[number, 2].Value = ChannelHelper.GetFiberChannelSensorSetting(fiberChannelConfig);
            // The check box stores 1 or 0, not a boolean; m_Grid_Change writes a cleared value
            // back in the same form.
            sheetView.Cells[number, 3].Value = ChannelHelper.GetFiberChannelActive(fiberChannelConfig) ? 1 : 0;
            sheetView.Cells[number, 4].Value = ChannelHelper.GetFiberChannelDetectionRangeLow(fiberChannelConfig);
            sheetView.Cells[number, 5].Value = ChannelHelper.GetFiberChannelDetectionRangeHigh(fiberChannelConfig);
            sheetView.Cells[number, 6].Value = ChannelHelper.GetFiberChannelReferenceWavelength(fiberChannelConfig);
            // m_Grid_Change reads this Tag to find the object to update, so every data row must
            // have one.
            sheetView.Rows[number].Tag = fiberChannelConfig;
        }

        #endregion
    }
}
