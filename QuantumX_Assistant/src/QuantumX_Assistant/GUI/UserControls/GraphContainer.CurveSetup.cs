/*
 * Builds and maintains the TeeChart plot of sampled signals and the FarPoint Spread grid that
 * lists them. InitGraphs creates one shared time axis and three axis systems, each a left and a
 * right y-axis plus a dummy curve kept out of the legend, and stores them in m_IYAxis and
 * m_ICurves. ConfigLayers then stacks the used axis systems vertically and shows or hides each
 * axis by where curves sit. AddCurve and RemoveCurve keep m_ICurves, m_CurveConfigs and
 * m_CurveKeys in step, keyed by signal path, and refresh unit captions through
 * SetUnitInAxisCaption. The remaining helpers lay out the grid columns and turn color lists into
 * colon-separated strings and back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using SELDAVIK.Graph.Interfaces;
using SELDAVIK.Graph.TeeChartGraph;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using Steema.TeeChart;
using Steema.TeeChart.Tools;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls {
  /// <summary>
  /// Container UserControl for showing the graph of the sampled data.
  /// </summary>
  public partial class GraphContainer : UserControl {
    #region Initialization
    /// <summary>
    /// create the graph window
    /// </summary>
    private void InitGraphs() {
      // create graph
      m_IGraph = new SELDAVIK.Graph.TeeChartGraph.Graph { Compressed = SELDAVIK.QuantumX_Assistant.Properties.Settings.Default.ScopeCompressed };

      // The legend tooltip provider wraps the chart's legend, and its tooltip info is registered
      // here so ShowLegendTooltip can later fetch it from superTooltip1; -1 marks that no legend
      // entry has shown a tooltip yet.
      m_IGraph.LegendVisible = cbiShowLegend.Checked;
      m_LegendSuperToolTipProvider = new LegendSuperTooltipProvider(((TChart) (m_IGraph as SELDAVIK.Graph.TeeChartGraph.Graph)).Legend);
      superTooltip1.SetSuperTooltip(m_LegendSuperToolTipProvider, new SuperTooltipInfo());
      m_LastLegendToolTipIndex = -1;


      // add the x-axis that is shared by all axe systems
      IAxis iXAxis = new SELDAVIK.Graph.TeeChartGraph.Axis();
      // The caption suffix follows m_IsAbsScopeTime, so the axis says whether time is absolute or
      // relative; this caption is fixed here and is not refreshed in this method.
      iXAxis.Caption = ctlGraphContainer_Resources.Time_in_seconds + (m_IsAbsScopeTime ? " (abs.)" : " (rel.)");
      iXAxis.LabelsFormat = cDefaultLabelFormat;
      // adjust the offset between series area and axis end
      (iXAxis as Steema.TeeChart.Axis).MaximumOffset = 5;
      (iXAxis as Steema.TeeChart.Axis).MinimumOffset = 5;
      // Every curve, dummy or real, uses this one axis as its horizontal axis, so zooming or
      // scrolling time moves all axis systems together.
      m_IXAxis = iXAxis;

      // add three axe systems
      for (int i = 1; i <= 3; i++) {
        // axis for curve
        IAxis iYAxis = new SELDAVIK.Graph.TeeChartGraph.Axis();
        // Autoscaling is off and the range fixed to -1..1, so an empty axis system still shows a
        // stable scale until curves arrive.
        iYAxis.AutoScaleMode = eAutoScaleMode.None;
        iYAxis.Max = 1;
        iYAxis.Min = -1;
        iYAxis.Caption = string.Empty;
        iYAxis.LabelsFormat = cDefaultLabelFormat;
        // adjust the offset between series area and axis end
        (iYAxis as Steema.TeeChart.Axis).MaximumOffset = 5;
        (iYAxis as Steema.TeeChart.Axis).MinimumOffset = 5;
        // Axes are added in pairs, left then right, so axis system n (zero-based) sits at index 2n
        // and its right axis at 2n+1; AddCurve and ConfigLayers rely on this layout.
        m_IYAxis.Add(iYAxis);

        // add a dummy curve to keep axes visible
        ICurve iCurve = new Curve();
        iCurve.HorizontalAxis = m_IXAxis;
        iCurve.VerticalAxis = iYAxis;
        // The dummy holds only the cDummyXValues/cDummyYValues points; its visible range of 2
        // x-units is a value AddCurve may later copy, since it reads the range from the first
        // entry of m_ICurves.
        iCurve.VisibleRangeInXAxisUnits = 2;
        iCurve.Color = Color.DarkBlue;
        // The caption doubles as the m_ICurves key, so ConfigLayers can find this dummy again
        // through the same format with the 1-based number i.
        iCurve.Caption = string.Format(cDummyNameFormat, i);
        iCurve.ShowInLegend = false;
        iCurve.AppendValues(cDummyXValues, cDummyYValues, 0.0);
        m_ICurves.Add(iCurve.Caption, iCurve);
        m_IGraph.AddCurveToGraph(iCurve);
        // Visibility is set after the curve joins the graph; at start only the first axis system
        // shows, the other two dummies stay hidden until ConfigLayers decides otherwise.
        iCurve.Visible = (i == 1);

        // axis on the other side of the same axis system
        iYAxis = new SELDAVIK.Graph.TeeChartGraph.Axis();
        iYAxis.AutoScaleMode = eAutoScaleMode.None;
        iYAxis.Max = 1;
        iYAxis.Min = -1;
        // OtherSide puts this axis on the right edge; it shares start and end positions with its
        // left partner and draws no grid, so only the left axis grid lines show.
        iYAxis.OtherSide = true;
        iYAxis.Caption = string.Empty;
        iYAxis.LabelsFormat = cDefaultLabelFormat;
        iYAxis.GridVisible = false;
        // adjust the offset between series area and axis end
        (iYAxis as Steema.TeeChart.Axis).MaximumOffset = 5;
        (iYAxis as Steema.TeeChart.Axis).MinimumOffset = 5;
        m_IYAxis.Add(iYAxis);
      }

      // m_GraphBackgroundColors is a two-column table per scheme, column 0 the gradient start and
      // column 1 the end; an image index above the last scheme falls back to scheme 0.
      int index = biGraphColorScheme.ImageIndex;
      if (index > m_GraphBackgroundColors.GetUpperBound(0)) {
        index = 0;
      }
      m_IGraph.BackgroundStartColor = m_GraphBackgroundColors[index, 0];
      m_IGraph.BackgroundEndColor = m_GraphBackgroundColors[index, 1];

      m_IGraph.Title = ctlGraphContainer_Resources.QXAssistant_Plots_click_to_edit;

      TChart chart = m_IGraph as TChart;
      // Panning is allowed in both directions; the zoom, undo-zoom and scroll handlers let this
      // control track the view, for example through m_IsZoomed, which ConfigLayers checks.
      chart.Panning.Allow = ScrollModes.Both;
      chart.Zoomed += m_IGraph_Zoomed;
      chart.UndoneZoom += m_IGraph_UndoneZoom;
      chart.Scroll += m_IGraph_Scroll;
      chart.MouseMove += m_IGraph_MouseMove;
      chart.MouseDown += m_IGraph_MouseDown;
      chart.ClickTitle += m_IGraph_ClickTitle;
      chart.AfterDraw += m_IGraph_AfterDraw;
      chart.PreviewKeyDown += m_IGraph_PreviewKeyDown;

      // The loop only fills up to two cursors, so a second call to InitGraphs does not add more
      // tools; m_Cursors and m_CursorKeys grow together and stay index-aligned.
      while (m_Cursors.Count < 2) {
        CursorTool cursor = new CursorTool(chart.Chart);
        // Cursors start inactive; snapping follows the cbiCursorSnap check box, and UseChartRect
        // keeps them inside the chart area.
        cursor.Active = false;
        cursor.Snap = cbiCursorSnap.Checked;
        cursor.Style = CursorToolStyles.Both;
        cursor.UseChartRect = true;
        // The first cursor is drawn blue and dashed, the second forest green and dotted, so the
        // two can be told apart in the plot.
        cursor.Pen.Color = m_Cursors.Count == 0 ? Color.Blue : Color.ForestGreen;
        cursor.Pen.Style = m_Cursors.Count == 0 ? DashStyle.Dash : DashStyle.Dot;
        cursor.Pen.Width = 2;
        cursor.Change += cursor_Change;

        m_Cursors.Add(cursor);
        chart.Tools.Add(cursor);
        m_CursorKeys.Add(string.Empty);
      }

      // The seven cursor label slots are reset to "-" placeholders each time the graph is built.
      m_CursorLabels.Clear();
      for (int iLabel = 0; iLabel < 7; iLabel++) {
        m_CursorLabels.Add("-");
      }

      // The chart is placed in the second panel before ConfigLayers runs, so the first axis layout
      // is applied to the hosted control.
      splitContainer1.Panel2.Controls.Add((Control) m_IGraph);
      ConfigLayers();

      TChart graphSimple = m_IGraph as TChart;
      // The zoom rectangle gets an opaque dark gray fill (alpha 0xFF) and is made visible while
      // the user drags to zoom.
      graphSimple.Chart.Zoom.Brush.Color = Color.FromArgb(0xFF, 0x40, 0x40, 0x40);
      graphSimple.Chart.Zoom.Brush.Visible = true;
    }

    /// <summary>
    /// A null grid is ignored. The bold font is created from the grid's current font, so it must be
    /// called after the grid font is final.
    /// </summary>
    private void SetGridProperties(FpSpread grid) {
      if (grid == null) {
        return;
      }

      // create a bold version of the standard font
      m_GridFontBold = new Font(grid.Font, FontStyle.Bold);

      SuperTooltipInfo ti = new SuperTooltipInfo();
      // A tooltip info is registered for the grid so the mouse handlers can show it later, but the
      // provider starts disabled.
      superTooltip3.SetSuperTooltip(grid, ti);
      superTooltip3.Enabled = false;
    }

    /// <summary>
    /// Each call adds one more subscription to the grid events, so calling it twice for the same
    /// grid would run every handler twice.
    /// </summary>
    private void SetGridEvents(FpSpread grid) {
      if (grid == null) {
        return;
      }

      // Wire up the button clicked event on the FpSpread
      grid.ButtonClicked += m_Grid_ButtonClicked;
      grid.CellClick += m_Grid_CellClick;
      grid.MouseLeave += m_Grid_MouseLeave;
      grid.MouseMove += m_Grid_MouseMove;
    }

    /// <summary>
    /// Builds the column layout with two header rows: most columns span both rows, while the Show
    /// header spans the three layer columns in row 0 and row 1 names each layer. The data rows are
    /// cleared at the end, so the sheet starts empty.
    /// </summary>
    private static void InitGraphSheetView(SheetView sheetView) {
      //
      // Create columns
      //
      // Add a color column
      ComplexBorder border = new ComplexBorder(null, null, new ComplexBorderSide(Color.Black), null);
      // The shared renderer rotates header text, used only for the narrow Color, X-channel,
      // right-axis and trigger columns.
      SELDAVIKHeaderRenderer headerRenderer = new SELDAVIKHeaderRenderer();
      headerRenderer.TextOrientation = FarPoint.Win.TextOrientation.FacingRight;
      headerRenderer.ButtonTextAlign = FarPoint.Win.ButtonTextAlign.Center;

      sheetView.ColumnHeaderRowCount = 2;
      // The row header is twice the row height wide and the color column one row height wide,
      // which makes the color swatch square.
      sheetView.RowHeader.Columns[0].Width = 2 * sheetView.Rows[0].Height;
      // Row mode with single row selection means a click selects one whole curve row, highlighted
      // light yellow.
      sheetView.OperationMode = OperationMode.RowMode;
      sheetView.SelectionPolicy = FarPoint.Win.Spread.Model.SelectionPolicy.Single;
      sheetView.SelectionUnit = FarPoint.Win.Spread.Model.SelectionUnit.Row;
      sheetView.SelectionBackColor = Color.LightYellow;

      // Span of 2 rows by 1 column: this header cell covers both header rows.
      sheetView.AddColumnHeaderSpanCell(0, (int) eGraphGridCol.Color, 2, 1);
      Column colColor = sheetView.Columns[(int) eGraphGridCol.Color];
      Cell cell = sheetView.ColumnHeader.Cells[0, (int) eGraphGridCol.Color];
      cell.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      cell.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      cell.Value = CUtil.GetLocalizedEnumText(eGraphGridCol.Color);
      cell.Renderer = headerRenderer;

      // Create a color grid cell type
      ColorCellType cellType1 = new ColorCellType();
      colColor.CellType = cellType1;

      colColor.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
      colColor.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      colColor.Width = sheetView.Rows[0].Height;
      colColor.MergePolicy = FarPoint.Win.Spread.Model.MergePolicy.None;
      colColor.Resizable = false;
      // The border draws a single black side on this column; the same border is also set on the
      // X-channel and Layer3 columns to separate column groups.
      colColor.Border = border;

      // Add a X-Channel column
      sheetView.AddColumnHeaderSpanCell(0, (int) eGraphGridCol.XChannel, 2, 1);
      Column colXChannel = sheetView.Columns[(int) eGraphGridCol.XChannel];

      sheetView.AddColumnHeaderSpanCell(0, (int) eGraphGridCol.XChannel, 2, 1);
      cell = sheetView.ColumnHeader.Cells[0, (int) eGraphGridCol.XChannel];
      cell.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      cell.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      cell.Value = CUtil.GetLocalizedEnumText(eGraphGridCol.XChannel);
      cell.Renderer = headerRenderer;

      // Create a radio button grid cell type without text or caption
      CustomRadioCellType cellType7 = new CustomRadioCellType();
      cellType7.ThreeState = false;
      cellType7.Caption = string.Empty;
      cellType7.TextAlign = FarPoint.Win.ButtonTextAlign.Left;

      // The X-channel column uses radio buttons without captions, 20 pixels wide and not
      // resizable.
      colXChannel.CellType = cellType7;
      colXChannel.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      colXChannel.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      colXChannel.Width = 20;
      colXChannel.MergePolicy = FarPoint.Win.Spread.Model.MergePolicy.None;
      colXChannel.Resizable = false;
      colXChannel.Border = border;

      // Add a Show header over the three layer columns
      sheetView.AddColumnHeaderSpanCell(0, (int) eGraphGridCol.Layer1, 1, 3);
      sheetView.ColumnHeader.Cells[0, (int) eGraphGridCol.Layer1].Value = CUtil.GetLocalizedEnumText(eGraphGridCol.Show);

      Column colShow = sheetView.Columns[(int) eGraphGridCol.Layer1];
      cell = sheetView.ColumnHeader.Cells[1, (int) eGraphGridCol.Layer1];
      cell.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      cell.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      cell.Value = CUtil.GetLocalizedEnumText(eGraphGridCol.Layer1);

      // Create a radio button grid cell type without text or caption
      cellType7 = new CustomRadioCellType();
      cellType7.ThreeState = false;
      cellType7.Caption = string.Empty;
      cellType7.TextAlign = FarPoint.Win.ButtonTextAlign.Left;

      colShow.CellType = cellType7;
      colShow.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      colShow.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      colShow.Width = 20;
      colShow.MergePolicy = FarPoint.Win.Spread.Model.MergePolicy.None;
      colShow.Resizable = false;

      colShow = sheetView.Columns[(int) eGraphGridCol.Layer2];
      cell = sheetView.ColumnHeader.Cells[1, (int) eGraphGridCol.Layer2];
      cell.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      cell.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      cell.Value = CUtil.GetLocalizedEnumText(eGraphGridCol.Layer2);

      // Create a radio button grid cell type without text or caption
      cellType7 = new CustomRadioCellType();
      cellType7.ThreeState = false;
      cellType7.Caption = string.Empty;
      cellType7.TextAlign = FarPoint.Win.ButtonTextAlign.Left;

      colShow.CellType = cellType7;
      colShow.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      colShow.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      colShow.Width = 20;
      colShow.MergePolicy = FarPoint.Win.Spread.Model.MergePolicy.None;
      colShow.Resizable = false;

      colShow = sheetView.Columns[(int) eGraphGridCol.Layer3];
      cell = sheetView.ColumnHeader.Cells[1, (int) eGraphGridCol.Layer3];
      cell.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      cell.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      cell.Value = CUtil.GetLocalizedEnumText(eGraphGridCol.Layer3);

      // Create a radio button grid cell type without text or caption
      cellType7 = new CustomRadioCellType();
      cellType7.ThreeState = false;
      cellType7.Caption = string.Empty;
      cellType7.TextAlign = FarPoint.Win.ButtonTextAlign.Left;

      colShow.CellType = cellType7;
      colShow.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      colShow.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      colShow.Width = 20;
      colShow.MergePolicy = FarPoint.Win.Spread.Model.MergePolicy.None;
      colShow.Resizable = false;
      colShow.Border = border;

      // Add a right axis column
      sheetView.AddColumnHeaderSpanCell(0, (int) eGraphGridCol.IsRightAxis, 2, 1);
      Column colIsRightAxis = sheetView.Columns[(int) eGraphGridCol.IsRightAxis];
      cell = sheetView.ColumnHeader.Cells[0, (int) eGraphGridCol.IsRightAxis];
      cell.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      cell.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      cell.Value = CUtil.GetLocalizedEnumText(eGraphGridCol.IsRightAxis);
      cell.Renderer = headerRenderer;

      // Create a checkbox grid cell type without text or caption
      CustomCheckBoxCellType cellType2 = new CustomCheckBoxCellType();
      cellType2.ThreeState = false;
      cellType2.Caption = string.Empty;
      cellType2.TextAlign = FarPoint.Win.ButtonTextAlign.Left;

      colIsRightAxis.CellType = cellType2;
      colIsRightAxis.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      colIsRightAxis.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      colIsRightAxis.Width = 18;
      colIsRightAxis.MergePolicy = FarPoint.Win.Spread.Model.MergePolicy.None;
      colIsRightAxis.Resizable = false;

      // Add a Trigger column
      sheetView.AddColumnHeaderSpanCell(0, (int) eGraphGridCol.IsTrigger, 2, 1);
      Column colIsTrigger = sheetView.Columns[(int) eGraphGridCol.IsTrigger];
      sheetView.AddColumnHeaderSpanCell(0, (int) eGraphGridCol.IsTrigger, 2, 1);
      cell = sheetView.ColumnHeader.Cells[0, (int) eGraphGridCol.IsTrigger];
      cell.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      cell.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      cell.Value = CUtil.GetLocalizedEnumText(eGraphGridCol.IsTrigger);
      cell.Renderer = headerRenderer;

      // Create a radio button grid cell type without text or caption
      CustomRadioCellType cellType3 = new CustomRadioCellType();
      cellType3.ThreeState = false;
      cellType3.Caption = string.Empty;
      cellType3.TextAlign = FarPoint.Win.ButtonTextAlign.Left;

      colIsTrigger.CellType = cellType3;
      colIsTrigger.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      colIsTrigger.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      colIsTrigger.Width = 19;
      colIsTrigger.MergePolicy = FarPoint.Win.Spread.Model.MergePolicy.None;
      colIsTrigger.Resizable = false;

      // Create a Name column
      sheetView.AddColumnHeaderSpanCell(0, (int) eGraphGridCol.Name, 2, 1);
      Column colName = sheetView.Columns[(int) eGraphGridCol.Name];
      cell = sheetView.ColumnHeader.Cells[0, (int) eGraphGridCol.Name];
      cell.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      cell.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      cell.Value = CUtil.GetLocalizedEnumText(eGraphGridCol.Name);

      // Create the cell type the will display the sensor name
      FarPoint.Win.Spread.CellType.TextCellType cellType5 = new FarPoint.Win.Spread.CellType.TextCellType();
      // Name and Signal cells are read-only static text, so users can't edit them in the grid.
      cellType5.ReadOnly = true;
      cellType5.Static = true;

      colName.CellType = cellType5;
      colName.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      colName.Width = 50;

      // Add a Sensor Name column
      sheetView.AddColumnHeaderSpanCell(0, (int) eGraphGridCol.Sensor, 2, 1);
      Column colCaption = sheetView.Columns[(int) eGraphGridCol.Sensor];
      cell = sheetView.ColumnHeader.Cells[0, (int) eGraphGridCol.Sensor];
      cell.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      cell.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      cell.Value = CUtil.GetLocalizedEnumText(eGraphGridCol.Sensor);

      // Create a icon+text display cell type
      ImageTextCellType cellType10 = new ImageTextCellType();
      cellType10.ImagePosition = ImageTextCellType.eImagePosition.Left;

      colCaption.CellType = cellType10;
      colCaption.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      colCaption.Width = 50;
      colCaption.MergePolicy = FarPoint.Win.Spread.Model.MergePolicy.None;

      // Add a Signal column
      sheetView.AddColumnHeaderSpanCell(0, (int) eGraphGridCol.Signal, 2, 1);
      Column colSignal = sheetView.Columns[(int) eGraphGridCol.Signal];
      cell = sheetView.ColumnHeader.Cells[0, (int) eGraphGridCol.Signal];
      cell.HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      cell.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      cell.Value = CUtil.GetLocalizedEnumText(eGraphGridCol.Signal);

      // Create the cell type the will display the signal name
      cellType5 = new FarPoint.Win.Spread.CellType.TextCellType();
      cellType5.ReadOnly = true;
      cellType5.Static = true;

      colSignal.CellType = cellType5;
      colSignal.VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      colSignal.Width = 50;
      colSignal.MergePolicy = FarPoint.Win.Spread.Model.MergePolicy.None;

      // Adjust heigh of column header rows
      for (int r = 0; r < sheetView.ColumnHeader.Rows.Count; r++) {
        // The loop adds 4 pixels to every header row, here both rows.
        sheetView.ColumnHeader.Rows[r].Height += 4;
      }

      // set alignment of row header
      sheetView.RowHeader.Columns[0].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
      sheetView.RowHeader.Columns[0].VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center;
      ((Column) sheetView.RowHeader.Columns.Default).Resizable = false;
      sheetView.SheetCornerStyle.Locked = false;
      sheetView.SheetCornerStyle.Parent = "HeaderDefault";
      sheetView.SheetName = "Sheet1";
      sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

      // Clear the rows
      sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
      sheetView.RowCount = 0;
    }


    /// <summary>
    /// Adds an item with no tag.
    /// </summary>
    private void AddComboItem(ComboBoxItem comboBoxItem, string text) {
      AddComboItem(comboBoxItem, text, null);
    }

    /// <summary>
    /// Wraps the text and optional tag in a new ComboItem and appends it to the combo box items.
    /// </summary>
    private void AddComboItem(ComboBoxItem comboBoxItem, string text, object tag) {
      ComboItem item = new ComboItem();
      item.Text = text;
      item.Tag = tag;
      comboBoxItem.Items.Add(item);
    }

    /// <summary>
    /// convert a colon separated string to a list of colors
    /// </summary>
    private void ConvertStringToColorList(List<Color> colorList, string colorsString, bool appendToList) {
      // Splits on ':' and converts each part with invariant culture, the inverse of
      // ConvertColorListToString. Unless appending, the list is cleared first.
      ColorConverter converter = new ColorConverter();
      string[] colorStringList = colorsString.Split(new char[] {':'});
      if (!appendToList) {
        colorList.Clear();
      }
      // A part that fails to convert stops the loop; the colors converted before it stay in the
      // list and no error reaches the caller.
      try {
        foreach (string item in colorStringList) {
          colorList.Add((Color)converter.ConvertFromInvariantString(item));
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Convert a list of colors to a string
    /// </summary>
    private string ConvertColorListToString(List<Color> colorList) {
      // Joins the invariant-culture string of each color with ':' between them; an empty list
      // gives an empty string.
      System.Drawing.ColorConverter converter = new System.Drawing.ColorConverter();
      StringBuilder colorString = new StringBuilder();
      foreach (Color color in colorList) {
        if (colorString.Length > 0) {
          colorString.Append(':');
        }
        colorString.Append(converter.ConvertToInvariantString(color));
      }

      return colorString.ToString();
    }
    #endregion
    #region private methods
    /// <summary>
    /// add a curve to graph and grid view
    /// </summary>
    private void AddCurve(SignalData signalData, int axisSystemNo, bool isRightAxis, Color curveColor, string unit, int rowNo) {
      // A null signal is ignored. The target axis is m_IYAxis[axisSystemNo*2 + 1 for right], for
      // example axis system 1 on the right picks index 3.
      if (signalData==null) {
        return;
      }

      IAxis iYAxis = m_IYAxis[axisSystemNo*2 + (isRightAxis ? 1 : 0)];
      string key = GetCurveKey(signalData);
      // An existing curve key means the signal is only being moved to another axis: it is
      // detached, gets new axes and config, and is re-added, and the axis it left gets its caption
      // recomputed.
      if (m_ICurves.ContainsKey(key)) {
        // the curve already exists -> remove it from the graph, update the YAxis and put it into the graph again,
        IAxis oldIYAxis = m_ICurves[key].VerticalAxis;
        m_IGraph.RemoveCurveFromGraph(m_ICurves[key]);
        m_ICurves[key].HorizontalAxis = m_IXAxis;
        m_ICurves[key].VerticalAxis = iYAxis;
        m_CurveConfigs[key].AxisSystemNo = axisSystemNo;
        m_CurveConfigs[key].IsRightAxis = isRightAxis;
        m_IGraph.AddCurveToGraph(m_ICurves[key]);

        SetUnitInAxisCaption(oldIYAxis);
      } else {
        // create a new curve 
        ICurve iCurve = new Curve();
        iCurve.HorizontalAxis = m_IXAxis;
        iCurve.VerticalAxis = iYAxis;
        // The new curve copies the visible x-range of the first entry in m_ICurves, so all curves
        // share the same time window.
        iCurve.VisibleRangeInXAxisUnits = m_ICurves.Values[0].VisibleRangeInXAxisUnits;
        iCurve.Color = curveColor;
        // Display the signal name only, or prefixed with the part of the signal path after the first dot
        if (!cbiShowNumberInLegend.Checked) {
          iCurve.Caption = signalData.SignalOrChannelName;
        } else {
          // With numbers shown, the caption takes the path after its first dot, for example a path
          // "A.B.C" gives "B.C" followed by the signal name; a path without a dot is used whole,
          // since IndexOf returns -1 and Substring(0) keeps all.
          string s = signalData.SignalPath;
          iCurve.Caption = (s.Substring(s.IndexOf('.') + 1) + " " + signalData.SignalOrChannelName);
        }

        iCurve.XUnit = string.Empty;
        iCurve.YUnit = signalData.OutputUnit;
        // T0 and dt are set to -1 on every new curve.
        iCurve.T0 = -1;
        iCurve.dt = -1;
        // CAN input channels, digital I/O and limit switch functions are drawn as steps instead of
        // sloped lines.
        iCurve.Stairs = signalData.IsCanInChannel || signalData.IsDigitalIO || signalData.IsLimitSwitchFunction;

        // The UUID is registered only for a new curve, matching the single RemoveUsedUuid call in
        // RemoveCurve.
        AddUsedUuid(signalData.UUID);
        m_CurveKeys.Add(key);
        // The config keeps the unit parameter, which SetUnitInAxisCaption shows as the axis
        // caption; the curve's YUnit comes from the signal's output unit instead.
        m_CurveConfigs.Add(key, new CurveConfig(axisSystemNo, isRightAxis, unit, signalData, rowNo));
        m_ICurves.Add(key, iCurve);
        m_IGraph.AddCurveToGraph(iCurve);
      }

      // update the unit caption 
      SetUnitInAxisCaption(iYAxis);

      // Adding any curve enables the measurement start button; RemoveCurve disables it again once
      // the last curve is gone. AddCurve does not call ConfigLayers, so axis layout and visibility
      // are not refreshed here.
      if (!biGraphMeasurementStart.Enabled) {
        biGraphMeasurementStart.Enabled = true;
      }
   }

    /// <summary>
    /// Remove a curve from the graph
    /// </summary>
    private void RemoveCurve(SignalData signalData) {
      if (signalData == null) {
        return;
      }
      // Only the signal path identifies the curve, so removal works for any SignalData with the
      // same path.
      string key = GetCurveKey(signalData);
      if (!m_ICurves.ContainsKey(key)) {
        return;
      }

      // The axis is read before removal so its caption can be recomputed from the curves still on
      // it.
      IAxis oldIYAxis = m_ICurves[key].VerticalAxis;

      m_IGraph.RemoveCurveFromGraph(m_ICurves[key]);
      // All three collections drop the key together, keeping m_ICurves, m_CurveConfigs and
      // m_CurveKeys in step.
      m_ICurves.Remove(key);
      m_CurveConfigs.Remove(key);
      m_CurveKeys.Remove(key);

      RemoveUsedUuid(signalData.UUID);

      SetUnitInAxisCaption(oldIYAxis);

      if (m_CurveKeys.Count == 0 && biGraphMeasurementStart.Enabled) {
        biGraphMeasurementStart.Enabled = false;
      }
   }

    /// <summary>
    /// Curve keys are signal paths; null gives an empty key.
    /// </summary>
    private static string GetCurveKey(SignalData signalData) {
      if (signalData == null) {
        return string.Empty;
      }
      return signalData.SignalPath;
    }

    /// <summary>
    /// Configure layer ordering
    /// </summary>
    private void ConfigLayers() {
      // While zoomed, the axis layout is kept as it is, so layers set during zoom stay unchanged
      // until ConfigLayers runs again outside zoom mode.
      if (m_IsZoomed) {
        // don't change the layer states while in zoom mode
        return;
      }
      m_UsedIYAxises.Clear();
      // Both arrays have one slot per axis system, as m_IYAxis holds two axes per system.
      int[] totalCurveCounts = new int[m_IYAxis.Count/2];
      int[] rightAxisCurveCounts = new int[m_IYAxis.Count/2];
      int lastUsedAxisSystem = 0;
      // check the curves who's axes to show or hide
      for (int i = 0; i < m_CurveConfigs.Count; i++) {
        int axisSystemNo = m_CurveConfigs.Values[i].AxisSystemNo;
        totalCurveCounts[axisSystemNo]++;
        if (m_CurveConfigs.Values[i].IsRightAxis) {
          rightAxisCurveCounts[axisSystemNo]++;
        }
        // lastUsedAxisSystem becomes the highest used axis system number plus 1, so gaps count:
        // curves only in system 2 give 3 stacked systems.
        if (lastUsedAxisSystem < axisSystemNo + 1) {
          lastUsedAxisSystem = axisSystemNo + 1;
        }
      }

      // The vertical layout is only recomputed when the number of stacked systems changes.
      if (m_UsedAxisSystemCount != lastUsedAxisSystem) {

        // adjust the position of all left axe systems and those shared right axes
        m_IYAxis[0].StartPosition = 0;
        m_IYAxis[1].StartPosition = 0;

        if (lastUsedAxisSystem > 0) {
          double space = 5;
          // Positions are percent of the chart height with a 5 percent gap. For 3 systems each
          // gets (100 - 2*5)/3 = 30: axes 0/1 span 0..30, 2/3 span 35..65 and 4/5 span 70..100;
          // for 2 systems each gets 47.5, with the second starting at 52.5.
          double axeLength = (100 - (lastUsedAxisSystem - 1) * space) / lastUsedAxisSystem;
          for (int i = 0; i < lastUsedAxisSystem - 1; i++) {
            double start = (axeLength + space) * (i + 1);
            m_IYAxis[i * 2].EndPosition = start - space;
            m_IYAxis[i * 2 + 1].EndPosition = start - space;
            m_IYAxis[(i + 1) * 2].StartPosition = start;
            m_IYAxis[(i + 1) * 2 + 1].StartPosition = start;
          }
          m_IYAxis[(lastUsedAxisSystem - 1) * 2].EndPosition = 100;
          m_IYAxis[(lastUsedAxisSystem - 1) * 2 + 1].EndPosition = 100;
        } else {
          // no curves: the first axis system uses the full height
          m_IYAxis[0].EndPosition = 100;
          m_IYAxis[1].EndPosition = 100;
        }
      }

      for (int i = 0; i < lastUsedAxisSystem; i++) {
        // hide the visibility dummy curve if there is one real curve with axis in this axis system
        m_ICurves[string.Format(cDummyNameFormat, i + 1)].Visible = totalCurveCounts[i] == 0;

        // make only the right or left axes visible
        m_IYAxis[i * 2].Visible = (totalCurveCounts[i] == 0 || totalCurveCounts[i] > rightAxisCurveCounts[i]);
        m_IYAxis[i * 2 + 1].Visible = rightAxisCurveCounts[i] > 0;

        if (m_IYAxis[i*2].Visible) {
          m_UsedIYAxises.Add(m_IYAxis[i*2]);
        }

        if (m_IYAxis[i*2+1].Visible) {
          m_UsedIYAxises.Add(m_IYAxis[i*2+1]);
        }
      }

      // Systems above the last used one are hidden, except system 0, which keeps its dummy and
      // left axis so an empty graph still shows one axis.
      for (int i = lastUsedAxisSystem; i < totalCurveCounts.Length; i++) {
        m_ICurves[string.Format(cDummyNameFormat, i + 1)].Visible = (i == 0);
        m_IYAxis[i * 2].Visible = (i == 0);
        m_IYAxis[i * 2 + 1].Visible = false;
        if (m_IYAxis[i*2].Visible) {
          m_UsedIYAxises.Add(m_IYAxis[i*2]);
        }
      }

      // The stored count is what the next call compares against to skip the layout step.
      m_UsedAxisSystemCount = lastUsedAxisSystem;

      m_IGraph.UpdateAxes();
    }

    /// <summary>
    /// Get the color of the curve in the given grid row
    /// </summary>
    /// <param name="sheetView">grid sheet holding the curves</param>
    /// <param name="rowNo">row of the curve</param>
    /// <returns></returns>
    private static Color GetColor(SheetView sheetView, int rowNo) {
      // The cell must hold a Color; the cast reads the value stored in the color column of that
      // row.
      return (Color) sheetView.Cells[rowNo, (int) eGraphGridCol.Color].Value;
    }

    /// <summary>
    /// Update the y-axis caption depending on the curves using this axis
    /// </summary>
    private void SetUnitInAxisCaption(IAxis iYAxis) {
      // Only real curves from m_CurveKeys are checked, not dummies; if several curves share the
      // axis, the last one in m_CurveKeys decides the caption.
      string key = string.Empty;
      foreach (string curveKey in m_CurveKeys) {
        if (iYAxis.Equals(m_ICurves[curveKey].VerticalAxis)) {
          key = curveKey;
        }
      }

      // A null or empty unit yields an empty caption, and an axis with no curves left also gets an
      // empty caption.
      if (!string.IsNullOrEmpty(key)) {
        iYAxis.Caption = string.IsNullOrEmpty(m_CurveConfigs[key].Unit) ? string.Empty : m_CurveConfigs[key].Unit;
      } else {
        iYAxis.Caption = string.Empty;
      }
    }

    private void ShowLegendTooltip(string titleText, string messageText, string footerText, Image image) {
      // The tooltip info registered in InitGraphs is reused; if it is missing the call does
      // nothing, and the tooltip stays hidden.
      m_LegendSuperToolTipProvider.Hide();
      SuperTooltipInfo sti = (SuperTooltipInfo)superTooltip1.SuperTooltipInfoTable[m_LegendSuperToolTipProvider];
      if (sti == null) {
        return;
      }
      // Header and footer show only when their text is non-empty.
      sti.HeaderVisible = !string.IsNullOrEmpty(titleText);
      if (sti.HeaderVisible) {
        sti.HeaderText = titleText;
      }

      sti.BodyText = messageText;
      if (image != null) {
        sti.BodyImage = image;
      } else {
        // Without an image the body shows a new copy of the Info resource bitmap on each call.
        sti.BodyImage = new Bitmap(Properties.Resources.Info);
      }

      sti.FooterVisible = !string.IsNullOrEmpty(footerText);
      if (sti.FooterVisible) {
        sti.FooterText = footerText;
      }
      m_LegendSuperToolTipProvider.Show();
    }

    #endregion
  }
}
