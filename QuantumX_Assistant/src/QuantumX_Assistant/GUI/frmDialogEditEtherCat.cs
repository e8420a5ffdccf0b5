/*
 * Edits the EtherCAT output mapping of one configuration object. A property grid shows the
 * object's function reference, a source tree lists assignable signals, and a spread grid holds one
 * row per input. Load creates per-row caches through SetPropertyGridObject, builds the tree, and
 * SetInputsInGrid renders the rows and refreshes those caches from the input objects. Menu,
 * double-click and drag-and-drop assignments go through SetSignalReference, after which the grid
 * is rebuilt and SetGridRowEnabling recolours rows against the rate-dependent output limit. The
 * ESI export rewrites an XML template from the caches, and dirty and export flags decide whether
 * closing asks for confirmation.
 */
namespace SELDAVIK.QuantumX_Assistant.GUI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Rendering;
    using FarPoint.Win;
    using FarPoint.Win.Spread;
    using FarPoint.Win.Spread.CellType;
    using FarPoint.Win.Spread.Model;
    using SELDAVIK.GUI.UserControls;
    using SELDAVIK.Modules;
    using SELDAVIK.QuantumX_Assistant.BusinessTier;
    using XDevicesHelpers = SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
    using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
    using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
    using SELDAVIK.QuantumX_Assistant.GUI.UserControls;
    using SELDAVIK.QuantumX_Assistant.Properties;
    using System.Xml;

    /// <summary>
    /// Per-row state lives in parallel arrays (m_Inputs, m_ActiveFlags, m_SignalNames, m_Units and
    /// the four range arrays) indexed by grid row. Every path that switches a row on or off writes
    /// both m_ActiveFlags and the device channel through m_XDevices.Channel, so the two stay in
    /// step.
    /// </summary>
    public class frmDialogEditEtherCat : frmDialogTemplate
    {

        #region Constants

        /// <summary>
        /// The member values double as grid column indexes, and the code casts them to int wherever
        /// it addresses a column, so reordering the members moves columns.
        /// </summary>
        [TypeConverter(typeof(SELDAVIKEnumTypeConverter<frmDialogEditEtherCat.eSourcesGridCol>))]
        public enum eSourcesGridCol
        {
            ActiveFlag = 0,
            ModuleName,
            SignalName,
            OutputRate,
            /// <summary>
            /// ModuleRef and SignalRef are hidden columns holding the raw reference texts.
            /// </summary>
            ModuleRef, // colHidBegin
            SignalRef, //< colHidEnd
            /// <summary>
            /// As the member after SignalRef (5), ColCount is 6. It is the column count passed to
            /// InitSheetView, the size of the width array, and the count that m_Grid_Resize checks.
            /// </summary>
            ColCount
        }
        /// <summary>
        /// cAll (-1) is passed to AddSelection as both column and column count to select a whole
        /// row, and to SetActiveCell as a row value to skip moving the cell.
        /// </summary>
        private const int cAll = -1;
        private const int cModuleReference = 0;
        private const int cSignalReference = 1;
        private const int cOutputRate = 2;
        private const int cUnit = 3;
        private const int cElecMin = 4;
        private const int cElecMax = 5;
        private const int cPhysMin = 6;
        private const int cPhysMax = 7;

        /// <summary>
        /// cRed marks rows beyond the output limit and output-rate cells over the maximum update
        /// rate. cYellow marks output-rate cells whose text does not parse as a number.
        /// </summary>
        private static Color cRed = Color.FromArgb(250, 200, 200);
        private static Color cYellow = Color.FromArgb(250, 250, 200);
        /// <summary>
        /// Maximum active outputs, indexed by update-rate index and output-rate index.
        /// </summary>
        private static int[,] cValidArrayLines = new int[,] { { 199, 160, 120 },
                                                              { 120, 100, 60 },
                                                              { 70, 50, 30} };

        #endregion

        #region Construction

        /// <summary>
        /// The constructor builds the grid in code and wires the tree events. Everything that reads
        /// m_XDevices waits for Load, which throws when it is null.
        /// </summary>
        public frmDialogEditEtherCat(XDevices xDevices)
        {
            // The designer controls must exist before the code below touches the tree, the split
            // container and the spare button.
            InitializeComponent();

            this.m_XDevices = xDevices;

            // Both bold styles share one Font derived from the tree font, so selected and
            // unselected bold nodes use the same face.
            this.elementStyleNormalBold.Font = new Font(this.SourcesTreeView.Font, FontStyle.Bold);
            this.elementStyleSelectedBold.Font = this.elementStyleNormalBold.Font;

            // CreateGrid places the grid in the right panel. It then calls back SetGridProperties,
            // which makes the bold font, and SetGridEvents, which wires the resize, checkbox and
            // drag-and-drop handlers.
            this.m_Grid = CUtil.CreateGrid("m_Grid", this.splitContainerSources.Panel2, this.SetGridProperties, this.SetGridEvents);
            // InitSheetView is the callback that sets column types and headers. It leaves the
            // sheet with zero rows, which SetInputsInGrid fills at load time.
            CUtil.InitSheetView(this.m_Grid.ActiveSheet, SELDAVIKHeaderRenderer.Default, (int)eSourcesGridCol.ColCount, 1, this.InitSheetView);
            CUtil.SetGridColor(this.m_Grid, GlobalManager.Renderer as Office2007Renderer);

            this.SourcesTreeView.SelectionChanged += this.SourcesTreeView_SelectionChanged;
            // The right-click selection handler runs before the context menu decides which items
            // are enabled.
            this.SourcesTreeView.MouseClick += this.SourcesTreeView_MouseClick;
            // A double-click raises biAssignSourceSelected, so it follows the same
            // single-assignment path as the menu item.
            this.SourcesTreeView.NodeDoubleClick += this.SourcesTreeView_NodeDoubleClick;

            this.splitContainerSources.Panel2MinSize = 300;    // ensure enough width for columns in right panel

            this.MiscButton.Text = frmDialogEditEtherCAT_Resources.Export_ESI_file;
            this.MiscButton.Visible = true;
            // The template's spare button becomes the ESI export. Its Enabled state is tied to the
            // mapping mode at load time and on mapping changes.
            this.MiscButton.Click += Export_EtherCat_Esi_Click;
        }

        #endregion

        #region Standard controls events

        /// <summary>
        /// Setting the text does not resize the label by itself; the Resize handler recomputes its
        /// height.
        /// </summary>
        public string InfoText
        {
            get { return this.lblInfo.Text; }
            set { this.lblInfo.Text = value; }
        }

        /// <summary>
        /// Set by MarkDirty; nothing in this form resets it.
        /// </summary>
        private bool m_IsDirty;
        private bool m_IsEsiExported; // once true, remains true
        /// <summary>
        /// Captures the dirty state at the first export that finds the dialog dirty, and once true
        /// it is not cleared. A close without OK asks for confirmation while it is set.
        /// </summary>
        private bool m_IsDirtyBeforeEsiExport;
        /// <summary>
        /// Cleared by each successful export and set again by MarkDirty once an export has
        /// happened. A close with OK asks for confirmation while it is set.
        /// </summary>
        private bool m_IsDirtyAfterEsiExport;

        private readonly XDevices m_XDevices;
        /// <summary>
        /// Its UUID, or 0 when it is null, is the master UUID for the isochronous filters, and it
        /// is handed to the tree builder.
        /// </summary>
        private SELDAVIK.QuantumX_Assistant.BusinessTier.SignalData m_SignalData;
        public SignalData SignalData
        {
            get { return this.m_SignalData; }
            set { this.m_SignalData = value; }
        }

        /// <summary>
        /// The edited configuration object, passed to every device call in this form. A close that
        /// is not OK sets it back to null.
        /// </summary>
        private object m_Object;
        public object Object
        {
            get { return this.m_Object; }
            set { this.m_Object = value; }
        }

        /// <summary>
        /// Limits the tree to the topology, selects the device from which the ESI template is read,
        /// and forms the default export file name.
        /// </summary>
        private ulong m_Uuid;
        public ulong UUID
        {
            get { return this.m_Uuid; }
            set { this.m_Uuid = value; }
        }

        /// <summary>
        /// When set while the form is visible, the expansion happens at once. Otherwise
        /// SetPropertyGridObject applies it during Load.
        /// </summary>
        private bool m_ExpandAll;
        public bool ExpandAll
        {
            get { return this.m_ExpandAll; }
            set
            {
                this.m_ExpandAll = value;
                if (Visible)
                {
                    this.btnExpandAll.PerformClick();
                }
            }
        }

        /// <summary>
        /// Supplies the nodes for BuildSourceTopology and the checked tags for the module filter.
        /// It must be set before Load, because building the tree reads it.
        /// </summary>
        private SELDAVIKCheckedAdvTreeSystem m_SystemTreeView;
        public SELDAVIKCheckedAdvTreeSystem SystemTreeView
        {
            get { return this.m_SystemTreeView; }
            set { this.m_SystemTreeView = value; }
        }

        public ImageList ImageListSystem
        {
            // The tree and the system view share one image list.
            get { return this.SourcesTreeView.ImageList; }   // SourceTree uses same image list!
            set
            {
                this.SourcesTreeView.ImageList = value; 
            }
        }

        /// <summary>
        /// Read by the caller after closing. It is true while the mapping mode differs from the
        /// first mode seen in this session.
        /// </summary>
        private bool m_IsReloadNeeded;
        public bool IsReloadNeeded { get { return this.m_IsReloadNeeded; } }

        /// <summary>
        /// Holds the mapping value from before the first change. It is captured once, so later
        /// changes compare against it.
        /// </summary>
        private object m_OrgModeSelection;

        private FpSpread m_Grid;
        private Font m_GridFontBold;
        /// <summary>
        /// SetPropertyGridObject sets m_Inputs and m_InputsCount. The arrays below are sized to
        /// m_InputsCount there and indexed by grid row.
        /// </summary>
        private object[] m_Inputs;
        private int m_InputsCount;
        /// <summary>
        /// Filled by GetInputRefObjects together with the inputs. The checkbox, the All/None
        /// buttons, reset and assignments write to it.
        /// </summary>
        private bool[] m_ActiveFlags;
        /// <summary>
        /// SetInputsInGrid refreshes these row by row from the long reference texts. The export
        /// reads names, units and physical ranges from here, not from the grid.
        /// </summary>
        private string[] m_SignalNames;
        private string[] m_Units;
        private string[] m_ElecMins;
        private string[] m_ElecMaxs;
        private string[] m_PhysMins;
        private string[] m_PhysMaxs;

        /// <summary>
        /// Load runs its steps in a fixed order. SetPropertyGridObject creates the caches, and
        /// BuildSourceTopology fills the tree. The format strings saved in the Tags of the output
        /// title and the result label must exist before SetInputsInGrid and SetLastAssignmentResult
        /// format them.
        /// </summary>
        private void frmDialogEditEtherCat_Load(object sender, System.EventArgs e)
        {
            if (this.m_XDevices == null)
            {
                throw new NullReferenceException("m_XDevices must not be null!");
            }

            // Paired with the ResumeLayout further down, so the many position changes in between
            // cause one layout pass.
            this.SuspendLayout();

            Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
            CUtil.SetPropertyGridColors(this.propertyGrid1, renderer);

            // The four expand and collapse buttons take the property grid's background colour.
            this.btnExpandAll.BackColor = this.propertyGrid1.BackColor;
            this.btnCollapseAll.BackColor = this.propertyGrid1.BackColor;

            this.btnTreeExpandAll.BackColor = this.propertyGrid1.BackColor;
            this.btnTreeCollapseAll.BackColor = this.propertyGrid1.BackColor;

            this.panel2.BringToFront();

            // A stored distance of 0 or less counts as none stored and leaves the designer value
            // in place.
            if (Settings.Default.frmDialogEditEtherCat_SplitterDistance1 > 0)
            {
                this.splitContainer1.SplitterDistance = Settings.Default.frmDialogEditEtherCat_SplitterDistance1;
            }
            if (Settings.Default.frmDialogEditEtherCat_SplitterDistance2 > 0)
            {
                this.splitContainerSources.SplitterDistance = Settings.Default.frmDialogEditEtherCat_SplitterDistance2;
            }

            // Align buttons on propertyGrid1, ButtonIds.:
            //      btnExpandAll, btnCollapseAll.

            CUtil.FitControlToText(this.btnExpandAll);
            CUtil.FitControlToText(this.btnCollapseAll);
            // 25 is the height of the property-grid toolbar strip in which the buttons are
            // centred, and 81 is the offset from its left edge.
            this.btnExpandAll.Top = this.propertyGrid1.Top + (25 - this.btnExpandAll.Height) / 2;
            this.btnExpandAll.Left = this.propertyGrid1.Left + 81;
            this.btnCollapseAll.Top = this.btnExpandAll.Top;
            // Collapse sits 8 pixels to the right of Expand, at the same top.
            this.btnCollapseAll.Left = this.btnExpandAll.Left + this.btnExpandAll.Width + 8;

            // Must run before SetInputsInGrid, which reads m_Inputs and the per-row arrays created
            // there.
            this.SetPropertyGridObject();

            this.propertyGrid1.Focus();
            this.propertyGrid1.PropertySort = PropertySort.Alphabetical;

            CUtil.FitControlToText(this.btnAssignSource);
            CUtil.FitControlToText(this.btnTreeExpandAll);
            CUtil.FitControlToText(this.btnTreeCollapseAll);
            // When the check boxes are wider than the two tree buttons, each button grows by half
            // of the widest control.
            int width1 = this.btnTreeExpandAll.Width + 8 + this.btnTreeCollapseAll.Width;
            int maxWidth = Math.Max(width1, Math.Max(this.cbTreeShowIsoOnly.Width, this.cbTreeShowAllModules.Width));
            if (width1 < maxWidth)
            {
                // Example: two buttons 60 pixels wide give width1 128. With a 150-pixel check box,
                // maxWidth is 150 and each button grows by 75 to 135.
                this.btnTreeExpandAll.Width += maxWidth / 2;
                this.btnTreeCollapseAll.Width += maxWidth / 2;
            }

            // The buttons are placed right to left from the title panel's bottom-right corner:
            // Collapse with a 4-pixel margin, then Expand and Assign, each 8 pixels further left.
            // Assign is centred vertically.
            this.btnTreeCollapseAll.Top = this.pnlSourcesTitle.Height - this.btnTreeCollapseAll.Height - 4;
            this.btnTreeCollapseAll.Left = this.pnlSourcesTitle.Width - (this.btnTreeCollapseAll.Width + 4);
            this.btnTreeExpandAll.Top = this.btnTreeCollapseAll.Top;
            this.btnTreeExpandAll.Left = this.btnTreeCollapseAll.Left - (this.btnTreeExpandAll.Width + 8);
            this.btnAssignSource.Top = (this.pnlSourcesTitle.Height - this.btnAssignSource.Height) / 2;
            this.btnAssignSource.Left = this.btnTreeExpandAll.Left - (this.btnAssignSource.Width + 8);
            // The check boxes start at the Expand button's left edge and share the width maxWidth
            // computed above.
            this.cbTreeShowIsoOnly.Left = this.btnTreeExpandAll.Left;
            this.cbTreeShowIsoOnly.Width = maxWidth;
            this.cbTreeShowAllModules.Left = this.btnTreeExpandAll.Left;
            this.cbTreeShowAllModules.Width = maxWidth;

            // Built after the check boxes are placed, because the tree filters follow their
            // checked state.
            this.BuildSourceTopology();

            CUtil.FitControlToText(this.btnAll);
            CUtil.FitControlToText(this.btnNone);
            CUtil.FitControlToText(this.btnOutputsReset);

            // All sits 5 pixels from the top with None 4 pixels below it, and both get the wider
            // of the two widths. Reset goes 8 pixels to their right, centred vertically.
            this.btnAll.Top = 5;
            this.btnNone.Top = this.btnAll.Top + this.btnAll.Height + 4;
            this.btnAll.Width = Math.Max(this.btnAll.Width, this.btnNone.Width);
            this.btnNone.Width = this.btnAll.Width;
            this.btnOutputsReset.Top = (this.pnlOutputsTitle.Height - this.btnOutputsReset.Height) / 2;
            this.btnOutputsReset.Left = this.btnAll.Left + this.btnAll.Width + 8;

            // The designer text is kept in Tag as a format string with two placeholders.
            // SetPossibleOutputCount formats it each time, so the original text must be saved
            // before the first call.
            this.pnlOutputsTitle.Tag = this.pnlOutputsTitle.Text;

            // The result label gets the same treatment; SetLastAssignmentResult formats it with
            // the assigned and available counts.
            this.lblLastAssignmentResult.Tag = this.lblLastAssignmentResult.Text;
            this.lblLastAssignmentResult.Top = (this.pnlOutputsTitle.Height - this.lblLastAssignmentResult.Height) / 2;
            this.lblLastAssignmentResult.Left = this.pnlOutputsTitle.Width - (this.lblLastAssignmentResult.Width + 4);

            this.SetInputsInGrid();
            SetColumnWidths(this.m_Grid);
            // Starts the result label at 0 of 0 with a transparent background.
            this.SetLastAssignmentResult(0, 0, true);

            // Automatic mode disables manual source mapping and export.
            bool enabled = !this.m_XDevices.Connector.GetIsEtherCatAuto(this.m_Object);
            // In automatic mode the whole source side, tree and grid together, is disabled.
            this.splitContainerSources.Enabled = enabled;
            this.MiscButton.Enabled = enabled;
            
            this.ResumeLayout();

            // The last export directory is reused from the settings, and each confirmed save
            // updates it.
            this.saveFileDialog1.InitialDirectory = Settings.Default.LastDataStoragePath;
            // The default file name carries the UUID as 12 hex digits, for example 0000001A2B3C
            // for 0x1A2B3C.
            this.saveFileDialog1.FileName = String.Format("QuantumX ESI {0:X12}.xml", this.m_Uuid);
        }

        /// <summary>
        /// The confirmation covers two cases after an ESI export: cancelling edits that existed at
        /// export time, or accepting edits made after it. Answering No keeps the dialog open.
        /// </summary>
        private void frmDialogEditEtherCat_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Holds the confirmation text. It stays null when neither case applies, and the close
            // then goes ahead without a question.
            string besQuest = null;
            if (!this.m_IsClosedOk && this.m_IsDirtyBeforeEsiExport)
            {
                besQuest = frmDialogEditEtherCAT_Resources.You_exported_an_ESI_file_but_want_to_discard_all_changes_made;
            }
            else if (this.m_IsClosedOk && this.m_IsDirtyAfterEsiExport)
            {
                besQuest = frmDialogEditEtherCAT_Resources.You_exported_an_ESI_file_and_made_changes_since_then;
            }

            if (!String.IsNullOrEmpty(besQuest))
            {
                // Only Yes lets the close go on; any other answer cancels it and keeps the form
                // open.
                if (DialogResult.Yes != CUtil.ShowMsgBox(besQuest, this.Text, eMsgBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    e.Cancel = true;
                    this.CancelClosing();
                    return;
                }
                else
                {
                    // The log text is taken in English by switching the resource culture for a
                    // moment. The culture must be reset to null afterwards, or the whole UI keeps
                    // the English strings.
                    frmDialogEditEtherCAT_Resources.Culture = CUtil.English;
                    besQuest = this.m_IsClosedOk 
                        ? frmDialogEditEtherCAT_Resources.You_exported_an_ESI_file_and_made_changes_since_then
                        : frmDialogEditEtherCAT_Resources.You_exported_an_ESI_file_but_want_to_discard_all_changes_made;
                    frmDialogEditEtherCAT_Resources.Culture = null;
                    // The warning log records which question was confirmed.
                    CUtil.WriteLog(CUtil.eTraceType.Warning, 0, besQuest + " -> Yes has been chosen!");
                }
            }

            // Splitter positions are written back on every close that passes the question, whether
            // OK or not, and only when they changed.
            if (Settings.Default.frmDialogEditEtherCat_SplitterDistance1 != this.splitContainer1.SplitterDistance)
            {
                Settings.Default.frmDialogEditEtherCat_SplitterDistance1 = this.splitContainer1.SplitterDistance;
            }

            if (Settings.Default.frmDialogEditEtherCat_SplitterDistance2 != this.splitContainerSources.SplitterDistance)
            {
                Settings.Default.frmDialogEditEtherCat_SplitterDistance2 = this.splitContainerSources.SplitterDistance;
            }

            if (this.m_XDevices != null)
            {
                this.m_XDevices.ShowAlert(null);
            }

            // On a closing that is not an OK, the edited object is dropped so the caller does not
            // pick up a half-edited configuration.
            if (this.m_IsClosedOk)
            {
                return;
            }

            this.m_Object = null;
        }

        private void frmDialogEditEtherCat_Resize(object sender, EventArgs e)
        {
            // The info label never becomes lower than 49 pixels, even for short text.
            int height = Math.Max(49, this.lblInfo.GetPreferredSize(this.lblInfo.Size).Height);
            if (this.lblInfo.Height != height)
            {
                this.lblInfo.Height = height;
            }
        }

        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            this.propertyGrid1.ExpandAllGridItems();
            this.propertyGrid1.Focus();
        }

        private void btnCollapseAll_Click(object sender, EventArgs e)
        {
            this.propertyGrid1.CollapseAllGridItems();
            this.propertyGrid1.Focus();
        }

        /// <summary>
        /// Checking prunes the current tree in place. Unchecking rebuilds it through
        /// BuildSourceTopology, which brings back the pruned nodes and reapplies the module filter.
        /// </summary>
        private void cbTreeShowIsoOnly_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBoxX).Checked)
            {
                XDevicesHelpers.ListTreeHelper.RemoveNonIsochronousNodes(this.SourcesTreeView, (this.m_SignalData != null) ? this.m_SignalData.UUID : 0);
            }
            else
            {
                this.BuildSourceTopology();
            }
        }

        /// <summary>
        /// Unchecking prunes signals of modules that are not checked in the system tree and signals
        /// outside the topology of m_Uuid. Checking rebuilds the whole tree, which also reapplies
        /// the isochronous filter.
        /// </summary>
        private void cbTreeShowAllModules_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender as CheckBoxX).Checked)
            {
                // The selected node's name is kept, so that node is selected again if it survives
                // the pruning.
                var av = this.SourcesTreeView;
                string align = string.Empty;
                if (av.SelectedNode != null)
                {
                    align = av.SelectedNode.Name;
                }

                // BeginUpdate and EndUpdate suppress repaints while both removal passes run.
                av.BeginUpdate();
                XDevicesHelpers.ListTreeHelper.RemoveSignalsNotChecked(av.Nodes, this.m_SystemTreeView.GetCheckedTags<ulong>(0));
                XDevicesHelpers.ListTreeHelper.RemoveSignalsNotInTopology(av.Nodes, this.m_Uuid);
                av.EndUpdate();
                CUtil.SelectNodeAndEnsureVisible(av, align);
            }
            else
            {
                this.BuildSourceTopology();
            }
        }

        private void btnTreeExpandAll_Click(object sender, EventArgs e)
        {
            CUtil.ExpandAllTreeNodes(this.SourcesTreeView);
        }

        private void btnTreeCollapseAll_Click(object sender, EventArgs e)
        {
            CUtil.CollapseAllBottomLevelTreeNodes(this.SourcesTreeView);
        }

        /// <summary>
        /// The menu is cancelled when IsOneParentDisabled reports a disabled parent, as when the
        /// source panel is disabled in automatic mode, or when no node is selected.
        /// </summary>
        private void bixSourcesContext_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                e.Cancel = true;
                return;
            }

            Node selNode = this.SourcesTreeView.SelectedNode;
            if (selNode == null)
            {
                e.Cancel = true;
                return;
            }

            // Single assignment needs a signal node; the bulk choices need a node tagged with a
            // ulong.
            this.bixAssignSource.Enabled = selNode.Tag is SignalData;
            this.bixAssignSourceAll.Enabled = selNode.Tag is ulong;
            this.bixAssignSourceAll1s.Enabled = this.bixAssignSourceAll.Enabled;
            this.bixAssignSourceAll2s.Enabled = this.bixAssignSourceAll.Enabled;
            this.bixAssignSourceAllSingles.Enabled = this.bixAssignSourceAll.Enabled;
        }

        /// <summary>
        /// Unlike the context menu, this popup is not cancelled; without a selection every item is
        /// disabled instead.
        /// </summary>
        private void btnAssignSource_PopupOpen(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            Node selNode = this.SourcesTreeView.SelectedNode;
            this.biAssignSourceSelected.Enabled = selNode != null && selNode.Tag is SignalData;
            this.biAssignSourceAll.Enabled = selNode != null && selNode.Tag is ulong;
            this.biAssignSourceAll1s.Enabled = this.biAssignSourceAll.Enabled;
            this.biAssignSourceAll2s.Enabled = this.biAssignSourceAll.Enabled;
            this.biAssignSourceAllSingles.Enabled = this.biAssignSourceAll.Enabled;
        }

        /// <summary>
        /// Assigns the selected signal to the grid's active row. Only a SignalData node acts; any
        /// other node does nothing here.
        /// </summary>
        private void biAssignSource_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            Node rootNode = this.SourcesTreeView.SelectedNode;
            if (rootNode == null)
            {
                return;
            }

            SheetView sheetView = this.m_Grid.ActiveSheet;
            int rowNo = sheetView.ActiveRowIndex;
            int columnNo = sheetView.ActiveColumnIndex;
            if (rootNode.Tag is SignalData)
            {
                this.SetSignalRefInSelection(this.m_Grid.ActiveSheet, rootNode.Tag);
                // A single assignment always reports 1 of 1.
                this.SetLastAssignmentResult(1, 1, true);
                // The active row moves down after an assignment so that consecutive double-clicks
                // fill consecutive rows.
                if (rowNo < sheetView.RowCount - 1)
                {
                    // Example: in a 10-row grid, active row 3 moves to 4, while row 9, the last,
                    // stays.
                    ++rowNo;
                }
                this.SetActiveCell(this.m_Grid, rowNo, columnNo, true);
            }
        }

        /// <summary>
        /// Eight menu items share this handler, and the sender picks the filter. When neither 1s,
        /// 2s nor Singles applies, every SignalData leaf below the selected node is taken.
        /// </summary>
        private void biAssignSourceAll_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            bool isAll = sender == this.biAssignSourceAll || sender == this.bixAssignSourceAll;
            bool isAll1s = sender == this.biAssignSourceAll1s || sender == this.bixAssignSourceAll1s;
            bool isAll2s = sender == this.biAssignSourceAll2s || sender == this.bixAssignSourceAll2s;
            bool isAllSingles = sender == this.biAssignSourceAllSingles || sender == this.bixAssignSourceAllSingles;

            Node rootNode = this.SourcesTreeView.SelectedNode;
            if (rootNode == null)
            {
                return;
            }
            // Bulk assignment starts from a group node; a signal node is ignored here.
            if (rootNode.Tag is SignalData)
            {
                return;
            }

            SheetView sheetView = this.m_Grid.ActiveSheet;
            int rowNo = sheetView.ActiveRowIndex;
            int columnNo = sheetView.ActiveColumnIndex;

            int assignedCount = 0;
            int availableCount = 0;
            // Rows are filled from the active row downwards. Example: 12 matching signals starting
            // at active row 5 of a 10-row grid fill rows 5 to 9. That gives 5 assigned of 12
            // available and an orange-red result label, and rowNo ends at 17, which is clamped to
            // 9.
            this.AssignSourceAll(rootNode, ref rowNo, isAll, isAll1s, isAll2s, isAllSingles, ref assignedCount, ref availableCount);
            // The grid and the caches are rebuilt once after the whole walk, not once per signal.
            this.SetInputsInGrid();
            this.SetLastAssignmentResult(assignedCount, availableCount, assignedCount == availableCount);
            // AssignSourceAll leaves rowNo one past the last written row, and possibly further
            // past the end; this clamp moves it back to the last row.
            if (rowNo > sheetView.RowCount - 1)
            {
                rowNo = sheetView.RowCount - 1;
            }
            this.SetActiveCell(this.m_Grid, rowNo, columnNo, true);
        }

        /// <summary>
        /// Shared by All and None; the sender decides whether every row is switched on or off.
        /// </summary>
        private void btnAll_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            bool active = sender == this.btnAll;
            this.MarkDirty();

            SheetView sheetView = this.m_Grid.ActiveSheet;
            // Each row has its grid checkbox, cache entry, device channel and row colours updated
            // together.
            for (int index = 0; index < sheetView.RowCount; ++index)
            {
                sheetView.SetValue(index, (int)frmDialogEditEtherCat.eSourcesGridCol.ActiveFlag, active ? 1 : 0);
                this.m_ActiveFlags[index] = active;
                this.m_XDevices.Channel.SetEtherCatChannelActive(this.m_Object, index, active);
                MarkRow(sheetView, index, active);
            }
            // SetGridRowEnabling then sets every row background to the default or red, which
            // replaces the WhiteSmoke from MarkRow, so inactive rows keep only the grey text.
            this.SetGridRowEnabling();
        }

        private void biOutputReset_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
            {
                return;
            }

            // Shared by the single-row and the all-rows reset items.
            bool resetAll = sender == this.biOutputResetAll;

            SheetView sheetView = this.m_Grid.ActiveSheet;
            int rowFirst = sheetView.ActiveRowIndex;
            int rowLast = rowFirst;
            // Resetting writes this fixed reference into each input so that the row reads as an
            // unassigned placeholder; the caches are cleared to match.
            string[] signalReference = @"UUID=001234;AnalogIn_Connector1.Signal1".Split(new char[] { ';' });
            this.MarkDirty();

            if (resetAll)
            {
                rowFirst = 0;
                rowLast = sheetView.RowCount - 1;
            }
            // With the single-row reset, only the active row is reset.
            for (int index = rowFirst; index <= rowLast; ++index)
            {
                // The reference is written to the device input first, and the grid is rebuilt from
                // the inputs afterwards.
                this.m_XDevices.Signal.SetSignalRefInInput(this.m_Inputs[index], signalReference);
                this.m_ActiveFlags[index] = false;
                this.m_SignalNames[index] = null;
                this.m_Units[index] = null;
                this.m_ElecMins[index] = null;
                this.m_ElecMaxs[index] = null;
                this.m_PhysMins[index] = null;
                this.m_PhysMaxs[index] = null;
                this.m_XDevices.Channel.SetEtherCatChannelActive(this.m_Object, index, false);
            }

            // Rebuilding reads the new references back and, in manual mode, recolours the rows
            // through SetGridRowEnabling.
            this.SetInputsInGrid();
            this.m_Grid.Focus();
        }

        /// <summary>
        /// Every property change clears the alert, refreshes the grid and re-expands all items. The
        /// property type name decides the extra work, and only a mapping change marks the dialog
        /// dirty.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            this.m_XDevices.ShowAlert(null);

            if (e.ChangedItem.PropertyDescriptor.PropertyType.Name == "eEtherCatMappings")
            {
                this.MarkDirty();

                this.propertyGrid1.Refresh();
                // Simplify configuration of E-Cat.:
                this.btnExpandAll.PerformClick();

                if (this.m_OrgModeSelection == null)
                {
                    this.m_OrgModeSelection = e.OldValue;
                }
                // The mode first seen before any change is kept, so switching back to it clears
                // the reload request.
                this.m_IsReloadNeeded = !object.Equals(this.m_OrgModeSelection, e.ChangedItem.Value);

                // The Enabled state of the source panel and export button follows whether the
                // mapping value is 1, mirroring the automatic check at load time.
                bool active = ((int)e.ChangedItem.Value == 1);
                // Example: mapping value 1 enables the source panel and the export, and any other
                // value disables both.
                this.splitContainerSources.Enabled = active;
                this.MiscButton.Enabled = active;
                if (active)
                {
                    // Row colours are refreshed only when the panel becomes enabled.
                    this.SetGridRowEnabling();
                }
            }
            else if (e.ChangedItem.PropertyDescriptor.PropertyType.Name == "eMaxUpdateRate")
            {
                // A new maximum update rate changes the row limit and the rate-cell colours, so
                // the rows are recoloured.
                this.SetGridRowEnabling();
                this.propertyGrid1.Refresh();
                // Simplify configuration of E-Cat.:
                this.btnExpandAll.PerformClick();
            }
            else
            {
                this.propertyGrid1.Refresh();
                // Simplify configuration of E-Cat.:
                this.btnExpandAll.PerformClick();
            }
        }

        #endregion

        #region Export EtherCat ESI file event

        /// <summary>
        /// Exports an ESI XML file in these steps: deduplicate the active signal names, confirm,
        /// choose the file, and read the device's template. It then keeps one layout, rewrites one
        /// channel PDO per active row, trims or releases the rest, and saves. Any exception in the
        /// XML work is logged and shown as an export error.
        /// </summary>
        private void Export_EtherCat_Esi_Click(object sender, System.EventArgs e)
        {
            // With no rows there is nothing to map, so the click is ignored.
            if (this.m_Grid.ActiveSheet.RowCount == 0)
            {
                return;
            }

            List<string> signalNames;
            // Duplicate names get a numeric suffix here even when default ESI names are in use; in
            // that case the question is not asked, and ModifyTxPdoData ignores the names anyway.
            int ambiguousCount = this.CountAndExtendAmbiguousSignalNames(out signalNames);
            // The question comes up only when names were suffixed and default names are off.
            // Answering No cancels the export before the file dialog opens.
            if (ambiguousCount > 0 && !Settings.Default.UseDefaultESINames)
            {
                string besQuest = String.Format(frmDialogEditEtherCAT_Resources.There_are_0_ambiguous_signal_names, ambiguousCount);
                if (DialogResult.Yes != CUtil.ShowMsgBox(besQuest, frmDialogEditEtherCAT_Resources.Export_ESI_file, eMsgBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return;
                }
            }

            // Only the file name is kept, so the initial directory applies again.
            if (this.saveFileDialog1.FileName.Contains("\\"))
            {
                this.saveFileDialog1.FileName = Path.GetFileName(this.saveFileDialog1.FileName);
            }
            // Cancelling the file dialog ends the export with nothing changed.
            if (this.saveFileDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The chosen directory is saved for the next export and becomes the dialog's initial
            // directory at the next load.
            if (Settings.Default.LastDataStoragePath != Path.GetDirectoryName(this.saveFileDialog1.FileName))
            {
                Settings.Default.LastDataStoragePath = Path.GetDirectoryName(this.saveFileDialog1.FileName);
            }

            // The finally block resets the wait cursor, including on the early returns inside the
            // try.
            CUtil.SetWaitCursor(this);
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Exporting ESI file.");

            try
            {
                XmlDocument xmlTemplate = null;
                bool isSDB2_5 = true;
                // The newer template is tried first; if it cannot be read, the older one is used
                // and the layout filtering below is skipped.
                xmlTemplate = XDevices.ReadXmlFromQxFile(this.m_Uuid, "/var/www/webmx/ecat/", @"SELDAVIK-CX27_80XB.xml", true);
                if (xmlTemplate == null)
                {
                    xmlTemplate = XDevices.ReadXmlFromQxFile(this.m_Uuid, "/var/www/webmx/ecat/", @"SELDAVIK-CX27.xml", false);
                    isSDB2_5 = false;
                }
                // Neither template could be read: the export ends without a message, and the
                // finally block still restores the cursor.
                if (xmlTemplate == null)
                {
                    return;
                }

                // remove ESI entries of different input layouts
                #region remove ESI entries of different input layouts

                if (isSDB2_5)
                {
                    string pdoLayout = this.m_XDevices.Connector.GetEtherCatSyncManagerLayout(this.m_Object);
                    // A layout string with a leading underscore carries a hex product code; any
                    // other value falls back to #x0801. UInt16.Parse throws on text that is not
                    // hex, and the surrounding catch reports it as an export error.
                    if (pdoLayout.StartsWith("_"))
                    {
                        // Example: layout _0802 gives #x0802 and _1a gives #x001A, while a layout
                        // without an underscore gives #x0801.
                        pdoLayout = String.Format("#x{0:X4}", UInt16.Parse(pdoLayout.TrimStart(new char[] { '_' }), NumberStyles.HexNumber));
                    }
                    else
                    {
                        pdoLayout = "#x0801";
                    }
                    // Keeps only the Device entries whose product code matches the configured
                    // input layout, so the file describes a single layout.
                    foreach (XmlNode node in xmlTemplate.DocumentElement.SelectNodes(String.Format("//Device[Type[not(@ProductCode='{0}')]]", pdoLayout)))
                    {
                        node.ParentNode.RemoveChild(node);
                    }
                }

                #endregion

                // get channel TxPdos:
                XmlNodeList xmlTxPdoList = xmlTemplate.DocumentElement.SelectNodes("//TxPdo[starts-with(Name,'PDO')]");
                // get timestamps TxPdo:
                XmlElement xmlTxPdoTimeStamp = xmlTemplate.DocumentElement.SelectSingleNode("//TxPdo[Name='TimeStamp_InputsGroup1']") as XmlElement;
                // The export needs at least one channel PDO and the timestamp PDO. Otherwise it
                // logs the English reason with the missing parts appended, shows the localized
                // reason and returns.
                if (xmlTxPdoList == null || xmlTxPdoList.Count == 0 || xmlTxPdoTimeStamp == null)
                {
                    frmDialogEditEtherCAT_Resources.Culture = CUtil.English;
                    string reason = frmDialogEditEtherCAT_Resources.No_matching_tags_TxPdo_found_in_XML;
                    if (xmlTxPdoList == null || xmlTxPdoList.Count == 0)
                    {
                        reason += "<br/>No channels.";
                    }
                    if (xmlTxPdoTimeStamp == null)
                    {
                        reason += "<br/>No timestamp input group 1.";
                    }
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Error exporting ESI file - " + reason);
                    frmDialogEditEtherCAT_Resources.Culture = null;
                    // The message shows only the general reason; the details go to the log.
                    CUtil.ShowMsgBox
                        (String.Format(frmDialogEditEtherCAT_Resources.Error_exporting_ESI_file_br0, frmDialogEditEtherCAT_Resources.No_matching_tags_TxPdo_found_in_XML)
                        , frmDialogEditEtherCAT_Resources.Export_ESI_file, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // One template channel PDO is used per active row, in row order. Inactive rows
                // consume no PDO, so the PDO index can differ from the row index.
                System.Collections.IEnumerator pEtherCatPdos = xmlTxPdoList.GetEnumerator();
                // The three export settings are read once, before the loop.
                bool useDefaultESINames = Settings.Default.UseDefaultESINames;
                bool excludeStatusEntry = Settings.Default.ExcludeESIStatusTxPdoEntries;
                bool excludeTrailingUnusedTxPdos = Settings.Default.ExcludeESITrailingUnusedTxPdos;
                // Rows are taken in grid order over all inputs, and only active rows consume a
                // template PDO.
                for (int rowNo = 0; rowNo < this.m_InputsCount; ++rowNo)
                {
                    if (this.m_ActiveFlags[rowNo])
                    {
                        string[] references = SELDAVIK.QuantumX_Assistant.BusinessTier.SignalData.GetSignalReferenceTexts(this.m_Inputs[rowNo]);
                        if (!String.IsNullOrEmpty(references[0]) && references[0].StartsWith("UUID=", StringComparison.OrdinalIgnoreCase))
                        {
                            // Example: module reference UUID=ABC becomes ABC, which then starts
                            // the PDO name.
                            references[0] = references[0].Remove(0, 5);
                        }
                        // More active rows than template PDOs: the extra rows are silently left
                        // out of the file.
                        if (!pEtherCatPdos.MoveNext())
                        {
                            break;
                        }
                        XmlElement current = pEtherCatPdos.Current as XmlElement;
                        // The deduplicated names are passed, so repeated names appear in the file
                        // with their _2 and _3 suffixes.
                        ModifyTxPdoData(current, rowNo, references, signalNames, this.m_Units, this.m_PhysMins, this.m_PhysMaxs, useDefaultESINames, excludeStatusEntry);
                    }
                }

                // The enumerator now stands after the last used PDO, so only the unused trailing
                // PDOs are removed or have their attributes cleared here.
                if (excludeTrailingUnusedTxPdos)
                {
                    // remove other PDO channels and their signals
                    while (pEtherCatPdos.MoveNext())
                    {
                        XmlNode currentItem = pEtherCatPdos.Current as XmlNode;
                        // Removing the node from a live XmlNodeList enumerator can shift the list
                        // while it is being walked.
                        currentItem.ParentNode.RemoveChild(currentItem);
                    }
                }
                else
                {
                    // delete all attributes that makes the PDO being non-mandatory.
                    while (pEtherCatPdos.MoveNext())
                    {
                        XmlElement current = pEtherCatPdos.Current as XmlElement;
                        // Clearing the attributes also drops Fixed, Mandatory and Sm, which the
                        // used PDOs receive in ModifyTxPdoData.
                        current.RemoveAllAttributes();
                    }
                }
                // The timestamp PDO gets the same Fixed/Mandatory/Sm attributes as the used
                // channel PDOs, so it stays in the exported layout.
                xmlTxPdoTimeStamp.SetAttribute("Fixed", "0");
                xmlTxPdoTimeStamp.SetAttribute("Mandatory", "0");
                xmlTxPdoTimeStamp.SetAttribute("Sm", "2");

                // Any existing file is deleted first, so a failed Save leaves no file at all
                // rather than the old one.
                if (System.IO.File.Exists(this.saveFileDialog1.FileName))
                {
                    System.IO.File.Delete(this.saveFileDialog1.FileName);
                }
                // The file receives the edited template, including the layout filtering and the
                // rewritten PDOs.
                xmlTemplate.Save(this.saveFileDialog1.FileName);
                // Once a file has been written the export flag never clears. The dirty state at
                // export time is latched so closing can warn that the file may not match a
                // discarded or later edited configuration.
                this.m_IsEsiExported = true;
                this.m_IsDirtyAfterEsiExport = false;
                if (!this.m_IsDirtyBeforeEsiExport)
                {
                    this.m_IsDirtyBeforeEsiExport = this.m_IsDirty;
                }

                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "ESI file '{0}' written.", Path.GetFileName(this.saveFileDialog1.FileName));
                CUtil.ShowMsgBox(frmDialogEditEtherCAT_Resources.ESI_file_written, frmDialogEditEtherCAT_Resources.Export_ESI_file, eMsgBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (System.Exception exc)
            {
                // The export flags are set only after a successful save, so a failed export does
                // not change the closing questions.
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Error exporting ESI file - " + exc.Message);
                CUtil.ShowMsgBox
                    (String.Format(frmDialogEditEtherCAT_Resources.Error_exporting_ESI_file_br0, exc.Message)
                    , frmDialogEditEtherCAT_Resources.Export_ESI_file, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                CUtil.SetDefaultCursor(this);
            }
        }

        #endregion

        #region Source Grid events

        /// <summary>
        /// Whenever the grid is resized, re-fits the column at index cOutputRate to the aligned
        /// width less 2 pixels, provided the sheet has the full column count and that column is
        /// visible.
        /// </summary>
        private void m_Grid_Resize(object sender, EventArgs e)
        {
            FpSpread grid = sender as FpSpread;
            if (grid == null)
            {
                return;
            }
            SheetView sheetView = grid.ActiveSheet;
            if (sheetView.ColumnCount != (int)eSourcesGridCol.ColCount)
            {
                return;
            }
            if (sheetView.Columns[cOutputRate].Visible)
            {
                sheetView.SetColumnWidth(cOutputRate, (int)CUtil.GetAlignedColumnWidth(grid, sheetView, cOutputRate, 20) - 2);
            }
        }

        private void m_Grid_ColumnWidthChanged(object sender, FarPoint.Win.Spread.ColumnWidthChangedEventArgs e)
        {
            FpSpread grid = sender as FpSpread;
            if (grid == null)
            {
                return;
            }
            SheetView sheetView = grid.ActiveSheet;
            var colsInfo = e.ColumnList[0] as ColumnWidthChangeExtents;
            const int SignalName = (int)frmDialogEditEtherCat.eSourcesGridCol.SignalName;
            // index starts at SignalName, so resizing a column before it (ModuleName) re-fits
            // SignalName. Example: resizing SignalName (2) re-fits OutputRate (3). Resizing
            // OutputRate finds only hidden columns after it, so the loop reaches ColumnCount and
            // OutputRate itself is re-fitted.
            int index = SignalName;
            // When a visible column between SignalName and SignalRef is resized, the next visible
            // resizable column is re-fitted; otherwise, or when none follows, the resized column
            // itself is.
            if (colsInfo.FirstColumn >= SignalName && colsInfo.FirstColumn < (int)frmDialogEditEtherCat.eSourcesGridCol.SignalRef)
            {
                for (index = colsInfo.FirstColumn + 1; index < sheetView.ColumnCount; ++index)
                {
                    if (sheetView.Columns[index].Visible)
                    {
                        if (sheetView.Columns[index].Resizable)
                        {
                            break;
                        }
                    }
                }
            }
            if (index == sheetView.ColumnCount)
            {
                index = colsInfo.FirstColumn;
            }

            sheetView.SetColumnWidth(index, (int)(CUtil.GetAlignedColumnWidth(grid, sheetView, index, 20)) - 2);
        }

        /// <summary>
        /// Only the checkbox column reacts. The click marks the dialog dirty even when the state
        /// ends up unchanged.
        /// </summary>
        private void m_Grid_ButtonClicked(object sender, FarPoint.Win.Spread.EditorNotifyEventArgs e)
        {
            SheetView sheetView = e.View.GetSheetView();
            if (e.Column == (int)frmDialogEditEtherCat.eSourcesGridCol.ActiveFlag)
            {
                this.MarkDirty();
                sheetView.ClearSelection();
                sheetView.SetActiveCell(e.Row, (int)frmDialogEditEtherCat.eSourcesGridCol.ModuleName, true);
                sheetView.SetActiveCell(e.Row, e.Column, true);

                // Runs only for the checkbox column. Moving the active cell away and back commits
                // the checkbox edit before its state is read.
                bool active = (e.EditingControl as FpCheckBox).Checked;
                // The cache, the device channel and the row colour are updated only on a real
                // change.
                if (this.m_ActiveFlags[e.Row] != active)
                {
                    this.m_ActiveFlags[e.Row] = active;
                    this.m_XDevices.Channel.SetEtherCatChannelActive(this.m_Object, e.Row, active);
                    MarkRow(sheetView, e.Row, active);
                }

                // Rows are recoloured after every checkbox click, because the count of active rows
                // decides which rows keep a normal background.
                this.SetGridRowEnabling();
            }
        }


        /// <summary>
        /// The shared handler runs first, and the effect is then set to Move so the drag is
        /// accepted on entry.
        /// </summary>
        private void m_Grid_DragEnter(object sender, DragEventArgs e)
        {
            this.ctrl_DragEnter(sender, e);

            e.Effect = DragDropEffects.Move;
        }

        private void m_Grid_DragOver(object sender, DragEventArgs e)
        {
            FpSpread grid = sender as FpSpread;
            this.ctrl_DragOver(sender, e);

            e.Effect = DragDropEffects.None;

            // The screen point is converted to grid coordinates. A result containing the -1 range
            // means the pointer is not over a cell, and the drop is refused there.
            var point = grid.PointToClient(new Point(e.X, e.Y));
            var cellInfo = grid.GetCellFromPixel(0, 0, point.X, point.Y);
            if (!cellInfo.Contains(-1, -1, -1, -1))
            {
                grid.Cursor = System.Windows.Forms.Cursors.Default;
                e.Effect = DragDropEffects.Move;
            }
        }

        private void m_Grid_DragLeave(object sender, EventArgs e)
        {
            this.ctrl_DragLeave(sender, e);
        }

        private void m_Grid_DragDrop(object sender, DragEventArgs e)
        {
            FpSpread grid = sender as FpSpread;
            SheetView sheetView = grid.ActiveSheet;
            // Releases the drag image before any menu or cell work.
            DragDropAPI.ImageList_DragLeave(grid.TopLevelControl.Handle);
            CellRange cellInfo;
            var point = grid.PointToClient(new Point(e.X, e.Y));
            cellInfo = grid.GetCellFromPixel(0, 0, point.X, point.Y);
            if (cellInfo.Contains(-1, -1, -1, -1))
            {
                return;
            }
            // The cell under the pointer becomes active first, because SetSignalRefInSelection
            // writes into the active row.
            this.SetActiveCell(grid, cellInfo.Row, cellInfo.Column, true);
            SELDAVIK.GUI.UserControls.SELDAVIKAdvTreeNode htn = e.Data.GetData(typeof(SELDAVIK.GUI.UserControls.SELDAVIKAdvTreeNode)) as SELDAVIK.GUI.UserControls.SELDAVIKAdvTreeNode;
            // A dropped node that carries no signal opens the assignment menu at the drop point
            // instead.
            if (htn == null || htn.Tag as SignalData == null)
            {
                this.bixSourcesContext.PopupMenu(MousePosition);
            }
            else
            {
                this.SetSignalRefInSelection(sheetView, htn.Tag);
            }
        }

        private void m_Grid_Model_Selection_Changed(object sender, FarPoint.Win.Spread.Model.SheetSelectionModelEventArgs e)
        {
        }

        #endregion

        #region Source Tree events

        private void SourcesTreeView_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A right click selects the node under the pointer so the context menu acts on it.
        /// GetNodeAt can return null there, which clears the selection and makes the menu cancel
        /// itself.
        /// </summary>
        private void SourcesTreeView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            AdvTree treeView = sender as AdvTree;
            Node node = treeView.GetNodeAt(e.Location);
            if (treeView.SelectedNode != node)
            {
                treeView.SelectedNode = node;
            }
        }

        private void SourcesTreeView_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            this.biAssignSourceSelected.RaiseClick();
        }

        #endregion

        #region Member methods

        private void SetGridProperties(FpSpread grid)
        {
            if (grid == null)
            {
                return;
            }
            grid.BringToFront();

            // The bold variant that SetInputsInGrid uses for isochronous signals and for unlinked
            // rows whose name contains a parenthesis.
            this.m_GridFontBold = new Font(grid.Font, System.Drawing.FontStyle.Bold);
        }

        private void SetGridEvents(FpSpread grid)
        {
            grid.Resize += new System.EventHandler(this.m_Grid_Resize);
            grid.ColumnWidthChanged += new FarPoint.Win.Spread.ColumnWidthChangedEventHandler(this.m_Grid_ColumnWidthChanged);
            grid.ButtonClicked += new FarPoint.Win.Spread.EditorNotifyEventHandler(this.m_Grid_ButtonClicked);

            grid.DragEnter += new DragEventHandler(this.m_Grid_DragEnter);
            grid.DragOver += new DragEventHandler(this.m_Grid_DragOver);
            grid.DragLeave += new EventHandler(this.m_Grid_DragLeave);
            grid.DragDrop += new DragEventHandler(this.m_Grid_DragDrop);

            // AllowDrop lets the drag handlers above receive tree nodes.
            grid.AllowDrop = true;
        }

        /// <summary>
        /// Configures the six columns: a checkbox for the active flag, read-only text for the names
        /// and the rate, and two hidden reference columns. The header renderer rotates the titles,
        /// and the header row is doubled in height to fit them.
        /// </summary>
        private void InitSheetView(SheetView sheetView)
        {
            var hr = new SELDAVIKHeaderRenderer();
            hr.TextOrientation = TextOrientation.TextRotateRight;
            hr.ButtonTextAlign = ButtonTextAlign.TextTopPictBottom;

            sheetView.SelectionPolicy = SelectionPolicy.Single;
            sheetView.SelectionUnit = SelectionUnit.Row;
            // Removing before adding keeps a single subscription if the callback runs more than
            // once on the same sheet.
            sheetView.Models.Selection.Changed -= new SheetSelectionModelEventHandler(this.m_Grid_Model_Selection_Changed);
            sheetView.Models.Selection.Changed += new SheetSelectionModelEventHandler(this.m_Grid_Model_Selection_Changed);

            float[] tmpfColWidths = null;

            // tmpfColWidths starts null, so the default widths below are used.
            if (tmpfColWidths == null || tmpfColWidths.Length < (int)eSourcesGridCol.ColCount)
            {
                tmpfColWidths = new float[(int)eSourcesGridCol.ColCount];
                tmpfColWidths[(int)eSourcesGridCol.ActiveFlag] = 18;
                tmpfColWidths[(int)eSourcesGridCol.ModuleName] = 150;
                tmpfColWidths[(int)eSourcesGridCol.SignalName] = 200;
                tmpfColWidths[(int)eSourcesGridCol.OutputRate] = 100;
                tmpfColWidths[(int)eSourcesGridCol.ModuleRef] = 150;
                tmpfColWidths[(int)eSourcesGridCol.SignalRef] = 200;
            }

            // Column ActiveFlag
            var column = sheetView.Columns[(int)frmDialogEditEtherCat.eSourcesGridCol.ActiveFlag];
            var cell = sheetView.ColumnHeader.Cells[0, (int)frmDialogEditEtherCat.eSourcesGridCol.ActiveFlag];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(frmDialogEditEtherCat.eSourcesGridCol.ActiveFlag);
            cell.Renderer = hr;
            var checkboxType = new CustomCheckBoxCellType();
            checkboxType.ThreeState = false;
            checkboxType.Caption = string.Empty;
            checkboxType.TextAlign = ButtonTextAlign.TextBottomPictTop;
            column.CellType = checkboxType;
            column.HorizontalAlignment = CellHorizontalAlignment.Center;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = tmpfColWidths[(int)frmDialogEditEtherCat.eSourcesGridCol.ActiveFlag];
            // Fixed width; SetColumnWidths counts it among the non-resizable columns and skips
            // column 0.
            column.Resizable = false;

            // Column ModuleName
            column = sheetView.Columns[(int)frmDialogEditEtherCat.eSourcesGridCol.ModuleName];
            cell = sheetView.ColumnHeader.Cells[0, (int)frmDialogEditEtherCat.eSourcesGridCol.ModuleName];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            // The ModuleName column's header shows the ModuleRef enum text, and the SignalName
            // header below shows the SignalRef text.
            cell.Value = CUtil.GetLocalizedEnumText(frmDialogEditEtherCat.eSourcesGridCol.ModuleRef);
            var textCellType = new TextCellType();
            textCellType.ReadOnly = true;
            textCellType.Static = true;
            column.CellType = textCellType;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = tmpfColWidths[(int)frmDialogEditEtherCat.eSourcesGridCol.ModuleName];

            // Column SignalName
            column = sheetView.Columns[(int)frmDialogEditEtherCat.eSourcesGridCol.SignalName];
            cell = sheetView.ColumnHeader.Cells[0, (int)frmDialogEditEtherCat.eSourcesGridCol.SignalName];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(frmDialogEditEtherCat.eSourcesGridCol.SignalRef);
            textCellType = new TextCellType();
            textCellType.ReadOnly = true;
            textCellType.Static = true;
            column.CellType = textCellType;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = tmpfColWidths[(int)frmDialogEditEtherCat.eSourcesGridCol.SignalName];

            // Column OutputRate
            column = sheetView.Columns[(int)frmDialogEditEtherCat.eSourcesGridCol.OutputRate];
            cell = sheetView.ColumnHeader.Cells[0, (int)frmDialogEditEtherCat.eSourcesGridCol.OutputRate];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(frmDialogEditEtherCat.eSourcesGridCol.OutputRate);
            textCellType = new TextCellType();
            textCellType.ReadOnly = true;
            textCellType.Static = true;
            column.CellType = textCellType;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = tmpfColWidths[(int)frmDialogEditEtherCat.eSourcesGridCol.OutputRate];

            // Column ModuleRef
            column = sheetView.Columns[(int)frmDialogEditEtherCat.eSourcesGridCol.ModuleRef];
            cell = sheetView.ColumnHeader.Cells[0, (int)frmDialogEditEtherCat.eSourcesGridCol.ModuleRef];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(frmDialogEditEtherCat.eSourcesGridCol.ModuleRef);
            textCellType = new TextCellType();
            textCellType.ReadOnly = true;
            textCellType.Static = true;
            column.CellType = textCellType;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = tmpfColWidths[(int)frmDialogEditEtherCat.eSourcesGridCol.ModuleRef];
            // Hidden but kept in the sheet, because SetInputsInGrid stores the raw references
            // here.
            column.Visible = false;

            // Column SignalRef
            column = sheetView.Columns[(int)frmDialogEditEtherCat.eSourcesGridCol.SignalRef];
            cell = sheetView.ColumnHeader.Cells[0, (int)frmDialogEditEtherCat.eSourcesGridCol.SignalRef];
            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
            cell.VerticalAlignment = CellVerticalAlignment.Center;
            cell.Value = CUtil.GetLocalizedEnumText(frmDialogEditEtherCat.eSourcesGridCol.SignalRef);
            textCellType = new TextCellType();
            textCellType.ReadOnly = true;
            textCellType.Static = true;
            column.CellType = textCellType;
            column.VerticalAlignment = CellVerticalAlignment.Center;
            column.Width = tmpfColWidths[(int)frmDialogEditEtherCat.eSourcesGridCol.SignalRef];
            column.Visible = false;

            // Doubled header height makes room for the rotated column titles.
            sheetView.ColumnHeader.Rows[0].Height *= 2;
            // Initial row-header width; SetInputsInGrid later fits it to the header texts.
            sheetView.RowHeader.Columns[0].Width = 100;
            sheetView.RowHeader.Columns[0].HorizontalAlignment = CellHorizontalAlignment.Left;
            sheetView.RowHeader.Columns[0].VerticalAlignment = CellVerticalAlignment.Center;
            (sheetView.RowHeader.Columns.Default).Resizable = false;

            sheetView.SheetCornerStyle.Locked = false;
            sheetView.SheetCornerStyle.Parent = "HeaderDefault";

            sheetView.SheetName = "Sheet1";
            sheetView.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // The sheet starts empty, and SetInputsInGrid adds the rows.
            sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
            sheetView.RowCount = 0;
        }

        /// <summary>
        /// Rebuilds the source tree from the system tree and applies the isochronous and module
        /// filters as the check boxes say. It then expands everything and reselects the previously
        /// selected node by name.
        /// </summary>
        private void BuildSourceTopology()
        {
            var treeView = this.SourcesTreeView;

            string selectNodeName = string.Empty;
            if (treeView.SelectedNode != null)
            {
                selectNodeName = treeView.SelectedNode.Name;
            }

            var rootNodes = treeView.Nodes;

            treeView.BeginUpdate();

            var deviceTreeNodes = rootNodes;
            // The new topology is built into the tree's root node collection from the system
            // tree's nodes, with m_SignalData passed as reference.
            this.m_XDevices.ListTree.BuildSourceSignalsTopologyTree
                (this.m_SystemTreeView.Nodes, deviceTreeNodes, 0, this.m_SignalData, XDevicesHelpers.SignalHelper.eConnectorOffInputType.Passive, null);

            if (this.cbTreeShowIsoOnly.Checked)
            {
                var rn = treeView.Nodes;
                UInt64 masterUuid = this.m_SignalData != null ? this.m_SignalData.UUID : 0;
                XDevicesHelpers.ListTreeHelper.RemoveSignalsNotIso(rn, masterUuid);
            }
            if (!this.cbTreeShowAllModules.Checked)
            {
                var checkedModuleIds = this.m_SystemTreeView.GetCheckedTags<UInt64>(0);
                var rn = treeView.Nodes;
                XDevicesHelpers.ListTreeHelper.RemoveSignalsNotChecked(rn, checkedModuleIds);
                UInt64 uuid = this.m_Uuid;
                XDevicesHelpers.ListTreeHelper.RemoveSignalsNotInTopology(rn, uuid);
            }

            // The whole tree is expanded after filtering on every rebuild.
            treeView.ExpandAll();

            treeView.EndUpdate();

            CUtil.SelectNodeAndEnsureVisible(treeView, selectNodeName);
        }

        /// <summary>
        /// Resets every per-row cache to null first. A null m_Object therefore leaves them null,
        /// and SetInputsInGrid then clears the grid.
        /// </summary>
        private void SetPropertyGridObject()
        {
            this.m_Inputs = null;
            this.m_InputsCount = 0;
            this.m_ActiveFlags = null;
            this.m_SignalNames = null;
            this.m_Units = null;
            this.m_ElecMins = null;
            this.m_ElecMaxs = null;
            this.m_PhysMins = null;
            this.m_PhysMaxs = null;

            // The property grid shows the object's function reference, not the object itself.
            this.propertyGrid1.SelectedObject = this.m_XDevices.Sensor.GetFunctionRefFromObject(this.m_Object);

            if (this.m_Object != null)
            {
                if (this.m_ExpandAll)
                {
                    this.btnExpandAll.PerformClick();
                }

                // All per-row caches are sized to the input count and indexed by grid row, so the
                // row count must equal the number of inputs.
                this.m_Inputs = this.m_XDevices.Signal.GetInputRefObjects(this.m_Object, out this.m_ActiveFlags);
                this.m_InputsCount = this.m_Inputs.Length;
                this.m_SignalNames = new string[this.m_InputsCount];
                this.m_Units = new string[this.m_InputsCount];
                this.m_ElecMins = new string[this.m_InputsCount];
                this.m_ElecMaxs = new string[this.m_InputsCount];
                this.m_PhysMins = new string[this.m_InputsCount];
                this.m_PhysMaxs = new string[this.m_InputsCount];
            }
        }

        /// <summary>
        /// Empties the grid and notifies the selection handler with row -1. An already empty grid
        /// is left untouched.
        /// </summary>
        private void ClearGrid()
        {
            SheetView sheetView = this.m_Grid.ActiveSheet;

            if (sheetView.RowCount == 0)
            {
                return;
            }
            sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
            sheetView.RowCount = 0;
            this.m_Grid.Refresh();
            this.m_Grid_Model_Selection_Changed(null, new SheetSelectionModelEventArgs(-1, -1, 0, 0));
        }

        /// <summary>
        /// Moves the active cell, selects the whole row and scrolls only when needed. An empty grid
        /// returns at once.
        /// </summary>
        private void SetActiveCell(FpSpread grid, int newRow, int newColumn, bool isNewSelection)
        {
            if (grid.ActiveSheet.RowCount == 0)
            {
                return;
            }

            // cAll (-1) as the row only raises the selection notification, without moving the
            // cell.
            if (newRow != cAll)
            {
                if (isNewSelection)
                {
                    grid.ActiveSheet.ClearSelection();
                }

                grid.ActiveSheet.SetActiveCell(newRow, newColumn, isNewSelection);
                // cAll as both column and column count selects the entire row.
                grid.ActiveSheet.AddSelection(newRow, cAll, 1, cAll);

                // Scrolls only when the row is outside the viewport, so the view does not jump on
                // rows already in sight.
                if ((newRow < grid.GetViewportTopRow(0)) || (newRow > grid.GetViewportBottomRow(0)))
                {
                    grid.ShowRow(0, newRow, VerticalPosition.Center);
                }
            }
            // The selection handler is notified even when newRow is cAll.
            this.m_Grid_Model_Selection_Changed(grid, new SheetSelectionModelEventArgs(newRow, newColumn, 1, cAll));
        }

        #endregion Member methods

        #region Member methods with arguments

        /// <summary>
        /// Example: a grid 800 wide with a 100 row header, an 18 checkbox column, a 17 scroll bar
        /// and 4 visible columns, 3 of them resizable, gives (800-100-18-17-4)/3 = 220.33.
        /// Subtracting 0.5 and truncating gives 219.
        /// </summary>
        private static void SetColumnWidths(FpSpread grid)
        {
            var sheetView = grid.ActiveSheet;

            // numbers of columns and those columns that are not resizable:
            int visibleColsCount = 0;
            int resizableColsCount = 0;
            float notResizableColWidths = 0;
            for (int index = 0; index < sheetView.ColumnCount; ++index)
            {
                if (sheetView.Columns[index].Visible)
                {
                    if (sheetView.Columns[index].Resizable)
                    {
                        resizableColsCount += 1;
                    }
                    else
                    {
                        notResizableColWidths += sheetView.GetColumnWidth(index);
                    }
                    visibleColsCount += 1;
                }
            }
            // Shares the grid width left after the row header, fixed columns, scroll bar and one
            // pixel per visible column among the resizable columns. Zero resizable columns makes
            // this a float divide by zero.
            int width = grid.Width;
            float resizableColWidth = (width
                                        - sheetView.RowHeader.Columns[0].Width
                                        - notResizableColWidths
                                        - grid.VerticalScrollBarWidth
                                        - visibleColsCount) / resizableColsCount;
            // The width is applied from column 1 on, so column 0, the fixed checkbox column, keeps
            // its width.
            sheetView.SetMultipleColumnWidths(1, sheetView.ColumnCount, (int)(resizableColWidth - 0.5));
        }

        private static void MarkRow(SheetView sheetView, int rowNo, bool isActive)
        {
            // Inactive rows get grey text on WhiteSmoke, and Color.Empty returns active rows to
            // the sheet defaults.
            sheetView.Rows[rowNo].ForeColor = isActive ? Color.Empty : Color.FromKnownColor(System.Drawing.KnownColor.GrayText);
            sheetView.Rows[rowNo].BackColor = isActive ? Color.Empty : Color.FromKnownColor(System.Drawing.KnownColor.WhiteSmoke);
        }

        /// <summary>
        /// Rebuilds every row from the input objects and refreshes the per-row caches (names,
        /// units, ranges). Those caches are what the export reads, so the grid must be refreshed
        /// after each assignment before exporting.
        /// </summary>
        private void SetInputsInGrid()
        {
            string signalName = null;
            bool isIso = false;
            if (this.m_Inputs == null || this.m_Inputs.Length == 0)
            {
                this.ClearGrid();
                return;
            }
            this.m_Grid.SuspendLayout();
            var sheetView = this.m_Grid.ActiveSheet;
            // Row headers read 1.1, 1.2 and so on, so row 0 shows 1.1.
            const string cRowHeader = "1.{0}";
            // The grid is cleared only when it has to grow; shrinking just cuts the row count.
            if (sheetView.RowCount < this.m_InputsCount)
            {
                this.ClearGrid();
            }
            // Setting RowCount also trims surplus rows when the input count has shrunk.
            sheetView.RowCount = this.m_InputsCount;
            for (int rowNo = 0; rowNo < this.m_InputsCount; ++rowNo)
            {
                bool modActive = this.m_ActiveFlags[rowNo];
                // GetSignalReferenceTexts gives the module reference at index 0 and the signal
                // reference at index 1.
                string[] references = SignalData.GetSignalReferenceTexts(this.m_Inputs[rowNo]);
                sheetView.RowHeader.Cells[rowNo, 0].Value = string.Format(cRowHeader, rowNo + 1);
                sheetView.SetValue(rowNo, (int)frmDialogEditEtherCat.eSourcesGridCol.ActiveFlag, modActive ? 1 : 0);
                // The raw references go to the hidden columns before the UUID= prefix is removed.
                sheetView.SetText(rowNo, (int)frmDialogEditEtherCat.eSourcesGridCol.ModuleRef, references[0]);
                sheetView.SetText(rowNo, (int)frmDialogEditEtherCat.eSourcesGridCol.SignalRef, references[1]);
                // Example: UUID=ABC is shown as ABC. The prefix is matched without regard to case,
                // and a reference without it stays as is.
                if (!String.IsNullOrEmpty(references[0]) && references[0].StartsWith("UUID=", StringComparison.OrdinalIgnoreCase))
                {
                    references[0] = references[0].Remove(0, 5);
                }
                // An empty module reference means the input is not linked to a measured signal.
                // Its rate shows "- ? -", its ranges stay null and no scaling is exported.
                bool frontBackReferenced = String.IsNullOrEmpty(references[0]);
                // Example: an unlinked row shows its signal reference, - ? - as rate and an empty
                // unit.
                if (!frontBackReferenced)
                {
                    // The long texts are read by index: 0 module name, 1 signal name, 2 output
                    // rate, 3 unit, 4 and 5 electrical min and max, 6 and 7 physical min and max.
                    references = this.m_XDevices.Signal.GetLongSignalReferenceTexts(references[0], references[1], out isIso, out signalName, true);
                    if (isIso)
                    {
                        // The isochronous suffix goes only into the displayed name, not into
                        // m_SignalNames.
                        references[1] += frmDialogEditEtherCAT_Resources._isochronous;
                    }
                }
                else
                {
                    // The placeholder array has eight entries to match the indexes read below.
                    references = new string[] { references[0], references[1], "- ? -", string.Empty, null, null, null, null };
                    signalName = null;
                    isIso = false;
                }
                sheetView.SetText(rowNo, (int)frmDialogEditEtherCat.eSourcesGridCol.ModuleName, references[0]);
                sheetView.SetText(rowNo, (int)frmDialogEditEtherCat.eSourcesGridCol.SignalName, references[1]);
                sheetView.SetText(rowNo, (int)frmDialogEditEtherCat.eSourcesGridCol.OutputRate, references[2]);
                // signalName carries this row's value: from the long-text call, or null for an
                // unlinked row.
                this.m_SignalNames[rowNo] = signalName;
                this.m_Units[rowNo] = references[3];
                this.m_ElecMins[rowNo] = references[4];
                this.m_ElecMaxs[rowNo] = references[5];
                this.m_PhysMins[rowNo] = references[6];
                this.m_PhysMaxs[rowNo] = references[7];
                // A row without a module link but with a name containing "(" is shown in bold, as
                // are isochronous signals.
                bool frontBackNamed = frontBackReferenced && !String.IsNullOrEmpty(references[1]) && references[1].Contains("(");
                // Setting null removes a bold font left over from earlier content of the row.
                sheetView.Cells[rowNo, (int)frmDialogEditEtherCat.eSourcesGridCol.SignalName].Font = isIso || frontBackNamed ? this.m_GridFontBold : null;
                MarkRow(sheetView, rowNo, modActive);
            }
            this.m_Grid.ResumeLayout();

            // Fits the row header to its longest text.
            sheetView.RowHeader.Columns[0].Width = sheetView.RowHeader.Columns[0].GetPreferredWidth();

            // Called directly so the rate column is re-fitted to the new texts without a real
            // resize.
            this.m_Grid_Resize(this.m_Grid, EventArgs.Empty);

            // In automatic mode the row limits are not applied.
            if (!this.m_XDevices.Connector.GetIsEtherCatAuto(this.m_Object))
            {
                this.SetGridRowEnabling();
            }
        }

        /// <summary>
        /// Writes the tree tag's signal into the active row and rebuilds the grid. A null tag or an
        /// empty grid does nothing.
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

            this.SetSignalReference(treeTag, row);

            this.SetInputsInGrid();

            CUtil.SetDefaultCursor(this);
        }

        /// <summary>
        /// Recomputes row colouring from the current rate limits and active flags. It must run
        /// after every change to the active flags or to the rate properties, or the red markings go
        /// stale.
        /// </summary>
        private void SetGridRowEnabling()
        {
            int maxUpdateRateIndex = this.m_XDevices.Connector.GetEtherCatMaxUpdateRateIndex(this.m_Object);
            int maxOutputRateIndex = this.m_XDevices.Connector.GetEtherCatMaxOutputRateIndex(this.m_Object);
            // The outputs limit comes from a 3x3 table indexed by update-rate index (row) and
            // output-rate index (column); both indexes must stay in 0..2 or the lookup throws.
            // Example: update index 1 and output index 2 give 60 outputs.
            int possibleOutputs = cValidArrayLines[maxUpdateRateIndex, maxOutputRateIndex];
            // The maximum update rate that MarkWhenMaxUpdateRateExceeded compares against each
            // row's rate text.
            double maxUpdateRate = this.m_XDevices.Connector.GetEtherCatMaxUpdateRate(this.m_Object);

            this.m_Grid.SuspendLayout();
            var sheetView = this.m_Grid.ActiveSheet;
            // The outputs title shows the limit and the number of rows.
            this.SetPossibleOutputCount(possibleOutputs, sheetView.RowCount);
            int outputsLeft = 0;
            int outputsAvailableLeft = possibleOutputs;
            // Counts the active rows before any colouring.
            foreach (bool modActive in this.m_ActiveFlags)
            {
                if (modActive)
                {
                    outputsLeft++;
                }
            }
            // Active rows beyond the limit are not counted against it, so at most possibleOutputs
            // active rows keep a normal background; the rest fall through to the free-slot or red
            // branches.
            if (outputsLeft > possibleOutputs)
            {
                outputsLeft = possibleOutputs;
            }
            // Free slots are what is left after the counted active rows. Example: limit 50 with 3
            // active rows leaves 47 inactive rows shown normal, and any further rows are shown
            // red.
            outputsAvailableLeft -= outputsLeft;
            // Rows are walked top-down, so the first active rows claim the slots; an active row
            // further down can be shown red even though fewer rows above it are active than the
            // limit.
            foreach (Row row in sheetView.Rows)
            {
                // Example: limit 2 with rows active, inactive, active, active, inactive. Two
                // active rows are counted and no free slots remain, so row 0 is normal, row 1 red,
                // row 2 normal, and rows 3 and 4 red.
                int rowNo = row.Index;
                bool active = this.m_ActiveFlags[rowNo];
                if (active && outputsLeft > 0)
                {
                    outputsLeft--;
                    // Only rows that claim a slot are unlocked here; the Locked state of other
                    // rows is left as it was.
                    row.Locked = false;
                    row.BackColor = Color.Empty;
                }
                else if (outputsAvailableLeft > 0)
                {
                    outputsAvailableLeft--;
                    row.BackColor = Color.Empty;
                }
                else
                {
                    row.BackColor = cRed;
                }
                // The rate cell is checked for every row, independently of the row background.
                MarkWhenMaxUpdateRateExceeded(sheetView, rowNo, active, maxUpdateRate);
            }
            this.m_Grid.ResumeLayout();
        }

        /// <summary>
        /// Colours the output-rate cell of an active row red when its rate exceeds the maximum
        /// update rate and yellow when the rate cannot be read. An inactive row always gets the
        /// default colour.
        /// </summary>
        private static void MarkWhenMaxUpdateRateExceeded(SheetView sheetView, int rowNo, bool isActive, double maxUpdateRate)
        {
            // TryParse uses the current culture, so the decimal separator in the rate text must
            // match it. Example: 250Hz is cut to 250 and turns red against a maximum of 200.
            double rate;
            Color color = Color.Empty;
            var cell = sheetView.Cells[rowNo, (int)frmDialogEditEtherCat.eSourcesGridCol.OutputRate];
            string text = cell.Text;
            if (isActive)
            {
                // The rate text is expected to end in a two-character unit, which is cut off
                // before parsing. Text shorter than two characters makes Substring throw, and text
                // that does not parse marks the cell yellow.
                if (!double.TryParse(text.Substring(0, text.Length - 2), out rate))
                {
                    color = cYellow;
                }
                else if (rate > maxUpdateRate)
                {
                    color = cRed;
                }
            }
            cell.BackColor = color;
        }

        private void SetPossibleOutputCount(int possibleCount, int availableCount)
        {
            // Example: a limit of 50 and 64 rows fill the two placeholders of the saved format
            // with 50 and 64.
            this.pnlOutputsTitle.Text = String.Format((String)this.pnlOutputsTitle.Tag, possibleCount, availableCount);
        }

        private void SetLastAssignmentResult(int assignedCount, int availableCount, bool isOK)
        {
            this.lblLastAssignmentResult.Text = String.Format((String)this.lblLastAssignmentResult.Tag, assignedCount, availableCount);
            // Orange-red when the last assignment could not place every available signal.
            this.lblLastAssignmentResult.BackColor = isOK ? Color.Transparent : Color.OrangeRed;
        }

        /// <summary>
        /// Walks the subtree depth-first and writes each matching leaf signal into consecutive grid
        /// rows starting at rowNo. Every matching leaf counts as available; a leaf counts as
        /// assigned only while rows remain, so a shortfall shows as assigned below available.
        /// </summary>
        private void AssignSourceAll(Node rootNode, ref int rowNo, bool isAll, bool isAll1s, bool isAll2s, bool isAllSingles, ref int assignedCount, ref int availableCount)
        {
            SignalData sourceSignalData;
            foreach (Node subNode in rootNode.Nodes)
            {
                // Nodes with children are walked recursively, so leaves are taken in tree order
                // across all levels.
                if (subNode.Nodes != null && subNode.Nodes.Count > 0)
                {
                    this.AssignSourceAll(subNode, ref rowNo, isAll, isAll1s, isAll2s, isAllSingles, ref assignedCount, ref availableCount);
                }
                else
                {
                    sourceSignalData = subNode.Tag as SignalData;
                    if (sourceSignalData != null)
                    {
                        // The "1s" choice keeps matrix functions and signal number 0, "2s" keeps
                        // non-matrix signals with number 1, and "Singles" keeps signals from
                        // one-signal channels.
                        if (isAll1s)
                        {
                            // Example: a non-matrix signal with SignalNo 0 passes 1s, one with
                            // SignalNo 1 passes 2s, and one with SignalNo 2 passes neither.
                            if (!sourceSignalData.IsMatrixFunction && sourceSignalData.SignalNo != 0)
                            {
                                continue;
                            }
                        }
                        else if (isAll2s)
                        {
                            if (sourceSignalData.IsMatrixFunction || sourceSignalData.SignalNo != 1)
                            {
                                continue;
                            }
                        }
                        else if (isAllSingles && sourceSignalData.SignalsPerChannel != 1)
                        {
                            continue;
                        }

                        // Counted before the row check, so signals beyond the last row still count
                        // as available.
                        availableCount += 1;
                        // rowNo is advanced even when the grid is full, so the caller may receive
                        // a value past the last row and clamps it.
                        if (SetSignalReference(subNode.Tag, rowNo++))
                        {
                            assignedCount += 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false without change when the row is beyond the inputs. Otherwise the assignment
        /// always activates the channel and marks the dialog dirty.
        /// </summary>
        private bool SetSignalReference(object treeTag, int rowNo)
        {
            // During bulk assignment rowNo can run past the inputs; those calls return false, and
            // the caller only advances its counter.
            if (rowNo >= this.m_Inputs.Length)
            {
                return false;
            }
            string[] reference = SignalData.GetSignalReferenceTexts(treeTag);
            // The device input is updated first. Names, units and ranges in the caches catch up
            // only when SetInputsInGrid runs.
            this.m_XDevices.Signal.SetSignalRefInInput(this.m_Inputs[rowNo], reference);
            this.m_ActiveFlags[rowNo] = true;
            this.m_XDevices.Channel.SetEtherCatChannelActive(this.m_Object, rowNo, true);
            this.MarkDirty();
            return true;
        }

        /// <summary>
        /// The dirty-after-export flag is latched on any edit made after an export, whether or
        /// not the dialog was already dirty.
        /// </summary>
        private void MarkDirty()
        {
            if (!this.m_IsDirty)
            {
                this.m_IsDirty = true;
            }
            if (!this.m_IsDirtyAfterEsiExport)
            {
                // Before any export m_IsEsiExported is false, so this flag stays false. After an
                // export, the next edit sets it true.
                this.m_IsDirtyAfterEsiExport = this.m_IsEsiExported;
            }
        }

        /// <summary>
        /// Counts active rows whose signal name already appeared on an earlier active row, and
        /// suffixes those repeats in a copy of the names. Example: three active rows named Force
        /// give Force, Force_2 and Force_3, and a count of 2. Null or empty names and inactive rows
        /// are skipped.
        /// </summary>
        private int CountAndExtendAmbiguousSignalNames(out List<string> signalNames)
        {
            signalNames = new List<string>(this.m_SignalNames);
            // The map holds each first-seen name with its occurrence count. The copy made above
            // leaves m_SignalNames untouched.
            var ambiguousMap = new Dictionary<string, int>(this.m_InputsCount);
            int count = 0;
            for (int rowNo = 0; rowNo < this.m_InputsCount; ++rowNo)
            {
                if (this.m_ActiveFlags[rowNo])
                {
                    string signalName = signalNames[rowNo];
                    if (!string.IsNullOrEmpty(signalName))
                    {
                        if (ambiguousMap.ContainsKey(signalName))
                        {
                            ++count;
                            ++ambiguousMap[signalName];
                            // Example: the third Force raises the count to 3 and becomes Force_3.
                            signalNames[rowNo] = signalName + "_" + ambiguousMap[signalName];
                        }
                        else
                        {
                            ambiguousMap.Add(signalName, 1);
                        }
                    }
                }
            }
            return count;
        }
        /// <summary>
        /// Rewrites one channel PDO for a grid row. The PDO name becomes module reference plus
        /// signal reference, entries starting with "ch" get the signal name and a scaling comment,
        /// and entries starting with "st" are replaced by a dummy byte or renamed with a _Status
        /// suffix.
        /// </summary>
        private static void ModifyTxPdoData(XmlElement currentItem, int rowNo, IList<string> references, IList<string> signalNames, IList<string> units, IList<string> physMins, IList<string> physMaxs, bool isUseDefaultESINames, bool isExcludeStatusEntry)
        {
            // Each used channel PDO gets Fixed=0, Mandatory=0 and Sm=2, the same values that are
            // set on the timestamp PDO.
            currentItem.SetAttribute("Fixed", "0");
            currentItem.SetAttribute("Mandatory", "0");
            currentItem.SetAttribute("Sm", "2");

            XmlNode xmlName = currentItem.SelectSingleNode("Name");
            if (xmlName != null)
            {
                // Example: module ABC and signal S1 give the PDO name ABC_S1.
                xmlName.InnerText = references[0] + "_" + references[1];
            }

            // Signal names are applied only when defaults are not forced and the row has a name;
            // otherwise the template entry names stay.
            bool isESINameUsed = !isUseDefaultESINames && !String.IsNullOrEmpty(signalNames[rowNo]);

            // Entries are classified by the first two letters of their template names, compared
            // without regard to case.
            XmlNodeList xmlEntryNames = currentItem.SelectNodes("Entry/Name");
            if (xmlEntryNames != null)
            {
                for (int index = 0; index < xmlEntryNames.Count; ++index)
                {
                    XmlNode xmlEntryName = xmlEntryNames[index];
                    XmlNode xmlEntryParent = xmlEntryName.ParentNode;
                    if (xmlEntryName.InnerText.StartsWith("ch", StringComparison.OrdinalIgnoreCase))
                    {
                        if (isESINameUsed)
                        {
                            // Set signal name
                            xmlEntryName.InnerText = signalNames[rowNo];
                        }

                        // Set scaling
                        if (!String.IsNullOrEmpty(physMins[rowNo]))
                        {
                            // Scaling is written only when a physical minimum is known, as for
                            // linked rows. Example: range 0 to 100 with unit N gives FSMin="0"
                            // FSMax="100" unit="N".
                            XmlNode xmlComment = xmlEntryParent.GetChildOrAppendNew("Comment", xmlEntryParent.LastChild);
                            string scaling = "FSMin=\"" + physMins[rowNo] + "\" FSMax=\"" + physMaxs[rowNo] + "\" unit=\"" + units[rowNo] + "\"";
                            xmlComment.InnerText = scaling;
                        }
                    }
                    else if (xmlEntryName.InnerText.StartsWith("st", StringComparison.OrdinalIgnoreCase))
                    {
                        // The status entry's whole content, including its name, is replaced by an
                        // 8-bit USINT entry named Dummy at index 0 and subindex 0.
                        if (isExcludeStatusEntry)
                        {
                            // modify Status entry to
                            xmlEntryParent.InnerXml = @"<Index>0</Index><SubIndex>0</SubIndex><BitLen>8</BitLen><Name>Dummy</Name><DataType>USINT</DataType>";
                        }
                        else if (isESINameUsed)
                        {
                            // Set signal name
                            xmlEntryName.InnerText = signalNames[rowNo] + "_Status";
                        }
                    }
                }
            }
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components when disposing, then the base form.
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
        /// Designer layout. Besides sizes and styles it wires most event handlers: btnAll and
        /// btnNone share btnAll_Click, and the button items and context items share the two
        /// assignment handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogEditEtherCat));
            this.splitContainerSources = new System.Windows.Forms.SplitContainer();
            this.SourcesTreeView = new SELDAVIK.QuantumX_Assistant.GUI.UserControls.SELDAVIKAdvTreeList();
            this.colName = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyleNormal = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyleSelected = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyleNormalBold = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyleSelectedBold = new DevComponents.DotNetBar.ElementStyle();
            this.pnlSourcesTitle = new DevComponents.DotNetBar.PanelEx();
            this.cbTreeShowAllModules = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbTreeShowIsoOnly = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnTreeCollapseAll = new DevComponents.DotNetBar.ButtonX();
            this.btnAssignSource = new DevComponents.DotNetBar.ButtonX();
            this.biAssignSourceSelected = new DevComponents.DotNetBar.ButtonItem();
            this.biAssignSourceAll = new DevComponents.DotNetBar.ButtonItem();
            this.biAssignSourceAll1s = new DevComponents.DotNetBar.ButtonItem();
            this.biAssignSourceAll2s = new DevComponents.DotNetBar.ButtonItem();
            this.biAssignSourceAllSingles = new DevComponents.DotNetBar.ButtonItem();
            this.btnTreeExpandAll = new DevComponents.DotNetBar.ButtonX();
            this.pnlOutputsTitle = new DevComponents.DotNetBar.PanelEx();
            this.btnOutputsReset = new DevComponents.DotNetBar.ButtonX();
            this.biOutputReset = new DevComponents.DotNetBar.ButtonItem();
            this.biOutputResetAll = new DevComponents.DotNetBar.ButtonItem();
            this.lblLastAssignmentResult = new DevComponents.DotNetBar.LabelX();
            this.btnNone = new DevComponents.DotNetBar.ButtonX();
            this.btnAll = new DevComponents.DotNetBar.ButtonX();
            this.panel2 = new System.Windows.Forms.Panel();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.bixSourcesContext = new DevComponents.DotNetBar.ButtonItem();
            this.bixAssignSource = new DevComponents.DotNetBar.ButtonItem();
            this.bixAssignSourceAll = new DevComponents.DotNetBar.ButtonItem();
            this.bixAssignSourceAll1s = new DevComponents.DotNetBar.ButtonItem();
            this.bixAssignSourceAll2s = new DevComponents.DotNetBar.ButtonItem();
            this.bixAssignSourceAllSingles = new DevComponents.DotNetBar.ButtonItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnCollapseAll = new DevComponents.DotNetBar.ButtonX();
            this.btnExpandAll = new DevComponents.DotNetBar.ButtonX();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblInfo = new DevComponents.DotNetBar.LabelX();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSources)).BeginInit();
            this.splitContainerSources.Panel1.SuspendLayout();
            this.splitContainerSources.Panel2.SuspendLayout();
            this.splitContainerSources.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SourcesTreeView)).BeginInit();
            this.pnlSourcesTitle.SuspendLayout();
            this.pnlOutputsTitle.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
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
            // splitContainerSources
            // 
            resources.ApplyResources(this.splitContainerSources, "splitContainerSources");
            this.splitContainerSources.Name = "splitContainerSources";
            // 
            // splitContainerSources.Panel1
            // 
            this.splitContainerSources.Panel1.Controls.Add(this.SourcesTreeView);
            this.splitContainerSources.Panel1.Controls.Add(this.pnlSourcesTitle);
            resources.ApplyResources(this.splitContainerSources.Panel1, "splitContainerSources.Panel1");
            // 
            // splitContainerSources.Panel2
            // 
            this.splitContainerSources.Panel2.Controls.Add(this.pnlOutputsTitle);
            resources.ApplyResources(this.splitContainerSources.Panel2, "splitContainerSources.Panel2");
            // 
            // SourcesTreeView
            // 
            this.SourcesTreeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.SourcesTreeView.BackColor = System.Drawing.Color.White;
            this.SourcesTreeView.BackgroundStyle.Class = "TreeBorderKey";
            this.SourcesTreeView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SourcesTreeView.Columns.Add(this.colName);
            this.SourcesTreeView.ColumnsVisible = false;
            this.contextMenuBar1.SetContextMenuEx(this.SourcesTreeView, this.bixSourcesContext);
            resources.ApplyResources(this.SourcesTreeView, "SourcesTreeView");
            this.SourcesTreeView.DoubleClickTogglesNode = false;
            this.SourcesTreeView.DragDropNodeCopyEnabled = false;
            this.SourcesTreeView.ExpandButtonSize = new System.Drawing.Size(9, 9);
            this.SourcesTreeView.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Image;
            this.SourcesTreeView.ExpandImage = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Expand2;
            this.SourcesTreeView.ExpandImageCollapse = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ExpandCollapse2;
            this.SourcesTreeView.ExpandWidth = 16;
            this.SourcesTreeView.HotTracking = true;
            this.SourcesTreeView.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.SourcesTreeView.MultiNodeDragDropAllowed = false;
            this.SourcesTreeView.Name = "SourcesTreeView";
            this.SourcesTreeView.NodesConnector = this.nodeConnector1;
            this.SourcesTreeView.NodeStyle = this.elementStyleNormal;
            this.SourcesTreeView.NodeStyleSelected = this.elementStyleSelected;
            this.SourcesTreeView.PathSeparator = ";";
            this.SourcesTreeView.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
            this.SourcesTreeView.SelectionFocusAware = false;
            this.SourcesTreeView.Styles.Add(this.elementStyleNormal);
            this.SourcesTreeView.Styles.Add(this.elementStyleSelected);
            this.SourcesTreeView.Styles.Add(this.elementStyleNormalBold);
            this.SourcesTreeView.Styles.Add(this.elementStyleSelectedBold);
            // 
            // colName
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
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyleNormal
            // 
            this.elementStyleNormal.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleNormal.Name = "elementStyleNormal";
            this.elementStyleNormal.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyleSelected
            // 
            this.elementStyleSelected.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleSelected.Name = "elementStyleSelected";
            this.elementStyleSelected.TextColor = System.Drawing.SystemColors.HighlightText;
            // 
            // elementStyleNormalBold
            // 
            this.elementStyleNormalBold.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleNormalBold.Name = "elementStyleNormalBold";
            // 
            // elementStyleSelectedBold
            // 
            this.elementStyleSelectedBold.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleSelectedBold.Name = "elementStyleSelectedBold";
            this.elementStyleSelectedBold.TextColor = System.Drawing.SystemColors.HighlightText;
            // 
            // pnlSourcesTitle
            // 
            this.pnlSourcesTitle.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSourcesTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlSourcesTitle.Controls.Add(this.cbTreeShowAllModules);
            this.pnlSourcesTitle.Controls.Add(this.cbTreeShowIsoOnly);
            this.pnlSourcesTitle.Controls.Add(this.btnTreeCollapseAll);
            this.pnlSourcesTitle.Controls.Add(this.btnAssignSource);
            this.pnlSourcesTitle.Controls.Add(this.btnTreeExpandAll);
            resources.ApplyResources(this.pnlSourcesTitle, "pnlSourcesTitle");
            this.pnlSourcesTitle.Name = "pnlSourcesTitle";
            this.pnlSourcesTitle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSourcesTitle.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlSourcesTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSourcesTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSourcesTitle.Style.CornerDiameter = 2;
            this.pnlSourcesTitle.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlSourcesTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSourcesTitle.Style.GradientAngle = 90;
            this.pnlSourcesTitle.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSourcesTitle.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlSourcesTitle.StyleMouseOver.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSourcesTitle.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSourcesTitle.StyleMouseOver.CornerDiameter = 2;
            this.pnlSourcesTitle.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlSourcesTitle.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSourcesTitle.StyleMouseOver.GradientAngle = 90;
            // 
            // cbTreeShowAllModules
            // 
            resources.ApplyResources(this.cbTreeShowAllModules, "cbTreeShowAllModules");
            this.cbTreeShowAllModules.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbTreeShowAllModules.Name = "cbTreeShowAllModules";
            this.superTooltip1.SetSuperTooltip(this.cbTreeShowAllModules, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbTreeShowAllModules.SuperTooltip"), resources.GetString("cbTreeShowAllModules.SuperTooltip1"), resources.GetString("cbTreeShowAllModules.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbTreeShowAllModules.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbTreeShowAllModules.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbTreeShowAllModules.SuperTooltip5"))), ((bool)(resources.GetObject("cbTreeShowAllModules.SuperTooltip6"))), ((bool)(resources.GetObject("cbTreeShowAllModules.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbTreeShowAllModules.SuperTooltip8")))));
            this.cbTreeShowAllModules.CheckedChanged += new System.EventHandler(this.cbTreeShowAllModules_CheckedChanged);
            // 
            // cbTreeShowIsoOnly
            // 
            resources.ApplyResources(this.cbTreeShowIsoOnly, "cbTreeShowIsoOnly");
            this.cbTreeShowIsoOnly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbTreeShowIsoOnly.Checked = true;
            this.cbTreeShowIsoOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTreeShowIsoOnly.CheckValue = "Y";
            this.cbTreeShowIsoOnly.Name = "cbTreeShowIsoOnly";
            this.superTooltip1.SetSuperTooltip(this.cbTreeShowIsoOnly, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbTreeShowIsoOnly.SuperTooltip"), resources.GetString("cbTreeShowIsoOnly.SuperTooltip1"), resources.GetString("cbTreeShowIsoOnly.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip5"))), ((bool)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip6"))), ((bool)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip8")))));
            this.cbTreeShowIsoOnly.CheckedChanged += new System.EventHandler(this.cbTreeShowIsoOnly_CheckedChanged);
            // 
            // btnTreeCollapseAll
            // 
            this.btnTreeCollapseAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnTreeCollapseAll, "btnTreeCollapseAll");
            this.btnTreeCollapseAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnTreeCollapseAll.Name = "btnTreeCollapseAll";
            this.btnTreeCollapseAll.Click += new System.EventHandler(this.btnTreeCollapseAll_Click);
            // 
            // btnAssignSource
            // 
            this.btnAssignSource.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAssignSource, "btnAssignSource");
            this.btnAssignSource.AutoExpandOnClick = true;
            this.btnAssignSource.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnAssignSource.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.AssignSignalReference24;
            this.btnAssignSource.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnAssignSource.Name = "btnAssignSource";
            this.btnAssignSource.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biAssignSourceSelected,
            this.biAssignSourceAll,
            this.biAssignSourceAll1s,
            this.biAssignSourceAll2s,
            this.biAssignSourceAllSingles});
            this.btnAssignSource.PopupOpen += new System.EventHandler(this.btnAssignSource_PopupOpen);
            // 
            // biAssignSourceSelected
            // 
            this.biAssignSourceSelected.GlobalItem = false;
            this.biAssignSourceSelected.Name = "biAssignSourceSelected";
            resources.ApplyResources(this.biAssignSourceSelected, "biAssignSourceSelected");
            this.biAssignSourceSelected.Click += new System.EventHandler(this.biAssignSource_Click);
            // 
            // biAssignSourceAll
            // 
            this.biAssignSourceAll.GlobalItem = false;
            this.biAssignSourceAll.Name = "biAssignSourceAll";
            resources.ApplyResources(this.biAssignSourceAll, "biAssignSourceAll");
            this.biAssignSourceAll.Click += new System.EventHandler(this.biAssignSourceAll_Click);
            // 
            // biAssignSourceAll1s
            // 
            this.biAssignSourceAll1s.GlobalItem = false;
            this.biAssignSourceAll1s.Name = "biAssignSourceAll1s";
            resources.ApplyResources(this.biAssignSourceAll1s, "biAssignSourceAll1s");
            this.biAssignSourceAll1s.Click += new System.EventHandler(this.biAssignSourceAll_Click);
            // 
            // biAssignSourceAll2s
            // 
            this.biAssignSourceAll2s.GlobalItem = false;
            this.biAssignSourceAll2s.Name = "biAssignSourceAll2s";
            resources.ApplyResources(this.biAssignSourceAll2s, "biAssignSourceAll2s");
            this.biAssignSourceAll2s.Click += new System.EventHandler(this.biAssignSourceAll_Click);
            // 
            // biAssignSourceAllSingles
            // 
            this.biAssignSourceAllSingles.GlobalItem = false;
            this.biAssignSourceAllSingles.Name = "biAssignSourceAllSingles";
            resources.ApplyResources(this.biAssignSourceAllSingles, "biAssignSourceAllSingles");
            this.biAssignSourceAllSingles.Click += new System.EventHandler(this.biAssignSourceAll_Click);
            // 
            // btnTreeExpandAll
            // 
            this.btnTreeExpandAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnTreeExpandAll, "btnTreeExpandAll");
            this.btnTreeExpandAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnTreeExpandAll.Name = "btnTreeExpandAll";
            this.btnTreeExpandAll.Click += new System.EventHandler(this.btnTreeExpandAll_Click);
            // 
            // pnlOutputsTitle
            // 
            this.pnlOutputsTitle.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOutputsTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlOutputsTitle.Controls.Add(this.btnOutputsReset);
            this.pnlOutputsTitle.Controls.Add(this.lblLastAssignmentResult);
            this.pnlOutputsTitle.Controls.Add(this.btnNone);
            this.pnlOutputsTitle.Controls.Add(this.btnAll);
            resources.ApplyResources(this.pnlOutputsTitle, "pnlOutputsTitle");
            this.pnlOutputsTitle.Name = "pnlOutputsTitle";
            this.pnlOutputsTitle.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOutputsTitle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOutputsTitle.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlOutputsTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOutputsTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOutputsTitle.Style.CornerDiameter = 2;
            this.pnlOutputsTitle.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlOutputsTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOutputsTitle.Style.GradientAngle = 90;
            this.pnlOutputsTitle.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOutputsTitle.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOutputsTitle.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOutputsTitle.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlOutputsTitle.StyleMouseOver.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOutputsTitle.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOutputsTitle.StyleMouseOver.CornerDiameter = 2;
            this.pnlOutputsTitle.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlOutputsTitle.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOutputsTitle.StyleMouseOver.GradientAngle = 90;
            // 
            // btnOutputsReset
            // 
            this.btnOutputsReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOutputsReset.AutoExpandOnClick = true;
            this.btnOutputsReset.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnOutputsReset.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.AssignSignalReferenceReset24;
            this.btnOutputsReset.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            resources.ApplyResources(this.btnOutputsReset, "btnOutputsReset");
            this.btnOutputsReset.Name = "btnOutputsReset";
            this.btnOutputsReset.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOutputReset,
            this.biOutputResetAll});
            // 
            // biOutputReset
            // 
            this.biOutputReset.GlobalItem = false;
            this.biOutputReset.Name = "biOutputReset";
            resources.ApplyResources(this.biOutputReset, "biOutputReset");
            this.biOutputReset.Click += new System.EventHandler(this.biOutputReset_Click);
            // 
            // biOutputResetAll
            // 
            this.biOutputResetAll.GlobalItem = false;
            this.biOutputResetAll.Name = "biOutputResetAll";
            resources.ApplyResources(this.biOutputResetAll, "biOutputResetAll");
            this.biOutputResetAll.Click += new System.EventHandler(this.biOutputReset_Click);
            // 
            // lblLastAssignmentResult
            // 
            resources.ApplyResources(this.lblLastAssignmentResult, "lblLastAssignmentResult");
            this.lblLastAssignmentResult.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLastAssignmentResult.Name = "lblLastAssignmentResult";
            this.lblLastAssignmentResult.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // btnNone
            // 
            this.btnNone.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNone.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnNone, "btnNone");
            this.btnNone.Name = "btnNone";
            this.btnNone.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // btnAll
            // 
            this.btnAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnAll, "btnAll");
            this.btnAll.Name = "btnAll";
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.contextMenuBar1);
            this.panel2.Controls.Add(this.splitContainer1);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.lblInfo);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            resources.ApplyResources(this.contextMenuBar1, "contextMenuBar1");
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixSourcesContext});
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contextMenuBar1.TabStop = false;
            // 
            // bixSourcesContext
            // 
            this.bixSourcesContext.AutoExpandOnClick = true;
            this.bixSourcesContext.Name = "bixSourcesContext";
            this.bixSourcesContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixAssignSource,
            this.bixAssignSourceAll,
            this.bixAssignSourceAll1s,
            this.bixAssignSourceAll2s,
            this.bixAssignSourceAllSingles});
            resources.ApplyResources(this.bixSourcesContext, "bixSourcesContext");
            this.bixSourcesContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixSourcesContext_PopupOpen);
            // 
            // bixAssignSource
            // 
            this.bixAssignSource.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.AssignSignalReference;
            this.bixAssignSource.Name = "bixAssignSource";
            resources.ApplyResources(this.bixAssignSource, "bixAssignSource");
            this.bixAssignSource.Click += new System.EventHandler(this.biAssignSource_Click);
            // 
            // bixAssignSourceAll
            // 
            this.bixAssignSourceAll.BeginGroup = true;
            this.bixAssignSourceAll.Name = "bixAssignSourceAll";
            resources.ApplyResources(this.bixAssignSourceAll, "bixAssignSourceAll");
            this.bixAssignSourceAll.Click += new System.EventHandler(this.biAssignSourceAll_Click);
            // 
            // bixAssignSourceAll1s
            // 
            this.bixAssignSourceAll1s.Name = "bixAssignSourceAll1s";
            resources.ApplyResources(this.bixAssignSourceAll1s, "bixAssignSourceAll1s");
            this.bixAssignSourceAll1s.Click += new System.EventHandler(this.biAssignSourceAll_Click);
            // 
            // bixAssignSourceAll2s
            // 
            this.bixAssignSourceAll2s.Name = "bixAssignSourceAll2s";
            resources.ApplyResources(this.bixAssignSourceAll2s, "bixAssignSourceAll2s");
            this.bixAssignSourceAll2s.Click += new System.EventHandler(this.biAssignSourceAll_Click);
            // 
            // bixAssignSourceAllSingles
            // 
            this.bixAssignSourceAllSingles.GlobalItem = false;
            this.bixAssignSourceAllSingles.Name = "bixAssignSourceAllSingles";
            resources.ApplyResources(this.bixAssignSourceAllSingles, "bixAssignSourceAllSingles");
            this.bixAssignSourceAllSingles.Click += new System.EventHandler(this.biAssignSourceAll_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnCollapseAll);
            this.splitContainer1.Panel1.Controls.Add(this.btnExpandAll);
            this.splitContainer1.Panel1.Controls.Add(this.propertyGrid1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainerSources);
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCollapseAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnCollapseAll, "btnCollapseAll");
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExpandAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnExpandAll, "btnExpandAll");
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.SystemColors.Info;
            this.lblInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblInfo.BorderType = DevComponents.DotNetBar.eBorderType.Raised;
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.PaddingBottom = 2;
            this.lblInfo.PaddingLeft = 2;
            this.lblInfo.PaddingRight = 2;
            this.lblInfo.PaddingTop = 2;
            this.lblInfo.SingleLineColor = System.Drawing.Color.Transparent;
            this.lblInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblInfo.WordWrap = true;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xml";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            this.saveFileDialog1.RestoreDirectory = true;
            this.saveFileDialog1.SupportMultiDottedExtensions = true;
            // 
            // superTooltip1
            // 
            this.superTooltip1.DelayTooltipHideDuration = 1000;
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // frmDialogEditEtherCat
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.Name = "frmDialogEditEtherCat";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDialogEditEtherCat_FormClosing);
            this.Load += new System.EventHandler(this.frmDialogEditEtherCat_Load);
            this.Resize += new System.EventHandler(this.frmDialogEditEtherCat_Resize);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.splitContainerSources.Panel1.ResumeLayout(false);
            this.splitContainerSources.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSources)).EndInit();
            this.splitContainerSources.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SourcesTreeView)).EndInit();
            this.pnlSourcesTitle.ResumeLayout(false);
            this.pnlOutputsTitle.ResumeLayout(false);
            this.pnlOutputsTitle.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private DevComponents.DotNetBar.LabelX lblInfo;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevComponents.DotNetBar.ButtonX btnCollapseAll;
        private DevComponents.DotNetBar.ButtonX btnExpandAll;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.SplitContainer splitContainerSources;
        private SELDAVIK.QuantumX_Assistant.GUI.UserControls.SELDAVIKAdvTreeList SourcesTreeView;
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
        /// <summary>
        /// Starts checked in the designer, so the first tree build already drops non-isochronous
        /// signals.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX cbTreeShowIsoOnly;
        private DevComponents.DotNetBar.PanelEx pnlOutputsTitle;
        private DevComponents.DotNetBar.ButtonX btnNone;
        private DevComponents.DotNetBar.ButtonX btnAll;
        private DevComponents.DotNetBar.ButtonX btnAssignSource;
        private DevComponents.DotNetBar.ButtonItem biAssignSourceAll;
        private DevComponents.DotNetBar.ButtonItem biAssignSourceAll1s;
        private DevComponents.DotNetBar.ButtonItem biAssignSourceAll2s;
        private DevComponents.DotNetBar.ButtonItem biAssignSourceSelected;
        private DevComponents.DotNetBar.LabelX lblLastAssignmentResult;
        private DevComponents.DotNetBar.ButtonItem bixAssignSourceAll;
        private DevComponents.DotNetBar.ButtonItem bixAssignSourceAll1s;
        private DevComponents.DotNetBar.ButtonItem bixAssignSourceAll2s;
        private DevComponents.DotNetBar.ButtonX btnOutputsReset;
        private DevComponents.DotNetBar.ButtonItem biOutputReset;
        private DevComponents.DotNetBar.ButtonItem biOutputResetAll;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Starts unchecked, so the first tree build is limited to checked modules within the
        /// topology.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX cbTreeShowAllModules;
        private DevComponents.DotNetBar.ButtonItem biAssignSourceAllSingles;
        private DevComponents.DotNetBar.ButtonItem bixAssignSourceAllSingles;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;

        #endregion
    }
}
