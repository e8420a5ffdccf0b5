/*
 * Lets the user pair each device node passed in with a device setting from an XML settings file.
 * On Load it builds a spread grid with Device, Setting and Lock columns and adds one row per tree
 * node, with the device uuid in the Device cell's tag. It then calls LoadXml, which lists the
 * file's Device elements in the list view and assigns each one to the grid row whose text holds
 * its 6-digit hex uuid. The user can change these pairs by drag-and-drop or double-click from the
 * list view, and clear them with Delete. OK is enabled while any Setting cell holds a uuid tag.
 * When the dialog closes without cancel, the Device/Setting tag pairs are copied into UUIDs, and
 * FileName gives the file they came from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using Node = DevComponents.AdvTree.Node;
using XmlDocument = System.Xml.XmlDocument;
using XmlNode = System.Xml.XmlNode;
using XmlNodeList = System.Xml.XmlNodeList;
using Resources = SELDAVIK.QuantumX_Assistant.Properties.Resources;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    /// <summary>
    /// Dialog for loading the device settings.
    /// </summary>
    public partial class frmDialogLoadSettings : frmDialogTemplate
    {

        #region private types

   
        /// <summary>
        /// Grid column indices. ColCount is the number of columns (3) and is passed to
        /// InitSheetView as the column count; ColCount - 1 = 2 is the number of columns that share
        /// the free width.
        /// </summary>
        [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eGridCol>))]
        private enum eGridCol { Device, Setting, Lock, ColCount };

        #endregion

        #region private constants

        /// <summary>
        /// Passed to AddSelection on Load as the column and column count, so the selection of the
        /// first row covers the whole row.
        /// </summary>
        private const int cAll = -1;
        /// <summary>
        /// Upper bounds, in pixels, for the drag image bitmap. For example, an item 300 x 18 pixels
        /// gives an image of 256 x 19.
        /// </summary>
        private const int MAXWIDTH = 256;
        private const int MAXHEIGHT = 256;

        #endregion

      

        #region private fields

        /// <summary>
        /// Created in the Load handler, not in the constructor. It is null until Load runs, and
        /// every grid handler and LoadXml depend on it.
        /// </summary>
        private FpSpread m_Grid;

        /// <summary>
        /// Connected device objects for the grid rows, filled by AddDeviceToGrid.
        /// ShowCompareSettings passes them to the compare dialog as the second object set, or
        /// passes null when the list is empty.
        /// </summary>
        private readonly List<object> m_OpenDevices = new List<object>();

        /// <summary>The business tier.</summary>
        private readonly XDevices m_XDevices;

        /// <summary>
        /// Holds one image, at index 0, built by SetDragImageInImageList. It is rebuilt on every
        /// item drag and handed to the native ImageList drag API.
        /// </summary>
        private readonly ImageList m_ImageListDrag = new ImageList();

        /// <summary>
        /// Starts as the constructor argument. LoadXml replaces it only after a file has parsed, so
        /// it always names the file the list view was filled from.
        /// </summary>
        private string m_FileName;

        /// <summary>
        /// Each node's Tag must unbox to a ulong uuid, and each node needs a "UUID" cell whose text
        /// is shown in the Device column.
        /// </summary>
        private readonly ICollection<Node> m_TreeNodes;

        /// <summary>
        ///  Sorted list of connected device device uuids with associated settings device uuids.
        /// </summary>
        private SortedList<ulong, ulong> m_UUIDs = new SortedList<ulong, ulong>();

        /// <summary>
        /// 	settings data
        /// </summary>
        private XmlDocument m_XmlDocument;

        #endregion

        #region public constructors

        /// <summary>Initializes a new instance of the frmDialogLoadSettings class.</summary>
        /// <param name="xDevices">The xdevices.</param>
        /// <param name="xmlFileName">	unique filename of settings</param>
        public frmDialogLoadSettings(XDevices xDevices, string xmlFileName, ICollection<Node> treeNodes)
        {
            // Only the designer controls exist after this; the grid and its rows are built later,
            // in the Load handler.
            InitializeComponent();

            // The constructor only stores its arguments. No file is read until the Load handler
            // calls LoadXml.
            m_XDevices = xDevices;
            m_TreeNodes = treeNodes;
            m_FileName = xmlFileName;
        }

        #endregion

      

        #region public properties

        /// <summary>
        /// 	Gets FileName
        /// </summary>
        public string FileName
        {
            // May differ from the constructor argument if the user opened another file through
            // btnOpen.
            get { return m_FileName; }
        }

        /// <summary>
        ///  Sorted list of connected device device uuids with associated settings device uuids.
        /// </summary>
        public SortedList<ulong, ulong> UUIDs
        {
            // Returns the live list. It is filled only in FormClosing when the dialog is not
            // canceled, with device uuids as keys and settings uuids as values.
            get { return m_UUIDs; }
        }

        #endregion

        #region private methods

        #region form events

        /// <summary>
        /// The order of steps matters here: the grid must exist and its sheet must be set up before
        /// rows are added, and the rows must exist before LoadXml so that its search can
        /// auto-assign settings.
        /// </summary>
        private void frmDialogLoadSettings_Load(object sender, EventArgs e)
        {
            // Raises panel2 above the template's panel1 and bottomDockSite in the z-order.
            panel2.BringToFront();

            // create the grid
            m_Grid = CUtil.CreateGrid("m_Grid", null, SetGridProperties, SetGridEvents);
            CUtil.InitSheetView(m_Grid.ActiveSheet, SELDAVIKHeaderRenderer.Default, (int)eGridCol.ColCount, 1, InitSheetView);
            // SetGridProperties already added the grid to the form's Controls. Adding it here
            // gives it a new parent in Panel2, because a WinForms control has one parent.
            splitContainer1.Panel2.Controls.Add(m_Grid);
            splitContainer1.BringToFront();
            CUtil.SetGridColor(m_Grid, GlobalManager.Renderer as Office2007Renderer);

            // set list view back color
            lvAvailableSettings.BackColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.Menu.FileColumnOneBackground;

            // set & check splitter position
            if (Properties.Settings.Default.frmDialogLoadSettings_SplitterDistance > 0)
            {
                // Only a stored positive value is applied; the default of zero keeps the layout
                // distance.
                splitContainer1.SplitterDistance = Properties.Settings.Default.frmDialogLoadSettings_SplitterDistance;
            }

            // disable apply button
            if (MiscButton.Visible)
            {
                // Stays disabled until an item is selected in the list view;
                // lvAvailableSettings_SelectedIndexChanged then enables it and puts the imported
                // device object in its Tag.
                MiscButton.Enabled = false;
            }

            // fill device list
            m_OpenDevices.Clear();
            // Nodes whose uuid is zero add no row.
            foreach (Node treeNode in m_TreeNodes)
            {
                AddDeviceToGrid(treeNode);
            }

            // read settings file + values
            LoadXml(m_FileName);

            // select 1st row of device list
            m_Grid.ActiveSheet.AddSelection(0, cAll, 1, cAll);

            // set focus to grid
            m_Grid.Focus();
        }

        /// <summary>
        /// Stores the splitter distance first, then, unless canceled, builds UUIDs from the grid
        /// tags.
        /// </summary>
        private void frmDialogLoadSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // save splitter position for later
            if (Properties.Settings.Default.frmDialogLoadSettings_SplitterDistance != splitContainer1.SplitterDistance)
            {
                // Only written when it changed. No call in this class saves the settings store.
                Properties.Settings.Default.frmDialogLoadSettings_SplitterDistance = splitContainer1.SplitterDistance;
            }

            // Cancel and other results leave UUIDs empty. The splitter distance is still stored
            // above. IsCanceled is read, not DialogResult: under Mono the OK button hands its
            // result to the form only after its Click handler, whose Close() runs this.
            if (IsCanceled)
            {
                // An early return leaves m_UUIDs as it was.
                return;
            }

            // save settings values
            m_XmlDocument = null;
            // associate uuids
            for (int i = 0; i < m_Grid.ActiveSheet.RowCount; i++)
            {
                // The Setting tag is set by LoadXml, by a drop or by a double-click. Rows without
                // one are left out of the result.
                object uuidSetting = m_Grid.ActiveSheet.GetTag(i, (int)eGridCol.Setting);

                if (uuidSetting != null)
                {
                    // The Device tag was stored as a ulong by AddDeviceToGrid, so the unboxing
                    // cast matches.
                    ulong uuidDevice = (ulong)m_Grid.ActiveSheet.GetTag(i, (int)eGridCol.Device);
                    // SortedList.Add throws ArgumentException if the same device uuid reaches this
                    // line twice.
                    m_UUIDs.Add(uuidDevice, (ulong)uuidSetting);
                }
            }
        }

        /// <summary>
        /// Keeps the info label at least 49 pixels high and lets it grow to fit its wrapped text. A
        /// preferred height of 30 gives 49; a preferred height of 70 gives 70.
        /// </summary>
        private void frmDialogLoadSettings_Resize(object sender, EventArgs e)
        {
            int h = Math.Max(49, lblInfo.GetPreferredSize(lblInfo.Size).Height);
            if (lblInfo.Height != h)
            {
                lblInfo.Height = h;
            }
        }

        #endregion

        #region grid events

        /// <summary>
        /// Splits the free grid width evenly between the Device and Setting columns.
        /// </summary>
        private void m_Grid_Resize(object sender, EventArgs e)
        {
            FpSpread grid = sender as FpSpread;
            if (grid == null)
            {
                return;
            }

            SheetView sheetView = grid.ActiveSheet;
            if (sheetView == null)
            {
                return;
            }

            // Skips sheets that do not yet have the three columns, such as before InitSheetView
            // has run.
            if (sheetView.ColumnCount != (int)eGridCol.ColCount)
            {
                return;
            }

            // Worked example: a grid width of 600, one visible row header column of 40 and a
            // scrollbar of 17 give 599 - 41 - 21 - 19.5 = 517.5, and 517.5 / 2 = 258.75 for each
            // of the two columns.
            float newWidth = m_Grid.Width - 1;
            foreach (Column column in sheetView.RowHeader.Columns)
            {
                if (column.Visible)
                {
                    newWidth -= column.Width + 1;
                }
            }
            newWidth -= 21; // 20 (+1) is width of column for icon
            newWidth -= m_Grid.VerticalScrollBarWidth + 2.5f;
            newWidth /= (int)eGridCol.ColCount - 1;

            foreach (Column column in sheetView.Columns)
            {
                // The Lock column keeps the fixed 20 pixels set in InitSheetView.
                if (column.Index == (int)eGridCol.Lock)
                {
                    continue;
                }

                column.Width = newWidth;
            }
        }

        /// <summary>
        /// When the user resizes Device or Setting, the other column takes whatever width is left,
        /// so the two columns fill the grid. With 517.5 free, a Device width of 200 sets Setting to
        /// 317.5.
        /// </summary>
        private void m_Grid_ColumnWidthChanged(object sender, FarPoint.Win.Spread.ColumnWidthChangedEventArgs e)
        {
            FpSpread grid = sender as FpSpread;
            if (grid == null)
            {
                return;
            }

            SheetView sheetView = grid.ActiveSheet;
            if (sheetView == null)
            {
                return;
            }

            // Only the first changed column is checked. The Lock column is not resizable, and any
            // other index changes nothing.
            ColumnWidthChangeExtents extents = (ColumnWidthChangeExtents)e.ColumnList[0];

            float newWidth = m_Grid.Width - 1;
            foreach (Column column in sheetView.RowHeader.Columns)
            {
                if (column.Visible)
                {
                    newWidth -= column.Width + 1;
                }
            }
            newWidth -= 21; // 20 (+1) is width of column for icon
            newWidth -= m_Grid.VerticalScrollBarWidth + 2.5f;

            if (extents.FirstColumn == (int)eGridCol.Device)
            {
                newWidth -= sheetView.Columns[(int)eGridCol.Device].Width;
                sheetView.Columns[(int)eGridCol.Setting].Width = newWidth;
                return;
            }

            if (extents.FirstColumn == (int)eGridCol.Setting)
            {
                newWidth -= sheetView.Columns[(int)eGridCol.Setting].Width;
                sheetView.Columns[(int)eGridCol.Device].Width = newWidth;
            }
        }

        /// <summary>
        /// A right click on a non-empty grid opens the compare context menu.
        /// </summary>
        private void m_Grid_CellClick(object sender, CellClickEventArgs e)
        {
            if (m_Grid.ActiveSheet.RowCount == 0)
            {
                return;
            }

            // context?
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // show context menu
            Point p = m_Grid.PointToScreen(new Point(e.X, e.Y));
            // bixCompare_Click compares this Tag with the list view to tell where the menu came
            // from; any other value counts as the grid.
            bixCompareContext.Tag = m_Grid; // set sender
            bixCompareContext.Popup(p);
        }

        /// <summary>
        /// Runs the template's drag handling, then offers Move so the cursor shows that a drop is
        /// possible.
        /// </summary>
        private void m_Grid_DragEnter(object sender, DragEventArgs e)
        {
            ctrl_DragEnter(sender, e);
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Allows a drop only over a row that is not locked, and only when the data carries a
        /// ListViewItem; in every other case the effect stays None.
        /// </summary>
        private void m_Grid_DragOver(object sender, DragEventArgs e)
        {
            FpSpread grid = sender as FpSpread;
            // Determine whether the user has dragged the items into our grid
            Point clientCursor = MousePosition;
            ctrl_DragOver(sender, e);
            e.Effect = DragDropEffects.None;

            // The drag event gives screen coordinates, so they are converted to grid client
            // coordinates before the cell lookup.
            Point clientPoint = grid.PointToClient(new Point(e.X, e.Y));
            // Row is -1 when the point is not over a cell row, and that case falls through to the
            // else path below.
            CellRange cellRange = grid.GetCellFromPixel(0, 0, clientPoint.X, clientPoint.Y);

            // check cell if droppable
            ListViewItem listViewItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            if (cellRange.Row > -1 && listViewItem != null && !grid.ActiveSheet.Rows[cellRange.Row].Locked)
            {
                grid.Cursor = Cursors.Default;
                e.Effect = DragDropEffects.Move;

                MarkCellForDrop(cellRange);
                return;
            }

            UnMarkCellForDrop();
        }

        private void m_Grid_DragLeave(object sender, EventArgs e)
        {
            ctrl_DragLeave(sender, e);
            UnMarkCellForDrop();
        }

        /// <summary>
        /// Writes the dragged item's text and uuid tag into the Setting cell of the row under the
        /// cursor.
        /// </summary>
        private void m_Grid_DragDrop(object sender, DragEventArgs e)
        {
            FpSpread grid = sender as FpSpread;

            // hide drag image
            DragDropAPI.ImageList_DragLeave(grid.TopLevelControl.Handle);

            Point clientPoint = grid.PointToClient(new Point(e.X, e.Y));
            int row = grid.GetCellFromPixel(0, 0, clientPoint.X, clientPoint.Y).Row;
            int col = (int)eGridCol.Setting;

            // If the drop row is not part of the current block selection, the selection moves to
            // that row's Setting cell; otherwise the selection is kept.
            if (!grid.ActiveSheet.IsBlockSelected || !grid.ActiveSheet.IsAnyCellInRowSelected(row))
            {
                // set the cursor for selection
                grid.ActiveSheet.ClearSelection();
                grid.ActiveSheet.SetActiveCell(row, col, true);
            }

            // drop value in cell of current cell
            ListViewItem listViewItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            // The text is only for display. The tag carries the settings uuid that FormClosing and
            // CheckForAssignedSettings read.
            grid.ActiveSheet.SetText(row, col, listViewItem.Text);
            grid.ActiveSheet.SetTag(row, col, listViewItem.Tag);

            UnMarkCellForDrop();

            // A drop can only add an assignment, so the scan is needed only while OK is off.
            if (!OkEnable)
            { // has values been dropped?
                OkEnable = CheckForAssignedSettings();
            }
        }

        /// <summary>
        /// Delete clears the Setting cell of each selected row, or of the active row when no block
        /// is selected.
        /// </summary>
        private void m_Grid_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            // clear setting values in selected cells
            if (m_Grid.ActiveSheet.IsBlockSelected)
            {
                foreach (CellRange cellRange in m_Grid.ActiveSheet.GetSelections())
                {
                    // Clears the rows of each selection range, in the Setting column only; the
                    // Device column and its uuid tag stay.
                    m_Grid.ActiveSheet.ClearRange(cellRange.Row, (int)eGridCol.Setting, cellRange.RowCount, 1, true);
                }
            }
            else
            {
                m_Grid.ActiveSheet.ClearRange(m_Grid.ActiveSheet.ActiveRowIndex, (int)eGridCol.Setting, 1, 1, true);
            }

            // Deleting can only remove assignments, so the scan is needed only while OK is on.
            if (OkEnable)
            {
                OkEnable = CheckForAssignedSettings();
            }
        }

        #endregion

        #region list view events

        /// <summary>
        /// Keeps the single list column as wide as the control.
        /// </summary>
        private void lvAvailableSettings_Resize(object sender, EventArgs e)
        {
            if (lvAvailableSettings.Columns.Count > 0)
            {
                lvAvailableSettings.Columns[0].Width = lvAvailableSettings.Width;
            }
        }

        /// <summary>
        /// Enables MiscButton and stores in its Tag the device object that XDevices imports from
        /// the current file for the selected uuid.
        /// </summary>
        private void lvAvailableSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // enable apply button
            if (!MiscButton.Enabled)
            {
                MiscButton.Enabled = true;
            }

            object openDevice = null;
            if (lvAvailableSettings.SelectedItems.Count > 0)
            {
                // The Tag is the ulong uuid set by LoadXml.
                ulong deviceUuid = (ulong)lvAvailableSettings.SelectedItems[0].Tag;
                // import current device uuid and read module settings from settings file
                openDevice = m_XDevices.ImportDeviceXML(m_FileName, deviceUuid);
            }

            // Set to null when the selection becomes empty, though the button stays enabled.
            MiscButton.Tag = openDevice;
        }

        /// <summary>
        /// Assigns the double-clicked item to the active grid row, in the same way as a drop does
        /// to the row under the cursor.
        /// </summary>
        private void lvAvailableSettings_DoubleClick(object sender, EventArgs e)
        {
            // double click in list view scrolls list 
            // index values are unequal, but current mouse position is okay
            Point clientPoint =
                lvAvailableSettings.PointToClient(MousePosition);

            // get the item at the click position
            ListViewItem lvItem = lvAvailableSettings.GetItemAt(clientPoint.X, clientPoint.Y);
            // A double-click on empty list space assigns nothing.
            if (lvItem == null)
            {
                return;
            }

            // any current cell?
            if (m_Grid.ActiveSheet.ActiveRowIndex == -1 ||
                m_Grid.ActiveSheet.Rows[m_Grid.ActiveSheet.ActiveRowIndex].Locked)
            {
                return;
            }

            // drop value in cell of current cell
            m_Grid.ActiveSheet.SetText
                (m_Grid.ActiveSheet.ActiveRowIndex, (int)eGridCol.Setting, lvItem.Text);
            m_Grid.ActiveSheet.SetTag
                (m_Grid.ActiveSheet.ActiveRowIndex, (int)eGridCol.Setting, lvItem.Tag);

            if (!OkEnable)
            { // has values been dropped?
                OkEnable = CheckForAssignedSettings();
            }
        }

        /// <summary>
        /// Builds the drag image, starts the native image drag, and runs the managed drag-and-drop
        /// loop.
        /// </summary>
        private void lvAvailableSettings_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ListView lv = (ListView)sender;
            ListViewItem lvItem = (ListViewItem)e.Item;
            Point clientCursor = lv.PointToClient(MousePosition);

            // set drag image
            SetDragImageInImageList(lvItem);

            // Start the drag-and-drop operation in the System.Windows.Forms.ImageList class
            if (DragDropAPI.ImageList_BeginDrag(m_ImageListDrag.Handle, 0,
                clientCursor.X - lvItem.Bounds.Left, clientCursor.Y - lvItem.Bounds.Top))
            {
                // DoDragDrop blocks until the drop or the cancel, so EndDrag runs only after
                // m_Grid_DragDrop has finished.
                lv.DoDragDrop(lvItem, DragDropEffects.All);

                // Remove the drag-image from the screen when dragging stops
                DragDropAPI.ImageList_EndDrag();
            }
        }

        /// <summary>
        /// Opens the same context menu as the grid, with the list view as its source.
        /// </summary>
        private void lvAvailableSettings_MouseClick(object sender, MouseEventArgs e)
        {
            // only interested in right clicks
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // calculate screen point
            Point p = lvAvailableSettings.PointToScreen(e.Location);

            // show context menu
            bixCompareContext.Tag = sender; // set sender
            bixCompareContext.Popup(p);
        }

        #endregion

        #region menu item events

        /// <summary>
        /// Asks before a new file replaces existing assignments. If the new file fails to parse,
        /// LoadXml returns early and the current assignments stay.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (CheckForAssignedSettings())
            {
                if (CUtil.ShowMsgBox(frmDialogLoadSettings_Resources.Do_you_want_to_load_another_settings_file_and_lose_the_current_assignments, frmDialogLoadSettings_Resources.Open, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            // ask for file
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            LoadXml(openFileDialog1.FileName);
        }

        /// <summary>
        /// Collects a settings uuid and a device uuid for the compare dialog; a uuid that is not
        /// found stays 0.
        /// </summary>
        private void bixCompare_Click(object sender, EventArgs e)
        {
            // comparison from list view or settings grid?
            bool fromListView = bixCompareContext.Tag.Equals(lvAvailableSettings);

            ulong uuidDevice = 0;
            ulong uuidSetting = 0;
            // any valid row selected from settings grid?
            int row = m_Grid.ActiveSheet.ActiveRowIndex;
            if (row > -1)
            {
                // The ?? gives a boxed ulong 0 for a null tag, so the unboxing cast holds for
                // empty cells.
                uuidSetting = (ulong)(m_Grid.ActiveSheet.GetTag(row, (int)eGridCol.Setting) ?? (ulong)0);
                uuidDevice = (ulong)(m_Grid.ActiveSheet.GetTag(row, (int)eGridCol.Device) ?? (ulong)0);
            }

            // Called from the list view, or with no setting in the grid row, the settings uuid
            // comes from the list selection instead. The device uuid still comes from the active
            // grid row: item 0x1234 selected with a grid row for device 0xAB compares 0x1234 with
            // 0xAB.
            if (fromListView || uuidSetting == 0)
            { // further select row
                if (lvAvailableSettings.SelectedItems.Count > 0)
                {
                    uuidSetting = (ulong)lvAvailableSettings.SelectedItems[0].Tag;
                }
            }
            
            // The settings uuid is read from m_FileName, the last file that loaded.
            ShowCompareSettings(m_FileName, m_OpenDevices.Count > 0 ? m_OpenDevices.ToArray() : null, uuidSetting, uuidDevice);
        }

        #endregion

        #region grid init methods

        /// <summary>
        /// Sets the grid properties.
        /// </summary>
        /// <param name="grid">The grid.</param>
        private void SetGridProperties(FpSpread grid)
        {
            // A null grid is ignored.
            if (grid == null)
            {
                return;
            }

            grid.FocusRenderer = null;

            // This places the grid on the form first; the Load handler then moves it into the
            // split container.
            Controls.Add(grid);
        }

        /// <summary>
        /// Wires the grid handlers. AllowDrop is needed for any of the drag events to fire.
        /// </summary>
        private void SetGridEvents(FpSpread grid)
        {
            if (grid == null)
            {
                return;
            }

            grid.Resize += m_Grid_Resize;
            grid.ColumnWidthChanged += m_Grid_ColumnWidthChanged;

            grid.CellClick += m_Grid_CellClick;

            grid.DragEnter += m_Grid_DragEnter;
            grid.DragOver += m_Grid_DragOver;
            grid.DragLeave += m_Grid_DragLeave;
            grid.DragDrop += m_Grid_DragDrop;
            // Without this, the drag events of the grid never fire.
            grid.AllowDrop = true;

            grid.KeyUp += m_Grid_KeyUp;
        }

        /// <summary>
        /// Sets up the three columns and empties the sheet. The width formula is the same as in
        /// m_Grid_Resize, because the grid may not yet have its final size.
        /// </summary>
        private void InitSheetView(SheetView sheetView)
        {
            // calc default width of the first and second column 
            float newWidth = m_Grid.Width - 1;
            foreach (Column column in sheetView.RowHeader.Columns)
            {
                if (column.Visible)
                {
                    newWidth -= column.Width + 1;
                }
            }
            newWidth -= 21; // 20 (+1) is width of column for icon
            newWidth -= m_Grid.VerticalScrollBarWidth + 2.5f;
            newWidth /= (int)eGridCol.ColCount - 1;

            // set the operation mode
            sheetView.OperationMode = OperationMode.SingleSelect;

            // config device column
            Column columnDevice = sheetView.Columns[(int)eGridCol.Device];
            Cell cell0 = sheetView.ColumnHeader.Cells[0, (int)eGridCol.Device];
            // cell properties
            cell0.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell0.VerticalAlignment = CellVerticalAlignment.Center;
            // column text
            cell0.Value = CUtil.GetLocalizedEnumText(eGridCol.Device);
            // cell type
            TextCellType textCellType = new TextCellType();
            textCellType.ReadOnly = true;
            // Cells cannot be edited in place, so they change only through SetText and SetTag.
            textCellType.Static = true;
            // column properties
            columnDevice.CellType = textCellType;
            columnDevice.VerticalAlignment = CellVerticalAlignment.Center;
            columnDevice.Width = newWidth;
            columnDevice.MergePolicy = MergePolicy.Always;


            // config settings column
            Column columnSetting = sheetView.Columns[(int)eGridCol.Setting];
            Cell cell1 = sheetView.ColumnHeader.Cells[0, (int)eGridCol.Setting];
            cell1.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell1.VerticalAlignment = CellVerticalAlignment.Center;
            cell1.Value = CUtil.GetLocalizedEnumText(eGridCol.Setting);
            textCellType = new TextCellType();
            textCellType.ReadOnly = true;
            textCellType.Static = true;
            columnSetting.CellType = textCellType;
            columnSetting.VerticalAlignment = CellVerticalAlignment.Center;
            columnSetting.Width = newWidth;
            columnSetting.MergePolicy = MergePolicy.Always;


            // config lock column
            Column columnLock = sheetView.Columns[(int)eGridCol.Lock];
            Cell cell2 = sheetView.ColumnHeader.Cells[0, (int)eGridCol.Lock];
            cell2.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell2.VerticalAlignment = CellVerticalAlignment.Center;
            // set lock icon for title
            cell2.Value = Resources.Lock;

            ImageTextCellType imageTextCellType = new ImageTextCellType();
            imageTextCellType.ImagePosition = ImageTextCellType.eImagePosition.Left;
            columnLock.CellType = imageTextCellType;
            columnLock.HorizontalAlignment = CellHorizontalAlignment.Center;
            columnLock.VerticalAlignment = CellVerticalAlignment.Center;
            // These 20 pixels plus a one-pixel grid line are the 21 subtracted in each width
            // calculation.
            columnLock.Width = 20; // only room for icon
            columnLock.MergePolicy = MergePolicy.None;
            columnLock.Resizable = false;

            // set row aligment
            sheetView.RowHeader.Columns[0].HorizontalAlignment = CellHorizontalAlignment.Center;
            sheetView.RowHeader.Columns[0].VerticalAlignment = CellVerticalAlignment.Center;
            sheetView.RowHeader.Columns.Default.Resizable = false;

            // set sheet corner
            sheetView.SheetCornerStyle.Locked = false;
            sheetView.SheetCornerStyle.Parent = "HeaderDefault";

            // set default properties for sheets
            sheetView.SheetName = "Sheet1";
            sheetView.ReferenceStyle = ReferenceStyle.A1;
            // Clears any default cells and then sets the row count to zero, so the only rows are
            // those AddDeviceToGrid adds.
            sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
            sheetView.RowCount = 0;
        }

        #endregion

        #region list view drag methods

        /// <summary>
        /// Renders the item text into a 32-bit bitmap that is one pixel larger than its bounds,
        /// capped at MAXWIDTH and MAXHEIGHT. The text is drawn in white one pixel lower and to the
        /// right and then in black, which leaves a light shadow.
        /// </summary>
        private void SetDragImageInImageList(ListViewItem listViewItem)
        {
            // create Bitmap for drawing
            int width = Math.Min(listViewItem.Bounds.Width + 1, MAXWIDTH);
            int height = Math.Min(listViewItem.Bounds.Height + 1, MAXHEIGHT);

            // Clearing first keeps the current item at index 0, the index passed to
            // ImageList_BeginDrag.
            m_ImageListDrag.Images.Clear();
            m_ImageListDrag.ImageSize = new Size(width, height);
            m_ImageListDrag.ColorDepth = ColorDepth.Depth32Bit;

            Bitmap b = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            using (Graphics g = Graphics.FromImage(b))
            {
                g.TextRenderingHint =
                    System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                // create shadow
                g.DrawString(listViewItem.Text,
                    listViewItem.Font,
                    new SolidBrush(Color.White),
                    1, 2);
                // draw text
                g.DrawString(listViewItem.Text,
                    listViewItem.Font,
                    new SolidBrush(Color.Black),
                    0, 1);
            }

            m_ImageListDrag.Images.Add(b);
        }

        #endregion

        #region settings methods

        /// <summary>
        /// Returns true at the first row whose Setting tag is not null. It returns false for an
        /// empty grid or when no row has a setting.
        /// </summary>
        private bool CheckForAssignedSettings()
        {
            for (int i = 0; i < m_Grid.ActiveSheet.RowCount; i++)
            {
                if (m_Grid.ActiveSheet.GetTag(i, (int)eGridCol.Setting) != null)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Adds one grid row per device node. Rows whose check in the next block succeeds are
        /// locked; connected devices are collected for comparison.
        /// </summary>
        private void AddDeviceToGrid(Node treeNode)
        {
            // get uuid
            ulong uuid = (ulong)treeNode.Tag;
            // Because uuid is unsigned, this test is true only for zero.
            if (uuid <= 0)
            {
                return;
            }

            // add row
            SheetView sheetView = m_Grid.ActiveSheet;
            int row;
            // Increasing RowCount appends one row, so the new row is the last index.
            sheetView.RowCount++;
            row = m_Grid.ActiveSheet.RowCount - 1;
            // set text
            m_Grid.ActiveSheet.SetText(row, (int)eGridCol.Device, string.Format("{0} ({1})",
                treeNode.Text, treeNode.Cells["UUID"].Text));
            // set uuid as tag
            m_Grid.ActiveSheet.SetTag(row, (int)eGridCol.Device, uuid);


            // mark MX590 as not loadable
            if (m_XDevices.Device.IsMX590(uuid))
            {
                m_Grid.ActiveSheet.Cells[row, (int)eGridCol.Lock].Value = new ImageText(Resources.Lock);
                // Locked rows refuse drops and double-clicks, and LoadXml skips them when
                // auto-assigning.
                m_Grid.ActiveSheet.Rows[row].Locked = true;
                return;
            }

            // add connected device to list of sources
            if (m_XDevices.Device.GetUuids(0, false).Contains(uuid))
            {
                m_OpenDevices.Add(m_XDevices.Device.GetConnectedDeviceObject(uuid));
            }
        }


        /// <summary>
        /// Reads a settings file, fills the list view from its Device elements, and auto-assigns
        /// settings to matching grid rows.
        /// </summary>
        private void LoadXml(string fileName)
        {
            if (m_XmlDocument == null)
            {
                m_XmlDocument = new XmlDocument();
                // With no resolver, the document does not load external resources such as DTDs
                // that the file refers to.
                m_XmlDocument.XmlResolver = null;
            }

            // read the settings file
            try
            {
                // The status text is empty while loading and shows the file name once it has
                // loaded.
                StatusBarText = string.Empty;
                m_XmlDocument.Load(fileName);
                StatusBarText = fileName;
            }
            catch (Exception ex)
            {
                // The log entry is built with English resources, then the culture is reset to null
                // so the message box uses the UI language.
                frmDialogLoadSettings_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0,
                    frmDialogLoadSettings_Resources.Error_loading_from_0 + Environment.NewLine + 
                    CUtil.BuildExceptionString(ex), fileName);
                frmDialogLoadSettings_Resources.Culture = null;

                CUtil.ShowMsgBox(string.Format(frmDialogLoadSettings_Resources.Error_loading_from_0, fileName),
                    frmDialogLoadSettings_Resources.Open, eMsgBoxButtons.OK, MessageBoxIcon.Error);
                // On a read failure the grid, the list and m_FileName are left as they were.
                return;
            }

            // load settings values
            // clear current setting links
            m_Grid.ActiveSheet.ClearRange(0, (int)eGridCol.Setting,
                m_Grid.ActiveSheet.RowCount, 1, true);

            lvAvailableSettings.Clear();

            // store current filename
            m_FileName = fileName;


            // get devices
            XmlNodeList xmlNodeList = m_XmlDocument.DocumentElement.GetElementsByTagName("Device");
            // With no Device elements the error is shown, but the already cleared grid and list
            // stay empty and m_FileName still switches to this file.
            if (xmlNodeList.Count == 0)
            {
                frmDialogLoadSettings_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0,
                    frmDialogLoadSettings_Resources.Error_loading_from_0 + Environment.NewLine +
                    frmDialogLoadSettings_Resources.The_file_is_not_a_module_settings_file_no_Device_tag_found, fileName);
                frmDialogLoadSettings_Resources.Culture = null;

                CUtil.ShowMsgBox(string.Format(frmDialogLoadSettings_Resources.Error_loading_from_0, fileName) + Environment.NewLine +
                    frmDialogLoadSettings_Resources.The_file_is_not_a_module_settings_file_no_Device_tag_found,
                    frmDialogLoadSettings_Resources.Open, eMsgBoxButtons.OK, MessageBoxIcon.Error);
            }

            foreach (XmlNode xmlNode in xmlNodeList)
            {
                // parse settings: uuid, name
                ulong uuid = XDevices.ParseUuid(xmlNode.Attributes["uuid"].Value);
                string name = xmlNode.Attributes["name"].Value;
                string sUuid6 = SignalData.GetUuidInHex6(uuid);

                if (string.IsNullOrEmpty(name))
                {
                    name = frmDialogLoadSettings_Resources.No_name;
                }

                // add listview item
                ListViewItem lvi = lvAvailableSettings.Items.Add(string.Format("{0} ({1})", name, sUuid6));
                // Drag, double-click, selection and compare all read this tag back as the settings
                // uuid.
                lvi.Tag = uuid; // remember uuid as tag
                
                // search for current module
                int row = -1;
                int col = -1;
                // Searches the Device column from the first to the last row for sUuid6. A match
                // depends on the Device text from AddDeviceToGrid showing the uuid in the same hex
                // form.
                m_Grid.Search(0, sUuid6, false, false, false, false, 0, 0, m_Grid.ActiveSheet.RowCount-1, 0, ref row, ref col);

                // uuid valid in our grid?
                if (row <= -1 || m_Grid.ActiveSheet.Rows[row].Locked)
                {
                    continue;
                }

                // If two Device elements match the same row, the later one replaces the earlier.
                m_Grid.ActiveSheet.SetText(row, (int)eGridCol.Setting, lvi.Text);
                m_Grid.ActiveSheet.SetTag(row, (int)eGridCol.Setting, uuid);
            }

            // OK is enabled only if at least one setting was auto-assigned.
            OkEnable = CheckForAssignedSettings();
        }

        #endregion

        #region cell drag methods

        private void MarkCellForDrop(CellRange cellRange)
        {
        }

        private void UnMarkCellForDrop()
        {
        }

        #endregion

        #region show compare dialog

        /// <summary>
        /// Shows the compare dialog modally. XDevices is set to read-only, and extra property names
        /// are hidden, only while the dialog is open.
        /// </summary>
        private void ShowCompareSettings(string file, object[] devices, ulong uuid1, ulong uuid2)
        {
            try
            {
                CUtil.SetWaitCursor(this);

                using (frmDialogCompareObjects dlg = new frmDialogCompareObjects(m_XDevices))
                {
                    Image image = Resources.Question2.Clone() as Image;

                    dlg.Image = image;
                    dlg.OkButtonOnly = true;
                    dlg.BackColor = BackColor;
                    dlg.Text = frmDialogLoadSettings_Resources.Compare_settings;
                    dlg.InfoText = frmDialogLoadSettings_Resources.Compare_the_settings_of_two_modules;


                    // init for settings compare
                    m_XDevices.SetReadOnly(true);
                    m_XDevices.AddHiddenDevicePropertyNamesForInfo();
                    // The first side is the settings uuid read from the file; the second is the
                    // device uuid looked up among the connected device objects.
                    dlg.UUID1 = uuid1;
                    dlg.File1 = file;
                    dlg.UUID2 = uuid2;
                    dlg.Object2 = devices;

                    dlg.ShowDialog(this);
                }
            }
            finally
            {
                // These steps run in finally, so read-only mode, hidden names and the wait cursor
                // are reset even if the dialog throws.
                m_XDevices.SetReadOnly(false);
                m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                CUtil.SetDefaultCursor(this);
            }
        }

        #endregion

        #endregion

    }
}
