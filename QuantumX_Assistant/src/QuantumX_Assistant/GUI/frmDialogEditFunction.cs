/*
 * Runs a dialog for editing a function object. A property grid shows the object returned by
 * m_XDevices.Sensor.GetFunctionRefFromObject. Its input signal references are listed in m_Grid, an
 * optional dynamic PID input in m_Grid2, and an optional numeric matrix with named output rows in
 * m_GridMatrix. The source tree is rebuilt from the system tree by BuildSourceTopology and
 * narrowed by two check boxes; a tree node reaches the selected grid row by double click, context
 * menu or drag and drop, always through SetSignalRefInSelection, which writes the reference and
 * redraws that grid. Load fills the property grid, matrix, inputs and PID input in that order, and
 * property changes repeat parts of that sequence. Edits are written into the object at once
 * through m_XDevices, and closing without m_IsClosedOk leaves Object as null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.AdvTree;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    /// <summary>
    /// Load reads Object and, through BuildSourceTopology, SystemTreeView, so both must be set
    /// before the form is shown; Load throws when the XDevices passed to the constructor is null.
    /// </summary>
    public class frmDialogEditFunction : frmDialogTemplate
    {
        #region Classes

        /// <summary>
        /// Column layout shared by m_Grid and m_Grid2. The integer values are used directly as
        /// column indices, and ColCount is the number of real columns, so a new column must be
        /// inserted before ColCount.
        /// </summary>
        [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eSourcesGridCol>))]
        public enum eSourcesGridCol
        {
            /// <summary>
            /// Visible column showing the long module text produced by GetLongSignalReferenceTexts.
            /// </summary>
            ModuleName,
            /// <summary>
            /// Visible column showing the long signal text; it is the only column that the resize
            /// handlers refit to the free width, and it is drawn bold for isochronous or own
            /// signals.
            /// </summary>
            SignalName,
            /// <summary>
            /// Hidden column holding the raw module reference text taken from the input object.
            /// </summary>
            ModuleRef,
            /// <summary>
            /// Hidden column holding the raw signal reference text taken from the input object.
            /// </summary>
            SignalRef,
            /// <summary>
            /// Count of columns, not a column; passed to InitSheetView as the column count.
            /// </summary>
            ColCount,
        }      
        #endregion

        /// <summary>
        /// Passed as row, column or count to AddSelection to select a whole row, a whole column or,
        /// for all four arguments, the whole sheet.
        /// </summary>
        private const int cAll = -1;        

        /// <summary>
        /// Every read and write of function data, matrix, names, inputs and alerts goes through
        /// this object.
        /// </summary>
        private readonly XDevices   m_XDevices;
        /// <summary>
        /// The signal whose function is edited; its UUID and device flags decide tree filtering and
        /// how self references are written and shown.
        /// </summary>
        private readonly SignalData m_SignalData;

        /// <summary>
        /// The function object being edited; FormClosing sets it to null when the dialog is not
        /// closed with OK.
        /// </summary>
        private object  m_Object;
        /// <summary>
        /// Read by SetPropertyGridObject during Load to expand all property grid items.
        /// </summary>
        private bool    m_ExpandAll;
        private SELDAVIKCheckedAdvTreeSystem m_SystemTreeView;
        private FpSpread m_GridMatrix;
        /// <summary>
        /// Cached matrix, rows are outputs and columns are sources; after each cell change or paste
        /// the whole array is written back with Sensor.SetMatrix.
        /// </summary>
        private double[,] m_Matrix;
        /// <summary>
        /// One name per matrix row; FillMatrixAndSetVisibility shows the matrix only when this
        /// length equals the matrix row count.
        /// </summary>
        private string[] m_OutputNames;
        /// <summary>
        /// Set once an output name was edited; a later property change keeps HasNewNames true only
        /// while the matrix still has rows.
        /// </summary>
        private bool m_HasNewMatrixNames;
        private FpSpread m_Grid;
        private FpSpread m_Grid2;
        /// <summary>
        /// Recreated by SetGridProperties for each grid, so the font of the last grid created is
        /// the one used for bold signal names.
        /// </summary>
        private Font m_GridFontBold;        
        /// <summary>
        /// Input objects of the function. The array only grows, so only the first m_InputsCount
        /// entries belong to the current function.
        /// </summary>
        private object[] m_Inputs;
        private int m_InputsCount;
        /// <summary>
        /// Guard so that clearing m_Grid2 from m_Grid's selection handler does not run m_Grid2's
        /// handler back into m_Grid.
        /// </summary>
        private bool m_IsGrid_Model_Selection_Changing;        
        /// <summary>
        /// Mirror guard for the opposite direction.
        /// </summary>
        private bool m_IsGrid2_Model_Selection_Changing;        
        /// <summary>
        /// Lets m_Grid_ClipboardPasting ignore a nested ClipboardPasting raised while it runs its
        /// own paste.
        /// </summary>
        private bool m_IsPasting;
        /// <summary>
        /// Published through HasNewNames; true after an output name was edited in this dialog.
        /// </summary>
        private bool m_HasNewNames;

        private IContainer components;
        private Panel panel2;
        private Panel panel3;
        private LabelX lblInfo;
        private SplitContainer splitContainer1;
        private ButtonX btnCollapseAll;
        private ButtonX btnExpandAll;
        private PropertyGrid propertyGrid1;
        private SplitContainer splitContainerSources;
        private SELDAVIKAdvTreeList SourcesTreeView;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyleNormal;
        private ElementStyle elementStyleSelected;
        private ElementStyle elementStyleNormalBold;
        private ElementStyle elementStyleSelectedBold;
        private DevComponents.AdvTree.ColumnHeader colName;
        private PanelEx pnlSourcesTitle;
        private ButtonX btnTreeCollapseAll;
        private ButtonX btnTreeExpandAll;
        private ContextMenuBar contextMenuBar1;
        private ButtonItem bixSourcesContext;
        private ButtonItem bixAssignSource;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbTreeShowIsoOnly;
        private SplitContainer splitContainerPropMatrix;
        private ButtonItem bixMatrixContext;
        private ButtonItem bixMatrixCopy;
        private ButtonItem bixMatrixPaste;
        private ButtonItem bixMatrixEditName;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbTreeShowAllModules;
        private SuperTooltip superTooltip1;
        private SplitContainer splitContainerSignals;
        private PanelEx pnlSignals1Title;
        private PanelEx pnlSignals2Title;

        #region Services


        /// <summary>
        /// Builds the three grids before any data exists; Load fills them later.
        /// </summary>
        public frmDialogEditFunction(XDevices xDevices, SignalData signalData)
        {
            // Designer setup must come first, because the lines below use controls it creates.
            InitializeComponent();

            m_XDevices = xDevices;
            m_SignalData = signalData;

            // Bold node styles reuse the tree font; both bold styles share one Font instance.
            elementStyleNormalBold.Font = new Font(SourcesTreeView.Font, FontStyle.Bold);
            elementStyleSelectedBold.Font = elementStyleNormalBold.Font;

            // CreateGrid calls SetGridProperties and SetGridEvents on the new grid; InitSheetView
            // then sets up ColCount columns and resets the row count to 0.
            m_Grid = CUtil.CreateGrid("m_Grid", splitContainerSignals.Panel1, SetGridProperties, SetGridEvents);
            CUtil.InitSheetView(m_Grid.ActiveSheet, SELDAVIKHeaderRenderer.Default, (int)eSourcesGridCol.ColCount, 1, InitSheetView);
            
            CUtil.SetGridColor(m_Grid, GlobalManager.Renderer as Office2007Renderer);

            // m_Grid2 gets the name "m_Grid", so SetGridProperties and SetGridEvents treat it as a
            // signal grid and not as the matrix.
            m_Grid2 = CUtil.CreateGrid("m_Grid", splitContainerSignals.Panel2, SetGridProperties, SetGridEvents);
            // Runs after m_Grid is assigned, so InitSheetView can tell the two sheets apart and
            // hook the matching selection handler.
            CUtil.InitSheetView(m_Grid2.ActiveSheet, SELDAVIKHeaderRenderer.Default, (int)eSourcesGridCol.ColCount, 1, InitSheetView);
            
            CUtil.SetGridColor(m_Grid2, GlobalManager.Renderer as Office2007Renderer);
            // Starts hidden. SetDynamicPidInputInGrid opens it only for a dynamic PID function.
            splitContainerSignals.Panel2Collapsed = true;

            // The name "m_GridMatrix" is what SetGridProperties and SetGridEvents test to give
            // this grid matrix behaviour and its Change and ClipboardPasting handlers.
            m_GridMatrix = CUtil.CreateGrid("m_GridMatrix", splitContainerPropMatrix.Panel2, SetGridProperties, SetGridEvents);
            // Turns on the grid's built-in clipboard keys for the matrix.
            m_GridMatrix.AutoClipboard = true;
            // Starts as a 1 by 1 sheet; FillMatrixAndSetVisibility reinitialises it with the real
            // matrix size.
            CUtil.InitSheetView(m_GridMatrix.ActiveSheet, SELDAVIKHeaderRenderer.Default, 1, 1, InitSheetViewMatrix);
            
            CUtil.SetGridColor(m_GridMatrix, GlobalManager.Renderer as Office2007Renderer);
            // Stays collapsed until FillMatrixAndSetVisibility finds a non-empty matrix.
            splitContainerPropMatrix.Panel2Collapsed = true;

            SourcesTreeView.SelectionChanged    += new EventHandler(SourcesTreeView_SelectionChanged);
            SourcesTreeView.MouseClick          += new MouseEventHandler(SourcesTreeView_MouseClick);
            SourcesTreeView.NodeDoubleClick     += new TreeNodeMouseEventHandler(SourcesTreeView_NodeDoubleClick);
            // Keeps the signal grids at least 300 pixels wide when the splitter is moved.
            splitContainerSources.Panel2MinSize = 300;
        }

        public string InfoText
        {
            get { return lblInfo.Text; }
            set { lblInfo.Text = value; }
        }
        public object Object
        {
            get { return m_Object; }
            set { m_Object = value; }
        }
        /// <summary>
        /// Setting the value while the form is visible clicks btnExpandAll whatever the new value
        /// is; before that, SetPropertyGridObject applies it during Load.
        /// </summary>
        public bool ExpandAll
        {
            get { return m_ExpandAll; }
            set
            {
                m_ExpandAll = value;
                if (Visible)
                {
                    btnExpandAll.PerformClick();
                }
            }
        }
        public SELDAVIKCheckedAdvTreeSystem SystemTreeView
        {
            get { return m_SystemTreeView; }
            set { m_SystemTreeView = value; }
        }
        public ImageList ImageListSystem
        {
            get { return SourcesTreeView.ImageList; }
            set { SourcesTreeView.ImageList = value; }
        }

        /// <summary>
        /// Read only; set by bixMatrixEditName_Click and recomputed in
        /// propertyGrid1_PropertyValueChanged.
        /// </summary>
        public bool HasNewNames
        {
            get { return m_HasNewNames; }
        }

        #endregion

        #region Eventhandler

        /// <summary>
        /// Layout first, then data: the property object must be set before the matrix and grids are
        /// filled, because SetPropertyGridObject loads m_Inputs, which SetInputsInGrid reads.
        /// </summary>
        private void frmDialogEditFunction_Load(object sender, EventArgs e)
        {
            if (m_XDevices == null)
            {
                // Every handler below dereferences m_XDevices, so the dialog refuses to open
                // without it.
                throw new NullReferenceException("m_XDevices must not be null!");
            }
            SuspendLayout();

            Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;

            // to make property grid control standalone identifiable in color
            CUtil.SetPropertyGridColors(propertyGrid1, renderer);
            // These buttons are placed over the property grid, so they take its background color.
            btnExpandAll.BackColor = propertyGrid1.BackColor;
            btnCollapseAll.BackColor = propertyGrid1.BackColor;
            btnTreeExpandAll.BackColor = propertyGrid1.BackColor;
            btnTreeCollapseAll.BackColor = propertyGrid1.BackColor;
            
            panel2.BringToFront();
            CUtil.FitControlToText(btnExpandAll);
            CUtil.FitControlToText(btnCollapseAll);
            // Centers the button in the 25 pixel strip at the top of the property grid; a 21 pixel
            // button gets an offset of 2.
            btnExpandAll.Top = propertyGrid1.Top + (25 - btnExpandAll.Height) / 2;
            btnExpandAll.Left = propertyGrid1.Left + 81;
            btnCollapseAll.Top = btnExpandAll.Top;
            btnCollapseAll.Left = btnExpandAll.Left + btnExpandAll.Width + 8;

            // Resets the cached inputs and matrix and then loads them from m_Object.
            SetPropertyGridObject();
            propertyGrid1.Focus();
            // Alphabetical sort is set after the object, so the chosen sort is applied to its
            // properties.
            propertyGrid1.PropertySort = PropertySort.Alphabetical;

            CUtil.FitControlToText(btnTreeExpandAll);
            CUtil.FitControlToText(btnTreeCollapseAll);
            // Both tree buttons and both check boxes should share one width. Example: buttons 40
            // and 50 wide give 98; with a 120 wide check box max is 120, so each button grows by
            // 60 and the boxes are set to 120.
            var width = btnTreeExpandAll.Width + 8 + btnTreeCollapseAll.Width;
            var max = Math.Max(width, Math.Max(cbTreeShowIsoOnly.Width, cbTreeShowAllModules.Width));
            if (width < max)
            {
                btnTreeExpandAll.Width += max / 2;
                btnTreeCollapseAll.Width += max / 2;
            }
            // Anchors both tree buttons to the bottom right of the title panel with a 4 pixel
            // margin and 8 pixels between them.
            btnTreeCollapseAll.Top = pnlSourcesTitle.Height - btnTreeCollapseAll.Height - 4;
            btnTreeCollapseAll.Left = pnlSourcesTitle.Width - (btnTreeCollapseAll.Width + 4);
            btnTreeExpandAll.Top = btnTreeCollapseAll.Top;
            btnTreeExpandAll.Left = btnTreeCollapseAll.Left - (btnTreeExpandAll.Width + 8);

            cbTreeShowIsoOnly.Left = btnTreeExpandAll.Left;
            cbTreeShowIsoOnly.Width = max;
            cbTreeShowAllModules.Left = btnTreeExpandAll.Left;
            cbTreeShowAllModules.Width = max;

            // Designer defaults leave both boxes checked; clearing them runs their CheckedChanged
            // handlers, which build the tree and then remove unchecked and out-of-topology
            // modules, so no direct BuildSourceTopology call is made here.
            if (m_SignalData.IsMX410 || m_SignalData.IsMX411 || m_SignalData.IsMX403 || m_SignalData.IsMX460)
            {
                cbTreeShowIsoOnly.Checked = false;
                cbTreeShowAllModules.Checked = false;
            }
            else
            {
                BuildSourceTopology();
            }

            // Matrix, inputs and PID input are filled in this order; the first row of m_Grid is
            // then selected so Assign source has a target.
            FillMatrixAndSetVisibility();
            SetInputsInGrid();
            SetDynamicPidInputInGrid();
            SetActiveCell(m_Grid, 0, 0, true);            

            ResumeLayout();

            // Saved splitter distances are restored after layout resumes; a value of 0 or less
            // means none was stored yet.
            if (Properties.Settings.Default.frmDialogEditFunction_SplitterDistance1 > 0)
            {
                splitContainer1.SplitterDistance = Properties.Settings.Default.frmDialogEditFunction_SplitterDistance1;
            }
            if (Properties.Settings.Default.frmDialogEditFunction_SplitterDistance2 > 0)
            {
                splitContainerSources.SplitterDistance = Properties.Settings.Default.frmDialogEditFunction_SplitterDistance2;
            }
            // The third splitter exists only while the matrix panel is shown; with no stored value
            // it is split in half.
            if (!splitContainerPropMatrix.Panel2Collapsed)
            {
                if (Properties.Settings.Default.frmDialogEditFunction_SplitterDistance3 > 0)
                {
                    splitContainerPropMatrix.SplitterDistance = Properties.Settings.Default.frmDialogEditFunction_SplitterDistance3;
                }
                else
                {
                    splitContainerPropMatrix.SplitterDistance = splitContainerPropMatrix.Width / 2;
                }
            }
        }

        /// <summary>
        /// Stores splitter positions only when they changed; the matrix splitter is stored only
        /// while its panel is shown, so a collapsed panel never overwrites the saved value.
        /// </summary>
        private void frmDialogEditFunction_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Properties.Settings.Default.frmDialogEditFunction_SplitterDistance1 != splitContainer1.SplitterDistance)
            {
                Properties.Settings.Default.frmDialogEditFunction_SplitterDistance1 = splitContainer1.SplitterDistance;
            }
            if (Properties.Settings.Default.frmDialogEditFunction_SplitterDistance2 != splitContainerSources.SplitterDistance)
            {
                Properties.Settings.Default.frmDialogEditFunction_SplitterDistance2 = splitContainerSources.SplitterDistance;
            }
            if (!splitContainerPropMatrix.Panel2Collapsed && Properties.Settings.Default.frmDialogEditFunction_SplitterDistance3 != splitContainerPropMatrix.SplitterDistance)
            {
                Properties.Settings.Default.frmDialogEditFunction_SplitterDistance3 = splitContainerPropMatrix.SplitterDistance;
            }

            if (m_XDevices != null)
            {
                // Clears any alert this dialog raised.
                m_XDevices.ShowAlert(null);
            }
            // Callers read Object after the dialog closes; null tells them nothing was accepted.
            if (!m_IsClosedOk)
            {
                m_Object = null;
                return;
            }
        }

        /// <summary>
        /// Keeps the info label at least 49 pixels high and lets it grow to fit its wrapped text.
        /// </summary>
        private void frmDialogEditFunction_Resize(object sender, EventArgs e)
        {
            int calculatedHeight = Math.Max(49, lblInfo.GetPreferredSize(lblInfo.Size).Height);
            if (lblInfo.Height != calculatedHeight)
            {
                lblInfo.Height = calculatedHeight;
            }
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
        /// Checking removes non-isochronous nodes from the tree as it is; unchecking rebuilds the
        /// tree, since removed nodes cannot be brought back.
        /// </summary>
        private void cbTreeShowIsoOnly_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as DevComponents.DotNetBar.Controls.CheckBoxX).Checked)
            {
                ListTreeHelper.RemoveNonIsochronousNodes(SourcesTreeView, m_SignalData.UUID);
            }
            else
            {
                BuildSourceTopology();
            }
        }

        /// <summary>
        /// Unchecking filters the existing tree in place and keeps the selection by node name;
        /// checking rebuilds the full tree.
        /// </summary>
        private void cbTreeShowAllModules_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender as DevComponents.DotNetBar.Controls.CheckBoxX).Checked)
            {
                AdvTree tree = SourcesTreeView;
                string selectedNodeName = string.Empty;
                if (tree.SelectedNode != null)
                {
                    selectedNodeName = tree.SelectedNode.Name;
                }
                
                tree.BeginUpdate();

                // Modules not checked in the system tree are removed before those outside the
                // signal's topology.
                ListTreeHelper.RemoveSignalsNotChecked(tree.Nodes, m_SystemTreeView.GetCheckedTags<ulong>());
                ListTreeHelper.RemoveSignalsNotInTopology(tree.Nodes, m_SignalData.UUID);

                tree.EndUpdate();

                CUtil.SelectNodeAndEnsureVisible(tree, selectedNodeName);
            }
            else
            {
                BuildSourceTopology();
            }
        }
        private void btnTreeExpandAll_Click(object sender, EventArgs e)
        {
            CUtil.ExpandAllTreeNodes(SourcesTreeView);
        }

        private void btnTreeCollapseAll_Click(object sender, EventArgs e)
        {
            // Collapses only the bottom level, so module nodes stay open and their signals are
            // hidden.
            CUtil.CollapseAllBottomLevelTreeNodes(SourcesTreeView);
        }

        /// <summary>
        /// Cancels the menu when no node is selected, so Assign source is only offered with a node
        /// to assign.
        /// </summary>
        private void bixSourcesContext_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            if (SourcesTreeView.SelectedNode == null)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Assigns the selected tree node to the selected row. m_Grid is tried before m_Grid2, then
        /// the selection moves to the next row so nodes can be assigned in sequence.
        /// </summary>
        private void bixAssignSource_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }
            
            m_XDevices.ShowAlert(null);
            Node node = SourcesTreeView.SelectedNode;
            if (node == null)
            {
                return;
            }

            FpSpread grid = null;
            if (m_Grid.ActiveSheet.IsBlockSelected)
            {
                grid = m_Grid;
            }
            else if (!splitContainerSignals.Panel2Collapsed && m_Grid2.ActiveSheet.IsBlockSelected)
            {
                grid = m_Grid2;
            }

            if (grid == null)
            {
                // The target row must be shown as a block selection in one of the two grids.
                m_XDevices.ShowAlert(this, "Assign source - No grid selection found (yellow)");
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Assign source - No grid selection found (yellow)");
                return;
            }
            SheetView sheet = grid.ActiveSheet;
            // Row and column are read before the write, because SetSignalRefInSelection redraws
            // the grid.
            int row = sheet.ActiveRowIndex;
            int col = sheet.ActiveColumnIndex;            
            
            SetSignalRefInSelection(grid.ActiveSheet, node.Tag);

            // At the last row selection wraps to row 0 and, when the PID panel is shown, moves to
            // the other grid. Example: m_Grid has 3 rows and row 2 was assigned; next target is
            // m_Grid2 row 0, or m_Grid row 0 when the panel is collapsed.
            if (row < sheet.RowCount - 1)
            {
                row++;
            }
            else
            {
                if (!splitContainerSignals.Panel2Collapsed)
                {
                    grid = grid.Equals(m_Grid) ? m_Grid2 : m_Grid;
                }
                row = 0;
            }
            SetActiveCell(grid, row, col, true);
        }

        private void bixMatrixContext_PopupOpen(object sender, PopupOpenEventArgs e)
        {
        }

        /// <summary>
        /// Copies through the matrix sheet; its selection policy is Range, so a block of cells can
        /// be copied.
        /// </summary>
        private void bixMatrixCopy_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }
            m_GridMatrix.ActiveSheet.ClipboardCopy();
        }

        private void bixMatrixPaste_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }
            // Pasting raises ClipboardPasting, which m_Grid_ClipboardPasting takes over to update
            // m_Matrix.
            m_GridMatrix.ActiveSheet.ClipboardPaste();
        }

        /// <summary>
        /// Renames the output in the active row; this item is shown only after a right click on a
        /// row header.
        /// </summary>
        private void bixMatrixEditName_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            SheetView sheet = m_GridMatrix.ActiveSheet;

            using (frmDialogEnterString dia = new frmDialogEnterString())
            {
                int row = sheet.ActiveRowIndex;
                dia.EditString = sheet.RowHeader.Cells[row, 0].Value as string;
                dia.InfoText = frmDialogEditFunction_Resources.Enter_the_new_output_signal_name;
                // The tag is set on a clone, not on the resource image.
                Image img = Properties.Resources.A.Clone() as Image;
                img.Tag = "with_background";
                dia.Image = img;
                // On OK the name is written to the row header, to m_OutputNames and, as the whole
                // array, back to the object.
                if (dia.ShowDialog(Parent) == DialogResult.OK)
                {
                    sheet.RowHeader.Cells[row, 0].Value = dia.EditString;
                    m_OutputNames[row] = dia.EditString;
                    m_XDevices.Signal.SetMatrixNames(m_Object, m_OutputNames);
                    m_HasNewMatrixNames = true;
                    m_HasNewNames = true;
                }
            }
        }
        /// <summary>
        /// Handles three cases: a math type change, which is checked against the device and reverts
        /// if unsupported, the Logic Count, which is clamped to 1..32, and any other property,
        /// which only refreshes the view. The first two then reload inputs and grids.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            m_XDevices.ShowAlert(null);
            
            // Properties are matched by type and component type names, not by instance.
            bool isMathName = (e.ChangedItem.PropertyDescriptor.PropertyType.Name == "eMathTypes");
            bool isLogicRowCount = (e.ChangedItem.PropertyDescriptor.ComponentType.Name == "Logic" &&
                                    e.ChangedItem.PropertyDescriptor.Name == "Count");

            if (isMathName && !ConnectorHelper.ContainsFeature(m_SignalData, e.ChangedItem.Value as Enum))
            {
                m_XDevices.ShowAlert(this, frmDialogEditFunction_Resources._0__1_not_supported, e.ChangedItem.Label, CUtil.GetLocalizedEnumText(e.ChangedItem.Value as Enum));
                // Writes the old value back to the owning object so an unsupported math type never
                // stays set.
                e.ChangedItem.PropertyDescriptor.SetValue(e.ChangedItem.Parent.Value, e.OldValue);
                propertyGrid1.Refresh();
                btnExpandAll.PerformClick();
                return;
            }
            
            if (!isMathName && !isLogicRowCount)
            {
                // Switching the PID mode can show or hide the dynamic PID grid.
                if (e.ChangedItem.PropertyDescriptor.PropertyType.Name == "ePidMode")
                {
                    SetDynamicPidInputInGrid();
                }
                propertyGrid1.Refresh();
                btnExpandAll.PerformClick();
                return;
            }
            
            // Clamps out-of-range counts. Example: 40 is set to 32 and 0 is set to 1, each with an
            // alert naming the range.
            if (isLogicRowCount)
            {
                bool smaller1 = (int)e.ChangedItem.Value < 1;
                bool bigger32 = (int)e.ChangedItem.Value > 32;
                if (smaller1)
                {
                    e.ChangedItem.PropertyDescriptor.SetValue(e.ChangedItem.Parent.Value, 1);
                }
                if (bigger32)
                {
                    e.ChangedItem.PropertyDescriptor.SetValue(e.ChangedItem.Parent.Value, 32);
                }
                if (smaller1 || bigger32)
                {
                    m_XDevices.ShowAlert(this, frmDialogEditFunction_Resources._0_must_be_in_the_range_of_1_2, e.ChangedItem.PropertyDescriptor.DisplayName, 1, 32);
                }
            }
            else
            {
                // A new math type can change matrix size and names, so the matrix is reloaded.
                FillMatrixAndSetVisibility();
                // HasNewNames stays true only if names were edited and the new matrix still has
                // rows.
                m_HasNewNames = ((m_Matrix.GetLength(0) > 0) && m_HasNewMatrixNames);
            }
            
            propertyGrid1.Refresh();
            btnExpandAll.PerformClick();
            
            // The function may now have a different number of input objects; old references are
            // carried over to them by position.
            StoreInputsAndCopyOldSignalRefs();

            SetInputsInGrid();
            SetDynamicPidInputInGrid();
            SetActiveCell(m_Grid, 0, 0, true);

            // Only a math type change rebuilds the source tree, since it may change which sources
            // are offered.
            if (isMathName)
            {
                BuildSourceTopology();
            }
        }
        /// <summary>
        /// The matrix grid spreads its columns over the new width; the signal grids refit
        /// SignalName to the free width, at least 20 pixels, minus 2.
        /// </summary>
        private void m_Grid_Resize(object sender, EventArgs e)
        {
            FpSpread    grid = sender as FpSpread;
            if (grid == null)
            {
                return;
            }
            if (grid.Equals(m_GridMatrix))
            {
                SetMatrixColumnWidths();
                return;
            }

            SheetView   sheet = grid.ActiveSheet;
            // Skips a sheet that does not yet have the full signal column layout.
            if (sheet.ColumnCount != (int)eSourcesGridCol.ColCount)
            {
                return;
            }
            if (sheet.Columns[(int)eSourcesGridCol.SignalName].Visible)
            {
                sheet.SetColumnWidth((int)eSourcesGridCol.SignalName, (int)CUtil.GetAlignedColumnWidth(grid, sheet, (int)eSourcesGridCol.SignalName, 20) - 2);
            }
        }

        /// <summary>
        /// Keeps every resized column at least 20 pixels, then refits a neighbouring column so the
        /// visible columns fill the grid.
        /// </summary>
        private void m_Grid_ColumnWidthChanged(object sender, FarPoint.Win.Spread.ColumnWidthChangedEventArgs e)
        {
            FpSpread    grid = sender as FpSpread;
            if (grid == null)
            {
                return;
            }
            if (grid.Equals(m_GridMatrix))
            {
                return;
            }

            SheetView   sheet = grid.ActiveSheet;
            // The first changed range decides which neighbour is refit.
            ColumnWidthChangeExtents columnWidthExt = e.ColumnList[0] as ColumnWidthChangeExtents;

            foreach (ColumnWidthChangeExtents item in e.ColumnList)
            {
                for (int col = item.FirstColumn; col <= item.LastColumn; col++)
                {
                    if (sheet.Columns[col].Width < 20)
                    {
                        sheet.Columns[col].Width = 20;
                    }
                }
            }

            const int start = (int)eSourcesGridCol.SignalName;
            int col2 = start;

            // With ModuleRef and SignalRef hidden, resizing SignalName finds no visible resizable
            // column to its right, so col2 reaches ColumnCount and SignalName itself is refit;
            // resizing ModuleName leaves col2 at SignalName. Both cases refit SignalName.
            if (columnWidthExt.FirstColumn >= start && columnWidthExt.FirstColumn < (int)eSourcesGridCol.ColCount - 1)
            {
                col2 = columnWidthExt.FirstColumn + 1;
                // ignore signal ref column when looking for column to resize
                for (; col2 < sheet.ColumnCount; col2++)
                {
                    if (sheet.Columns[col2].Visible && sheet.Columns[col2].Resizable)
                    {
                        break;
                    }
                }
            }
            if (col2 == sheet.ColumnCount)
            {
                col2 = columnWidthExt.FirstColumn;
            }
            sheet.SetColumnWidth(col2, (int)CUtil.GetAlignedColumnWidth(grid, sheet, col2, 20) - 2);
        }

        /// <summary>
        /// Opens the matrix context menu on right clicks; returns for m_Grid and for any button but
        /// the right one.
        /// </summary>
        private void m_Grid_CellClick(object sender, CellClickEventArgs e)
        {
            FpSpread    grid = sender as FpSpread;
            if (grid == null)
            {
                return;
            }

            SheetView   sheet = grid.ActiveSheet;            
            if (grid.Equals(m_Grid))
            {
                return;
            }

            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            bool rowHeaderClicked = e.RowHeader && !e.ColumnHeader;
            bool columnHeaderClicked = !e.RowHeader && e.ColumnHeader;
            bool cornerClicked = e.RowHeader && e.ColumnHeader;
            // A click on a header, or on a cell outside the current selection, moves the selection
            // there first; a right click inside the selection keeps it so Copy acts on the whole
            // block.
            if ((e.RowHeader || e.ColumnHeader) || !sheet.IsSelected(e.Row, e.Column))
            {
                SetActiveCell(grid, e.Row, e.Column, true);
                if (rowHeaderClicked)
                {
                    sheet.AddSelection(e.Row, cAll, 1, cAll);
                }
                else if (columnHeaderClicked)
                {
                    sheet.AddSelection(cAll, e.Column, cAll, 1);
                }
                else if (cornerClicked)
                {
                    sheet.AddSelection(cAll, cAll, cAll, cAll);
                }
                grid.Refresh();
            }

            // A row header click offers only renaming the output; cell and column header clicks
            // offer only Copy and Paste.
            bixMatrixCopy.Visible = !rowHeaderClicked;
            bixMatrixPaste.Visible = !rowHeaderClicked;
            bixMatrixEditName.Visible = rowHeaderClicked;

            bixMatrixContext.PopupMenu(Control.MousePosition);
        }

        /// <summary>
        /// Writes one edited matrix cell into m_Matrix and pushes the whole matrix to the object;
        /// signal grids are ignored.
        /// </summary>
        private void m_Grid_Change(object sender, ChangeEventArgs e)
        {
            FpSpread g = sender as FpSpread;
            SheetView s = g.ActiveSheet;
            if (e.View != null)
            {
                s = e.View.GetSheetView();
            }
            if (g.Equals(m_Grid) || g.Equals(m_Grid2))
            {
                return;
            }

            object value = s.GetValue(e.Row, e.Column);
            // An emptied cell is shown as 0.0 and stored as 0.0.
            if (value == null)
            {
                s.SetValue(e.Row, e.Column, 0.0);
            }
            m_Matrix[e.Row, e.Column] = (double)(value ?? 0.0);
            m_XDevices.Sensor.SetMatrix(m_Object, m_Matrix);                        
        }

        /// <summary>
        /// Replaces the default paste with a values-only paste, then rereads every cell, because
        /// one paste can change many cells without a Change event for each.
        /// </summary>
        private void m_Grid_ClipboardPasting(object sender, ClipboardPastingEventArgs e)
        {
            if (m_IsPasting)
            {
                return;
            }
            m_IsPasting = true;
            try
            {
                FpSpread    g = sender as FpSpread;
                SheetView   s = g.ActiveSheet;
                if (g.Equals(m_Grid))
                {
                    return;
                }

                // Handled stops the grid from running its own paste after this one.
                e.Handled = true;
                s.ClipboardPaste(ClipboardPasteOptions.Values);

                object  value;
                for (int row = 0; row < s.RowCount; row++)
                {
                    for (int col = 0; col < s.ColumnCount; col++)
                    {
                        value = s.GetValue(row, col);
                        if (value == null)
                        {
                            s.SetValue(row, col, 0.0);
                        }
                        // Empty cells after the paste become 0.0 in both the sheet and m_Matrix.
                        m_Matrix[row, col] = (double)(value ?? 0.0);
                    }
                }
                m_XDevices.Sensor.SetMatrix(m_Object, m_Matrix);
            }
            finally
            {
                m_IsPasting = false;
            }
        }
        /// <summary>
        /// Shows a move effect as soon as a drag enters the grid.
        /// </summary>
        private void m_Grid_DragEnter(object sender, DragEventArgs e)
        {
            ctrl_DragEnter(sender, e);
            e.Effect = DragDropEffects.Move;
        }
        /// <summary>
        /// Allows a drop only over a cell. Data that Sensor.GetSensorRefFromObject turns into a
        /// ulong is refused and the effect stays None.
        /// </summary>
        private void m_Grid_DragOver(object sender, DragEventArgs e)
        {
            FpSpread grid = sender as FpSpread;
            ctrl_DragOver(sender, e);
            e.Effect = DragDropEffects.None;

            if (m_XDevices.Sensor.GetSensorRefFromObject(e.Data) is ulong)
            {
                return;
            }
            var mousePos = grid.PointToClient(new Point(e.X, e.Y));
            var ht = grid.GetCellFromPixel(0, 0, mousePos.X, mousePos.Y);
            // A range equal to -1,-1,-1,-1 is taken as a point outside any cell.
            if (!ht.Contains(-1, -1, -1, -1))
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
        /// Activates the cell under the pointer, so SetSignalRefInSelection writes the dropped
        /// reference into that row.
        /// </summary>
        private void m_Grid_DragDrop(object sender, DragEventArgs e)
        {
            FpSpread grid = sender as FpSpread;
            SheetView sheet = grid.ActiveSheet;
            // Removes the drag image before the grid is redrawn.
            DragDropAPI.ImageList_DragLeave(grid.TopLevelControl.Handle);

            CellRange ht; var mousePos = grid.PointToClient(new Point(e.X, e.Y));
            ht = grid.GetCellFromPixel(0, 0, mousePos.X, mousePos.Y);
            if (ht.Contains(-1, -1, -1, -1))
            {
                return;
            }

            SetActiveCell(grid, ht.Row, ht.Column, true);
            SetSignalRefInSelection(sheet, e.Data);
        }

        /// <summary>
        /// A selection in m_Grid clears m_Grid2, so at most one signal grid shows a selection,
        /// which is how bixAssignSource_Click picks its target.
        /// </summary>
        private void m_Grid_Model_Selection_Changed(object sender, SheetSelectionModelEventArgs e)
        {
            if (!m_IsGrid2_Model_Selection_Changing)
            {
                m_IsGrid_Model_Selection_Changing = true;
                m_Grid2.ActiveSheet.SetActiveCell(-1, -1);
                m_Grid2.ActiveSheet.ClearSelection();
                m_IsGrid_Model_Selection_Changing = false;
            }
        }
        /// <summary>
        /// Mirror of the handler above for a selection in m_Grid2.
        /// </summary>
        private void m_Grid2_Model_Selection_Changed(object sender, SheetSelectionModelEventArgs e)
        {
            if (!m_IsGrid_Model_Selection_Changing)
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
        /// A right click selects the node under the pointer before the context menu opens; on empty
        /// space GetNodeAt gives null, which clears the selection, and the menu is then cancelled.
        /// </summary>
        private void SourcesTreeView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            AdvTree tree = sender as AdvTree;
            var node = tree.GetNodeAt(e.Location);
            if (tree.SelectedNode != node)
            {
                tree.SelectedNode = node;
            }
        }

        /// <summary>
        /// A double click acts like the Assign source menu item.
        /// </summary>
        private void SourcesTreeView_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            bixAssignSource.RaiseClick();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Signal grids keep their row selection block and drop the focus marker; the matrix
        /// replaces cell text on edit.
        /// </summary>
        private void SetGridProperties(FpSpread grid)
        {
            if (grid == null)
            {
                return;
            }

            bool matrix = grid.Name.Equals("m_GridMatrix");
            grid.RetainSelectionBlock = !matrix; // recommended for use with keyboard
            grid.EditModeReplace = matrix;
            if (!matrix)
            {
                grid.FocusRenderer = null; // removes hyphen selecion marker
            }
         
            grid.BringToFront();
            m_GridFontBold = new Font(grid.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Change and ClipboardPasting are hooked only for the matrix; resize, click and drag
        /// handlers are shared by all three grids.
        /// </summary>
        private void SetGridEvents(FpSpread grid)
        {
            if (grid == null)
            {
                return;
            }

            bool matrix = grid.Name.Equals("m_GridMatrix");
            grid.Resize                     += new EventHandler(m_Grid_Resize);
            grid.ColumnWidthChanged         += new FarPoint.Win.Spread.ColumnWidthChangedEventHandler(m_Grid_ColumnWidthChanged);
            grid.CellClick                  += new CellClickEventHandler(m_Grid_CellClick);
            if (matrix)
            {
                grid.Change                 += new ChangeEventHandler(m_Grid_Change);
                grid.ClipboardPasting       += new ClipboardPastingEventHandler(m_Grid_ClipboardPasting);
            }
            grid.DragEnter                  += new DragEventHandler(m_Grid_DragEnter);
            grid.DragOver                   += new DragEventHandler(m_Grid_DragOver);
            grid.DragLeave                  += new EventHandler(m_Grid_DragLeave);
            grid.DragDrop                   += new DragEventHandler(m_Grid_DragDrop);
            grid.AllowDrop = true;
        }

        /// <summary>
        /// Sets up the four signal columns in row mode and hooks the selection handler that belongs
        /// to this sheet.
        /// </summary>
        private void InitSheetView(SheetView sheetView)
        {
            sheetView.OperationMode = OperationMode.RowMode;
            if (sheetView.Equals(m_Grid.ActiveSheet))
            {
                // Removing before adding keeps one subscription when a sheet is initialised again.
                sheetView.Models.Selection.Changed -= m_Grid_Model_Selection_Changed;
                sheetView.Models.Selection.Changed += m_Grid_Model_Selection_Changed;
            }
            else
            {
                sheetView.Models.Selection.Changed -= m_Grid2_Model_Selection_Changed;
                sheetView.Models.Selection.Changed += m_Grid2_Model_Selection_Changed;
            }

            TextCellType cellType;
            float[] widths = null;
            // Default widths follow the eSourcesGridCol order: 150, 200, 150, 200.
            if (widths == null || widths.Length < (int)eSourcesGridCol.ColCount)
            {
                widths = new float[] { 150, 200, 150, 200 };
            }

            Column column = sheetView.Columns[(int)eSourcesGridCol.ModuleName];
            FarPoint.Win.Spread.Cell   cell = sheetView.ColumnHeader.Cells[0, (int)eSourcesGridCol.ModuleName];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eSourcesGridCol.ModuleRef);
            cellType = new TextCellType();
            cellType.ReadOnly = true;
            cellType.Static = true;
            column.CellType = cellType;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = widths[(int)eSourcesGridCol.ModuleName];
            
            column = sheetView.Columns[(int)eSourcesGridCol.SignalName];
            cell = sheetView.ColumnHeader.Cells[0, (int)eSourcesGridCol.SignalName];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eSourcesGridCol.SignalRef);
            cellType = new TextCellType();
            cellType.ReadOnly = true;
            cellType.Static = true;
            column.CellType = cellType;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = widths[(int)eSourcesGridCol.SignalName];

            column = sheetView.Columns[(int)eSourcesGridCol.ModuleRef];
            cell = sheetView.ColumnHeader.Cells[0, (int)eSourcesGridCol.ModuleRef];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eSourcesGridCol.ModuleRef);
            cellType = new TextCellType();
            cellType.ReadOnly = true;
            cellType.Static = true;
            column.CellType = cellType;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = widths[(int)eSourcesGridCol.ModuleRef];
            column.Visible = false;

            column = sheetView.Columns[(int)eSourcesGridCol.SignalRef];
            cell = sheetView.ColumnHeader.Cells[0, (int)eSourcesGridCol.SignalRef];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(eSourcesGridCol.SignalRef);
            cellType = new TextCellType();
            cellType.ReadOnly = true;
            cellType.Static = true;
            column.CellType = cellType;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = widths[(int)eSourcesGridCol.SignalRef];
            column.Visible = false;

            // The column header row is doubled in height and the row header is 100 pixels wide
            // before SetInputsInGrid refits it.
            sheetView.ColumnHeader.Rows[0].Height *= 2;
            sheetView.RowHeader.Columns[0].Width = 100;
            sheetView.RowHeader.Columns[0].HorizontalAlignment = CellHorizontalAlignment.Left;
            sheetView.RowHeader.Columns[0].VerticalAlignment = CellVerticalAlignment.Center;
            sheetView.RowHeader.Columns.Default.Resizable = false;
            sheetView.SheetCornerStyle.Locked = false;
            sheetView.SheetCornerStyle.Parent = "HeaderDefault";
            sheetView.SheetName = "Sheet1";
            sheetView.ReferenceStyle = ReferenceStyle.A1;

            // Leaves an empty sheet; SetInputsInGrid and SetDynamicPidInputInGrid set the row
            // count.
            sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
            sheetView.RowCount = 0;
        }

        /// <summary>
        /// One number column per source with a rotated header and 5 fixed decimals; row headers get
        /// placeholder names, which FillMatrixAndSetVisibility replaces with m_OutputNames.
        /// </summary>
        private void InitSheetViewMatrix(SheetView sheetView)
        {
            NumberCellType cellType;
            SELDAVIKHeaderRenderer headerRenderer = new SELDAVIKHeaderRenderer(); //default renderer does not support text rotation
            headerRenderer.TextOrientation = TextOrientation.Up;
            headerRenderer.ButtonTextAlign = ButtonTextAlign.Center;

            // Range selection allows blocks of cells to be copied and pasted.
            sheetView.SelectionPolicy = SelectionPolicy.Range;
            for (int i = 0; i < sheetView.ColumnCount; i++)
            {
                Column column = sheetView.Columns[i];
                FarPoint.Win.Spread.Cell cell = sheetView.ColumnHeader.Cells[0, i];
                cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                cell.VerticalAlignment = CellVerticalAlignment.Center;
                cell.Value = string.Format(frmDialogEditFunction_Resources.Source_0, i + 1);
                cell.Renderer = headerRenderer;

                cellType = new NumberCellType();
                cellType.FixedPoint = true;
                cellType.DecimalPlaces = 5;
                column.CellType = cellType;
                column.VerticalAlignment = CellVerticalAlignment.Center;
                column.Width = 30;
            }
            // The header row is tripled in height to fit the rotated source captions.
            sheetView.ColumnHeader.Rows[0].Height *= 3;
            sheetView.RowHeader.Columns[0].Width = 100;
            sheetView.RowHeader.Columns[0].HorizontalAlignment = CellHorizontalAlignment.Left;
            sheetView.RowHeader.Columns[0].VerticalAlignment = CellVerticalAlignment.Center;
            sheetView.RowHeader.Columns.Default.Resizable = false;
            sheetView.SheetCornerStyle.Locked = false;
            sheetView.SheetCornerStyle.Parent = "HeaderDefault";

            string text = "Output {0}";
            for (int i = 0; i < sheetView.RowCount; i++)
            {
                sheetView.RowHeader.Cells[i, 0].Value = string.Format(text, i + 1);
            }
            // Row header width is fitted after the placeholder names are set.
            sheetView.RowHeader.Columns[0].Width = sheetView.RowHeader.Columns[0].GetPreferredWidth();

            sheetView.SheetName = "Sheet1";
            sheetView.ReferenceStyle = ReferenceStyle.A1;
        }

        /// <summary>
        /// Rebuilds the source tree from the system tree, applies both check box filters, expands
        /// it and restores the previous selection by node name.
        /// </summary>
        private void BuildSourceTopology()
        {
            AdvTree tree = SourcesTreeView;
            string selectedNodeName = string.Empty;
            if (tree.SelectedNode != null)
            {
                selectedNodeName = tree.SelectedNode.Name;
            }

            NodeCollection nodeCol = tree.Nodes;
            // uuid 0 is passed for other devices; for the four flagged devices the signal's own
            // UUID limits the tree to its isochronous path.
            ulong uuid = 0;
            if (m_SignalData.IsMX410 || m_SignalData.IsMX411 || m_SignalData.IsMX403 || m_SignalData.IsMX460)
            {
                uuid = m_SignalData.UUID; // only isochronous path for MX410/MX411/MX403/MX460
            }

            tree.BeginUpdate();

            // Only physical inputs are offered as sources.
            m_XDevices.ListTree.BuildSourceSignalsTopologyTree(m_SystemTreeView.Nodes, nodeCol, uuid, m_SignalData, SignalHelper.eConnectorOffInputType.OnlyPhysicalInputs, m_Object);
            if (cbTreeShowIsoOnly.Checked)
            {
                ListTreeHelper.RemoveSignalsNotIso(tree.Nodes, m_SignalData.UUID);
            }

            if (!cbTreeShowAllModules.Checked)
            {
                ListTreeHelper.RemoveSignalsNotChecked(tree.Nodes, m_SystemTreeView.GetCheckedTags<ulong>());
                ListTreeHelper.RemoveSignalsNotInTopology(tree.Nodes, m_SignalData.UUID);
            }
            // Filtering runs before ExpandAll, so only remaining nodes are expanded.
            tree.ExpandAll();

            tree.EndUpdate();

            CUtil.SelectNodeAndEnsureVisible(tree, selectedNodeName);
        }

        /// <summary>
        /// Resets all cached data to empty and shows the function object; with empty caches
        /// StoreInputsAndCopyOldSignalRefs has no old references to carry over.
        /// </summary>
        private void SetPropertyGridObject()
        {
            m_Inputs = new object[0];
            m_InputsCount = 0;
            m_Matrix = new double[0, 0];
            m_OutputNames = new string[0];

            // A null m_Object skips the rest, leaving inputs and matrix empty.
            propertyGrid1.SelectedObject = m_XDevices.Sensor.GetFunctionRefFromObject(m_Object);
            if (m_Object != null)
            {
                if (m_ExpandAll)
                {
                    btnExpandAll.PerformClick();
                }
                StoreInputsAndCopyOldSignalRefs();
            }
        }

        /// <summary>
        /// Empties the sheet and runs its selection handler by hand, which clears the other grid as
        /// a real selection change would.
        /// </summary>
        private void ClearGrid(FpSpread grid)
        {
            SheetView sheet = grid.ActiveSheet;
            sheet.ClearRange(0, 0, sheet.RowCount, sheet.ColumnCount, true);
            sheet.RowCount = 0;
            grid.Refresh();
            if (grid.Equals(m_Grid))
            {
                m_Grid_Model_Selection_Changed(null, new SheetSelectionModelEventArgs(-1, -1, 0, 0));
            }
            else
            {
                m_Grid2_Model_Selection_Changed(null, new SheetSelectionModelEventArgs(-1, -1, 0, 0));
            }
        }

        /// <summary>
        /// Does nothing on an empty sheet or for row -1; otherwise scrolls the row into view and,
        /// in row mode, selects the whole row as a block.
        /// </summary>
        private void SetActiveCell(FpSpread grid, int newRow, int newColumn, bool isNewSelection)
        {
            if (grid.ActiveSheet.RowCount == 0)
            {
                return;
            }

            if (newRow != -1)
            {
                if (isNewSelection)
                {
                    grid.ActiveSheet.ClearSelection();
                }
                grid.ActiveSheet.SetActiveCell(newRow, newColumn, isNewSelection);
                if (newRow < grid.GetViewportTopRow(0) || newRow > grid.GetViewportBottomRow(0))
                {
                    grid.ShowRow(0, newRow, VerticalPosition.Top);
                }
                if (grid.ActiveSheet.OperationMode == OperationMode.RowMode)
                {
                    grid.ActiveSheet.AddSelection(newRow, cAll, 1, cAll);
                }
            }
        }

        /// <summary>
        /// Redraws every input row. For each row the raw references go into the hidden columns and
        /// the long texts into the visible ones, with a suffix and bold font where needed. An empty
        /// input list clears the grid.
        /// </summary>
        private void SetInputsInGrid()
        {
            if (m_Inputs == null || m_Inputs.Length == 0)
            {
                ClearGrid(m_Grid);
                return;
            }

            m_Grid.SuspendLayout();

            bool hasHistory;
            bool isSameUuid;
            string source;
            string isoInputWarning1 = frmDialogEditFunction_Resources.Source_signal_0;
            
            SheetView sheet = m_Grid.ActiveSheet;

            // Only a grid that must grow is cleared first; a shrinking grid loses its extra rows
            // when RowCount is set.
            if (sheet.RowCount < m_InputsCount)
            {
                ClearGrid(m_Grid);
            }
            sheet.RowCount = m_InputsCount;

            if (m_InputsCount > 0)
            {
                string[] signalRefs;
                for (int row = 0; row < m_InputsCount; row++)
                {
                    // Index 0 is the module reference text and index 1 the signal reference text.
                    signalRefs = SignalData.GetSignalReferenceTexts(m_Inputs[row]);
                    sheet.RowHeader.Cells[row, 0].Value = string.Format(isoInputWarning1, row + 1);
                    sheet.SetText(row, (int)eSourcesGridCol.ModuleRef, signalRefs[0]);
                    sheet.SetText(row, (int)eSourcesGridCol.SignalRef, signalRefs[1]);

                    //clear preceeding string, to get the defautl " UUID=xxx signalname" for adc signals
                    if (!string.IsNullOrEmpty(signalRefs[0]) && signalRefs[0].StartsWith("UUID=", StringComparison.OrdinalIgnoreCase))
                    {
                        // Removes the five characters of the "UUID=" prefix, leaving the bare UUID
                        // for the lookup.
                        signalRefs[0] = signalRefs[0].Remove(0, 5);
                    }

                    // An empty module reference is looked up under this signal's own UUID.
                    bool uuidIsEmpty = string.IsNullOrEmpty(signalRefs[0]); // adc signal
                    if (uuidIsEmpty)
                    {
                        signalRefs[0] = m_SignalData.UuidInHex12;
                    }

                    // Converts raw texts to display texts and reports whether the source has
                    // history.
                    signalRefs = m_XDevices.Signal.GetLongSignalReferenceTexts(signalRefs[0], signalRefs[1], out isSameUuid, out hasHistory, out source, false);
                    if (hasHistory && !uuidIsEmpty)
                    {
                        signalRefs[1] += frmDialogEditFunction_Resources.isochronous;
                    }
                    sheet.SetText(row, (int)eSourcesGridCol.ModuleName, signalRefs[0]);
                    sheet.SetText(row, (int)eSourcesGridCol.SignalName, signalRefs[1]);

                    // After the lookup, an empty-module row stays marked only if its module text
                    // contains "(", so only those rows and rows with history are bold.
                    if (uuidIsEmpty && !signalRefs[0].Contains("(")) // not the adc's own signal
                    {
                        uuidIsEmpty = false;
                    }
                    sheet.Cells[row, (int)eSourcesGridCol.SignalName].Font = (hasHistory || uuidIsEmpty) ? m_GridFontBold : null;
                }
            }
            
            m_Grid.ResumeLayout();
            sheet.RowHeader.Columns[0].Width = sheet.RowHeader.Columns[0].GetPreferredWidth();
            // Refits SignalName because the row header width may have changed.
            m_Grid_Resize(m_Grid, EventArgs.Empty);
        }

        /// <summary>
        /// Same row drawing as SetInputsInGrid for the single dynamic PID input; each call also
        /// decides, from IsPidDynamic, whether the second grid is shown.
        /// </summary>
        private void SetDynamicPidInputInGrid() // DynamicPID
        {
            splitContainerSignals.Panel2Collapsed = !m_XDevices.Sensor.IsPidDynamic(m_Object);
            if (splitContainerSignals.Panel2Collapsed)
            {
                return;
            }
            m_Grid2.SuspendLayout();

            bool hasHistory;
            bool isSameUuid;
            string source;
            string isoInputWarning1 = frmDialogEditFunction_Resources.Source_signal_0;
            
            SheetView sheet = m_Grid2.ActiveSheet;

            int row = 0;
            // The PID grid always has exactly one row.
            sheet.RowCount = row + 1;

            string[] signalRefs = SignalData.GetSignalReferenceTexts(m_XDevices.Sensor.GetPidDynamicInput(m_Object));
            sheet.RowHeader.Cells[row, 0].Value   = string.Format(isoInputWarning1, row + 1);
            sheet.SetText(row, (int)eSourcesGridCol.ModuleRef, signalRefs[0]);
            sheet.SetText(row, (int)eSourcesGridCol.SignalRef, signalRefs[1]);

            //clear preceeding string, to get the defautl " UUID=xxx signalname" for adc signals
            if (!string.IsNullOrEmpty(signalRefs[0]) && signalRefs[0].StartsWith("UUID=", StringComparison.OrdinalIgnoreCase))
            {
                signalRefs[0] = signalRefs[0].Remove(0, 5);
            }

            bool uuidIsEmpty = string.IsNullOrEmpty(signalRefs[0]); // adc signal
            if (uuidIsEmpty)
            {
                signalRefs[0] = m_SignalData.UuidInHex12;
            }

            signalRefs = m_XDevices.Signal.GetLongSignalReferenceTexts(signalRefs[0], signalRefs[1], out isSameUuid, out hasHistory, out source, false);
            if (hasHistory && !uuidIsEmpty)
            {
                signalRefs[1] += frmDialogEditFunction_Resources.isochronous;
            }
            sheet.SetText(row, (int)eSourcesGridCol.ModuleName, signalRefs[0]);
            sheet.SetText(row, (int)eSourcesGridCol.SignalName, signalRefs[1]);

            if (uuidIsEmpty && !signalRefs[0].Contains("(")) // not the adc's own signal
            {
                uuidIsEmpty = false;
            }
            sheet.Cells[row, (int)eSourcesGridCol.SignalName].Font = (hasHistory || uuidIsEmpty) ? m_GridFontBold : null;
                     
            m_Grid2.ResumeLayout();
            sheet.RowHeader.Columns[0].Width = sheet.RowHeader.Columns[0].GetPreferredWidth();
            m_Grid_Resize(m_Grid2, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the tree node's reference into the input of the active row, or into the PID
        /// input, and redraws that grid; a null tag or empty grid does nothing.
        /// </summary>
        private void SetSignalRefInSelection(SheetView sheetView, object treeTag)
        {
            if (treeTag == null)
            {
                return;
            }

            if (sheetView.RowCount == 0)
            {
                return;
            }

            int row = sheetView.ActiveRowIndex;
            CUtil.SetWaitCursor(this);

            string[] signalRefs = SignalData.GetSignalReferenceTexts(treeTag);
            // A reference to this signal's own UUID is stored with an empty module, which
            // SetInputsInGrid shows under the own UUID again.
            if (signalRefs[0] == "UUID=" + m_SignalData.UuidInHex12)
            {
                signalRefs[0] = string.Empty; // remove selfreference
            }

            // Sheet identity picks the target: m_Grid rows index m_Inputs, anything else is the
            // PID input.
            if (sheetView.Equals(m_Grid.ActiveSheet))
            {
                m_XDevices.Signal.SetSignalRefInInput(m_Inputs[row], signalRefs);
                SetInputsInGrid();
            }
            else // m_Grid2
            {
                m_XDevices.Signal.SetSignalRefInInput(m_XDevices.Sensor.GetPidDynamicInput(m_Object), signalRefs);
                SetDynamicPidInputInGrid();
            }
            CUtil.SetDefaultCursor(this);
        }

        /// <summary>
        /// Loads matrix and output names and shows the matrix panel only for an object with a
        /// non-empty matrix. When row count and name count differ it logs and returns, leaving
        /// panel and menu items as they were.
        /// </summary>
        private void FillMatrixAndSetVisibility()
        {
            m_Matrix = m_XDevices.Sensor.GetMatrix(m_Object);
            m_OutputNames = m_XDevices.Signal.GetMatrixNames(m_Object);
            if (m_Matrix.GetLength(0) != m_OutputNames.Length)
            {
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "The number of matrix rows is not equal to the number of signal names!");
                return;
            }

            bool visible = (m_Object != null) && (m_Matrix.Length > 0);
            if (visible)
            {
                SheetView sheet = m_GridMatrix.ActiveSheet;
                // Columns follow the second dimension and rows the first. Example: a 2 by 3 matrix
                // gives 3 source columns and 2 output rows.
                CUtil.InitSheetView(sheet, SELDAVIKHeaderRenderer.Default, m_Matrix.GetLength(1),
                    m_Matrix.GetLength(0), InitSheetViewMatrix);
                CUtil.SetGridColor(m_GridMatrix, GlobalManager.Renderer as Office2007Renderer);
                for (int r = 0; r < m_Matrix.GetLength(0); r++)
                {
                    sheet.RowHeader.Cells[r, 0].Value = m_OutputNames[r];
                    for (int c = 0; c < m_Matrix.GetLength(1); c++)
                    {
                        sheet.SetValue(r, c, m_Matrix[r, c]);
                    }
                }

                SetMatrixColumnWidths();
                // Activates the first cell so copy, paste and rename have a target.
                sheet.SetActiveCell(0, 0, true);

                bixMatrixCopy.Enabled = true;
                bixMatrixPaste.Enabled = true;
                bixMatrixEditName.Enabled = true;
            }
            else
            {
                bixMatrixCopy.Enabled = false;
                bixMatrixPaste.Enabled = false;
                bixMatrixEditName.Enabled = false;
            }
            splitContainerPropMatrix.Panel2Collapsed = !visible;
        }

        /// <summary>
        /// Shares the free width equally between columns, but never below the widest preferred
        /// width. Example: 500 grid width, 100 row header, 17 scroll bar, 4 columns gives
        /// (500-100-17-4)/4 = 94.75, set as 94 when no preferred width is larger.
        /// </summary>
        private void SetMatrixColumnWidths()
        {
            SheetView sheetView = m_GridMatrix.ActiveSheet;

            float defaultWidth = (m_GridMatrix.Width - sheetView.RowHeader.Columns[0].Width -
                m_Grid.VerticalScrollBarWidth - sheetView.ColumnCount) / sheetView.ColumnCount;
            for (int i = 0; i < m_Matrix.GetLength(1); i++)
            {
                defaultWidth = Math.Max(defaultWidth, sheetView.GetPreferredColumnWidth(i, true));
            }
            sheetView.SetMultipleColumnWidths(0, sheetView.ColumnCount, (int)defaultWidth);
        }

        /// <summary>
        /// Loads the current input objects and copies the references of the previous inputs onto
        /// them by position. Example: 3 old inputs and 2 new copy two references; 3 old and 5 new
        /// leave slots 3 and 4 null, so nothing is copied into them.
        /// </summary>
        private void StoreInputsAndCopyOldSignalRefs()
        {
            object[] inputs = m_XDevices.Signal.GetInputRefObjects(m_Object);
            m_InputsCount = inputs.Length;
            // The array only grows; when the function has fewer inputs, the extra slots keep old
            // objects that m_InputsCount excludes.
            if (m_InputsCount > m_Inputs.Length)
            {
                Array.Resize(ref m_Inputs, m_InputsCount);
            }

            for (int i = 0; i < m_InputsCount; i++)
            {
                if (m_Inputs[i] != null)
                {
                    m_XDevices.Signal.SetSignalRefInInput(inputs[i], SignalData.GetSignalReferenceTexts(m_Inputs[i]));
                }
                m_Inputs[i] = inputs[i];
            }
        }

        #endregion

        #region Designer-generated code

        /// <summary>
        /// Disposes the designer component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDialogEditFunction));
            splitContainerSources = new SplitContainer();
            SourcesTreeView = new UserControls.SELDAVIKAdvTreeList();
            this.colName = new DevComponents.AdvTree.ColumnHeader();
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
            splitContainerSignals = new SplitContainer();
            pnlSignals1Title = new PanelEx();
            pnlSignals2Title = new PanelEx();
            panel2 = new Panel();
            contextMenuBar1 = new ContextMenuBar();
            bixSourcesContext = new ButtonItem();
            bixAssignSource = new ButtonItem();
            bixMatrixContext = new ButtonItem();
            bixMatrixCopy = new ButtonItem();
            bixMatrixPaste = new ButtonItem();
            bixMatrixEditName = new ButtonItem();
            splitContainer1 = new SplitContainer();
            splitContainerPropMatrix = new SplitContainer();
            btnCollapseAll = new ButtonX();
            btnExpandAll = new ButtonX();
            propertyGrid1 = new PropertyGrid();
            panel3 = new Panel();
            lblInfo = new LabelX();
            superTooltip1 = new SuperTooltip();
            ((System.ComponentModel.ISupportInitialize)(splitContainerSources)).BeginInit();
            splitContainerSources.Panel1.SuspendLayout();
            splitContainerSources.Panel2.SuspendLayout();
            splitContainerSources.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(SourcesTreeView)).BeginInit();
            pnlSourcesTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerSignals)).BeginInit();
            splitContainerSignals.Panel1.SuspendLayout();
            splitContainerSignals.Panel2.SuspendLayout();
            splitContainerSignals.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(contextMenuBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerPropMatrix)).BeginInit();
            splitContainerPropMatrix.Panel1.SuspendLayout();
            splitContainerPropMatrix.SuspendLayout();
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
            splitContainerSources.Panel2.Controls.Add(splitContainerSignals);
            // 
            // SourcesTreeView
            // 
            SourcesTreeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            SourcesTreeView.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            SourcesTreeView.BackgroundStyle.Class =
    "TreeBorderKey";
            SourcesTreeView.BackgroundStyle.CornerType =
    DevComponents.DotNetBar.eCornerType.Square;
            SourcesTreeView.Columns.Add(this.colName);
            SourcesTreeView.ColumnsVisible = false;
            this.contextMenuBar1.SetContextMenuEx(SourcesTreeView, this.bixSourcesContext);
            resources.ApplyResources(SourcesTreeView, "SourcesTreeView");
            SourcesTreeView.DoubleClickTogglesNode = false;
            SourcesTreeView.DragDropNodeCopyEnabled = false;
            SourcesTreeView.ExpandButtonSize = new System.Drawing.Size(9, 9);
            SourcesTreeView.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            SourcesTreeView.ExpandImage = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Expand2;
            SourcesTreeView.ExpandImageCollapse = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ExpandCollapse2;
            SourcesTreeView.ExpandWidth = 16;
            SourcesTreeView.HotTracking = true;
            SourcesTreeView.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            SourcesTreeView.MultiNodeDragDropAllowed = false;
            SourcesTreeView.Name = "SourcesTreeView";
            SourcesTreeView.NodesConnector = nodeConnector1;
            SourcesTreeView.NodeStyle = elementStyleNormal;
            SourcesTreeView.NodeStyleSelected = elementStyleSelected;
            SourcesTreeView.PathSeparator = ";";
            SourcesTreeView.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
            SourcesTreeView.SelectionFocusAware = false;
            SourcesTreeView.Styles.Add(elementStyleNormal);
            SourcesTreeView.Styles.Add(elementStyleSelected);
            SourcesTreeView.Styles.Add(elementStyleNormalBold);
            SourcesTreeView.Styles.Add(elementStyleSelectedBold);
            // 
            // colName
            // 
            // 
            // 
            // 
            this.colName.ColumnName = "Name";
            this.colName.DataFieldName = "Name";
            this.colName.DisplayIndex = 0;
            this.colName.Name = "colName";
            this.colName.SortDirection = DevComponents.AdvTree.eSortDirection.Ascending;
            this.colName.Width.Absolute = 100;
            this.colName.Width.AutoSize = true;
            this.colName.Width.AutoSizeMinHeader = true;
            // 
            // nodeConnector1
            // 
            nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyleNormal
            // 
            elementStyleNormal.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            elementStyleNormal.Name = "elementStyleNormal";
            elementStyleNormal.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyleSelected
            // 
            elementStyleSelected.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            elementStyleSelected.Name = "elementStyleSelected";
            elementStyleSelected.TextColor = System.Drawing.SystemColors.HighlightText;
            // 
            // elementStyleNormalBold
            // 
            elementStyleNormalBold.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            elementStyleNormalBold.Name = "elementStyleNormalBold";
            // 
            // elementStyleSelectedBold
            // 
            elementStyleSelectedBold.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            elementStyleSelectedBold.Name = "elementStyleSelectedBold";
            elementStyleSelectedBold.TextColor = System.Drawing.SystemColors.HighlightText;
            // 
            // pnlSourcesTitle
            // 
            pnlSourcesTitle.CanvasColor = System.Drawing.SystemColors.Control;
            pnlSourcesTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            pnlSourcesTitle.Controls.Add(cbTreeShowAllModules);
            pnlSourcesTitle.Controls.Add(cbTreeShowIsoOnly);
            pnlSourcesTitle.Controls.Add(btnTreeCollapseAll);
            pnlSourcesTitle.Controls.Add(btnTreeExpandAll);
            resources.ApplyResources(pnlSourcesTitle, "pnlSourcesTitle");
            pnlSourcesTitle.Name = "pnlSourcesTitle";
            pnlSourcesTitle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlSourcesTitle.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlSourcesTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlSourcesTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlSourcesTitle.Style.CornerDiameter = 2;
            pnlSourcesTitle.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            pnlSourcesTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlSourcesTitle.Style.GradientAngle = 90;
            pnlSourcesTitle.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlSourcesTitle.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlSourcesTitle.StyleMouseOver.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlSourcesTitle.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlSourcesTitle.StyleMouseOver.CornerDiameter = 2;
            pnlSourcesTitle.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            pnlSourcesTitle.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlSourcesTitle.StyleMouseOver.GradientAngle = 90;
            // 
            // cbTreeShowAllModules
            // 
            resources.ApplyResources(cbTreeShowAllModules, "cbTreeShowAllModules");
            // 
            // 
            // 
            cbTreeShowAllModules.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbTreeShowAllModules.Checked = true;
            cbTreeShowAllModules.CheckState = System.Windows.Forms.CheckState.Checked;
            cbTreeShowAllModules.CheckValue = "Y";
            cbTreeShowAllModules.Name = "cbTreeShowAllModules";
            superTooltip1.SetSuperTooltip(cbTreeShowAllModules, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbTreeShowAllModules.SuperTooltip"), resources.GetString("cbTreeShowAllModules.SuperTooltip1"), resources.GetString("cbTreeShowAllModules.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbTreeShowAllModules.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbTreeShowAllModules.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbTreeShowAllModules.SuperTooltip5"))), ((bool)(resources.GetObject("cbTreeShowAllModules.SuperTooltip6"))), ((bool)(resources.GetObject("cbTreeShowAllModules.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbTreeShowAllModules.SuperTooltip8")))));
            cbTreeShowAllModules.CheckedChanged += new EventHandler(cbTreeShowAllModules_CheckedChanged);
            // 
            // cbTreeShowIsoOnly
            // 
            resources.ApplyResources(cbTreeShowIsoOnly, "cbTreeShowIsoOnly");
            // 
            // 
            // 
            cbTreeShowIsoOnly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            cbTreeShowIsoOnly.Checked = true;
            cbTreeShowIsoOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            cbTreeShowIsoOnly.CheckValue = "Y";
            cbTreeShowIsoOnly.Name = "cbTreeShowIsoOnly";
            superTooltip1.SetSuperTooltip(cbTreeShowIsoOnly, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbTreeShowIsoOnly.SuperTooltip"), resources.GetString("cbTreeShowIsoOnly.SuperTooltip1"), resources.GetString("cbTreeShowIsoOnly.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip5"))), ((bool)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip6"))), ((bool)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip8")))));
            cbTreeShowIsoOnly.CheckedChanged += new EventHandler(cbTreeShowIsoOnly_CheckedChanged);
            // 
            // btnTreeCollapseAll
            // 
            btnTreeCollapseAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnTreeCollapseAll, "btnTreeCollapseAll");
            btnTreeCollapseAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnTreeCollapseAll.Name = "btnTreeCollapseAll";
            btnTreeCollapseAll.Click += new EventHandler(btnTreeCollapseAll_Click);
            // 
            // btnTreeExpandAll
            // 
            btnTreeExpandAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnTreeExpandAll, "btnTreeExpandAll");
            btnTreeExpandAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnTreeExpandAll.Name = "btnTreeExpandAll";
            btnTreeExpandAll.Click += new EventHandler(btnTreeExpandAll_Click);
            // 
            // splitContainerSignals
            // 
            resources.ApplyResources(splitContainerSignals, "splitContainerSignals");
            splitContainerSignals.Name = "splitContainerSignals";
            // 
            // splitContainerSignals.Panel1
            // 
            splitContainerSignals.Panel1.Controls.Add(pnlSignals1Title);
            // 
            // splitContainerSignals.Panel2
            // 
            splitContainerSignals.Panel2.Controls.Add(pnlSignals2Title);
            // 
            // pnlSignals1Title
            // 
            pnlSignals1Title.CanvasColor = System.Drawing.SystemColors.Control;
            pnlSignals1Title.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            resources.ApplyResources(pnlSignals1Title, "pnlSignals1Title");
            pnlSignals1Title.Name = "pnlSignals1Title";
            pnlSignals1Title.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlSignals1Title.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlSignals1Title.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlSignals1Title.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlSignals1Title.Style.CornerDiameter = 2;
            pnlSignals1Title.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            pnlSignals1Title.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlSignals1Title.Style.GradientAngle = 90;
            pnlSignals1Title.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlSignals1Title.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlSignals1Title.StyleMouseOver.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlSignals1Title.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlSignals1Title.StyleMouseOver.CornerDiameter = 2;
            pnlSignals1Title.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            pnlSignals1Title.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlSignals1Title.StyleMouseOver.GradientAngle = 90;
            // 
            // pnlSignals2Title
            // 
            pnlSignals2Title.CanvasColor = System.Drawing.SystemColors.Control;
            pnlSignals2Title.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            resources.ApplyResources(pnlSignals2Title, "pnlSignals2Title");
            pnlSignals2Title.Name = "pnlSignals2Title";
            pnlSignals2Title.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlSignals2Title.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlSignals2Title.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlSignals2Title.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlSignals2Title.Style.CornerDiameter = 2;
            pnlSignals2Title.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            pnlSignals2Title.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlSignals2Title.Style.GradientAngle = 90;
            pnlSignals2Title.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pnlSignals2Title.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            pnlSignals2Title.StyleMouseOver.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pnlSignals2Title.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pnlSignals2Title.StyleMouseOver.CornerDiameter = 2;
            pnlSignals2Title.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            pnlSignals2Title.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pnlSignals2Title.StyleMouseOver.GradientAngle = 90;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.Transparent;
            panel2.Controls.Add(contextMenuBar1);
            panel2.Controls.Add(splitContainer1);
            panel2.Controls.Add(panel3);
            panel2.Controls.Add(lblInfo);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // contextMenuBar1
            // 
            contextMenuBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            resources.ApplyResources(contextMenuBar1, "contextMenuBar1");
            // 
            // 
            // 
            contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixSourcesContext,
            this.bixMatrixContext});
            contextMenuBar1.Name = "contextMenuBar1";
            contextMenuBar1.Stretch = true;
            contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            contextMenuBar1.TabStop = false;
            // 
            // bixSourcesContext
            // 
            this.bixSourcesContext.AutoExpandOnClick = true;
            this.bixSourcesContext.Name = "bixSourcesContext";
            this.bixSourcesContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixAssignSource});
            resources.ApplyResources(this.bixSourcesContext, "bixSourcesContext");
            this.bixSourcesContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixSourcesContext_PopupOpen);
            // 
            // bixAssignSource
            // 
            this.bixAssignSource.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.AssignSignalReference;
            this.bixAssignSource.Name = "bixAssignSource";
            resources.ApplyResources(this.bixAssignSource, "bixAssignSource");
            this.bixAssignSource.Click += new System.EventHandler(this.bixAssignSource_Click);
            // 
            // bixMatrixContext
            // 
            this.bixMatrixContext.AutoExpandOnClick = true;
            this.bixMatrixContext.Name = "bixMatrixContext";
            this.bixMatrixContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixMatrixCopy,
            this.bixMatrixPaste,
            this.bixMatrixEditName});
            resources.ApplyResources(this.bixMatrixContext, "bixMatrixContext");
            this.bixMatrixContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixMatrixContext_PopupOpen);
            // 
            // bixMatrixCopy
            // 
            this.bixMatrixCopy.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Copy;
            this.bixMatrixCopy.Name = "bixMatrixCopy";
            this.bixMatrixCopy.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            resources.ApplyResources(this.bixMatrixCopy, "bixMatrixCopy");
            this.bixMatrixCopy.Click += new System.EventHandler(this.bixMatrixCopy_Click);
            // 
            // bixMatrixPaste
            // 
            this.bixMatrixPaste.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Paste16;
            this.bixMatrixPaste.Name = "bixMatrixPaste";
            this.bixMatrixPaste.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            resources.ApplyResources(this.bixMatrixPaste, "bixMatrixPaste");
            this.bixMatrixPaste.Click += new System.EventHandler(this.bixMatrixPaste_Click);
            // 
            // bixMatrixEditName
            // 
            this.bixMatrixEditName.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Edit;
            this.bixMatrixEditName.Name = "bixMatrixEditName";
            resources.ApplyResources(this.bixMatrixEditName, "bixMatrixEditName");
            this.bixMatrixEditName.Click += new System.EventHandler(this.bixMatrixEditName_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(splitContainerPropMatrix);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(splitContainerSources);
            // 
            // splitContainerPropMatrix
            // 
            resources.ApplyResources(splitContainerPropMatrix, "splitContainerPropMatrix");
            splitContainerPropMatrix.Name = "splitContainerPropMatrix";
            // 
            // splitContainerPropMatrix.Panel1
            // 
            splitContainerPropMatrix.Panel1.Controls.Add(btnCollapseAll);
            splitContainerPropMatrix.Panel1.Controls.Add(btnExpandAll);
            splitContainerPropMatrix.Panel1.Controls.Add(propertyGrid1);
            // 
            // btnCollapseAll
            // 
            btnCollapseAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnCollapseAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(btnCollapseAll, "btnCollapseAll");
            btnCollapseAll.Name = "btnCollapseAll";
            btnCollapseAll.Click += new EventHandler(btnCollapseAll_Click);
            // 
            // btnExpandAll
            // 
            btnExpandAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnExpandAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(btnExpandAll, "btnExpandAll");
            btnExpandAll.Name = "btnExpandAll";
            btnExpandAll.Click += new EventHandler(btnExpandAll_Click);
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(propertyGrid1, "propertyGrid1");
            propertyGrid1.Name = "propertyGrid1";
            propertyGrid1.PropertyValueChanged += propertyGrid1_PropertyValueChanged;
            // 
            // panel3
            // 
            resources.ApplyResources(panel3, "panel3");
            panel3.Name = "panel3";
            // 
            // lblInfo
            // 
            lblInfo.BackColor = System.Drawing.SystemColors.Info;
            // 
            // 
            // 
            lblInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblInfo.BorderType = DevComponents.DotNetBar.eBorderType.Sunken;
            resources.ApplyResources(lblInfo, "lblInfo");
            lblInfo.Name = "lblInfo";
            lblInfo.PaddingBottom = 2;
            lblInfo.PaddingLeft = 2;
            lblInfo.PaddingRight = 2;
            lblInfo.PaddingTop = 2;
            lblInfo.SingleLineColor = System.Drawing.Color.Transparent;
            lblInfo.TextLineAlignment = StringAlignment.Near;
            lblInfo.WordWrap = true;
            // 
            // superTooltip1
            // 
            superTooltip1.DelayTooltipHideDuration = 1000;
            superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // frmDialogEditFunction
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(panel2);
            Name = "frmDialogEditFunction";
            FormClosing += new FormClosingEventHandler(frmDialogEditFunction_FormClosing);
            Load += new EventHandler(frmDialogEditFunction_Load);
            Resize += new EventHandler(frmDialogEditFunction_Resize);
            Controls.SetChildIndex(panel1, 0);
            Controls.SetChildIndex(bottomDockSite, 0);
            Controls.SetChildIndex(panel2, 0);
            splitContainerSources.Panel1.ResumeLayout(false);
            splitContainerSources.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerSources)).EndInit();
            splitContainerSources.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(SourcesTreeView)).EndInit();
            pnlSourcesTitle.ResumeLayout(false);
            splitContainerSignals.Panel1.ResumeLayout(false);
            splitContainerSignals.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerSignals)).EndInit();
            splitContainerSignals.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(contextMenuBar1)).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            splitContainerPropMatrix.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerPropMatrix)).EndInit();
            splitContainerPropMatrix.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
