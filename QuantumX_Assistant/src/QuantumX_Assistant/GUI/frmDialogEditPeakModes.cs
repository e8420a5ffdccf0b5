/*
 * Lets the user assign a source signal to each input of the object being edited. A property grid
 * shows the object, a tree lists candidate source signals, and two grids share the object's inputs
 * between them. On load, SetPropertyGridObject fetches the inputs through m_XDevices, then
 * BuildSourceTopology fills the tree and SetInputsInGrids fills the grids; this order matters
 * because both later steps read m_InputsCount. Double-click, the context menu and drag and drop
 * all end in SetSignalRefInSelection, which maps the active row plus the grid's Tag offset to an
 * input, writes the reference and reloads both grids. The two grids keep one selection between
 * them, and the tree checkboxes filter the tree or rebuild it.
 */
#region === using ===

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.Remoting;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls;
using SELDAVIK.QuantumX_Assistant.Properties;

#endregion // === using ===

namespace SELDAVIK.QuantumX_Assistant.GUI
{
  /// <summary>
  /// Callers set Object, SignalData and SystemTreeView before the form loads, because the Load
  /// handler and the tree builders read them without a null check. Only m_XDevices gets an explicit
  /// null check.
  /// </summary>
  public class frmDialogEditPeakModes : frmDialogTemplate
  {
    #region === SourcesGridCol ===

