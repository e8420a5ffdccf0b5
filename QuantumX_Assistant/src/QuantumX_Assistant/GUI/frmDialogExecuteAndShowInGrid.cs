/*
 * Shows, in a FarPoint grid, the signals returned by a caller-supplied ExecuteDelegate, and passes
 * the active row's SignalData to a caller-supplied JumpToSignalDelegate on double-click, on the
 * jump button, or once at load. The delegate runs once for signal1 names and/or once for signal2
 * names, depending on two checkboxes that the code keeps from both being unchecked, and each
 * result is appended to the grid, with rows grouped and colour-banded by module UUID. Options are
 * read from Settings in the constructor and written back on closing. A one-second timer, created
 * only at the end of Load, re-runs the query when the HideSecondarySignals setting flips; its
 * non-null value also tells the change handlers whether the form has finished loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.Properties;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
  public partial class frmDialogExecuteAndShowInGrid : frmDialogTemplate
  {
    #region private constants

    /// <summary>
    /// for DoJumpToSignal
    /// </summary>
    private const int cAll = -1;

    #endregion

    #region public delegates

    /// <summary>
    /// code that delivers the signals to be shown
    /// </summary>
    public delegate IEnumerable<SignalData> ExecuteDelegate(bool isSignal1Names, string searchFilter);

    /// <summary>
    /// code that jumps to the given signal
    /// </summary>
    public delegate void JumpToSignalDelegate(SignalData signalData);

    #endregion

    #region private enums

    /// <summary>
    /// columns of the main grid with their headers
    /// </summary>
    [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eGridCol>))]
    private enum eGridCol
    {
      /// <summary>
      /// name of QuantumX module or modules
      /// </summary>
      Path,
      /// <summary>
      /// channel type of signal(s)
      /// </summary>
      Type,
      /// <summary>
      /// name of signal
      /// </summary>
      SignalName,
      /// <summary>
      /// Not a real column: with the values above at 0 to 2, this equals the number of grid
      /// columns, 3, and is passed as the column count.
      /// </summary>
      ColCount
    }
    #endregion

    #region private fields

    /// <summary>
    /// show and use the search filter
    /// </summary>
    private bool m_WithSearchFilter;

    /// <summary>
    /// timer that checks whether settings have changed
    /// </summary>
    private Timer m_SettingsChangedTimer;

    /// <summary>
    /// check earlier used seatings for signal1 names
    /// </summary>
    private bool m_CheckForDoubleSignal1Names;

    /// <summary>
    /// check earlier used seatings for signal2 names
    /// </summary>
    private bool m_CheckForDoubleSignal2Names;

    /// <summary>
    /// add placeholder
    /// </summary>
    private bool m_AppendPlaceholderInSearchFilter;

    /// <summary>
    /// reference to the device manager
    /// </summary>
    private readonly XDevices m_XDevices;

    /// <summary>
    /// to be supplied from the outside, contains code to be executed
    /// </summary>
    private ExecuteDelegate m_ExecuteDelegate;

    /// <summary>
    /// to be supplied from the outside, contains jumping code
    /// </summary>
    private JumpToSignalDelegate m_JumpToSignalDelegate;

    // stuff used for grid

    /// <summary>
    /// Grid with all info.
    /// </summary>
    private FpSpread m_Grid;
    /// <summary>
    /// Created once in InitMainSheetView.
    /// </summary>
    private LineBorder m_GridModuleSeparatorBorder; // for module borders
    /// <summary>
    /// Last width handled by m_Grid_Resize, so real resize events with an unchanged width are
    /// skipped.
    /// </summary>
    private int m_OldGridWidth;
    /// <summary>
    /// Banding colour for every second module group, set in Load.
    /// </summary>
    private Color m_AlternatingGridBackColor;
    /// <summary>
    /// Lower bound for row heights after a re-layout; it stays 0 until Load reads the first row's
    /// height.
    /// </summary>
    private float m_MinRowHeight;
    #endregion

    /// <summary> 
    /// constructor
    /// </summary>
    /// <param name="xDevices">XDevices object from main file</param>
    /// <param name="isWithSearchFilter">add a placeholder "*" at the start and the end of the search filter</param>
    public frmDialogExecuteAndShowInGrid(XDevices xDevices, bool isWithSearchFilter = false)
    {
      // Must run first, because the lines below read and hide designer-created items.
      InitializeComponent();

      m_XDevices = xDevices;

      // Local copies of the options; the checkbox handlers update them, and FormClosing compares
      // the controls against Settings.
      m_CheckForDoubleSignal1Names = Settings.Default.CheckForDoubleSignal1Names;
      m_CheckForDoubleSignal2Names = Settings.Default.CheckForDoubleSignal2Names;
      m_AppendPlaceholderInSearchFilter = Settings.Default.AppendPlaceholderInSearchFilter;
      // Without a search filter, the label, text box and asterisk toggle stay hidden, and
      // DoExecute passes the filter text unchanged.
      if (!isWithSearchFilter)
      {
        lbliFilter.Visible = false;
        txtFilter.Visible = false;
        btnAsterisk.Visible = false;
      }
      m_WithSearchFilter = isWithSearchFilter;
    }

    /// <summary>
    /// code to be executed for filling the grid
    /// </summary>
    public ExecuteDelegate Execute
    {
      // Must be set before the form loads, since Load calls DoExecute at once, and DoExecute
      // returns doing nothing while this is null.
      set { m_ExecuteDelegate = value; }
      get { return m_ExecuteDelegate; }
    }

    /// <summary>
    /// for jump to
    /// </summary>
    public JumpToSignalDelegate JumpToSignal
    {
      // Also needed before Load, which calls DoJumpToSignal after the first fill.
      set { m_JumpToSignalDelegate = value; }
      get { return m_JumpToSignalDelegate; }
    }

    /// <summary>
    /// customize execute button text
    /// </summary>
    public string ExecuteButtonText
    {
      // Writes straight through to the start button, with no backing field.
      set { btnStart.Text = value; }
      get { return btnStart.Text; }
    }

    private void frmDialogExecuteAndShowInGrid_Load(object sender, EventArgs e)
    {
      // The as-cast gives null when the global renderer is not an Office2007Renderer, and that
      // null is passed on to SetGridColor.
      Office2007Renderer rendererOffice2007 = GlobalManager.Renderer as Office2007Renderer;

      panel2.BringToFront();

      this.SuspendLayout();
      // CreateGrid receives SetGridProperties and SetGridEvents as callbacks, so the resize,
      // column-width and double-click handlers are attached at this point.
      m_Grid = CUtil.CreateGrid("m_Grid", panel2, SetGridProperties, SetGridEvents);
      // Builds the active sheet with ColCount columns, and InitMainSheetView sets up the headers
      // and column types.
      CUtil.InitSheetView(m_Grid.ActiveSheet, SELDAVIKHeaderRenderer.Default,
        (int)eGridCol.ColCount, 1, InitMainSheetView);
      CUtil.SetGridColor(m_Grid, rendererOffice2007);

      // Windows7Blue style gives RGB(235,240,245) for a faint blue tint, and any other style gives
      // RGB(240,240,240).
      m_AlternatingGridBackColor = Color.FromArgb(240 - ((StyleManager.Style == eStyle.Windows7Blue) ? 5 : 0),
              240, 240 + ((StyleManager.Style == eStyle.Windows7Blue) ? 5 : 0));

      // A null EventArgs makes m_Grid_Resize skip its unchanged-width check, so the signal name
      // column is sized now.
      m_Grid_Resize(m_Grid, null);
      this.ResumeLayout();


      // The minimum form width fits both ribbon bars plus the window frame (Bounds minus
      // ClientSize) and a default margin, so the bars are not cut off.
      barAction.Width = barAction.GetAutoSizeWidth();
      barOptions.Width = barOptions.GetAutoSizeWidth();
      int w = barAction.Width + barOptions.Width + (Bounds.Width - ClientSize.Width) + DefaultMargin.Horizontal;
      this.MinimumSize = new Size(w, MinimumSize.Height);

      // Signal2 can only be chosen while secondary signals are shown, and it is shown checked only
      // if it is also enabled.
      cbiSignal2.Enabled = !Settings.Default.HideSecondarySignals;
      cbiSignal1.Checked = m_CheckForDoubleSignal1Names;
      cbiSignal2.Checked = m_CheckForDoubleSignal2Names && cbiSignal2.Enabled;
      btnAsterisk.Checked = m_AppendPlaceholderInSearchFilter;

      m_Grid.BringToFront();
      m_Grid.Refresh();
      m_Grid.Focus(); // so the first jump target will be a signal, and not a module
      // Runs again after the grid is brought to the front and refreshed, since its width may have
      // changed by then.
      m_Grid_Resize(m_Grid, null);
      // Fills the grid once, then jumps to the signal in the active row, which is the first row
      // after a fresh fill.
      DoExecute();
      DoJumpToSignal();

      // start a timer to check for device type changes
      m_MinRowHeight = m_Grid.ActiveSheet.RowCount <= 0 ? 20 : m_Grid.ActiveSheet.Rows[0].Height;

      // Created last, so the checkbox and asterisk handlers fired by the settings applied above do
      // not trigger a second DoExecute.
      m_SettingsChangedTimer = new Timer { Interval = 1000 };
      m_SettingsChangedTimer.Tick += m_SettingsChangedTimer_Tick;
      m_SettingsChangedTimer.Start();
    }

    private void frmDialogExecuteAndShowInGrid_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Stops the timer first, so no tick runs against a form being disposed, and a null timer
      // also makes later handler calls skip RaiseClick.
      if (m_SettingsChangedTimer != null)
      {
        m_SettingsChangedTimer.Stop();
        m_SettingsChangedTimer.Dispose();
        m_SettingsChangedTimer = null;
      }

      // Settings are written only when they differ; Signal2 is saved only if its checkbox was
      // enabled, and the asterisk only if it was visible.
      if (Settings.Default.CheckForDoubleSignal1Names != cbiSignal1.Checked)
      {
        Settings.Default.CheckForDoubleSignal1Names = cbiSignal1.Checked;
      }
      if (cbiSignal2.Enabled && Settings.Default.CheckForDoubleSignal2Names != cbiSignal2.Checked)
      {
        Settings.Default.CheckForDoubleSignal2Names = cbiSignal2.Checked;
      }
      if (btnAsterisk.Visible && Settings.Default.AppendPlaceholderInSearchFilter != btnAsterisk.Checked)
      {
        Settings.Default.AppendPlaceholderInSearchFilter = btnAsterisk.Checked;
      }

      Hide();
      Dispose();
    }

    private void btnStart_Click(object sender, EventArgs e)
    {
      // With the search filter on, an empty filter is refused with a beep and focus, and the grid
      // keeps its current rows.
      if (m_WithSearchFilter && string.IsNullOrEmpty(txtFilter.Text))
      {
        txtFilter.Focus();
        SystemSounds.Hand.Play();
        return;
      }
      DoExecute();
    }

    private void btnJumpTo_Click(object sender, EventArgs e)
    {
      DoJumpToSignal();
    }

    /// <summary>
    /// only allow one button to be checked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void cbiSignal_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
    {
      // Checked values set in code, here and in the timer, raise this event too; ignoring them
      // stops one forced check from re-entering this handler.
      if (e.EventSource == eEventSource.Code) // prevent update loop: we check in code, so don't handle this change
      {
        return;
      }
      if (sender.Equals(cbiSignal1))
      {
        // Keeps at least one box checked. If Signal2 is disabled, unchecking Signal1 is undone;
        // otherwise unchecking the last checked box checks the other one.
        if (!cbiSignal2.Enabled && !cbiSignal1.Checked)
        {
          cbiSignal1.Checked = true;
        }
        else if (!cbiSignal1.Checked && !cbiSignal2.Checked)
        {
          cbiSignal2.Checked = true;
        }
      }
      else if (sender.Equals(cbiSignal2) && !cbiSignal1.Checked && (!cbiSignal2.Checked))
      {
        cbiSignal1.Checked = true;
      }
      bool b1Changed = m_CheckForDoubleSignal1Names != cbiSignal1.Checked;
      bool b2Changed = cbiSignal2.Enabled && m_CheckForDoubleSignal2Names != cbiSignal2.Checked;
      if (b1Changed)
      {
        m_CheckForDoubleSignal1Names = cbiSignal1.Checked;
      }
      if (b2Changed)
      {
        m_CheckForDoubleSignal2Names = cbiSignal2.Checked;
      }

      // Re-runs the query only after Load has created the timer, so the checkbox values applied
      // during Load do not each start a fill.
      if ((b1Changed || b2Changed) && m_SettingsChangedTimer != null)
      {
        btnStart.RaiseClick();
      }
    }

    private void btnAsterisk_CheckedChanged(object sender, EventArgs e)
    {
      m_AppendPlaceholderInSearchFilter = btnAsterisk.Checked;

      // Same load guard as in cbiSignal_CheckedChanged.
      if (m_SettingsChangedTimer != null)
      {
        btnStart.RaiseClick();
      }
    }

    private void txtFilter_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
      {
        // Marks the key as handled, so Enter only starts the query.
        e.Handled = true;
        btnStart.RaiseClick();
      }
    }

    private void txtFilter_TextChanged(object sender, EventArgs e)
    {
      // The action bar, with start and jump, is usable only while the filter holds text.
      barAction.Enabled = !string.IsNullOrEmpty((sender as TextBoxItem).Text);
    }

    private void MiscButton_Click(object sender, EventArgs e)
    {
      // Empties the grid without running the query.
      ClearSheetView(m_Grid.ActiveSheet);
    }

    private void MiscButton2_Click(object sender, EventArgs e)
    {
      CUtil.ExportLogs(false);
    }

    /// <summary>
    /// passes the click on to the ExportXml_Click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ExportBtn_Click(object sender, EventArgs e)
    {
      // raise
      ExportXml_Click?.Invoke(sender, e);
    }

    /// <summary>
    /// Checks periodically whether the secondary signal option has changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void m_SettingsChangedTimer_Tick(object sender, EventArgs e)
    {
      // Skips ticks while hidden, so a change made then is picked up on the first visible tick.
      if (!Visible)
      {
        return;
      }
      bool bHide = Settings.Default.HideSecondarySignals;
      // Enabled equal to !bHide means the checkbox already matches the setting, so nothing has
      // changed.
      if (cbiSignal2.Enabled != bHide)
      {
        return;
      }
      cbiSignal2.Enabled = !bHide;
      cbiSignal2.Checked = m_CheckForDoubleSignal2Names && !bHide;
      // Once Signal2 is hidden, Signal1 is forced on so that at least one query still runs.
      if (bHide && !cbiSignal1.Checked)
      {
        cbiSignal1.Checked = true;
      }
      btnStart.RaiseClick();
    }

    #region grid specific stuff

    private void m_Grid_Resize(object sender, EventArgs e)
    {
      FpSpread grid = sender as FpSpread;
      if (grid == null)
      {
        return;
      }

      // Real resize events with an unchanged width are ignored; callers pass null EventArgs to
      // force the recalculation.
      if (e != null && (grid.Width == m_OldGridWidth))
      {
        return;
      }
      m_OldGridWidth = grid.Width;
      SheetView sv = grid.ActiveSheet;
      int nCols = (int)eGridCol.ColCount;
      int nLastCol = (int)eGridCol.SignalName;
      // Before InitMainSheetView has set the columns, the count differs and nothing is sized.
      if (sv.ColumnCount != nCols)
      {
        return;
      }

      // Only the last column, SignalName, follows the grid width; its new width comes from
      // CUtil.GetAlignedColumnWidth.
      int w = sv.GetColumnWidth(nLastCol);
      int wNew = (int)CUtil.GetAlignedColumnWidth(grid, sv, nLastCol, 10);
      if (w != wNew)
      {
        grid.SuspendLayout();
        sv.SetColumnWidth(nLastCol, wNew);
        foreach (Row row in sv.Rows)
        {
          // A new width can change each row's preferred height; rows are kept at least
          // m_MinRowHeight tall.
          row.Height = Math.Max(m_MinRowHeight, row.GetPreferredHeight());
        }
        grid.ResumeLayout();
      }
    }

    private void m_Grid_ColumnWidthChanged(object sender, FarPoint.Win.Spread.ColumnWidthChangedEventArgs e)
    {
      FpSpread grid = sender as FpSpread;
      if (grid == null)
      {
        return;
      }
      SheetView sv = grid.ActiveSheet;
      ColumnWidthChangeExtents changeFirstCol = e.ColumnList[0] as ColumnWidthChangeExtents;
      int nLastCol = (int)eGridCol.ColCount;
      int nVariableCol = (int)eGridCol.SignalName;

      // check for columns that are too narrow
      foreach (ColumnWidthChangeExtents extents in e.ColumnList)
      {
        // No column may be narrower than 20 pixels after a user drag.
        for (int j = extents.FirstColumn; j <= extents.LastColumn; j++)
        {
          if (sv.Columns[j].Width < 20)
          {
            sv.Columns[j].Width = 20;
          }
        }
      }

      // try to find a flexible column (one that can be resized from elsewhere)
      int col = nVariableCol;
      if (changeFirstCol.FirstColumn >= nVariableCol && changeFirstCol.FirstColumn < nLastCol - 1)
      {
        // find next flexible column, but skip "Type" column if this one was resized
        col = changeFirstCol.FirstColumn + 1;
        for (; col < sv.ColumnCount; col++)
        {
          if (sv.Columns[col].Visible && col != (int)eGridCol.Type)
          {
            break;
          }
        }
      }
      // When the search runs past the last column, the column the user changed is realigned
      // instead.
      if (col == sv.ColumnCount) // nothing found, fallback to resize column
      {
        col = changeFirstCol.FirstColumn;
      }

      // After one column is realigned, the rows are re-heighted and m_Grid_Resize is forced with
      // null, so SignalName takes up the width that is left.
      sv.SetColumnWidth(col, (int)CUtil.GetAlignedColumnWidth(grid, sv, col, 10));
      grid.SuspendLayout();
      foreach (Row row in sv.Rows)
      {
        row.Height = Math.Max(m_MinRowHeight, row.GetPreferredHeight());
      }
      grid.ResumeLayout();
      m_Grid_Resize(m_Grid, null);
    }

    private void m_Grid_CellDoubleClick(object sender, CellClickEventArgs e)
    {
      // Double-clicks on headers do not jump.
      if (e.RowHeader || e.ColumnHeader)
      {
        return;
      }
      DoJumpToSignal();
    }

    public event EventHandler<EventArgs> ExportXml_Click;
    private void SetGridProperties(FpSpread grid)
    {
      if (grid == null)
      {
        return;
      }
      grid.Font = Font;
      grid.FocusRenderer = null;
      grid.AutoClipboard = true;
    }

    private void SetGridEvents(FpSpread grid)
    {
      if (grid == null)
      {
        return;
      }
      grid.Resize += m_Grid_Resize;
      grid.ColumnWidthChanged += m_Grid_ColumnWidthChanged;
      grid.CellDoubleClick += m_Grid_CellDoubleClick;
    }

    private void InitMainSheetView(SheetView sheetView)
    {
      // Single selection, so the active row names exactly one signal for DoJumpToSignal.
      sheetView.OperationMode = OperationMode.SingleSelect;
      InitStandardColumns(sheetView);

      // Doubles the column header row height.
      sheetView.ColumnHeader.Rows[0].Height *= 2;
      sheetView.RowHeader.Columns[0].HorizontalAlignment = CellHorizontalAlignment.Center;
      sheetView.RowHeader.Columns[0].VerticalAlignment = CellVerticalAlignment.Center;

      sheetView.RowHeader.Columns.Default.Resizable = false;

      sheetView.SheetCornerStyle.Locked = false;
      sheetView.SheetCornerStyle.Parent = "HeaderDefault";

      sheetView.SheetName = "Sheet1";
      sheetView.ReferenceStyle = ReferenceStyle.A1;

      // Leaves the sheet with zero rows, so FillGridAfterExecute starts from row 0.
      ClearSheetView(sheetView); // create basic structure
      if (m_GridModuleSeparatorBorder == null)
      {
        m_GridModuleSeparatorBorder = new LineBorder(sheetView.HorizontalGridLine.ShadowColor,
          2, false, false, false, true);
      }
    }

    private static void InitStandardColumns(SheetView sheetView)
    {
      FarPoint.Win.Spread.Column col0 = sheetView.Columns[(int)eGridCol.Path];
      Cell c0 = sheetView.ColumnHeader.Cells[0, (int)eGridCol.Path];
      c0.HorizontalAlignment = CellHorizontalAlignment.Center;
      c0.VerticalAlignment = CellVerticalAlignment.Center;
      c0.Value = CUtil.GetLocalizedEnumText(eGridCol.Path);
      TextCellType cellType0 = new TextCellType { ReadOnly = true, Static = true };
      col0.CellType = cellType0;
      col0.VerticalAlignment = CellVerticalAlignment.Center;
      col0.Width = 80;
      // MergePolicy.Always merges equal neighbouring Path values into one cell, so one module
      // spans its signal rows; the same applies to Type below.
      col0.MergePolicy = MergePolicy.Always;

      FarPoint.Win.Spread.Column col1 = sheetView.Columns[(int)eGridCol.Type];
      Cell c1 = sheetView.ColumnHeader.Cells[0, (int)eGridCol.Type];
      c1.HorizontalAlignment = CellHorizontalAlignment.Center;
      c1.VerticalAlignment = CellVerticalAlignment.Center;
      c1.Value = CUtil.GetLocalizedEnumText(eGridCol.Type);
      TextCellType cellType1 = new TextCellType { ReadOnly = true, Static = true };
      col1.CellType = cellType1;
      col1.VerticalAlignment = CellVerticalAlignment.Center;
      col1.Width = 80;
      col1.MergePolicy = MergePolicy.Always;

      FarPoint.Win.Spread.Column col2 = sheetView.Columns[(int)eGridCol.SignalName];
      Cell c2 = sheetView.ColumnHeader.Cells[0, (int)eGridCol.SignalName];
      c2.HorizontalAlignment = CellHorizontalAlignment.Center;
      c2.VerticalAlignment = CellVerticalAlignment.Center;
      c2.Value = CUtil.GetLocalizedEnumText(eGridCol.SignalName);
      // SignalName gets a TextCellType without the ReadOnly and Static settings used for the other
      // two columns.
      TextCellType cellType2 = new TextCellType();
      col2.CellType = cellType2;
      col2.VerticalAlignment = CellVerticalAlignment.Center;
      col2.Width = 80;
    }

    private static void ClearSheetView(SheetView sheetView)
    {
      // Nothing to clear on an empty sheet.
      if (sheetView.RowCount == 0)
      {
        return;
      }
      sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
      sheetView.RowCount = 0;
    }

    /// <summary>
    /// appends the given signals to the grid, alternating the back color per module
    /// </summary>
    /// <param name="signalDatas"></param>
    private void FillGridAfterExecute(IEnumerable<SignalData> signalDatas)
    {
      // No rows are added without a device manager.
      if (m_XDevices == null)
      {
        return;
      }

      this.SetWaitCursor();
      SheetView sv = m_Grid.ActiveSheet;

      int row;
      ulong uuid = 0;
      LineBorder moduleSeperator = null;

      // Banding continues from the last existing row, so a second pass (signal2 after signal1)
      // keeps alternating, and its first new UUID toggles the colour.
      Color rowBackGround = sv.RowCount == 0 ? m_AlternatingGridBackColor
              : sv.Rows[sv.RowCount - 1].BackColor;

      foreach (SignalData sig in signalDatas)
      {
        // Grows the sheet by one and takes the new last index: RowCount 4 becomes 5, and row is 4.
        row = ++sv.RowCount - 1; // needed later when row below is added

        // uuid starts at 0 on each call, so the first signal starts a group unless its UUID is 0.
        if (uuid != sig.UUID)
        {
          uuid = sig.UUID;

          if (row > 0)
          {
            // One shared top-edge line of width 1, created at the first group change and skipped
            // for row 0.
            moduleSeperator = moduleSeperator ?? new LineBorder(sv.HorizontalGridLine.ShadowColor,
              1, false, true, false, false);
            sv.Rows[row].Border = moduleSeperator; // add border to row "above" new one, e.g. arithmetics below image channel
          }
          // Toggles per module: starting from the alternating colour on an empty sheet, the first
          // module gets Empty (no colour set), the second gets the banding colour, and so on.
          if (rowBackGround == Color.Empty)
          {
            rowBackGround = m_AlternatingGridBackColor;
          }
          else
          {
            rowBackGround = Color.Empty;
          }
        }
        if (!rowBackGround.IsEmpty)
        {
          sv.Rows[row].BackColor = rowBackGround;
        }

        sv.Cells[row, (int)eGridCol.Path].Value = sig.SignalPath;
        sv.Cells[row, (int)eGridCol.Type].Value = sig.ChannelType;
        sv.Cells[row, (int)eGridCol.SignalName].Value = sig.SignalName;

        // The SignalData is stored under (row, cAll), the same pair DoJumpToSignal reads back.
        sv.SetTag(row, cAll, sig);
      }
    }

    /// <summary>
    /// run delegate to fill grid
    /// </summary>
    private void DoExecute()
    {
      if (m_ExecuteDelegate == null)
      {
        return;
      }
      if (m_XDevices == null)
      {
        return;
      }
      // Start and jump stay disabled while the query runs, and are enabled again in the finally
      // block.
      barAction.Enabled = false;

      string filter = txtFilter.Text;
      if (m_WithSearchFilter)
      {
        if (string.IsNullOrEmpty(filter))
        {
          return;
        }
        // Wraps a filter with no asterisk when the placeholder option is on: "abc" becomes
        // "*abc*", while "a*c" is kept as it is.
        if (!filter.Contains("*") && m_AppendPlaceholderInSearchFilter)
        {
          filter = "*" + filter + "*";
        }
      }

      SheetView sv = m_Grid.ActiveSheet;
      // Each run replaces the grid, and the refresh shows the empty grid before the delegate runs.
      ClearSheetView(sv);
      m_Grid.Refresh();

      try
      {
        if (cbiSignal1.Checked)
        {
          // true asks for signal1 names and false for signal2 names; when both are checked, both
          // results are appended in that order.
          FillGridAfterExecute(m_ExecuteDelegate(true, filter));
        }
        if (cbiSignal2.Checked)
        {
          FillGridAfterExecute(m_ExecuteDelegate(false, filter));
        }
      }
      finally
      {
        sv.ClearSelection();
        // Reselects the whole active row, even if a delegate threw, so the highlighted row matches
        // the signal a jump would use.
        sv.AddSelection(sv.ActiveRowIndex, cAll, 1, cAll);
        barAction.Enabled = true;
        this.SetDefaultCursor();
      }
    }

    /// <summary>
    /// handle jumping
    /// </summary>
    private void DoJumpToSignal()
    {
      if (m_JumpToSignalDelegate == null)
      {
        return;
      }
      SheetView sv = m_Grid.ActiveSheet;
      // Rows without a SignalData tag, or an empty sheet, give no jump.
      if (sv.GetTag(sv.ActiveRowIndex, cAll) is SignalData sig)
      {
        m_JumpToSignalDelegate(sig);
      }
    }
    #endregion
  }
}
