/*
 * Shows a log in a grid dialog in one of two modes, picked at load time by whether DisplayObject
 * was set. With no display object, the active log file (or a numbered backup of it) is parsed line
 * by line into date, type icon, source and message rows; the type toggle buttons filter rows by a
 * per-row eInfoTypes tag, and counters in their captions show how many entries were read. With a
 * display object, the grid is data-bound to it and its columns are built from the public
 * properties of its first element. In both modes one column stretches to fill the grid's width:
 * Message in log mode, the last column otherwise. The resize and column-width handlers keep that
 * column aligned and refit row heights after every width change.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.Properties;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    public partial class frmDialogShowLog : frmDialogTemplate
    {
        /// <summary>
        /// Column indexes of the log grid; ColCount is not a column but the count of the ones
        /// before it (4), used when creating the sheet and to check its shape.
        /// </summary>
        [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eGridCols>))]
        private enum eGridCols
        {
            DateTime,
            Type,
            Source,
            Message,
            ColCount
        }

        /// <summary>
        /// Row category stored as the tag of each row's Type cell; SetRowVisibility reads it to
        /// filter, and Static rows stay visible whatever the toggles say.
        /// </summary>
        private enum eInfoTypes
        {
            Static,
            Information,
            Warning,
            Error
        }

        /// <summary>
        /// Created in the Load handler, so any method that touches it before Load would meet null.
        /// </summary>
        private FpSpread m_Grid = null;
        /// <summary>
        /// Border put on a row when a blank line follows it in the log; built once, from the
        /// sheet's grid line shadow colour, on the first InitMainSheetView call.
        /// </summary>
        private LineBorder m_GridModuleSeparatorBorder;
        /// <summary>
        /// Last grid width seen by m_Grid_Resize, so a Resize event that leaves the width unchanged
        /// does no work.
        /// </summary>
        private int m_OldGridWidth = 0;
        private Color m_AlternatingGridBackColor;
        /// <summary>
        /// Path of the file shown last; it is the starting point for previous/next navigation and
        /// reloads, and it stays null until a file has loaded.
        /// </summary>
        private string m_LoadedLogFileName = null;
        /// <summary>
        /// Data shown instead of the log; it has to be set before the form loads, because Load and
        /// InitMainSheetView choose the grid layout from it.
        /// </summary>
        private object m_DisplayObject = null;

        #region Public Subs

        /// <summary>
        /// The designer captions of the three toggle buttons are saved in their Tags before
        /// UpdateCounters overwrites Text, because the saved captions are reused as format strings
        /// each time the counts change.
        /// </summary>
        public frmDialogShowLog()
        {
            InitializeComponent();
            biErrors.Tag = biErrors.Text;
            biWarnings.Tag = biWarnings.Text;
            biInformation.Tag = biInformation.Text;
            UpdateCounters(0, 0, 0);
        }

        /// <summary>
        /// Setting this before showing the form switches to bound-object mode; setting it after
        /// Load has no effect on the layout already built.
        /// </summary>
        public object DisplayObject
        {
            get { return m_DisplayObject; }
            set { m_DisplayObject = value; }
        }

        #endregion

        #region Controls Events

        /// <summary>
        /// Builds the grid inside panel2 and then either loads the log file or binds DisplayObject.
        /// The alternating colour is (235, 240, 245) for the OfficeMobile2014 style and (240, 240,
        /// 240) for any other. m_Grid_Resize is called with a null EventArgs to force the fill
        /// column to fit, once before the content arrives and again at the end.
        /// </summary>
        private void frmDialogShowLog_Load(object sender, EventArgs e)
        {
            Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
            m_AlternatingGridBackColor = Color.FromArgb(240 - (StyleManager.Style == eStyle.OfficeMobile2014 ? 5 : 0), 240, 240 + (StyleManager.Style == eStyle.OfficeMobile2014 ? 5 : 0));

            panel2.BringToFront();

            SuspendLayout();
            // CreateGrid is given callbacks to set grid properties and hook events; InitSheetView
            // then calls InitMainSheetView, which reads m_DisplayObject to choose the columns.
            m_Grid = CUtil.CreateGrid("m_Grid", panel2, SetGridProperties, SetGridEvents);
            CUtil.InitSheetView(m_Grid.ActiveSheet, SELDAVIKHeaderRenderer.Default, (int)eGridCols.ColCount, 1, InitMainSheetView);
            CUtil.SetGridColor(m_Grid, renderer);
            m_Grid_Resize(m_Grid, null);
            ResumeLayout();

            if (m_DisplayObject == null)
            {
                m_Grid.BringToFront();
            }

            m_Grid.Refresh();
            m_Grid.Focus();

            // Log mode: MiscButton clears the log and MiscButton2 exports, and the navigation
            // buttons are moved to the right of whichever of the two is visible.
            if (m_DisplayObject == null)
            {
                LoadLogFile();

                MiscButton.Text = frmDialogShowLog_Resources.Clear;
                MiscButton.Visible = true;
                MiscButton.Click += MiscButton_Click;

                MiscButton2.Text = frmDialogShowLog_Resources.Export;
                MiscButton2.Visible = true;
                MiscButton2.Click += MiscButton2_Click;
                SetButtonLocations();
            }
            else
            {
                // A bound object has no backup files, so navigation is hidden.
                btnShowPreviousLog.Visible = false;
                btnShowNextLog.Visible = false;

                var sheetView = m_Grid.ActiveSheet;

                sheetView.DataSource = m_DisplayObject;

                foreach (Column rowHeaderColumn in sheetView.RowHeader.Columns)
                {
                    rowHeaderColumn.Width = rowHeaderColumn.GetPreferredWidth();
                }

                // Every column except the last has word wrap turned off, so only the last (fill)
                // column can wrap text onto several lines.
                foreach (Column col in sheetView.Columns)
                {
                    if (col.Index < (sheetView.Columns.Count - 1))
                    {
                        if (col.CellType is TextCellType textCellType)
                        {
                            textCellType.WordWrap = false;
                        }
                    }
                    col.Width = col.GetPreferredWidth();
                }


                // Rows whose first-column text matches the row above share its background. The
                // colour flips between empty and the alternating colour each time the text
                // changes; for first-column values A, A, B, C, C the rows get empty, empty, alt,
                // empty, empty. The first row keeps the empty colour because oldGroupText starts
                // as its own text.
                if (sheetView.RowCount > 0)
                {
                    //iterate once over the rows, to set an alternating background color for grouped rows
                    Color backColor = Color.Empty;
                    string oldGroupText = sheetView.GetText(0, 0);

                    foreach (Row row in sheetView.Rows)
                    {
                        row.Height = row.GetPreferredHeight();

                        var newGroupText = sheetView.GetText(row.Index, 0);
                        if (oldGroupText != newGroupText)
                        {
                            oldGroupText = newGroupText;
                            if (backColor.IsEmpty)
                                backColor = m_AlternatingGridBackColor;
                            else
                                backColor = Color.Empty;
                        }

                        row.BackColor = backColor;
                    }
                }

                bar1.Visible = false;

                MiscButton.Text = frmDialogShowLog_Resources.Export;
                MiscButton.Visible = true;
                MiscButton.Click += ExportBtn_Click;
                MiscButton2.Visible = false;
            }

            m_Grid_Resize(m_Grid, null);
        }

        /// <summary>
        /// Each toggle has AutoCheckOnClick set, so its Checked state has already flipped by the
        /// time the handler re-applies the filter.
        /// </summary>
        private void biErrors_Click(object sender, EventArgs e)
        {
            SetRowVisibility();
        }

        private void biWarnings_Click(object sender, EventArgs e)
        {
            SetRowVisibility();
        }

        private void biInformation_Click(object sender, EventArgs e)
        {
            SetRowVisibility();
        }

        /// <summary>
        /// Clears the grid, has CUtil clear the log, then reloads. m_LoadedLogFileName is kept, so
        /// the same file path is read again.
        /// </summary>
        private void MiscButton_Click(object sender, EventArgs e)
        {
            ClearSheetView(m_Grid.ActiveSheet);
            CUtil.ClearLog();

            LoadLogFile();
  
        }
        
        private void MiscButton2_Click(object sender, EventArgs e)
        {
            CUtil.ExportLogs(false);
        }

        /// <summary>
        /// Raised by the Export button in bound-object mode; the exporting itself is left to the
        /// subscriber.
        /// </summary>
        public event EventHandler<EventArgs> ExportXml_Click;
        private void ExportBtn_Click(object sender, EventArgs e)
        {
            ExportXml_Click?.Invoke(sender, e);
        }

        /// <summary>
        /// Previous means an older backup, which has a higher _bak number; next moves toward the
        /// main log file.
        /// </summary>
        private void btnShowPreviousLog_Click(object sender, EventArgs e)
        {
            LoadLogFile(false, true);
        }

        private void btnShowNextLog_Click(object sender, EventArgs e)
        {
            LoadLogFile(true, false);
        }

        /// <summary>
        /// Keeps the fill column (Message, or the last bound column) sized so that the columns
        /// together fit the grid width, then refits row heights for the new wrap width. A null
        /// EventArgs forces the work even when the width has not changed. Nothing happens if the
        /// sheet does not have the expected column count yet.
        /// </summary>
        private void m_Grid_Resize(object sender, EventArgs e)
        {
            if (!(sender is FpSpread grid))
                return;

            if (e != null && grid.Width == m_OldGridWidth)
                return;

            m_OldGridWidth = grid.Width;
            SheetView sheetView = grid.ActiveSheet;

            int colCount = (int)eGridCols.ColCount;
            int messageColNo = (int)eGridCols.Message;
            if (m_DisplayObject != null)
            {
                colCount = sheetView.ColumnCount;
                messageColNo = colCount - 1;
            }

            if (sheetView.ColumnCount != colCount)
                return;

            int oldWidth = sheetView.GetColumnWidth(messageColNo);
            // The last argument, 10, is passed through to CUtil.GetAlignedColumnWidth as given;
            // how it is used depends on that method.
            int newWidth = (int)CUtil.GetAlignedColumnWidth(grid, sheetView, messageColNo, 10);
            if (oldWidth != newWidth)
            {
                grid.SuspendLayout();
                sheetView.SetColumnWidth(messageColNo, newWidth);
                foreach (Row row in sheetView.Rows)
                {
                    row.Height = row.GetPreferredHeight();
                }
                grid.ResumeLayout();
            }
        }

        /// <summary>
        /// Enforces a minimum width of 20 on every resized column, then picks one column to
        /// re-align so that the total still fits the grid. Finally it refits row heights and forces
        /// m_Grid_Resize, because the changes above do not raise a Resize event.
        /// </summary>
        private void m_Grid_ColumnWidthChanged(object sender, FarPoint.Win.Spread.ColumnWidthChangedEventArgs e)
        {
            if (!(sender is FpSpread grid))
                return;

            var sheetView = grid.ActiveSheet;

            // Only the first changed range decides which column gets re-aligned; the loop below
            // still applies the minimum width to every range.
            ColumnWidthChangeExtents cwce = e.ColumnList[0] as ColumnWidthChangeExtents;

            int colCount = (int)eGridCols.ColCount;
            int aligningColNo = (int)eGridCols.Message;
            if (m_DisplayObject != null)
            {
                colCount = sheetView.ColumnCount;
                aligningColNo = colCount - 1;
            }

            foreach (ColumnWidthChangeExtents cwcel in e.ColumnList)
            {
                for (int c = cwcel.FirstColumn; c <= cwcel.LastColumn; c++)
                    if (sheetView.Columns[c].Width < 20)
                    {
                        sheetView.Columns[c].Width = 20;
                    }
            }

            int newWidthCol = aligningColNo;

            // In log mode the Type icon column (index 1) is pinned at 20. If the user resized it
            // to 50, Message shrinks by 30 to make up for it and Type is set back to 20.
            if (m_DisplayObject == null)
            {
                //is the first column 'Icon' was resized
                if (cwce.FirstColumn == 1)
                {
                    //adapt the width of the aligning column
                    sheetView.SetColumnWidth(aligningColNo, sheetView.GetColumnWidth(aligningColNo) - (20 - sheetView.GetColumnWidth(1)));
                    //to enforce using the alignment algorithm the column width has to be changed
                    sheetView.SetColumnWidth(1, 20);
                }

                //if a column between the aligning column and second last was resized
                if (cwce.FirstColumn >= aligningColNo && cwce.FirstColumn < (colCount - 1))
                {
                    // Looks for the first visible column after the resized one, skipping index 1;
                    // if none is found the loop ends at ColumnCount and the resized column itself
                    // gets re-aligned below.
                    for (newWidthCol = cwce.FirstColumn + 1; newWidthCol < sheetView.ColumnCount; newWidthCol++)
                    {
                        if (sheetView.Columns[newWidthCol].Visible && (newWidthCol != 1))
                            break;
                    }
                }
            }
            //if last or second last column was resized
            if (newWidthCol == sheetView.ColumnCount)
                newWidthCol = cwce.FirstColumn;

            // Only this one column gets its width recalculated; the others keep the widths the
            // user gave them.
            sheetView.SetColumnWidth(newWidthCol, (int)CUtil.GetAlignedColumnWidth(grid, sheetView, newWidthCol, 10));

            grid.SuspendLayout();

            //enforce to grow the rows if needed because of resized columns
            foreach (Row row in sheetView.Rows)
            {
                row.Height = row.GetPreferredHeight();
            }

            grid.ResumeLayout();
            m_Grid_Resize(m_Grid, null);
        }

        #endregion

        #region Private Subs

        /// <summary>
        /// Puts the previous button 16 pixels to the right of the rightmost visible misc button
        /// (MiscButton2 before MiscButton), and keeps the gap it had to the next button in the
        /// designer layout.
        /// </summary>
        private void SetButtonLocations()
        {
            int space = btnShowNextLog.Bounds.Left - btnShowPreviousLog.Bounds.Right;
            int previousLeft = btnShowPreviousLog.Left;
            if (MiscButton2.Visible)
            {
                previousLeft = MiscButton2.Bounds.Right;
            }
            else if (MiscButton.Visible)
            {
                previousLeft = MiscButton.Bounds.Right;
            }

            btnShowPreviousLog.Left = previousLeft + 16;
            btnShowNextLog.Left = btnShowPreviousLog.Bounds.Right + space;
        }

        /// <summary>
        /// Turns off the focus rectangle and text tips.
        /// </summary>
        private void SetGridProperties(FpSpread grid)
        {
            if(grid == null) 
                return;

            grid.FocusRenderer = null;
            grid.TextTipPolicy = TextTipPolicy.Off;
        }

        /// <summary>
        /// Hooks the handlers that keep the fill column aligned when the grid or a column changes
        /// width.
        /// </summary>
        private void SetGridEvents(FpSpread grid)
        {
            if (grid == null) 
                return;

            grid.Resize += m_Grid_Resize;
            grid.ColumnWidthChanged += new FarPoint.Win.Spread.ColumnWidthChangedEventHandler(m_Grid_ColumnWidthChanged);
        }

        /// <summary>
        /// Callback run by CUtil.InitSheetView while the grid is created. Whole rows are selected,
        /// the row header shows row numbers, and the column header row is doubled in height so the
        /// vertical Type caption fits.
        /// </summary>
        private void InitMainSheetView(SheetView sheetView)
        {
            sheetView.OperationMode = OperationMode.RowMode;
            sheetView.RowHeaderAutoText = HeaderAutoText.Numbers;
            if (m_DisplayObject == null)
            {
                InitStandardColumns(sheetView);
            }
            else
            {
                InitObjectColumns(sheetView, m_DisplayObject);
            }

            sheetView.ColumnHeader.Rows[0].Height *= 2;
            sheetView.RowHeader.Columns[0].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheetView.RowHeader.Columns[0].VerticalAlignment = CellVerticalAlignment.Center;
            sheetView.RowHeader.Columns.Default.Resizable = false;
            sheetView.SheetCornerStyle.Locked = false;
            sheetView.SheetCornerStyle.Parent = "HeaderDefault";
            sheetView.SheetName = "Sheet1";
            sheetView.ReferenceStyle = ReferenceStyle.A1;
            // The sheet starts empty even though InitSheetView was given a row count of 1.
            ClearSheetView(sheetView);

            if (m_GridModuleSeparatorBorder == null)
            {
                m_GridModuleSeparatorBorder = new LineBorder(sheetView.HorizontalGridLine.ShadowColor, 2, false, false, false, true);
            }
        }

        /// <summary>
        /// The widths array is always empty here, so each column gets its default width: DateTime
        /// 150, Type 20, Source 50, Message 35. Message is then widened by m_Grid_Resize. Only
        /// Message is multiline with word wrap, and it holds at most 10 KB of text.
        /// </summary>
        private static void InitStandardColumns(SheetView sheetView)
        {
            // The Type header renders its caption vertically, which keeps the column at 20 pixels
            // wide.
            SELDAVIKHeaderRenderer typeHeaderRenderer = new SELDAVIKHeaderRenderer();
            typeHeaderRenderer.TextOrientation = TextOrientation.TextVerticalFlipped;
            typeHeaderRenderer.ButtonTextAlign = ButtonTextAlign.TextAbovePicture;

            var columnWidths = Array.Empty<float>();

            // Date&Time
            Column col = sheetView.Columns[(int)eGridCols.DateTime];
            Cell cell = sheetView.ColumnHeader.Cells[0, (int)eGridCols.DateTime];

            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eGridCols.DateTime);

            TextCellType txtCell = new TextCellType();
            txtCell.ReadOnly = true;
            txtCell.Static = true;

            col.CellType = txtCell;
            col.VerticalAlignment = CellVerticalAlignment.Center;
            col.Width = columnWidths.Length > 0 ? columnWidths[(int)eGridCols.DateTime] : 150;
            // Restricted merging on DateTime and Type.
            col.MergePolicy = MergePolicy.Restricted;

            // Type
            col = sheetView.Columns[(int)eGridCols.Type];
            cell = sheetView.ColumnHeader.Cells[0, (int)eGridCols.Type];

            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eGridCols.Type);
            cell.Renderer = typeHeaderRenderer;

            ImageCellType imageCell = new ImageCellType();
            imageCell.Style = FarPoint.Win.RenderStyle.Normal;

            col.CellType = imageCell;
            col.VerticalAlignment = CellVerticalAlignment.Center;
            col.Width = columnWidths.Length > (int)eGridCols.Type ? columnWidths[(int)eGridCols.Type] : 20;
            col.MergePolicy = MergePolicy.Restricted;

            // Source
            col = sheetView.Columns[(int)eGridCols.Source];
            cell = sheetView.ColumnHeader.Cells[0, (int)eGridCols.Source];

            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eGridCols.Source);

            txtCell = new TextCellType();
            txtCell.ReadOnly = true;
            txtCell.Static = true;

            col.CellType = txtCell;
            col.VerticalAlignment = CellVerticalAlignment.Center;
            col.Width = columnWidths.Length > (int)eGridCols.Source ? columnWidths[(int)eGridCols.Source] : 50;

            // Message
            col = sheetView.Columns[(int)eGridCols.Message];
            cell = sheetView.ColumnHeader.Cells[0, (int)eGridCols.Message];

            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eGridCols.Message);

            txtCell = new TextCellType();
            txtCell.ReadOnly = true;
            txtCell.Static = true;
            txtCell.Multiline = true;
            txtCell.WordWrap = true;
            txtCell.MaxLength = 10 * 1024;

            col.CellType = txtCell;
            col.VerticalAlignment = CellVerticalAlignment.Center;
            col.Width = columnWidths.Length > (int)eGridCols.Message ? columnWidths[(int)eGridCols.Message] : 35;
        }

        /// <summary>
        /// Does nothing unless the display object is an Array. Columns come from the public
        /// instance properties of the element at index 0, and each column is bound to its property
        /// through DataField. A property carrying any BrowsableAttribute is skipped, whatever value
        /// the attribute has. Header captions come from CUtil.GetLocalizedDisplayName.
        /// </summary>
        private static void InitObjectColumns(SheetView sheetView, object displayObject)
        {
            if (!(displayObject is Array array))
                return;

            PropertyInfo[] allProperties = array.GetValue(0).GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            List<PropertyInfo> visibleProperties = new List<PropertyInfo>();

            foreach (var property in allProperties)
            {
                var hideAttributes = property.GetCustomAttributes(typeof(BrowsableAttribute), false);
                if (hideAttributes.Length == 0)
                {
                    visibleProperties.Add(property);
                }
            }

            // Replaces the ColCount columns set up by InitSheetView with one column per visible
            // property.
            sheetView.ColumnCount = visibleProperties.Count;
            var columnWidths = Array.Empty<float>();
            for (int i = 0; i < visibleProperties.Count; i++)
            {
                var property = visibleProperties[i];
                var col = sheetView.Columns[i];
                var cell = sheetView.ColumnHeader.Cells[0, i];

                cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                cell.VerticalAlignment = CellVerticalAlignment.Center;
                cell.Value = CUtil.GetLocalizedDisplayName(property);

                TextCellType txtCell = new TextCellType();
                txtCell.ReadOnly = true;
                txtCell.Static = true;
                txtCell.Multiline = true;
                txtCell.WordWrap = true;
                txtCell.MaxLength = 10 * 1024;

                col.CellType = txtCell;
                col.DataField = property.Name;
                col.VerticalAlignment = CellVerticalAlignment.Center;
                col.Width = columnWidths.Length > i ? columnWidths[i] : 35;
            }
        }

        /// <summary>
        /// ClearRange with true clears only the data; the rows are then removed by setting RowCount
        /// to 0. Nothing is done if the sheet is already empty.
        /// </summary>
        private static void ClearSheetView(SheetView sheetView)
        {
            if (sheetView.RowCount > 0)
            {
                sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
                sheetView.RowCount = 0;
            }
        }

        private static void FitRowHeight(SheetView sheetView, int rowNo)
        {
            Row row = sheetView.Rows[rowNo];
            row.Height = row.GetPreferredHeight();
        }

        /// <summary>
        /// Writes only into the Message column, so callers in bound-object mode would write into
        /// whichever column has that index.
        /// </summary>
        private static void SetMessageCell(SheetView sheetView, int rowNo, string text)
        {
            sheetView.Cells[rowNo, (int)eGridCols.Message].Value = text;
        }

        /// <summary>
        /// Shows or hides each row from its Type-cell tag and the three toggle states; rows without
        /// an eInfoTypes tag are left as they are. The grid then scrolls so the active row sits in
        /// the middle of the view.
        /// </summary>
        private void SetRowVisibility()
        {
            bool showErrors = biErrors.Checked;
            bool showWarnings = biWarnings.Checked;
            bool showInfos = biInformation.Checked;

            SheetView sheetView = m_Grid.ActiveSheet;
            for (int rowNo = 0; rowNo < sheetView.RowCount; rowNo++)
            {
                object tag = sheetView.GetTag(rowNo, (int)eGridCols.Type);
                if (tag is eInfoTypes)
                {
                    switch ((eInfoTypes)tag)
                    {
                        case eInfoTypes.Static:
                            sheetView.Rows[rowNo].Visible = true;
                            break;
                        case eInfoTypes.Information:
                            sheetView.Rows[rowNo].Visible = showInfos;
                            break;
                        case eInfoTypes.Warning:
                            sheetView.Rows[rowNo].Visible = showWarnings;
                            break;
                        case eInfoTypes.Error:
                            sheetView.Rows[rowNo].Visible = showErrors;
                            break;
                        default:
                            sheetView.Rows[rowNo].Visible = showInfos;
                            break;
                    }
                }
            }

            m_Grid.ShowRow(0, sheetView.ActiveRowIndex, VerticalPosition.Center);
        }

        /// <summary>
        /// Loads the current log, or with a flag its neighbouring backup, into the grid. Backups
        /// are named with _bakN before the extension, and a higher N is older. Going previous from
        /// app.log gives app_bak1.log, and from app_bak2.log gives app_bak3.log. Going next from
        /// app_bak2.log gives app_bak1.log, and from app_bak1.log it gives app.log, because an
        /// empty replacement drops the suffix. A missing target or a next from the main file beeps
        /// and returns, and the grid is left as it was.
        /// </summary>
        private void LoadLogFile(bool isNext = false, bool isPrevious = false)
        {
            Regex numberRegex = new Regex(".+_bak(?<bakNo>\\d+)");
            CUtil.SetWaitCursor(this);
            MiscButton.Enabled = false;

            // The window title carries the loaded path after " »"; that part is removed here and
            // added again in finally, so repeated loads do not stack paths.
            if (Text.Contains(" »"))
            {
                Text = Text.Remove(Text.IndexOf(" »"));
            }

            try
            {
                // The log is flushed and closed first, so the file on disk holds every entry
                // written so far and can be opened for reading.
                CUtil.FlushAndCloseLog();

                string fileName = m_LoadedLogFileName;
                if (string.IsNullOrEmpty(fileName))
                {
                    fileName = CUtil.GetLogFileName();
                }

                if (isNext || isPrevious)
                {
                    //next log file is wanted
                    var match = numberRegex.Match(fileName);
                    if (match.Success)
                    {
                        var bakNo = int.Parse(match.Groups["bakNo"].Value);
                        var groupValue = string.Empty;
                        if (isNext && bakNo > 1)
                        {
                            groupValue = "_bak" + (bakNo - 1);
                        }
                        else if (isPrevious)
                        {
                            groupValue = "_bak" + (bakNo + 1);
                        }

                        fileName = fileName.Replace("_bak" + bakNo, groupValue);
                        if(!File.Exists(fileName))
                        {
                            SystemSounds.Beep.Play();
                            // The return still runs the finally block, which restores the cursor
                            // and the title.
                            return;
                        }
                    }
                    else //current is the main logg file, i.e. it has no number
                    {
                        if(isPrevious)
                        {
                            //change filename to the first backup
                            var ext = Path.GetExtension(fileName);
                            fileName = fileName.Replace(ext, "_bak1" + ext);
                        }
                        else
                        {
                            //we cant go forward anymore
                            SystemSounds.Beep.Play();
                            return;
                        }
                    }
                }

                if (File.Exists(fileName))
                {
                    // Only a file that parsed without an exception becomes the remembered file;
                    // the error paths below keep the previous one.
                    ParseLogFileToGrid(fileName);

                    //we remember for changing to next backup log file
                    m_LoadedLogFileName = fileName;

                }                
                else
                {
                    // A missing file adds a red Static row, so the notice stays visible whatever
                    // filters are set.
                    SheetView sheetView = m_Grid.ActiveSheet;
                    sheetView.RowCount++;
                    SetMessageCell(sheetView, sheetView.RowCount - 1, frmDialogShowLog_Resources.No_log_file_available);
                    sheetView.Cells[sheetView.RowCount - 1, (int)eGridCols.Message].ForeColor = Color.Red;
                    sheetView.SetTag(sheetView.RowCount - 1, (int)eGridCols.Type, eInfoTypes.Static);
                    FitRowHeight(sheetView, sheetView.RowCount - 1);
                }
            }
            catch (Exception ex)
            {
                // A parse error is shown as a red Static row with the exception details, added
                // after any rows read before the failure.
                SheetView sheetView = m_Grid.ActiveSheet;
                sheetView.RowCount++;
                SetMessageCell(sheetView, sheetView.RowCount - 1, frmDialogShowLog_Resources.Error_parsing_log_file + Environment.NewLine + Environment.NewLine + CUtil.BuildExceptionString(ex));
                sheetView.Rows[sheetView.RowCount - 1].BackColor = Color.Red;
                sheetView.SetTag(sheetView.RowCount - 1, (int)eGridCols.Type, eInfoTypes.Static);
                FitRowHeight(sheetView, sheetView.RowCount - 1);
            }
            finally
            {
                // MiscButton is enabled again only when a loaded file exists, so Clear stays
                // disabled when there is no log to clear.
                if (File.Exists(m_LoadedLogFileName))
                {
                    MiscButton.Enabled = true;
                    Text += string.Format(" »{0}«", m_LoadedLogFileName);
                }

                CUtil.SetDefaultCursor(this);
            }
        }

        /// <summary>
        /// Reads the log as a small state machine. A header line of the form "&lt;source&gt;
        /// &lt;Level&gt;: &lt;id&gt; : &lt;text&gt;" starts an entry and sets isParsing. The lines
        /// that follow are collected as message text until a DateTime= line, which writes the
        /// message and the timestamp to the row and ends the entry. Lines outside an entry become
        /// their own Information rows, and a blank line adds the separator border to the current
        /// row.
        /// </summary>
        private void ParseLogFileToGrid(string logFileName)
        {
            SheetView sheetView = m_Grid.ActiveSheet;

            // Returns when the sheet has no columns.
            if (sheetView.ColumnCount == 0)
                return;

            int informations, warnings, errors;
            informations = warnings = errors = 0;

            ClearSheetView(sheetView);
            using (TextReader textReader = File.OpenText(logFileName))
            {
                StringBuilder sb = new StringBuilder();
                string line;
                bool isParsing = false;
                int row = 0;
                m_Grid.SuspendLayout();
                while ((line = textReader.ReadLine()) != null)
                {
                    string lineText = line.Trim();
                    if (!isParsing && Regex.IsMatch(lineText, @"^.*(Verbose|Information|Warning|Error|Critical): -?\d+ : "))
                    {
                        // Keeps the text from the level word on. For "MyApp Warning: 0 : Disk low"
                        // this gives "Warning: 0 : Disk low". Only the part before the first colon
                        // is searched for the last space.
                        lineText = lineText.Substring(lineText.Substring(0, lineText.IndexOf(':')).LastIndexOf(' ') + 1);
                        isParsing = true;
                        sb.Length = 0;
                        sheetView.RowCount++;
                        row = sheetView.RowCount - 1;
                        if (lineText.StartsWith("Information"))
                        {
                            sheetView.Cells[row, (int)eGridCols.Type].Value = frmDialogShowLog_Resources.vbInformation16;
                            sheetView.SetTag(row, (int)eGridCols.Type, eInfoTypes.Information);
                            informations++;
                        }
                        else if (lineText.StartsWith("Warning"))
                        {
                            sheetView.Cells[row, (int)eGridCols.Type].Value = frmDialogShowLog_Resources.vbExclamation16;
                            sheetView.SetTag(row, (int)eGridCols.Type, eInfoTypes.Warning);
                            warnings++;
                        }
                        else if (lineText.StartsWith("Error") || lineText.StartsWith("Critical"))
                        {
                            sheetView.Cells[row, (int)eGridCols.Type].Value = frmDialogShowLog_Resources.vbCritical16;
                            sheetView.Cells[row, (int)eGridCols.Message].ForeColor = Color.Red;
                            sheetView.SetTag(row, (int)eGridCols.Type, eInfoTypes.Error);
                            errors++;
                        }
                        else
                        {
                            sheetView.SetTag(row, (int)eGridCols.Type, eInfoTypes.Information);
                            informations++;
                        }
                        // Drops the level: "Warning: 0 : Disk low" becomes "0 : Disk low". The id
                        // part is then removed as well ("Disk low") unless the id is negative and
                        // not -1, in which case "-5 : text" is kept whole. The remaining text
                        // reaches sb through the isParsing branch further down.
                        lineText = lineText.Substring(lineText.IndexOf(':') + 1).Trim();
                        if (!lineText.StartsWith("-") || lineText.StartsWith("-1 "))
                        {
                            lineText = lineText.Substring(lineText.IndexOf(':') + 1).Trim();
                        }
                    }
                    else if (isParsing && lineText.StartsWith("DateTime="))
                    {
                        lineText = lineText.Substring("DateTime=".Length);
                        isParsing = false;
                        SetMessageCell(sheetView, row, sb.ToString());
                        sb.Length = 0;
                        // A timestamp that does not parse leaves the DateTime cell empty, but the
                        // message has already been written and the entry is already closed.
                        if (!DateTime.TryParse(lineText, out var dt))
                            continue;

                        //set a datetime with microsecond resolution
                        sheetView.Cells[row, (int)eGridCols.DateTime].Value = dt.ToString("yyyy-MM-dd HH:mm:ss.ffffff");
                        continue;
                    }
                    else if (string.IsNullOrEmpty(lineText))
                    {
                        // The border goes on the row last filled, which marks a break between
                        // groups of log entries.
                        if (sheetView.RowCount > 0 && sheetView.Rows[row].Border == null)
                        {
                            sheetView.Rows[row].Border = m_GridModuleSeparatorBorder;
                        }
                        continue;
                    }

                    if (!isParsing)
                    {
                        // Each such line gets a row of its own; lines starting with "- start -" or
                        // "- end -" are also shaded silver.
                        sheetView.RowCount++;
                        row = sheetView.RowCount - 1;
                        SetMessageCell(sheetView, row, lineText);
                        sheetView.SetTag(row, (int)eGridCols.Type, eInfoTypes.Information);
                        informations++;
                        if (lineText.StartsWith("- start -") || lineText.StartsWith("- end -"))
                        {
                            sheetView.Rows[row].BackColor = Color.Silver;
                        }
                    }
                    else
                    {
                        var versionMatch = Regex.IsMatch(lineText, @"(.*, Version=\d+\.\d+\.\d+\.\d+, Culture=.*, PublicKeyToken=.*)$");
                        if (versionMatch && lineText.LastIndexOf('(') >= 0)
                        {
                            var source = lineText.Substring(lineText.LastIndexOf('(') + 1);
                            source = source.Substring(0, source.IndexOf(", Cul"));
                            sheetView.Cells[row, (int)eGridCols.Source].Value = source.Trim();
                            //remove details (cut them at last "("), because they are normally not informative for the user
                            lineText = lineText.Substring(0, lineText.LastIndexOf('(')).Trim();
                        }
                        if (!string.IsNullOrEmpty(lineText))
                        {
                            sb.AppendLine(lineText);
                        }
                    }
                }
                // Row heights are left for after the read, when every message is in place.
                m_Grid.ResumeLayout(true);
            }

            //set width for row header
            Column nCol = sheetView.RowHeader.Columns[0];
            nCol.Width = nCol.GetPreferredWidth();
            //set width for time column
            nCol = sheetView.Columns[(int)eGridCols.DateTime];
            nCol.Width = nCol.GetPreferredWidth();

            //enlarge the heights of the rows if necessary
            foreach (Row row in sheetView.Rows)
            {
                row.Height = row.GetPreferredHeight();
            }

            //apply the filter selection to the new entries
            SetRowVisibility();

            //update log info counters
            UpdateCounters(informations, warnings, errors);
        }

        /// <summary>
        /// The saved designer captions are used as format strings with the count as argument 0, so
        /// each caption's text decides where the count appears.
        /// </summary>
        private void UpdateCounters(int informationCount, int warningCount, int errorCount)
        {
            biErrors.Text = string.Format(biErrors.Tag as string, errorCount);
            biWarnings.Text = string.Format(biWarnings.Tag as string, warningCount);
            biInformation.Text = string.Format(biInformation.Tag as string, informationCount);            
        }

        #endregion

    }
}