    /// <summary>
    /// Column indexes of both input grids. The same enum also supplies the localized header texts
    /// through GetLocalizedEnumText.
    /// </summary>
    [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eSourcesGridCol>))]
    public enum eSourcesGridCol
    {
      ModuleName = 0,
      SignalName,
      /// <summary>
      /// ModuleRef and SignalRef are hidden columns. They hold the raw reference texts of each
      /// input, while ModuleName and SignalName show the resolved long names.
      /// </summary>
      ModuleRef,
      SignalRef,
      /// <summary>
      /// ColCount is not a column. It is the column count passed to InitSheetView, and the resize
      /// handler compares against it to tell that a sheet is initialized.
      /// </summary>
      ColCount
    };

    #endregion === SourcesGridCol ===


    #region === Values ===

    /// <summary>
    /// Provides signal lookups, reference writing, the list tree builder and the alert area. It is
    /// set once in the constructor.
    /// </summary>
    readonly XDevices m_XDevices;

    public frmDialogEditPeakModes(XDevices xDevices)
    {
      InitializeComponent();
      m_XDevices = xDevices;

      // The same bold font object is shared by the normal and selected bold node styles, so both
      // render with one weight.
      elementStyleNormalBold.Font = new Font(SourcesTreeView.Font, FontStyle.Bold);
      elementStyleSelectedBold.Font = elementStyleNormalBold.Font;

      // m_Grid must be assigned before InitSheetView runs for it. InitSheetView compares the sheet
      // it receives with m_Grid.ActiveSheet to pick the selection handler to attach.
      m_Grid = CUtil.CreateGrid("m_Grid", splitContainerSourceGrids.Panel1, SetGridProperties, SetGridEvents);
      CUtil.InitSheetView(m_Grid.ActiveSheet, SELDAVIKHeaderRenderer.Default, (int)eSourcesGridCol.ColCount, 1, InitSheetView);
      CUtil.SetGridColor(m_Grid, GlobalManager.Renderer as Office2007Renderer);

      // The second grid gets identical properties, events and columns. When InitSheetView runs for
      // it, its sheet does not match m_Grid's, so it receives the m_Grid2 selection handler.
      m_Grid2 = CUtil.CreateGrid("m_Grid2", splitContainerSourceGrids.Panel2, SetGridProperties, SetGridEvents);
      CUtil.InitSheetView(m_Grid2.ActiveSheet, SELDAVIKHeaderRenderer.Default, (int)eSourcesGridCol.ColCount, 1, InitSheetView);
      CUtil.SetGridColor(m_Grid2, GlobalManager.Renderer as Office2007Renderer);

      SourcesTreeView.SelectionChanged += SourcesTreeView_SelectionChanged;
      SourcesTreeView.MouseClick += SourcesTreeView_MouseClick;

      // A double-click on a node acts like the context menu's assign command.
      SourcesTreeView.NodeDoubleClick += SourcesTreeView_NodeDoubleClick;

      // Make sure the sources tree will always fit
      splitContainerSources.Panel2MinSize = 300;
    }

    public string InfoText
    {
      get
      {
        return lblInfo.Text;
      }
      set
      {
        lblInfo.Text = value;
      }
    }

    public SignalData SignalData
    {
      get
      {
        return m_SignalData;
      }
      set
      {
        m_SignalData = value;
      }
    }
    private SignalData m_SignalData = null;

    /// <summary>
    /// The object shown in the property grid, whose input references are edited. The closing
    /// handler resets it to null unless the dialog closed with m_IsClosedOk set.
    /// </summary>
    public object Object
    {
      get
      {
        return m_Object;
      }
      set
      {
        m_Object = value;
      }
    }
    private object m_Object = null;

    /// <summary>
    /// When the form is already visible, setting this expands the property grid at once. Otherwise
    /// SetPropertyGridObject applies it during Load.
    /// </summary>
    public bool ExpandAll
    {
      get
      {
        return m_ExpandAll;
      }
      set
      {
        m_ExpandAll = value;
        // PerformClick routes through btnExpandAll_Click, so the expand and the refocus happen the
        // same way as a user click.
        if (this.Visible)
        {
          btnExpandAll.PerformClick();
        }
      }
    }
    private bool m_ExpandAll = false;

    /// <summary>
    /// The system tree whose checked node tags, read as ulong values, limit the sources tree when
    /// "show all modules" is unchecked. Its nodes also feed the topology builder.
    /// </summary>
    public SELDAVIKCheckedAdvTreeSystem SystemTreeView
    {
      get
      {
        return m_SystemTreeView;
      }
      set
      {
        m_SystemTreeView = value;
      }
    }
    private SELDAVIKCheckedAdvTreeSystem m_SystemTreeView = null;

    /// <summary>
    /// Forwards to the sources tree, so node images come from the caller's list.
    /// </summary>
    public ImageList ImageListSystem
    {
      get
      {
        return SourcesTreeView.ImageList;
      }
      set
      {
        SourcesTreeView.ImageList = value;
      }
    }

    #endregion === Values ===


    #region === Events ===

    #region === Private methods ===

    /// <summary>
    /// Lays out the title buttons, loads the property grid and inputs, fills the tree and grids,
    /// then sizes the splitters. SetPropertyGridObject must run before the tree or grids are
    /// filled, because it sets m_Inputs and m_InputsCount.
    /// </summary>
    private void frmDialogEditPeakModes_Load(object sender, EventArgs e)
    {
      if (m_XDevices == null)
      {
        throw new NullReferenceException("m_XDevices must not be null!");
      }

      // Layout is suspended while controls are moved and sized, so they are arranged once at
      // ResumeLayout.
      this.SuspendLayout();

      Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;

      // PropertyGrid colours
      CUtil.SetPropertyGridColors(propertyGrid1, renderer);
      btnExpandAll.BackColor = propertyGrid1.BackColor;
      btnCollapseAll.BackColor = propertyGrid1.BackColor;
      btnTreeExpandAll.BackColor = propertyGrid1.BackColor;
      btnTreeCollapseAll.BackColor = propertyGrid1.BackColor;

      panel2.BringToFront();

      // Title buttons
      CUtil.FitControlToText(btnExpandAll);
      CUtil.FitControlToText(btnCollapseAll);
      // Centers the button vertically in a 25-pixel band at the top of the property grid, 81
      // pixels from its left edge, with an 8-pixel gap before the collapse button.
      btnExpandAll.Top = propertyGrid1.Top + (25 - btnExpandAll.Height) / 2;
      btnExpandAll.Left = propertyGrid1.Left + 81;
      btnCollapseAll.Top = btnExpandAll.Top;
      btnCollapseAll.Left = btnExpandAll.Left + btnExpandAll.Width + 8;

      SetPropertyGridObject();
      propertyGrid1.Focus();
      propertyGrid1.PropertySort = PropertySort.Alphabetical;

      // Tree list title buttons
      CUtil.FitControlToText(btnTreeExpandAll);
      CUtil.FitControlToText(btnTreeCollapseAll);
      // The two tree buttons plus their 8-pixel gap are compared with the wider checkbox. The
      // checkboxes are later given this common width and aligned to the expand button's left edge.
      int checkBoxesWidth = btnTreeExpandAll.Width + 8 + btnTreeCollapseAll.Width;
      int width = Math.Max(checkBoxesWidth, Math.Max(cbTreeShowIsoOnly.Width, cbTreeShowAllModules.Width));
      if (checkBoxesWidth < width)
      {
        btnTreeExpandAll.Width += width / 2;
        btnTreeCollapseAll.Width += width / 2;
      }
      // The tree buttons are right-aligned in the title panel with a 4-pixel margin, and the
      // collapse button sits rightmost.
      btnTreeCollapseAll.Top = pnlSourcesTitle.Height - btnTreeCollapseAll.Height - 4;
      btnTreeCollapseAll.Left = pnlSourcesTitle.Width - (btnTreeCollapseAll.Width + 4);
      btnTreeExpandAll.Top = btnTreeCollapseAll.Top;
      btnTreeExpandAll.Left = btnTreeCollapseAll.Left - (btnTreeExpandAll.Width + 8);

      cbTreeShowIsoOnly.Left = btnTreeExpandAll.Left;
      cbTreeShowIsoOnly.Width = width;
      cbTreeShowAllModules.Left = btnTreeExpandAll.Left;
      cbTreeShowAllModules.Width = width;

      // For these signal types the iso-only box is cleared instead. Its CheckedChanged handler
      // calls BuildSourceTopology when the box is cleared, so the tree is built on both paths.
      if (m_SignalData.IsMX410 || m_SignalData.IsMX411 || m_SignalData.IsMX403 || m_SignalData.IsMX460)
      {
        cbTreeShowIsoOnly.Checked = false;    // => da Iso Input auf CAN-Bus nicht möglich sind, wird hier nach jeden Source-Signal gesucht!
      }
      else
      {
        BuildSourceTopology();
      }

      // With no inputs, the lower half of splitContainer1 is hidden, and SetActiveCell returns
      // early on the empty grid.
      SetInputsInGrids();
      if (m_InputsCount == 0)
      {
        splitContainer1.Panel2Collapsed = true;
      }
      // Starts with the first row of the first grid selected, so the assign command has a target
      // at once.
      SetActiveCell(m_Grid, 0, 0, true);

      this.ResumeLayout();

      // Almost the bottom half - Inputs
      //
      splitContainer1.SplitterDistance = (splitContainer1.ClientSize.Height - splitContainer1.SplitterWidth) / 2;

      // Left side - Properties & sources tree
      if (Settings.Default.frmDialogEditFunction_SplitterDistance2 > 0)
      {
        // Only a positive stored distance is restored; zero keeps the designer layout. The closing
        // handler writes the value back.
        splitContainerSources.SplitterDistance = Settings.Default.frmDialogEditFunction_SplitterDistance2;
      }
    }

    /// <summary>
    /// Saves the tree splitter position and clears the alert area. If m_IsClosedOk is false, Object
    /// is cleared so a caller reading it after a cancelled close gets null.
    /// </summary>
    private void frmDialogEditPeakModes_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (Settings.Default.frmDialogEditFunction_SplitterDistance2 != splitContainerSources.SplitterDistance)
      {
        Settings.Default.frmDialogEditFunction_SplitterDistance2 = splitContainerSources.SplitterDistance;
      }

      if (m_XDevices != null)
      {
        // Passing null to ShowAlert is also used after property edits in
        // propertyGrid1_PropertyValueChanged.
        m_XDevices.ShowAlert(null);
      }

      if (!m_IsClosedOk)
      {
        m_Object = null;
        return;
      }
    }

    /// <summary>
    /// Keeps the wrapped info text fully visible. The label is at least 49 pixels high and grows to
    /// the preferred height of its text.
    /// </summary>
    private void frmDialogEditPeakModes_Resize(object sender, EventArgs e)
    {
      int desiredHeight = System.Math.Max(49, lblInfo.GetPreferredSize(lblInfo.Size).Height);

      if (lblInfo.Height != desiredHeight)
        lblInfo.Height = desiredHeight;
    }

    private void splitContainerSourceGrids_SizeChanged(object sender, EventArgs e)
    {
      // Moves the splitter by half the height difference so both grid panels end equal. For
      // example, with Panel1 at 100 and Panel2 at 140, the splitter moves by 20 and both become
      // 120.
      splitContainerSourceGrids.SplitterDistance += (splitContainerSourceGrids.Panel2.Height - splitContainerSourceGrids.Panel1.Height) / 2;
    }

    private void btnExpandAll_Click(object sender, EventArgs e)
    {
      propertyGrid1.ExpandAllGridItems();
      propertyGrid1.Focus();
    }

    private void btnCollapseAll_Click(object sender, EventArgs e)
    {
      propertyGrid1.CollapseAllGridItems();
      propertyGrid1.Focus();
    }

    /// <summary>
    /// Checking the box prunes non-isochronous nodes from the current tree. Unchecking it rebuilds
    /// the tree, because pruned nodes are gone from the tree's node collection.
    /// </summary>
    private void cbTreeShowIsoOnly_CheckedChanged(object sender, EventArgs e)
    {
      CheckBoxX checkBox = sender as CheckBoxX;

      if (checkBox.Checked)
        ListTreeHelper.RemoveNonIsochronousNodes(SourcesTreeView, m_SignalData?.UUID ?? 0);
      else
        BuildSourceTopology();
    }

    /// <summary>
    /// Unchecking prunes signals whose tags are not checked in the system tree and signals outside
    /// the topology of the edited signal. It keeps the selected node by name and reselects it after
    /// pruning. Checking it rebuilds the full tree.
    /// </summary>
    private void cbTreeShowAllModules_CheckedChanged(object sender, EventArgs e)
    {
      CheckBoxX checkBox = sender as CheckBoxX;

      if (!checkBox.Checked)
      {
        AdvTree tree = SourcesTreeView;
        String selectedNodeName = String.Empty;
        if (tree.SelectedNode != null)
          selectedNodeName = tree.SelectedNode.Name;

        tree.BeginUpdate();
        // Both removals run between BeginUpdate and EndUpdate, so the tree repaints once.
        ListTreeHelper.RemoveSignalsNotChecked(tree.Nodes, m_SystemTreeView.GetCheckedTags<ulong>());
        ListTreeHelper.RemoveSignalsNotInTopology(tree.Nodes, m_SignalData.UUID);
        tree.EndUpdate();

        CUtil.SelectNodeAndEnsureVisible(tree, selectedNodeName);
      }
      else
        BuildSourceTopology();
    }

    private void btnTreeExpandAll_Click(object sender, EventArgs e)
    {
      CUtil.ExpandAllTreeNodes(SourcesTreeView);
    }

    private void btnTreeCollapseAll_Click(object sender, EventArgs e)
    {
      CUtil.CollapseAllBottomLevelTreeNodes(SourcesTreeView);
    }

    /// <summary>
    /// The menu opens only when no parent item is disabled and a tree node is selected.
    /// bixAssignSource_Click therefore finds a node on the normal path.
    /// </summary>
    private void bixSourcesContext_PopupOpen(object sender, PopupOpenEventArgs e)
    {
      if (CUtil.IsOneParentDisabled(sender))
      {
        e.Cancel = true;
        return;
      }

      // A right-click on empty space leaves SelectedNode null through SourcesTreeView_MouseClick,
      // and that cancels the menu here.
      if (SourcesTreeView.SelectedNode == null)
        e.Cancel = true;
    }

    /// <summary>
    /// Writes the selected tree node's reference into the input of the active row, then advances to
    /// the next row. The target grid is whichever one has a block selection; the selection handlers
    /// keep at most one grid selected.
    /// </summary>
    private void bixAssignSource_Click(object sender, EventArgs e)
    {
      if (CUtil.IsOneParentDisabled(sender))
        return;

      Node node = SourcesTreeView.SelectedNode;
      if (node == null)
        return;

      FpSpread grid = null;
      if (m_Grid.ActiveSheet.IsBlockSelected)
        grid = m_Grid;
      else if (m_Grid2.ActiveSheet.IsBlockSelected)
        grid = m_Grid2;
      if (grid == null)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Assign source - No grid selection found (yellow)");
        return;
      }
      SheetView sheetView = grid.ActiveSheet;

      // The row and column are captured before the write, because SetSignalRefInSelection reloads
      // the grids through SetInputsInGrids.
      int newRow = sheetView.ActiveRowIndex;
      int newCol = sheetView.ActiveColumnIndex;

      // Set new source within selection
      SetSignalRefInSelection(grid.ActiveSheet, node.Tag);

      // Mark and make visible to the user next source to select
      if (newRow < sheetView.RowCount - 1)
      {
        ++newRow;
      }
      else
      {
        // After the last row of a grid, the cursor continues at row 0 of the other grid. If that
        // grid has no rows, SetActiveCell does nothing.
        grid = grid.Equals(m_Grid) ? m_Grid2 : m_Grid;
        newRow = 0;
      }
      SetActiveCell(grid, newRow, newCol, true);
    }


    /// <summary>
    /// Any property edit clears the alert area by passing null to ShowAlert.
    /// </summary>
    private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
    {
      m_XDevices.ShowAlert(null);
    }

    /// <summary>
    /// Refits only the SignalName column, and only on a fully initialized sheet whose column count
    /// equals ColCount. SetInputsInGrids also calls this directly after filling each grid.
    /// </summary>
    private void m_Grid_Resize(object sender, EventArgs e)
    {
      FpSpread fpSpread = sender as FpSpread;
      if (fpSpread == null)
      {
        return;
      }

      SheetView sheetView = fpSpread.ActiveSheet;
      if (sheetView.ColumnCount != (int)eSourcesGridCol.ColCount)
      {
        return;
      }

      // SignalName gets the aligned width with 20 as the passed argument, less 2 pixels.
      if (sheetView.Columns[(int)eSourcesGridCol.SignalName].Visible)
      {
        sheetView.SetColumnWidth((int)eSourcesGridCol.SignalName,
          (int)CUtil.GetAlignedColumnWidth(fpSpread, sheetView, (int)eSourcesGridCol.SignalName, 20) - 2);
      }
    }

    /// <summary>
    /// Enforces a minimum width of 20 on every resized column, then refits one column through
    /// GetAlignedColumnWidth.
    /// </summary>
    private void m_Grid_ColumnWidthChanged(object sender, FarPoint.Win.Spread.ColumnWidthChangedEventArgs e)
    {
      FpSpread fpSpread = (sender as FpSpread);
      if (fpSpread == null)
      {
        return;
      }

      SheetView spreadSheet = fpSpread.ActiveSheet;

      // Only the first changed range decides which column is refit below.
      ColumnWidthChangeExtents extents = (e.ColumnList[0] as ColumnWidthChangeExtents);

      foreach (ColumnWidthChangeExtents ext in e.ColumnList)
      {
        for (int i = ext.FirstColumn; i <= ext.LastColumn; i++)
        {
          if (spreadSheet.Columns[i].Width < 20)
            spreadSheet.Columns[i].Width = 20;
        }
      }

      // When the first changed column is SignalName or ModuleRef, the search moves to the next
      // visible, resizable column. If none is found, col equals ColumnCount and falls back to the
      // changed column. For example, resizing SignalName (1) skips the hidden columns 2 and 3,
      // reaches 4, and refits SignalName. Resizing ModuleName (0) leaves col at SignalName.
      int actIndex = (int)eSourcesGridCol.SignalName;
      int col = actIndex;
      if ((extents.FirstColumn >= actIndex) && (extents.FirstColumn < (int)eSourcesGridCol.SignalRef))
      {
        col = extents.FirstColumn + 1;
        while (col < spreadSheet.ColumnCount)
        {
          if ((spreadSheet.Columns[col].Visible == true) && (spreadSheet.Columns[col].Resizable == true))
            break;
          col++;
        }
      }
      if (col == spreadSheet.ColumnCount)
        col = extents.FirstColumn;

      spreadSheet.SetColumnWidth(col,
        (int)CUtil.GetAlignedColumnWidth(fpSpread, spreadSheet, col, 20) - 2);
    }

    private void m_Grid_CellClick(object sender, CellClickEventArgs e)
    {
      FpSpread senderGrid = sender as FpSpread;
      if (senderGrid == null)
        return;
    }

    /// <summary>
    /// Base drag handling runs first, then the effect is forced to Move.
    /// </summary>
    private void m_Grid_DragEnter(object sender, DragEventArgs e)
    {
      ctrl_DragEnter(sender, e);
      e.Effect = DragDropEffects.Move;
    }

    /// <summary>
    /// Move is offered only while the pointer is over a cell. A cell range that contains (-1, -1,
    /// -1, -1) marks a point outside any cell.
    /// </summary>
    private void m_Grid_DragOver(object sender, DragEventArgs e)
    {
      FpSpread grid = sender as FpSpread;

      ctrl_DragOver(sender, e);
      e.Effect = DragDropEffects.None;

      Point pt = grid.PointToClient(new Point(e.X, e.Y));
      CellRange cr = grid.GetCellFromPixel(0, 0, pt.X, pt.Y);
      if (!cr.Contains(-1, -1, -1, -1))
      {
        grid.Cursor = Cursors.Default;
        e.Effect = DragDropEffects.Move;
      }
    }

    private void m_Grid_DragLeave(object sender, EventArgs e)
    {
      ctrl_DragLeave(sender, e);
    }

    /// <summary>
    /// Takes the drag image off the top-level window, makes the drop cell active, and assigns the
    /// dragged data to that row's input.
    /// </summary>
    private void m_Grid_DragDrop(object sender, DragEventArgs e)
    {
      FpSpread grid = sender as FpSpread;
      SheetView sheetview = grid.ActiveSheet;

      DragDropAPI.ImageList_DragLeave(grid.TopLevelControl.Handle);

      Point pt = grid.PointToClient(new Point(e.X, e.Y));
      CellRange cr = grid.GetCellFromPixel(0, 0, pt.X, pt.Y);
      // Drops outside any cell are ignored without changing the grids.
      if (cr.Contains(-1, -1, -1, -1))
      {
        return;
      }
      // The active cell must be set first, because SetSignalRefInSelection derives the input index
      // from ActiveRowIndex.
      SetActiveCell(grid, cr.Row, cr.Column, true);

      SetSignalRefInSelection(sheetview, e.Data);
    }

    /// <summary>
    /// A selection in one grid clears the other grid's active cell and selection. Clearing the
    /// other grid raises its own Changed event. The flag set here makes that handler skip its work,
    /// so the two handlers don't call each other in a loop.
    /// </summary>
    private void m_Grid_Model_Selection_Changed(object sender, SheetSelectionModelEventArgs e)
    {
      if (m_IsGrid2_Model_Selection_Changing == false)
      {
        m_IsGrid_Model_Selection_Changing = true;
        m_Grid2.ActiveSheet.SetActiveCell(-1, -1);
        m_Grid2.ActiveSheet.ClearSelection();
        m_IsGrid_Model_Selection_Changing = false;
      }
    }

    private void m_Grid2_Model_Selection_Changed(object sender, SheetSelectionModelEventArgs e)
    {
      if (m_IsGrid_Model_Selection_Changing == false)
      {
        m_IsGrid2_Model_Selection_Changing = true;
        m_Grid.ActiveSheet.SetActiveCell(-1, -1);
        m_Grid.ActiveSheet.ClearSelection();
        m_IsGrid2_Model_Selection_Changing = false;
      }
    }


    private void SourcesTreeView_SelectionChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A right-click selects the node under the pointer, so the context menu acts on that node. If
    /// there is no node there, the selection becomes null.
    /// </summary>
    private void SourcesTreeView_MouseClick(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right)
        return;

      AdvTree senderTree = sender as AdvTree;
      Node node = senderTree.GetNodeAt(e.Location);
      if (senderTree.SelectedNode != node)
        senderTree.SelectedNode = node;
    }

    /// <summary>
    /// RaiseClick runs the same checks as the menu item, including the disabled-parent and
    /// null-node guards.
    /// </summary>
    private void SourcesTreeView_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
    {
      bixAssignSource.RaiseClick();
    }

    #endregion === Private methods ===

    #region === Protected methods ===

    /// <summary>
    /// Shared setup for both grids. Because m_GridFontBold is replaced on every call, the bold font
    /// comes from the grid created last.
    /// </summary>
    private void SetGridProperties(FpSpread grid)
    {
      if (grid == null)
        return;

      grid.EditModeReplace = false;
      grid.FocusRenderer = null;

      grid.BringToFront();

      // The bold font we will be using for identifying subordinate
      // at least once signal from a module
      m_GridFontBold = new Font(grid.Font, FontStyle.Bold);
    }

    /// <summary>
    /// Both grids get the same handlers, so each handler finds its grid through the sender and not
    /// through a field.
    /// </summary>
    private void SetGridEvents(FpSpread grid)
    {
      grid.Resize += m_Grid_Resize;
      grid.ColumnWidthChanged += m_Grid_ColumnWidthChanged;
      grid.CellClick += m_Grid_CellClick;

      grid.DragEnter += m_Grid_DragEnter;
      grid.DragOver += m_Grid_DragOver;
      grid.DragLeave += m_Grid_DragLeave;
      grid.DragDrop += m_Grid_DragDrop;

      // Without AllowDrop, the drag events above would not fire for this grid.
      grid.AllowDrop = true;
    }

    /// <summary>
    /// Configures one sheet: single-row selection, the selection handler for its grid, four text
    /// columns that are read-only and static, a double-height header and a 100-pixel row header. It
    /// ends with zero rows.
    /// </summary>
    private void InitSheetView(SheetView sheetView)
    {
      // Prevent the user from adding rows or columns
      //
      sheetView.OperationMode = OperationMode.SingleSelect;

      // Set 'Model_Selection_Changed' function for the active grid
      //
      if (sheetView.Equals(m_Grid.ActiveSheet))
      {
        // Removing the handler before adding it keeps a repeated call from attaching it twice.
        sheetView.Models.Selection.Changed -= m_Grid_Model_Selection_Changed;
        sheetView.Models.Selection.Changed += m_Grid_Model_Selection_Changed;
      }
      else
      {
        sheetView.Models.Selection.Changed -= m_Grid2_Model_Selection_Changed;
        sheetView.Models.Selection.Changed += m_Grid2_Model_Selection_Changed;
      }

      // Columns
      //
      TextCellType cell;
      float[] columnWidth = null;
      if (columnWidth == null || columnWidth.Length < 4)
      {
        columnWidth = new float[4];
        columnWidth[0] = 150;
        columnWidth[1] = 200;
        columnWidth[2] = 150;
        columnWidth[3] = 200;
      }

      Column col0 = sheetView.Columns[(int)eSourcesGridCol.ModuleName];
      FarPoint.Win.Spread.Cell cell0 = sheetView.ColumnHeader.Cells[0, (int)eSourcesGridCol.ModuleName];
      cell0.HorizontalAlignment = CellHorizontalAlignment.Center;
      cell0.VerticalAlignment = CellVerticalAlignment.Center;
      cell0.Value = CUtil.GetLocalizedEnumText(eSourcesGridCol.ModuleRef);
      // Cell types            
      cell = new TextCellType();
      cell.ReadOnly = true;
      cell.Static = true;
      col0.CellType = cell;
      col0.VerticalAlignment = CellVerticalAlignment.Center;
      col0.Width = columnWidth[(int)eSourcesGridCol.ModuleName];

      Column col1 = sheetView.Columns[(int)eSourcesGridCol.SignalName];
      FarPoint.Win.Spread.Cell cell1 = sheetView.ColumnHeader.Cells[0, (int)eSourcesGridCol.SignalName];
      cell1.HorizontalAlignment = CellHorizontalAlignment.Center;
      cell1.VerticalAlignment = CellVerticalAlignment.Center;
      cell1.Value = CUtil.GetLocalizedEnumText(eSourcesGridCol.SignalRef);
      // Cell types            
      cell = new TextCellType();
      cell.ReadOnly = true;
      cell.Static = true;
      col1.CellType = cell;
      col1.VerticalAlignment = CellVerticalAlignment.Center;
      col1.Width = columnWidth[(int)eSourcesGridCol.SignalName];

      Column col2 = sheetView.Columns[(int)eSourcesGridCol.ModuleRef];
      FarPoint.Win.Spread.Cell cell2 = sheetView.ColumnHeader.Cells[0, (int)eSourcesGridCol.ModuleRef];
      cell2.HorizontalAlignment = CellHorizontalAlignment.Center;
      cell2.VerticalAlignment = CellVerticalAlignment.Center;
      cell2.Value = CUtil.GetLocalizedEnumText(eSourcesGridCol.ModuleRef);
      // Cell types            
      cell = new TextCellType();
      cell.ReadOnly = true;
      cell.Static = true;
      col2.CellType = cell;
      col2.VerticalAlignment = CellVerticalAlignment.Center;
      col2.Width = columnWidth[(int)eSourcesGridCol.ModuleRef];
      // Hidden columns still hold values; SetInputsInGrids writes the raw references here.
      col2.Visible = false;

      Column col3 = sheetView.Columns[(int)eSourcesGridCol.SignalRef];
      FarPoint.Win.Spread.Cell cell3 = sheetView.ColumnHeader.Cells[0, (int)eSourcesGridCol.SignalRef];
      cell3.HorizontalAlignment = CellHorizontalAlignment.Center;
      cell3.VerticalAlignment = CellVerticalAlignment.Center;
      cell3.Value = CUtil.GetLocalizedEnumText(eSourcesGridCol.SignalRef);
      // Cell types            
      cell = new TextCellType();
      cell.ReadOnly = true;
      cell.Static = true;
      col3.CellType = cell;
      col3.VerticalAlignment = CellVerticalAlignment.Center;
      col3.Width = columnWidth[(int)eSourcesGridCol.SignalRef];
      col3.Visible = false;

      // Row header
      //
      sheetView.ColumnHeader.Rows[0].Height *= 2f;
      sheetView.RowHeader.Columns[0].Width = 100;
      sheetView.RowHeader.Columns[0].HorizontalAlignment = CellHorizontalAlignment.Left;
      sheetView.RowHeader.Columns[0].VerticalAlignment = CellVerticalAlignment.Center;
      sheetView.RowHeader.Columns.Default.Resizable = false;

      // Corner, Sheet
      //
      sheetView.SheetCornerStyle.Locked = false;
      sheetView.SheetCornerStyle.Parent = "HeaderDefault";
      sheetView.SheetName = "Sheet1";
      sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
      // The sheet starts empty; SetInputsInGrids sets the row count later.
      sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
      sheetView.RowCount = 0;
    }

    /// <summary>
    /// Rebuilds the sources tree from the system tree for the edited signal, then applies the two
    /// checkbox filters. The selected node is kept by name across the rebuild. The method returns
    /// at once when there are no inputs, so it depends on SetPropertyGridObject having run.
    /// </summary>
    private void BuildSourceTopology()
    {
      if (m_InputsCount == 0)
      {
        // No inputs => No sources
        return;
      }

      AdvTree tree = SourcesTreeView;

      String selectedNodeName = String.Empty;
      if (tree.SelectedNode != null)
        selectedNodeName = tree.SelectedNode.Name;

      NodeCollection nodes = tree.Nodes;

      // For the four signal types tested, the signal's own UUID is passed to the builder; all
      // other types pass 0.
      ulong IsoOnlyUUID = 0;
      if (m_SignalData.IsMX410 || m_SignalData.IsMX411 || m_SignalData.IsMX403 || m_SignalData.IsMX460)
        IsoOnlyUUID = m_SignalData.UUID;

      tree.BeginUpdate();
      m_XDevices.ListTree.BuildSourceSignalsTopologyTree(m_SystemTreeView.Nodes, nodes, IsoOnlyUUID,
          m_SignalData, SignalHelper.eConnectorOffInputType.Both, null);

      // The filters run in the same order as the checkbox handlers: first isochronous, then
      // checked and in topology.
      if (cbTreeShowIsoOnly.Checked)
        ListTreeHelper.RemoveSignalsNotIso(tree.Nodes, m_SignalData?.UUID ?? 0);

      if (!cbTreeShowAllModules.Checked)
      {
        ListTreeHelper.RemoveSignalsNotChecked(tree.Nodes, m_SystemTreeView.GetCheckedTags<ulong>());
        ListTreeHelper.RemoveSignalsNotInTopology(tree.Nodes, m_SignalData.UUID);
      }

      // The whole tree is expanded inside the same update block, so users see every source after a
      // rebuild.
      tree.ExpandAll();
      tree.EndUpdate();

      CUtil.SelectNodeAndEnsureVisible(tree, selectedNodeName);
    }

    /// <summary>
    /// Shows m_Object in the property grid and loads its input reference objects. When m_Object is
    /// null, the inputs stay null and the count stays 0.
    /// </summary>
    private void SetPropertyGridObject()
    {
      m_Inputs = null;
      m_InputsCount = 0;
      propertyGrid1.SelectedObject = m_Object;
      if (m_Object != null)
      {
        if (m_ExpandAll)
          btnExpandAll.PerformClick();
        // m_Inputs and m_InputsCount are set together here and only here. Both grids index into
        // this array.
        m_Inputs = m_XDevices.Signal.GetInputRefObjects(m_Object);  // => get Inputs for Peak modes
        m_InputsCount = m_Inputs.Length;
      }
    }

    /// <summary>
    /// Empties a grid to zero rows, then calls the matching selection handler directly. That
    /// handler clears the active cell and selection of the other grid.
    /// </summary>
    private void ClearGrid(FpSpread grid)
    {
      SheetView sheetView = grid.ActiveSheet;
      sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
      sheetView.RowCount = 0;
      grid.Refresh();
      if (grid.Equals(m_Grid))
        m_Grid_Model_Selection_Changed(null, new SheetSelectionModelEventArgs(-1, -1, 0, 0));
      else
        m_Grid2_Model_Selection_Changed(null, new SheetSelectionModelEventArgs(-1, -1, 0, 0));
    }

    /// <summary>
    /// Activates a cell and, for a new selection, replaces the selection with that row, scrolling
    /// it to the center when it is outside the viewport. An empty sheet or a row of -1 leaves
    /// everything unchanged.
    /// </summary>
    private void SetActiveCell(FpSpread grid, int newRow, int newColumn, bool isNewSelection)
    {
      SheetView sheetView = grid.ActiveSheet;
      if (sheetView.RowCount == 0) return;

      if (newRow != -1)
      {
        if (isNewSelection)
          sheetView.ClearSelection();

        sheetView.SetActiveCell(newRow, newColumn, isNewSelection);

        if (newRow < grid.GetViewportTopRow(0) || newRow > grid.GetViewportBottomRow(0))
          grid.ShowRow(0, newRow, VerticalPosition.Center);

        // A column index and column count of -1 make the selection span the whole row.
        if (isNewSelection)
          sheetView.AddSelection(newRow, -1, 1, -1);
      }
    }

    /// <summary>
    /// Splits the inputs over the two grids, and each sheet's Tag stores the index of its first
    /// input. For each row it writes the raw reference into the hidden columns and the resolved
    /// names into the visible ones, with unassigned or isochronous sources in bold.
    /// </summary>
    private void SetInputsInGrids()
    {
      // With no inputs, both grids are emptied, and Tag keeps whatever value it had before.
      if (m_InputsCount == 0)
      {
        ClearGrid(m_Grid);
        ClearGrid(m_Grid2);

        return;
      }

      string channelName;
      bool isIso, isLongName;
      string signalName = frmDialogEditPeakModes_Resources.Source_signal_0;

      FpSpread[] twoGrids = new FpSpread[] { m_Grid, m_Grid2 };

      int inputsRow = 0;
      // The first grid takes half the inputs, rounded up, and the second takes the rest. With 5
      // inputs, rowCount is 3; grid one holds inputs 0 to 2, and grid two gets Tag 3 and 2 rows.
      // With 1 input, grid two gets 0 rows.
      int rowCount = (int)Math.Round((double)m_InputsCount / twoGrids.Length, MidpointRounding.AwayFromZero);
      foreach (FpSpread grid in twoGrids)
      {
        grid.SuspendLayout();

        SheetView sheetView = grid.ActiveSheet;
        // Save the Inputs start index of each grid
        sheetView.Tag = inputsRow;

        if (sheetView.RowCount != rowCount)
        {
          ClearGrid(grid);
        }
        sheetView.RowCount = rowCount;

        if (rowCount > 0)
        {
          for (int i = 0; i < rowCount; i++)
          {
            // Raw reference texts of this input: index 0 is the module reference and index 1 is
            // the signal reference.
            string[] srcRef = SignalData.GetSignalReferenceTexts(m_Inputs[inputsRow + i]);
            sheetView.RowHeader.Cells[i, 0].Value = String.Format(signalName, i + 1);
            sheetView.SetText(i, (int)eSourcesGridCol.ModuleRef, srcRef[0]);
            sheetView.SetText(i, (int)eSourcesGridCol.SignalRef, srcRef[1]);

            // A leading "UUID=" prefix, which is 5 characters, is stripped before the lookup. The
            // hidden column keeps the text with the prefix.
            if (!String.IsNullOrEmpty(srcRef[0]) && srcRef[0].StartsWith("UUID=", StringComparison.OrdinalIgnoreCase))
            {
              srcRef[0] = srcRef[0].Remove(0, 5);
            }

            // An empty module reference means no source is assigned, and the lookup then resolves
            // the edited signal itself. SetSignalRefInSelection stores the edited signal's own
            // UUID as empty, which matches this case.
            bool isUnassigned = String.IsNullOrEmpty(srcRef[0]);
            if (isUnassigned)
            {
              srcRef[0] = m_SignalData.UuidInHex12;
            }

            // Now map device/channel name to the signal handling the input
            // (works for unit internal sources as well)
            srcRef = m_XDevices.Signal.GetLongSignalReferenceTexts(srcRef[0], srcRef[1], out isLongName, out isIso, out channelName, false);
            // The isochronous suffix is added only to real assignments, never to the edited signal
            // that stands in for an unassigned input.
            if (isIso && !isUnassigned)
            {
              srcRef[1] += frmDialogEditPeakModes_Resources.isochronous;
            }

            sheetView.SetText(i, (int)eSourcesGridCol.ModuleName, srcRef[0]);
            sheetView.SetText(i, (int)eSourcesGridCol.SignalName, srcRef[1]);

            // Handle the special case of a peak Mode that connects to the device's signal,
            // which results in channelName = device name. Then the channel name is empty.
            // Therefore we search for the device's brackets containing its unit.
            if (isUnassigned && !srcRef[0].Contains("("))
            {
              isUnassigned = false;
            }
            // Bold marks isochronous sources and unassigned inputs whose resolved module name
            // contains "(". Other rows get no font of their own.
            sheetView.Cells[i, (int)eSourcesGridCol.SignalName].Font = (isIso || isUnassigned) ? m_GridFontBold : null;
          }
        }

        grid.ResumeLayout();

        // Adjust column width (fix)
        sheetView.RowHeader.Columns[0].Width = sheetView.RowHeader.Columns[0].GetPreferredWidth();
        // Refits SignalName after the row header was widened to its preferred width.
        m_Grid_Resize(grid, EventArgs.Empty);

        // The start index advances, and the next grid's row count is capped at the inputs that
        // remain.
        inputsRow += rowCount;
        if (rowCount > m_InputsCount - inputsRow)
          rowCount = m_InputsCount - inputsRow;
      }
    }

    /// <summary>
    /// Writes the reference taken from a tree node tag or from drag data into the input of the
    /// sheet's active row, then reloads both grids. A null tag or an empty sheet leaves everything
    /// unchanged.
    /// </summary>
    private void SetSignalRefInSelection(SheetView sheetView, object treeTag)
    {
      if (treeTag == null)
        return;

      if (sheetView.RowCount == 0)
        return;

      // The input index is the row plus the sheet's Tag offset. For example, row 1 of the second
      // grid with Tag 3 gives input 4.
      int inputsIndex = sheetView.ActiveRowIndex + (int)sheetView.Tag;

      CUtil.SetWaitCursor(this);

      string[] srcRefNew = SignalData.GetSignalReferenceTexts(treeTag);

      // Choosing the edited signal itself clears the reference, so the input reads as unassigned
      // in SetInputsInGrids.
      if (srcRefNew[0] == "UUID=" + m_SignalData.UuidInHex12)
      {
        srcRefNew[0] = String.Empty;
      }

      m_XDevices.Signal.SetSignalRefInInput(m_Inputs[inputsIndex], srcRefNew);

      SetInputsInGrids();   // Zeigt die neuen Sourcen (durch drag & drop) im Grid an

      CUtil.SetDefaultCursor(this);
    }

    #endregion === Protected methods ===

    #endregion === Events ===


    #region values

    /// <summary>
    /// Input reference objects from GetInputRefObjects, laid out across both grids using each
    /// sheet's Tag offset.
    /// </summary>
    private object[] m_Inputs = null;
    /// <summary>
    /// Length of m_Inputs, or 0 when there is no object. Load, BuildSourceTopology and
    /// SetInputsInGrids branch on it.
    /// </summary>
    private int m_InputsCount = 0;


    /// <summary>
    /// Both grids are created in the constructor inside the two panels of
    /// splitContainerSourceGrids.
    /// </summary>
    private FpSpread m_Grid = null;
    private FpSpread m_Grid2 = null;
    /// <summary>
    /// Re-entrancy flags for the two selection handlers. Each one is true only while its handler
    /// clears the other grid.
    /// </summary>
    private bool m_IsGrid_Model_Selection_Changing = false;
    private bool m_IsGrid2_Model_Selection_Changing = false;

    /// <summary>
    /// Used for bold rows in SignalName and created in SetGridProperties.
    /// </summary>
    private Font m_GridFontBold = null;

    const int cAll = -1;
    #endregion values


    /// <summary>
    /// Disposes the designer component container when disposing is true, then lets the base form
    /// dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDialogEditPeakModes));
      splitContainerSources = new SplitContainer();
      SourcesTreeView = new SELDAVIKAdvTreeList();
      colName = new DevComponents.AdvTree.ColumnHeader();
      nodeConnector1 = new NodeConnector();
      elementStyleNormal = new ElementStyle();
      elementStyleSelected = new ElementStyle();
      elementStyleNormalBold = new ElementStyle();
      elementStyleSelectedBold = new ElementStyle();
      pnlSourcesTitle = new PanelEx();
      cbTreeShowAllModules = new DevComponents.DotNetBar.Controls.CheckBoxX();
      cbTreeShowIsoOnly = new DevComponents.DotNetBar.Controls.CheckBoxX();
      btnTreeCollapseAll = new ButtonX();
      btnTreeExpandAll = new ButtonX();
      splitContainerSourceGrids = new SplitContainer();
      panelEx1 = new PanelEx();
      panelEx2 = new PanelEx();
      btnCollapseAll = new ButtonX();
      btnExpandAll = new ButtonX();
      propertyGrid1 = new PropertyGrid();
      panel2 = new Panel();
      contextMenuBar1 = new ContextMenuBar();
      bixSourcesContext = new ButtonItem();
      bixAssignSource = new ButtonItem();
      splitContainer1 = new SplitContainer();
      panel3 = new Panel();
      lblInfo = new LabelX();
      superTooltip1 = new SuperTooltip();
      ((ISupportInitialize)splitContainerSources).BeginInit();
      splitContainerSources.Panel1.SuspendLayout();
      splitContainerSources.Panel2.SuspendLayout();
      splitContainerSources.SuspendLayout();
      ((ISupportInitialize)SourcesTreeView).BeginInit();
      pnlSourcesTitle.SuspendLayout();
      ((ISupportInitialize)splitContainerSourceGrids).BeginInit();
      splitContainerSourceGrids.Panel1.SuspendLayout();
      splitContainerSourceGrids.Panel2.SuspendLayout();
      splitContainerSourceGrids.SuspendLayout();
      panel2.SuspendLayout();
      ((ISupportInitialize)contextMenuBar1).BeginInit();
      ((ISupportInitialize)splitContainer1).BeginInit();
      splitContainer1.Panel1.SuspendLayout();
      splitContainer1.Panel2.SuspendLayout();
      splitContainer1.SuspendLayout();
      SuspendLayout();
      // 
      // bottomDockSite
      // 
      resources.ApplyResources(bottomDockSite, "bottomDockSite");
      // 
      // panel1
      // 
      resources.ApplyResources(panel1, "panel1");
      // 
      // splitContainerSources
      // 
      resources.ApplyResources(splitContainerSources, "splitContainerSources");
      splitContainerSources.Name = "splitContainerSources";
      // 
      // splitContainerSources.Panel1
      // 
      splitContainerSources.Panel1.Controls.Add(SourcesTreeView);
      splitContainerSources.Panel1.Controls.Add(pnlSourcesTitle);
      // 
      // splitContainerSources.Panel2
      // 
      splitContainerSources.Panel2.Controls.Add(splitContainerSourceGrids);
      // 
      // SourcesTreeView
      // 
      SourcesTreeView.AccessibleRole = AccessibleRole.Outline;
      SourcesTreeView.BackColor = Color.White;
      SourcesTreeView.BackgroundStyle.Class = "TreeBorderKey";
      SourcesTreeView.BackgroundStyle.CornerType = eCornerType.Square;
      SourcesTreeView.Columns.Add(colName);
      SourcesTreeView.ColumnsVisible = false;
      contextMenuBar1.SetContextMenuEx(SourcesTreeView, bixSourcesContext);
      resources.ApplyResources(SourcesTreeView, "SourcesTreeView");
      SourcesTreeView.DoubleClickTogglesNode = false;
      SourcesTreeView.DragDropNodeCopyEnabled = false;
      SourcesTreeView.ExpandButtonSize = new Size(9, 9);
      SourcesTreeView.ExpandButtonType = eExpandButtonType.Image;
      SourcesTreeView.ExpandImage = Resources.Expand2;
      SourcesTreeView.ExpandImageCollapse = Resources.ExpandCollapse2;
      SourcesTreeView.ExpandWidth = 16;
      SourcesTreeView.HotTracking = true;
      SourcesTreeView.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      SourcesTreeView.MultiNodeDragDropAllowed = false;
      SourcesTreeView.Name = "SourcesTreeView";
      SourcesTreeView.NodesConnector = nodeConnector1;
      SourcesTreeView.NodeStyle = elementStyleNormal;
      SourcesTreeView.NodeStyleSelected = elementStyleSelected;
      SourcesTreeView.PathSeparator = ";";
      SourcesTreeView.SelectionBoxStyle = eSelectionStyle.FullRowSelect;
      SourcesTreeView.SelectionFocusAware = false;
      SourcesTreeView.Styles.Add(elementStyleNormal);
      SourcesTreeView.Styles.Add(elementStyleSelected);
      SourcesTreeView.Styles.Add(elementStyleNormalBold);
      SourcesTreeView.Styles.Add(elementStyleSelectedBold);
      // 
      // colName
      // 
      colName.ColumnName = "Name";
      colName.DataFieldName = "Name";
      colName.DisplayIndex = 0;
      colName.Name = "colName";
      colName.SortDirection = DevComponents.AdvTree.eSortDirection.Ascending;
      colName.Width.Absolute = 100;
      colName.Width.AutoSize = true;
      colName.Width.AutoSizeMinHeader = true;
      // 
      // nodeConnector1
      // 
      nodeConnector1.LineColor = SystemColors.ControlText;
      // 
      // elementStyleNormal
      // 
      elementStyleNormal.CornerType = eCornerType.Square;
      elementStyleNormal.Name = "elementStyleNormal";
      elementStyleNormal.TextColor = SystemColors.ControlText;
      // 
      // elementStyleSelected
      // 
      elementStyleSelected.CornerType = eCornerType.Square;
      elementStyleSelected.Name = "elementStyleSelected";
      elementStyleSelected.TextColor = SystemColors.HighlightText;
      // 
      // elementStyleNormalBold
      // 
      elementStyleNormalBold.CornerType = eCornerType.Square;
      elementStyleNormalBold.Name = "elementStyleNormalBold";
      // 
      // elementStyleSelectedBold
      // 
      elementStyleSelectedBold.CornerType = eCornerType.Square;
      elementStyleSelectedBold.Name = "elementStyleSelectedBold";
      elementStyleSelectedBold.TextColor = SystemColors.HighlightText;
      // 
      // pnlSourcesTitle
      // 
      pnlSourcesTitle.CanvasColor = SystemColors.Control;
      pnlSourcesTitle.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      pnlSourcesTitle.Controls.Add(cbTreeShowAllModules);
      pnlSourcesTitle.Controls.Add(cbTreeShowIsoOnly);
      pnlSourcesTitle.Controls.Add(btnTreeCollapseAll);
      pnlSourcesTitle.Controls.Add(btnTreeExpandAll);
      resources.ApplyResources(pnlSourcesTitle, "pnlSourcesTitle");
      pnlSourcesTitle.Name = "pnlSourcesTitle";
      pnlSourcesTitle.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
      pnlSourcesTitle.Style.BackColor2.ColorSchemePart = eColorSchemePart.BarBackground2;
      pnlSourcesTitle.Style.Border = eBorderType.SingleLine;
      pnlSourcesTitle.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
      pnlSourcesTitle.Style.CornerDiameter = 2;
      pnlSourcesTitle.Style.CornerType = eCornerType.Rounded;
      pnlSourcesTitle.Style.ForeColor.ColorSchemePart = eColorSchemePart.BarText;
      pnlSourcesTitle.Style.GradientAngle = 90;
      pnlSourcesTitle.StyleMouseOver.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
      pnlSourcesTitle.StyleMouseOver.BackColor2.ColorSchemePart = eColorSchemePart.BarBackground2;
      pnlSourcesTitle.StyleMouseOver.Border = eBorderType.SingleLine;
      pnlSourcesTitle.StyleMouseOver.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
      pnlSourcesTitle.StyleMouseOver.CornerDiameter = 2;
      pnlSourcesTitle.StyleMouseOver.CornerType = eCornerType.Rounded;
      pnlSourcesTitle.StyleMouseOver.ForeColor.ColorSchemePart = eColorSchemePart.BarText;
      pnlSourcesTitle.StyleMouseOver.GradientAngle = 90;
      // 
      // cbTreeShowAllModules
      // 
      resources.ApplyResources(cbTreeShowAllModules, "cbTreeShowAllModules");
      // 
      // 
      // 
      cbTreeShowAllModules.BackgroundStyle.CornerType = eCornerType.Square;
      cbTreeShowAllModules.Name = "cbTreeShowAllModules";
      superTooltip1.SetSuperTooltip(cbTreeShowAllModules, new SuperTooltipInfo(resources.GetString("cbTreeShowAllModules.SuperTooltip"), resources.GetString("cbTreeShowAllModules.SuperTooltip1"), resources.GetString("cbTreeShowAllModules.SuperTooltip2"), (Image)resources.GetObject("cbTreeShowAllModules.SuperTooltip3"), (Image)resources.GetObject("cbTreeShowAllModules.SuperTooltip4"), (eTooltipColor)resources.GetObject("cbTreeShowAllModules.SuperTooltip5"), (bool)resources.GetObject("cbTreeShowAllModules.SuperTooltip6"), (bool)resources.GetObject("cbTreeShowAllModules.SuperTooltip7"), (Size)resources.GetObject("cbTreeShowAllModules.SuperTooltip8")));
      cbTreeShowAllModules.CheckedChanged += cbTreeShowAllModules_CheckedChanged;
      // 
      // cbTreeShowIsoOnly
      // 
      resources.ApplyResources(cbTreeShowIsoOnly, "cbTreeShowIsoOnly");
      // 
      // 
      // 
      cbTreeShowIsoOnly.BackgroundStyle.CornerType = eCornerType.Square;
      cbTreeShowIsoOnly.Checked = true;
      cbTreeShowIsoOnly.CheckState = CheckState.Checked;
      cbTreeShowIsoOnly.CheckValue = "Y";
      cbTreeShowIsoOnly.Name = "cbTreeShowIsoOnly";
      superTooltip1.SetSuperTooltip(cbTreeShowIsoOnly, new SuperTooltipInfo(resources.GetString("cbTreeShowIsoOnly.SuperTooltip"), resources.GetString("cbTreeShowIsoOnly.SuperTooltip1"), resources.GetString("cbTreeShowIsoOnly.SuperTooltip2"), (Image)resources.GetObject("cbTreeShowIsoOnly.SuperTooltip3"), (Image)resources.GetObject("cbTreeShowIsoOnly.SuperTooltip4"), (eTooltipColor)resources.GetObject("cbTreeShowIsoOnly.SuperTooltip5"), (bool)resources.GetObject("cbTreeShowIsoOnly.SuperTooltip6"), (bool)resources.GetObject("cbTreeShowIsoOnly.SuperTooltip7"), (Size)resources.GetObject("cbTreeShowIsoOnly.SuperTooltip8")));
      cbTreeShowIsoOnly.CheckedChanged += cbTreeShowIsoOnly_CheckedChanged;
      // 
      // btnTreeCollapseAll
      // 
      btnTreeCollapseAll.AccessibleRole = AccessibleRole.PushButton;
      resources.ApplyResources(btnTreeCollapseAll, "btnTreeCollapseAll");
      btnTreeCollapseAll.ColorTable = eButtonColor.Flat;
      btnTreeCollapseAll.Name = "btnTreeCollapseAll";
      btnTreeCollapseAll.Click += btnTreeCollapseAll_Click;
      // 
      // btnTreeExpandAll
      // 
      btnTreeExpandAll.AccessibleRole = AccessibleRole.PushButton;
      resources.ApplyResources(btnTreeExpandAll, "btnTreeExpandAll");
      btnTreeExpandAll.ColorTable = eButtonColor.Flat;
      btnTreeExpandAll.Name = "btnTreeExpandAll";
      btnTreeExpandAll.Click += btnTreeExpandAll_Click;
      // 
      // splitContainerSourceGrids
      // 
      resources.ApplyResources(splitContainerSourceGrids, "splitContainerSourceGrids");
      splitContainerSourceGrids.Name = "splitContainerSourceGrids";
      // 
      // splitContainerSourceGrids.Panel1
      // 
      splitContainerSourceGrids.Panel1.Controls.Add(panelEx1);
      // 
      // splitContainerSourceGrids.Panel2
      // 
      splitContainerSourceGrids.Panel2.Controls.Add(panelEx2);
      splitContainerSourceGrids.SizeChanged += splitContainerSourceGrids_SizeChanged;
      // 
      // panelEx1
      // 
      panelEx1.CanvasColor = SystemColors.Control;
      panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      resources.ApplyResources(panelEx1, "panelEx1");
      panelEx1.Name = "panelEx1";
      panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
      panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.BarBackground2;
      panelEx1.Style.Border = eBorderType.SingleLine;
      panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
      panelEx1.Style.CornerDiameter = 2;
      panelEx1.Style.CornerType = eCornerType.Rounded;
      panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.BarText;
      panelEx1.Style.GradientAngle = 90;
      panelEx1.StyleMouseOver.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
      panelEx1.StyleMouseOver.BackColor2.ColorSchemePart = eColorSchemePart.BarBackground2;
      panelEx1.StyleMouseOver.Border = eBorderType.SingleLine;
      panelEx1.StyleMouseOver.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
      panelEx1.StyleMouseOver.CornerDiameter = 2;
      panelEx1.StyleMouseOver.CornerType = eCornerType.Rounded;
      panelEx1.StyleMouseOver.ForeColor.ColorSchemePart = eColorSchemePart.BarText;
      panelEx1.StyleMouseOver.GradientAngle = 90;
      // 
      // panelEx2
      // 
      panelEx2.CanvasColor = SystemColors.Control;
      panelEx2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      resources.ApplyResources(panelEx2, "panelEx2");
      panelEx2.Name = "panelEx2";
      panelEx2.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
      panelEx2.Style.BackColor2.ColorSchemePart = eColorSchemePart.BarBackground2;
      panelEx2.Style.Border = eBorderType.SingleLine;
      panelEx2.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
      panelEx2.Style.CornerDiameter = 2;
      panelEx2.Style.CornerType = eCornerType.Rounded;
      panelEx2.Style.ForeColor.ColorSchemePart = eColorSchemePart.BarText;
      panelEx2.Style.GradientAngle = 90;
      panelEx2.StyleMouseOver.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
      panelEx2.StyleMouseOver.BackColor2.ColorSchemePart = eColorSchemePart.BarBackground2;
      panelEx2.StyleMouseOver.Border = eBorderType.SingleLine;
      panelEx2.StyleMouseOver.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
      panelEx2.StyleMouseOver.CornerDiameter = 2;
      panelEx2.StyleMouseOver.CornerType = eCornerType.Rounded;
      panelEx2.StyleMouseOver.ForeColor.ColorSchemePart = eColorSchemePart.BarText;
      panelEx2.StyleMouseOver.GradientAngle = 90;
      // 
      // btnCollapseAll
      // 
      btnCollapseAll.AccessibleRole = AccessibleRole.PushButton;
      btnCollapseAll.ColorTable = eButtonColor.Flat;
      resources.ApplyResources(btnCollapseAll, "btnCollapseAll");
      btnCollapseAll.Name = "btnCollapseAll";
      btnCollapseAll.Click += btnCollapseAll_Click;
      // 
      // btnExpandAll
      // 
      btnExpandAll.AccessibleRole = AccessibleRole.PushButton;
      btnExpandAll.ColorTable = eButtonColor.Flat;
      resources.ApplyResources(btnExpandAll, "btnExpandAll");
      btnExpandAll.Name = "btnExpandAll";
      btnExpandAll.Click += btnExpandAll_Click;
      // 
      // propertyGrid1
      // 
      resources.ApplyResources(propertyGrid1, "propertyGrid1");
      propertyGrid1.Name = "propertyGrid1";
      propertyGrid1.PropertyValueChanged += propertyGrid1_PropertyValueChanged;
      // 
      // panel2
      // 
      panel2.BackColor = Color.Transparent;
      panel2.Controls.Add(contextMenuBar1);
      panel2.Controls.Add(splitContainer1);
      panel2.Controls.Add(panel3);
      panel2.Controls.Add(lblInfo);
      resources.ApplyResources(panel2, "panel2");
      panel2.Name = "panel2";
      // 
      // contextMenuBar1
      // 
      contextMenuBar1.DockSide = eDockSide.Document;
      resources.ApplyResources(contextMenuBar1, "contextMenuBar1");
      contextMenuBar1.Items.AddRange(new BaseItem[] { bixSourcesContext });
      contextMenuBar1.Name = "contextMenuBar1";
      contextMenuBar1.Stretch = true;
      contextMenuBar1.Style = eDotNetBarStyle.StyleManagerControlled;
      contextMenuBar1.TabStop = false;
      // 
      // bixSourcesContext
      // 
      bixSourcesContext.AutoExpandOnClick = true;
      bixSourcesContext.Name = "bixSourcesContext";
      bixSourcesContext.SubItems.AddRange(new BaseItem[] { bixAssignSource });
      resources.ApplyResources(bixSourcesContext, "bixSourcesContext");
      bixSourcesContext.PopupOpen += bixSourcesContext_PopupOpen;
      // 
      // bixAssignSource
      // 
      bixAssignSource.Image = Resources.AssignSignalReference;
      bixAssignSource.Name = "bixAssignSource";
      resources.ApplyResources(bixAssignSource, "bixAssignSource");
      bixAssignSource.Click += bixAssignSource_Click;
      // 
      // splitContainer1
      // 
      resources.ApplyResources(splitContainer1, "splitContainer1");
      splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      splitContainer1.Panel1.Controls.Add(btnCollapseAll);
      splitContainer1.Panel1.Controls.Add(btnExpandAll);
      splitContainer1.Panel1.Controls.Add(propertyGrid1);
      // 
      // splitContainer1.Panel2
      // 
      splitContainer1.Panel2.Controls.Add(splitContainerSources);
      // 
      // panel3
      // 
      resources.ApplyResources(panel3, "panel3");
      panel3.Name = "panel3";
      // 
      // lblInfo
      // 
      lblInfo.BackColor = SystemColors.Info;
      // 
      // 
      // 
      lblInfo.BackgroundStyle.CornerType = eCornerType.Square;
      lblInfo.BorderType = eBorderType.Etched;
      resources.ApplyResources(lblInfo, "lblInfo");
      lblInfo.Name = "lblInfo";
      lblInfo.PaddingBottom = 2;
      lblInfo.PaddingLeft = 2;
      lblInfo.PaddingRight = 2;
      lblInfo.PaddingTop = 2;
      lblInfo.SingleLineColor = Color.Transparent;
      lblInfo.TextLineAlignment = StringAlignment.Near;
      lblInfo.WordWrap = true;
      // 
      // superTooltip1
      // 
      superTooltip1.DelayTooltipHideDuration = 1000;
      superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      Controls.Add(panel2);
      Name = "frmDialogEditPeakModes";
      FormClosing += frmDialogEditPeakModes_FormClosing;
      Load += frmDialogEditPeakModes_Load;
      Resize += frmDialogEditPeakModes_Resize;
      Controls.SetChildIndex(panel1, 0);
      Controls.SetChildIndex(bottomDockSite, 0);
      Controls.SetChildIndex(panel2, 0);
      splitContainerSources.Panel1.ResumeLayout(false);
      splitContainerSources.Panel2.ResumeLayout(false);
      ((ISupportInitialize)splitContainerSources).EndInit();
      splitContainerSources.ResumeLayout(false);
      ((ISupportInitialize)SourcesTreeView).EndInit();
      pnlSourcesTitle.ResumeLayout(false);
      splitContainerSourceGrids.Panel1.ResumeLayout(false);
      splitContainerSourceGrids.Panel2.ResumeLayout(false);
      ((ISupportInitialize)splitContainerSourceGrids).EndInit();
      splitContainerSourceGrids.ResumeLayout(false);
      panel2.ResumeLayout(false);
      ((ISupportInitialize)contextMenuBar1).EndInit();
      splitContainer1.Panel1.ResumeLayout(false);
      splitContainer1.Panel2.ResumeLayout(false);
      ((ISupportInitialize)splitContainer1).EndInit();
      splitContainer1.ResumeLayout(false);
      ResumeLayout(false);
    }

    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Panel panel3;
    /// <summary>
    /// Holds InfoText. The Resize handler keeps it at least 49 pixels high.
    /// </summary>
    private DevComponents.DotNetBar.LabelX lblInfo;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.SplitContainer splitContainerSources;
    /// <summary>
    /// Lists candidate sources. The Tag of a node is passed to SetSignalRefInSelection when it is
    /// assigned.
    /// </summary>
    private SELDAVIKAdvTreeList SourcesTreeView;
    private DevComponents.AdvTree.NodeConnector nodeConnector1;
    private DevComponents.DotNetBar.ElementStyle elementStyleNormal;
    private DevComponents.DotNetBar.ElementStyle elementStyleSelected;
    private DevComponents.DotNetBar.ElementStyle elementStyleNormalBold;
    private DevComponents.DotNetBar.ElementStyle elementStyleSelectedBold;
    private DevComponents.AdvTree.ColumnHeader colName;
    private DevComponents.DotNetBar.PanelEx pnlSourcesTitle;
    private DevComponents.DotNetBar.ButtonX btnTreeCollapseAll;
    private DevComponents.DotNetBar.ButtonX btnTreeExpandAll;
    private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
    private DevComponents.DotNetBar.ButtonItem bixSourcesContext;
    private DevComponents.DotNetBar.ButtonItem bixAssignSource;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbTreeShowIsoOnly;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbTreeShowAllModules;
    private DevComponents.DotNetBar.SuperTooltip superTooltip1;
    /// <summary>
    /// Holds the two input grids; its SizeChanged handler keeps both halves equal in height.
    /// </summary>
    private System.Windows.Forms.SplitContainer splitContainerSourceGrids;
    private DevComponents.DotNetBar.ButtonX btnCollapseAll;
    private DevComponents.DotNetBar.ButtonX btnExpandAll;
    /// <summary>
    /// Shows m_Object, and its value changes clear the alert area.
    /// </summary>
    private System.Windows.Forms.PropertyGrid propertyGrid1;
    private DevComponents.DotNetBar.PanelEx panelEx1;
    private DevComponents.DotNetBar.PanelEx panelEx2;
    #endregion
  }
}
