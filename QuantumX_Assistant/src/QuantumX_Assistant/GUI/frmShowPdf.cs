/*
 * Shows a dialog that lists PDF files in a two-column grid, one row per file, with a checkbox
 * column and a file-name column. Clicking or double-clicking a name opens that PDF. Each checkbox
 * click updates a shared count, and that count enables or disables the two export buttons. Both
 * buttons share one handler, which gathers the PDF or XML paths of the checked rows and copies
 * them to a folder the user picks. The picked folder must differ from the source folder. PdfFiles
 * and XmlFiles are parallel arrays matched to grid rows by position, so they must be in the same
 * order.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using FarPoint.Win;
using FarPoint.Win.Spread;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.Properties;
using DevComponents.DotNetBar.Rendering;
using SELDAVIK.QuantumX_Assistant.GlobalConstants;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
  /// <summary>Dialog form to show available Pdf certificates.</summary>
  public class frmShowPdf : frmDialogTemplate
  {
    #region member
    /// <summary>
    /// Full PDF paths; grid row i shows the file name of element i, and ViewFile and PDF export
    /// index into this array by row.
    /// </summary>
    private string[] m_PdfFiles;
    /// <summary>
    /// XML paths are matched to grid rows by position only; export takes m_XmlFiles[i] for each
    /// checked row i.
    /// </summary>
    private string[] m_XmlFiles;
    private FpSpread m_Grid;
    /// <summary>
    /// Running count of checked boxes, raised or lowered on each checkbox click; it gates the
    /// export buttons and sizes the export path list.
    /// </summary>
    private uint m_SelectedCount;
    #endregion member
    
    #region construction
    /// <summary>Initializes a new instance of the <see cref="frmShowPdf"/> class.</summary>
    public frmShowPdf()
    {
      InitializeComponent();

      // m_Grid must be assigned before the sheet is initialized, because InitSheetView passes
      // m_Grid to the name column's popup cell type.
      m_Grid = CUtil.CreateGrid("m_Grid", panel2, SetGridProperties, SetGridEvents);
      CUtil.InitSheetView(m_Grid.ActiveSheet, SELDAVIKHeaderRenderer.Default, (int)ePdfGridCol.ColCount, 1, InitSheetView);

      SetColors(GlobalManager.Renderer as Office2007Renderer);

      MiscButton.Text = frmShowPdf_Resources.Export_selected_as_PDF;
      MiscButton.Visible = true;
      // Both buttons use this handler; Export_Click tells them apart by comparing the sender with
      // MiscButton.
      MiscButton.Click += new EventHandler(Export_Click);

      MiscButton2.Text = frmShowPdf_Resources.Export_selected_as_XML;
      MiscButton2.Visible = true;
      MiscButton2.Click += new EventHandler(Export_Click);
    }
    #endregion construction
    
    #region properties
    /// <summary>Gets or sets the pdf files to list.</summary>
    [Browsable(false)]
    public string[] PdfFiles
    {
      get { return m_PdfFiles; }
      set
      {
        m_PdfFiles = value;
        SheetView sheet = m_Grid.ActiveSheet;
        // Existing rows are removed first, so assigning a new array replaces the list rather than
        // appending to it.
        ClearRows(sheet);
        if (m_PdfFiles != null && m_PdfFiles.Length > 0)
        {
          foreach (string sFile in m_PdfFiles)
          {
            // Adds one row per path and shows only the file name; a null or empty array leaves the
            // grid empty.
            sheet.RowCount++;
            sheet.SetText(sheet.RowCount - 1, (int)ePdfGridCol.DocumentName, System.IO.Path.GetFileName(sFile));
          }
        }
      }
    }

    /// <summary>Gets or sets the xml files to list.</summary>
    [Browsable(false)]
    public string[] XmlFiles
    {
      get { return m_XmlFiles; }
      // Storing XML paths does not touch the grid or the button state.
      set { m_XmlFiles = value; }
    }
    #endregion properties

    #region event handling methods
    private void frmShowPdf_Load(object sender, EventArgs e)
    {
      panel2.BringToFront();
      // Sets the initial button state; with no boxes checked yet, both export buttons start
      // disabled.
      EnableButtons();
      // Runs the resize logic once so the info label gets its height before any user resize.
      frmShowPdf_Resize(this, EventArgs.Empty);
    }
    
    private void frmShowPdf_Resize(object sender, EventArgs e)
    {
      // The label takes its preferred height for the current size but never less than 49; for
      // example, a preferred height of 30 gives 49 and one of 80 gives 80.
      int height = Math.Max(49, lblInfo.GetPreferredSize(lblInfo.Size).Height);
      if (lblInfo.Height != height)
      {
        lblInfo.Height = height;
      }
    }
   
    private void m_Grid_Resize(object sender, EventArgs e) 
    { 
      FpSpread grid = sender as FpSpread;
      if (grid == null)
      {
        return;
      }
      SheetView sheetView = grid.ActiveSheet;
      // The width adjustment is skipped while the sheet does not have exactly ColCount columns.
      if (sheetView.ColumnCount != (int)ePdfGridCol.ColCount)
      {
        return;
      }

      if (sheetView.Columns[(int)ePdfGridCol.DocumentName].Visible)
      {
        // Fits the name column to the aligned width the helper returns, less 2.
        sheetView.SetColumnWidth((int)ePdfGridCol.DocumentName, (int)CUtil.GetAlignedColumnWidth(grid, sheetView, (int)ePdfGridCol.DocumentName, 20) - 2);
      }
    }

    private void m_Grid_CellDoubleClick(object sender, CellClickEventArgs e)
    {
      // Double-clicks on header cells are cancelled; only a double-click in the name column opens
      // a file.
      if (e.RowHeader || e.ColumnHeader)
      {
        e.Cancel = true;
        return;
      }
      if (e.Column == (int)ePdfGridCol.DocumentName)
      {
        ViewFile(e.Row);
      }
    }

    private void m_Grid_ButtonClicked(object sender, EditorNotifyEventArgs e)
    {
      // Only clicks in the checkbox column change the count.
      if (e.Column != (int)ePdfGridCol.SelectionFlag)
      {
        return;
      }
      // Checked raises the count and unchecked lowers it; the guard keeps the unsigned count from
      // wrapping below zero.
      if (((FpCheckBox)e.EditingControl).Checked)
      {
        m_SelectedCount++;
      }
      else if (m_SelectedCount > 0)
      {
        m_SelectedCount--;
      }
      EnableButtons();
    }

    private void m_Grid_DocumentNameCell_Click(object sender, EventArgs e)
    {
      SheetView sheetView = m_Grid.ActiveSheet;
      // A click on a popup cell opens the PDF of the active row.
      ViewFile(sheetView.ActiveRowIndex);
    }
    #endregion event handling methods

    #region misc functionality
    private void Export_Click(object sender, EventArgs e)
    {
      // MiscButton means PDF export; the other button means XML export.
      bool bIsPdf = sender.Equals(MiscButton);
      SheetView sheetView = m_Grid.ActiveSheet;
      List<string> filePaths = new List<string>((int)m_SelectedCount);
      for (int i = 0; i < sheetView.RowCount; i++)
      {
        // Cells that were never checked return null and count as unchecked; for example, with rows
        // 0 and 2 of 3 checked, the list gets paths 0 and 2.
        if ((bool)(sheetView.GetValue(i, (int)ePdfGridCol.SelectionFlag) ?? false))
        {
          filePaths.Add(bIsPdf ? m_PdfFiles[i] : m_XmlFiles[i]);
        }
      }
      // Nothing happens when no row is checked.
      if (filePaths.Count > 0)
      {
        string caption = (bIsPdf ? frmShowPdf_Resources.Export_certificates_as_PDF : frmShowPdf_Resources.Export_certificates_as_XML);
        ExportFiles(caption, filePaths);
      }
    }
    #endregion misc functionality

    #region GUI handling methods
    /// <summary> Sets the colors.</summary>
    /// <param name="renderer">Renderer to get theme specific colors from.</param>
    public void SetColors(Office2007Renderer renderer)
    {
      CUtil.SetGridColor(m_Grid, renderer);
      m_Grid.FocusRenderer = null;
      m_Grid.RetainSelectionBlock = false;
      m_Grid.SelectionBlockOptions = SelectionBlockOptions.None;
      // Grid colors and selection options are applied even without a renderer; only the per-row
      // backgrounds need one.
      if (renderer == null)
      {
        return;
      }
      SheetView sheetView = m_Grid.ActiveSheet;
      foreach (Row row in m_Grid.ActiveSheet.Rows)
      {
        if (row.Tag == null)
        { // no message row
          // Rows without a Tag get the column header background across all columns.
          sheetView.Cells[row.Index, 0, row.Index, sheetView.ColumnCount - 1].BackColor = sheetView.ColumnHeader.DefaultStyle.BackColor;
        }
      }
    }

    private void SetGridProperties(FpSpread grid)
    {
      if (grid == null)
      {
        return;
      }
      grid.BringToFront();
      // Pressing Return in the focused grid is mapped to the clear-cell action.
      grid.GetInputMap(InputMapMode.WhenFocused).Put(new Keystroke(Keys.Return, Keys.None), SpreadActions.ClearCell);    
    }

    private void SetGridEvents(FpSpread grid)
    {
      if (grid == null)
      {
        return;
      }
      grid.Resize += new EventHandler(m_Grid_Resize);
      grid.CellDoubleClick += new CellClickEventHandler(m_Grid_CellDoubleClick);
      grid.ButtonClicked += new EditorNotifyEventHandler(m_Grid_ButtonClicked);
    }

    private void InitSheetView(SheetView sheetView)
    {
      SELDAVIKHeaderRenderer renderer = new SELDAVIKHeaderRenderer();
      // This header renderer is used only by the checkbox column header and draws its text
      // vertically.
      renderer.TextOrientation = FarPoint.Win.TextOrientation.TextVerticalFlipped;
      renderer.ButtonTextAlign = FarPoint.Win.ButtonTextAlign.TextLeftPictRight;

      Column col;
      Cell header;

      col = sheetView.Columns[(int)ePdfGridCol.SelectionFlag];
      header = sheetView.ColumnHeader.Cells[0, (int)ePdfGridCol.SelectionFlag];
      header.HorizontalAlignment = CellHorizontalAlignment.Center;
      header.VerticalAlignment = CellVerticalAlignment.Center;
      header.Value = CUtil.GetLocalizedEnumText(ePdfGridCol.SelectionFlag);
      header.Renderer = renderer;
      CustomCheckBoxCellType cb = new CustomCheckBoxCellType();
      // Two states only, so each cell holds a plain checked or unchecked value for Export_Click's
      // bool cast.
      cb.ThreeState = false;
      cb.Caption = string.Empty;
      cb.TextAlign = ButtonTextAlign.TextBottomPictTop;
      col.CellType = cb;
      col.HorizontalAlignment = CellHorizontalAlignment.Center;
      col.VerticalAlignment = CellVerticalAlignment.Center;
      // A fixed narrow width that the user cannot resize.
      col.Width = 18f;
      col.Resizable = false;
      
      col = sheetView.Columns[(int)ePdfGridCol.DocumentName];
      header = sheetView.ColumnHeader.Cells[0, (int)ePdfGridCol.DocumentName];
      header.HorizontalAlignment = CellHorizontalAlignment.Center;
      header.VerticalAlignment = CellVerticalAlignment.Center;
      header.Value = CUtil.GetLocalizedEnumText(ePdfGridCol.DocumentName);
      TextPopupCellType ct = new TextPopupCellType(m_Grid);
      ct.Click += new EventHandler<EventArgs>(m_Grid_DocumentNameCell_Click);
      col.CellType = ct;
      col.VerticalAlignment = CellVerticalAlignment.Center;
      col.Width = 200f;
      
      // The header row is doubled in height to fit the vertical header text.
      sheetView.ColumnHeader.Rows[0].Height *= 2.0f;

      // RowHeader row numbers
      sheetView.RowHeader.Columns[0].HorizontalAlignment = CellHorizontalAlignment.Center;
      sheetView.RowHeader.Columns[0].VerticalAlignment = CellVerticalAlignment.Center;
      sheetView.RowHeader.Columns.Default.Resizable = false;

      sheetView.SheetCornerStyle.Locked = false;
      sheetView.SheetCornerStyle.Parent = "HeaderDefault";
      sheetView.SheetName = "Sheet1";
      sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

      // Leaves the sheet with zero rows; rows are added only by the PdfFiles setter.
      ClearRows(sheetView);
    }

    private static void ClearRows(SheetView sheetView)
    {
      if (sheetView.RowCount > 0)
      {
        // Clears every cell in the used range before the row count drops to zero.
        sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
        sheetView.RowCount = 0;
      }
    }

    [TypeConverter(typeof(SELDAVIKEnumTypeConverter<ePdfGridCol>))]
    private enum ePdfGridCol
    { // col order is UI relevant!
      SelectionFlag,
      DocumentName,
      ColCount
    }

    private void EnableButtons()
    {
      // Each button needs at least one checked row and a non-empty array of its own kind.
      MiscButton.Enabled = m_SelectedCount > 0 && m_PdfFiles != null && m_PdfFiles.Length > 0;
      MiscButton2.Enabled = m_SelectedCount > 0 && m_XmlFiles != null && m_XmlFiles.Length > 0;
    }
    #endregion GUI handling methods

    #region file handling methodes
    private void ViewFile(int index)
    {
      // Ignored while the form is hidden or when the index falls outside m_PdfFiles, for example
      // an active row index of -1.
      if (!Visible || index < 0 || index >= m_PdfFiles.Length)
      {
        return;
      }

      CUtil.ViewFileInStandardApp(m_PdfFiles[index]);
    }

    private void ExportFiles(string caption, IList<string> filePaths)
    {
      // The source folder is taken from the first selected path only.
      string sourceFolder = Path.GetDirectoryName(filePaths[0]);
      string destinationFolder = Settings.Default.LastDataStoragePath;
      if (string.IsNullOrEmpty(destinationFolder))
      {
        // Falls back to the Personal special folder when no last storage path is set.
        destinationFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      }

      using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
      {   
        folderBrowserDialog.Description = frmShowPdf_Resources.Select_the_destination_folder_for_the_export;
        folderBrowserDialog.SelectedPath = destinationFolder;
        folderBrowserDialog.ShowNewFolderButton = true;

        DialogResult result;

        do
        {
          // The dialog is owned by the most recently opened form.
          result = folderBrowserDialog.ShowDialog(Application.OpenForms[Application.OpenForms.Count - 1]);
          if (result != DialogResult.OK)
          {
            return;
          }
          // Choosing the source folder shows a message and reopens the dialog; cancelling at any
          // point returns without copying.
          if (folderBrowserDialog.SelectedPath == sourceFolder)
          {
            CUtil.ShowMsgBox(frmShowPdf_Resources.The_destination_folder_must_differ_from_the_source_folderbrbrPlease_try_again, frmShowPdf_Resources.Export, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
        }
        while (folderBrowserDialog.SelectedPath == sourceFolder);

        destinationFolder = folderBrowserDialog.SelectedPath;
        if (Settings.Default.LastDataStoragePath != destinationFolder)
        {
          // Remembers the chosen folder as the default for the next export.
          Settings.Default.LastDataStoragePath = destinationFolder;
        }
      }

      foreach (string filePath in filePaths)
      {
        string destFilePath = Path.Combine(destinationFolder, Path.GetFileName(filePath));
        try
        {
          // Files with the same name in the destination are overwritten; a failed copy is logged
          // and the loop moves on to the next file.
          File.Copy(filePath, destFilePath, true);
        }
        catch (Exception ex)
        {
          CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, "Error copying file '{0}' to '{1}' ({2} - {3})", new object[] { filePath, destinationFolder, ex.GetType().Name, ex.Message });
        }
      }
    }
    #endregion file handling methodes

    #region designer
    private System.ComponentModel.IContainer components;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShowPdf));
      this.lblInfo = new DevComponents.DotNetBar.LabelX();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // bottomDockSite
      // 
      resources.ApplyResources(this.bottomDockSite, "bottomDockSite");
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      // 
      // lblInfo
      // 
      this.lblInfo.BackColor = System.Drawing.SystemColors.Info;
      // 
      // 
      // 
      this.lblInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblInfo.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
      resources.ApplyResources(this.lblInfo, "lblInfo");
      this.lblInfo.Name = "lblInfo";
      this.lblInfo.PaddingBottom = 2;
      this.lblInfo.PaddingLeft = 2;
      this.lblInfo.PaddingRight = 2;
      this.lblInfo.PaddingTop = 2;
      this.lblInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.lblInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
      this.lblInfo.WordWrap = true;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.lblInfo);
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      // 
      // frmShowPdf
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(201)))), ((int)(((byte)(235)))));
      this.Controls.Add(this.panel2);
      this.Name = "frmShowPdf";
      this.OkButtonOnly = true;
      this.TopLeftCornerSize = 20;
      this.Load += new System.EventHandler(this.frmShowPdf_Load);
      this.Resize += new System.EventHandler(this.frmShowPdf_Resize);
      this.Controls.SetChildIndex(this.bottomDockSite, 0);
      this.Controls.SetChildIndex(this.panel1, 0);
      this.Controls.SetChildIndex(this.panel2, 0);
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion Windows Form Designer generated code

    private DevComponents.DotNetBar.LabelX lblInfo;
    private System.Windows.Forms.Panel panel2;
    #endregion designer
  }
}
