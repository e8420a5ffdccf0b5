/*
 * Keeps the outputs grid and the sources tree in step through the shared m_SelectionStates object.
 * Each grid selection change rebuilds that state from the SignalData tags of the selected rows,
 * then passes the active signal to CanBusLoadHelper, refreshes the buttons and rebuilds the source
 * topology when needed. The tree handlers filter the tree, keep parent and child checkboxes
 * consistent and refuse to mix digital with non-digital sources. The rest sets up the grid
 * (properties, events, column layout from saved widths) and forwards status, progress and thread
 * pause/resume to the main form and injected callbacks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.Properties;
using SELDAVIK.QuantumX_Assistant.XDeviceDefines;
using SELDAVIK.Utils;
using QuantumXWrapper;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls;

public partial class OutputsContainer : UserControl
{
    /// <summary>
    /// Raises a synthetic one-cell selection change for the active cell, so m_SelectionStates and
    /// the buttons match the clicked row before EditSettings is called.
    /// </summary>
    private void m_Grid_SettingsCell_Click(object sender, EventArgs? e)
    {
        var spreadSheet = m_Grid.ActiveSheet;
        m_Grid_Model_Selection_Changed(m_Grid, new SheetSelectionModelEventArgs(spreadSheet.ActiveRowIndex, spreadSheet.ActiveColumnIndex, 1, 1));
        EditSettings();
    }

    /// <summary>
    /// Same as the settings popup: selection state is refreshed for the active cell before
    /// EditSignal runs.
    /// </summary>
    private void m_Grid_FilterCell_Click(object sender, EventArgs? e)
    {
        var spreadSheet = m_Grid.ActiveSheet;
        m_Grid_Model_Selection_Changed(m_Grid, new SheetSelectionModelEventArgs(spreadSheet.ActiveRowIndex, spreadSheet.ActiveColumnIndex, 1, 1));
        EditSignal();
    }

    /// <summary>
    /// Rebuilds m_SelectionStates from scratch on every call. The active row supplies SignalData0
    /// and IsEtherCatAuto. The first selected row with a SignalData tag supplies the
    /// IsOff/IsCan/... flags, and every tagged selected row can switch on a "TypeEnabled" flag or
    /// an active/inactive marker. The selected ranges decide whether the Source or Settings column
    /// is touched.
    /// </summary>
    private void m_Grid_Model_Selection_Changed(object sender, SheetSelectionModelEventArgs e)
    {
        var spreadSheet = m_Grid.ActiveSheet;

        // Null when the sheet is empty, there is no active row, or the active row's Tag is not a
        // SignalData.
        var signalData = spreadSheet is { RowCount: > 0, ActiveRow: not null } ? spreadSheet.ActiveRow.Tag as SignalData : null;

        var isNoDataInSheet = !spreadSheet.HasVisibleRows();
        var isSignalData = signalData != null;
        // Only a switch between two real signals counts. From null to a signal is false, and from
        // UUID 5 to UUID 5 is false; from UUID 5 to UUID 7 is true.
        var isSourceObjectChanged = !isNoDataInSheet && isSignalData && m_SelectionStates.SignalData0 != null && signalData.UUID != m_SelectionStates.SignalData0.UUID;
        // Read before the flags are reset below, so the final comparison can detect that the off
        // state flipped.
        var wasOff = m_SelectionStates.IsOff;

        m_SelectionStates.SignalData0 = signalData;
        m_SelectionStates.IsActiveCellNotOff = !isNoDataInSheet && isSignalData && !signalData!.IsOff;

        // Every flag is cleared first, so an empty sheet leaves them all false; only the non-empty
        // branch sets them again.
        m_SelectionStates.IsInSourceCol = false;
        m_SelectionStates.IsInSettingsCol = false;
        m_SelectionStates.IsMultipleTypes = false;
        m_SelectionStates.IsOff = false;
        m_SelectionStates.IsCan = false;
        m_SelectionStates.IsAOut = false;
        m_SelectionStates.IsEtherCat = false;
        m_SelectionStates.IsEtherCatAuto = false;
        m_SelectionStates.IsProfinet = false;
        m_SelectionStates.IsXcpOnEthernet = false;

        m_SelectionStates.IsOffTypeEnabled = false;
        m_SelectionStates.IsCanTypeEnabled = false;
        m_SelectionStates.IsAOutTypeEnabled = false;
        m_SelectionStates.IsEtherCatTypeEnabled = false;
        m_SelectionStates.IsProfinetTypeEnabled = false;
        m_SelectionStates.IsXcpOnEthernetTypeEnabled = false;

        m_SelectionStates.HasRowInSelectionActiveSignal = false;
        m_SelectionStates.HasRowInSelectionInactiveSignal = false;
        m_SelectionStates.HasRowInSelectionEcuInUse = false;

        if (!isNoDataInSheet)
        {
            // Taken from the active row, not the selection; the loop below uses it to skip
            // EtherCAT active/inactive accounting.
            m_SelectionStates.IsEtherCatAuto = isSignalData && signalData!.IsEtherCatAuto;

            var selection = spreadSheet.GetAllSelectedCellRanges();
            var rows = spreadSheet.GetAllSelectedRows(selection).ToList();

            // Rows without a SignalData tag are skipped before this flag is read, so the first
            // tagged row, not the first selected row, defines the single-type flags.
            var isFirstRow = true;
            foreach (var row in rows)
            {
                var signalDataOfRow = row.Tag as SignalData;
                if (signalDataOfRow == null)
                    continue;

                var isOff = signalDataOfRow.IsOff;
                var isCan = signalDataOfRow.IsCanTransmitChannel || signalDataOfRow.IsCanTransmitMappingMessage;
                var isAOut = signalDataOfRow.IsAnalogOutChannel;
                var isEtherCat = signalDataOfRow.IsEtherCatTransmitChannel;
                var isProfinet = signalDataOfRow.IsProfinetTransmitChannel;
                var isXcpOnEthernet = signalDataOfRow.IsXcpMemoryMapping;
                var isOneEcuInUse = signalDataOfRow.IsOneEcuInUse;
                var isAdditionalConnector = signalDataOfRow.IsAdditionalConnector;

                // A CAN row with channel number 0; several enable rules accept it where they
                // reject other CAN rows.
                var isCanMessage0 = isCan && signalDataOfRow.ChannelNo == 0;

                // The TypeEnabled flags are latched: once any row sets one, later rows cannot
                // clear it. Off is offered only for rows that are on, not EtherCAT, Profinet or
                // XCP, CAN only as channel 0, and on an additional connector.
                if (!m_SelectionStates.IsOffTypeEnabled)
                    m_SelectionStates.IsOffTypeEnabled = (!isOff && (!isCan || isCanMessage0) && !isEtherCat && !isProfinet && !isXcpOnEthernet) && isAdditionalConnector;

                // CAN is offered for non-CAN rows of MX471 or MX840 devices on an additional
                // connector, and only while the CAN tab is selected.
                if (!m_SelectionStates.IsCanTypeEnabled)
                    m_SelectionStates.IsCanTypeEnabled = (!isCan && (signalDataOfRow.IsMX471 || signalDataOfRow.IsMX840)) && isAdditionalConnector && tabiCanOut.IsSelected;

                // Rows failing this outer guard leave the flag untouched; rows passing it need to
                // be off or CAN channel 0, not already analog out, with the analog out tab
                // selected.
                if (!m_SelectionStates.IsAOutTypeEnabled && !signalDataOfRow.IsMX471 && !isEtherCat && !isProfinet && !isXcpOnEthernet && isAdditionalConnector)
                    m_SelectionStates.IsAOutTypeEnabled = !isAOut && (isOff || isCanMessage0) && tabiAOuts.IsSelected;

                // EtherCAT, Profinet and XCP each need a CX27 row that is not already of that type
                // plus their own selected tab; none of them checks the additional connector.
                if (!m_SelectionStates.IsEtherCatTypeEnabled)
                    m_SelectionStates.IsEtherCatTypeEnabled = !isEtherCat && signalDataOfRow.IsCX27 && tabiEtherCat.IsSelected;

                if (!m_SelectionStates.IsProfinetTypeEnabled)
                    m_SelectionStates.IsProfinetTypeEnabled = !isProfinet && signalDataOfRow.IsCX27 && tabiProfinet.IsSelected;

                if (!m_SelectionStates.IsXcpOnEthernetTypeEnabled)
                    m_SelectionStates.IsXcpOnEthernetTypeEnabled = !isXcpOnEthernet && signalDataOfRow.IsCX27 && tabiXcpOnEthernet.IsSelected;

                // Only the first tagged row writes the single-type flags, so a mixed selection
                // reports the type of that row.
                if (isFirstRow)
                {
                    isFirstRow = false;
                    m_SelectionStates.IsAdditionalConnector = isAdditionalConnector;
                    m_SelectionStates.IsOff = isOff;
                    m_SelectionStates.IsCan = isCan;
                    m_SelectionStates.IsAOut = isAOut;
                    m_SelectionStates.IsEtherCat = isEtherCat;
                    m_SelectionStates.IsProfinet = isProfinet;
                    m_SelectionStates.IsXcpOnEthernet = isXcpOnEthernet;
                }

                // Markers are OR-ed, so a selection with one active and one inactive CAN row sets
                // both. The branches are exclusive in this order; EtherCAT rows fall through to
                // the later branches when the active row is EtherCAT auto, and off rows add
                // nothing.
                if (isCan)
                {
                    var isCanTransmitActive = signalDataOfRow.IsCanTransmitChannelActive || signalDataOfRow.IsCanTransmitMappingMessageActive;
                    m_SelectionStates.HasRowInSelectionActiveSignal |= isCanTransmitActive;
                    m_SelectionStates.HasRowInSelectionInactiveSignal |= !isCanTransmitActive;
                    m_SelectionStates.HasRowInSelectionEcuInUse |= isOneEcuInUse;
                }
                else if (isEtherCat && !m_SelectionStates.IsEtherCatAuto)
                {
                    var isEtherCatTransmitActive = signalDataOfRow.IsEtherCatTransmitChannelActive;
                    m_SelectionStates.HasRowInSelectionActiveSignal |= isEtherCatTransmitActive;
                    m_SelectionStates.HasRowInSelectionInactiveSignal |= !isEtherCatTransmitActive;
                }
                else if (isProfinet)
                {
                    var isProfinetTransmitActive = signalDataOfRow.IsProfinetTransmitChannelActive;
                    m_SelectionStates.HasRowInSelectionActiveSignal |= isProfinetTransmitActive;
                    m_SelectionStates.HasRowInSelectionInactiveSignal |= !isProfinetTransmitActive;
                }
                else if (isXcpOnEthernet)
                {
                    var isXcpOnEthernetMemoryMappingActive = signalDataOfRow.IsXcpOnEthernetMemoryMappingActive;
                    m_SelectionStates.HasRowInSelectionActiveSignal |= isXcpOnEthernetMemoryMappingActive;
                    m_SelectionStates.HasRowInSelectionInactiveSignal |= !isXcpOnEthernetMemoryMappingActive;
                }
                else if (!isOff)
                {
                    // Non-off rows of no other type always count as active, so they can only set
                    // the active marker.
                    var isAnalogActive = true;
                    m_SelectionStates.HasRowInSelectionActiveSignal |= isAnalogActive;
                    m_SelectionStates.HasRowInSelectionInactiveSignal |= !isAnalogActive;
                }
            }

            // ReSharper disable once InconsistentNaming
            var amount_of_enabled_types = 0;
            // Counts the latched flags; for example Off and analog out both enabled gives 2, so
            // IsMultipleTypes becomes true.
            if (m_SelectionStates.IsOffTypeEnabled)
                amount_of_enabled_types++;
            if (m_SelectionStates.IsCanTypeEnabled)
                amount_of_enabled_types++;
            if (m_SelectionStates.IsAOutTypeEnabled)
                amount_of_enabled_types++;
            if (m_SelectionStates.IsEtherCatTypeEnabled)
                amount_of_enabled_types++;
            if (m_SelectionStates.IsProfinetTypeEnabled)
                amount_of_enabled_types++;
            if (m_SelectionStates.IsXcpOnEthernetTypeEnabled)
                amount_of_enabled_types++;

            m_SelectionStates.IsMultipleTypes = amount_of_enabled_types > 1;

            // A negative range column is treated as spanning column 0 to ColumnCount - 1, so a
            // full-row selection touches both Source and Settings. Otherwise Column 3 with
            // ColumnCount 2 covers columns 3 to 4.
            foreach (var range in selection)
            {
                var minCol = 0;
                var maxCol = spreadSheet.ColumnCount - 1;
                if (range.Column >= 0)
                {
                    minCol = range.Column;
                    maxCol = range.Column + range.ColumnCount - 1;
                }

                // Overlap test between the range's column span and the single Source or Settings
                // column index.
                m_SelectionStates.IsInSourceCol |= minCol <= (int)eOutputsGridCol.Source && maxCol >= (int)eOutputsGridCol.Source;
                m_SelectionStates.IsInSettingsCol |= minCol <= (int)eOutputsGridCol.Settings && maxCol >= (int)eOutputsGridCol.Settings;
            }
        }

        // Runs after all flags are final; on an empty sheet the helper receives null.
        CanBusLoadHelper.SetSignalData(signalData);
        EnableButtons();

        // The topology is rebuilt only when the active signal changed UUID or the first row's off
        // state flipped. For an empty sheet IsOff stays false, so a rebuild happens only if it was
        // true before.
        if (isSourceObjectChanged || wasOff != m_SelectionStates.IsOff)
            BuildSourceTopology();
    }

    /// <summary>
    /// Checking prunes non-isochronous nodes relative to SignalData0's UUID, or 0 when none is
    /// selected. Unchecking rebuilds the whole topology to bring the removed nodes back.
    /// </summary>
    private void cbTreeShowIsoOnly_CheckedChanged(object? sender, EventArgs? e)
    {
        if (((CheckBoxX?)sender)!.Checked)
        {
            ListTreeHelper.RemoveNonIsochronousNodes(SourcesTreeView, m_SelectionStates.SignalData0?.UUID ?? 0UL);
        }
        else
        {
            BuildSourceTopology();
        }
    }

    /// <summary>
    /// Unchecking prunes the tree to signals checked in the system tree and, if a signal is active,
    /// to its topology. Checking rebuilds the full tree.
    /// </summary>
    private void cbTreeShowAllModules_CheckedChanged(object? sender, EventArgs? e)
    {
        if (!((CheckBoxX?)sender)!.Checked)
        {
            var tree = SourcesTreeView;
            // The selected node's name is saved before pruning, since that node may be removed,
            // and selection is restored by name afterwards.
            var selectedNodeName = string.Empty;
            if (tree.SelectedNode != null)
                selectedNodeName = tree.SelectedNode.Name;

            // BeginUpdate/EndUpdate bracket both removals so the tree redraws once.
            tree.BeginUpdate();
            ListTreeHelper.RemoveSignalsNotChecked(tree.Nodes, m_SystemTreeView.GetCheckedTags<ulong>());

            if (m_SelectionStates.SignalData0 != null)
                ListTreeHelper.RemoveSignalsNotInTopology(tree.Nodes, m_SelectionStates.SignalData0.UUID);

            tree.EndUpdate();

            CUtil.SelectNodeAndEnsureVisible(tree, selectedNodeName);
        }
        else
        {
            BuildSourceTopology();
        }
    }

    private void btnTreeExpandAll_Click(object? sender, EventArgs? e)
    {
        CUtil.ExpandAllTreeNodes(SourcesTreeView);
    }

    private void btnTreeCollapseAll_Click(object? sender, EventArgs? e)
    {
        // Collapses only the bottom-level nodes, unlike expand-all, which opens every node.
        CUtil.CollapseAllBottomLevelTreeNodes(SourcesTreeView);
    }

    private void SourcesTreeView_AfterNodeSelect(object? sender, AdvTreeNodeEventArgs? e)
    {
        EnableButtons();
    }

    /// <summary>
    /// Only user actions that check a node are examined. The channel type of the first
    /// already-checked node is compared with that of the node being checked. If one is digital and
    /// the other not, the check is cancelled, a beep plays and selection jumps to that first
    /// checked node.
    /// </summary>
    private void SourcesTreeView_BeforeCheck(object? sender, AdvTreeCellBeforeCheckEventArgs e)
    {
        if (e.Action == eTreeAction.Code)
            return;

        if (e.NewCheckState != CheckState.Checked)
            return;

        var tree = sender as SELDAVIKCheckedAdvTreeList;
        var nodesChecked = new List<Node>(tree!.CheckedNodes);

        if (nodesChecked.Count > 0)
        {
            var wasDigital = GetSourceObjectsFromTags(nodesChecked);

            var actCell = e.Cell;
            // The cell belongs to the node being checked, so its parent node is the candidate
            // source.
            var newlyDigital = GetSourceObjectsFromTags(new List<Node>(new[] { actCell.Parent }));
            var signalChannelTypeWasDigital = wasDigital[0].ChannelType;
            var signalChannelTypeNewlyDigital = newlyDigital[0].ChannelType;

            var wasDigitalSignal = IsDigitalSignal(signalChannelTypeWasDigital);
            var newlyDigitalSignal = IsDigitalSignal(signalChannelTypeNewlyDigital);
            if (wasDigitalSignal != newlyDigitalSignal)
            {
                e.Cancel = true;
                SystemSounds.Hand.Play();
                tree.SelectedNode = nodesChecked[0];
            }
        }
    }

    /// <summary>
    /// Changes whose action is Code are skipped, so the cascaded Checked/CheckState assignments
    /// below are not treated again as user clicks.
    /// </summary>
    private void SourcesTreeView_AfterCheck(object? sender, AdvTreeCellEventArgs e)
    {
        if (e.Action == eTreeAction.Code)
            return;

        // Without Ctrl held and with nothing left checked, the multi-select toggle is switched off
        // and no cascading happens.
        var IsCtrlDown = (Control.ModifierKeys & Keys.Control) == Keys.Control;

        var tree = sender as SELDAVIKCheckedAdvTreeList;
        if (!IsCtrlDown && !tree!.HasCheckedNode)
        {
            bixSourcesMultiSelect.Checked = false;

            return;
        }

        var parentNode = e.Cell.Parent;
        // Selecting the node raises AfterNodeSelect, which calls EnableButtons; the else branch
        // calls it directly, so buttons refresh in both cases.
        if (tree!.SelectedNode != parentNode)
        {
            // Hier wird AfterNodeSelect ausgelöst
            tree.SelectedNode = parentNode;
        }
        else
        {
            EnableButtons();
        }

        // The nested ifs without braces bind as follows: a node with children goes to the
        // ulong-tag test or the cascade, and a leaf node (no children) goes to the parent
        // tri-state update.
        var nodeIsChecked = parentNode.Checked;
        if (parentNode.Nodes.Count > 0)
            // ParentChanged
            if (parentNode.Nodes[0].Tag is ulong)
            {
                // A node whose first child carries a ulong tag may not be checked by the user; the
                // check is undone with a beep.
                if (nodeIsChecked)
                {
                    parentNode.Checked = false;
                    SystemSounds.Hand.Play();
                }
            }
            else
            {
                // Other parent nodes push their new state onto every child that differs.
                foreach (Node node1 in parentNode.Nodes)
                    if (node1.Checked != nodeIsChecked)
                        node1.Checked = nodeIsChecked;
            }
        else
            // ChildChanged
            if (SELDAVIKCheckedAdvTree.IsNoFirstLevelNodeChecked(parentNode.Parent.Nodes))
            {
                // Leaf changed: the parent becomes Unchecked when no sibling is checked, Checked
                // when all are, otherwise Indeterminate. Each assignment is skipped when the state
                // already matches.
                if (parentNode.Parent.CheckState != CheckState.Unchecked)
                    parentNode.Parent.CheckState = CheckState.Unchecked;
            }
            else if (SELDAVIKCheckedAdvTree.AreAllFirstLevelNodesChecked(parentNode.Parent.Nodes))
            {
                if (parentNode.Parent.CheckState != CheckState.Checked)
                    parentNode.Parent.CheckState = CheckState.Checked;
            }
            else if (parentNode.Parent.CheckState != CheckState.Indeterminate)
            {
                parentNode.Parent.CheckState = CheckState.Indeterminate;
            }
    }

    /// <summary>
    /// A right click first moves the selection to the node under the pointer, so whatever follows
    /// acts on that node.
    /// </summary>
    private void SourcesTreeView_MouseClick(object? sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Right)
            return;

        var tree = sender as SELDAVIKAdvTree;
        var actNode = tree!.GetNodeAt(e.Location);
        if (tree.SelectedNode != actNode)
            tree.SelectedNode = actNode;
    }

    /// <summary>
    /// Ignored unless the ribbon tab is checked. In checkbox mode a double-click on the checkbox
    /// does nothing and elsewhere beeps; without checkboxes, double-clicking a SignalData node
    /// raises the assign-source button's click.
    /// </summary>
    private void SourcesTreeView_NodeDoubleClick(object? sender, TreeNodeMouseEventArgs e)
    {
        if (m_RibbonTabItem == null || !m_RibbonTabItem.Checked)
            return;

        var tree = sender as SELDAVIKCheckedAdvTree;
        if (tree == null) return;
        if (tree.HasCheckBoxes)
        {
            if (CUtil.IsMouseOverCheckBox(e.Node, e.X))
                return;

            SystemSounds.Hand.Play();
        }
        else if (e.Node.Tag is SignalData)
        {
            biOutAssignSource.RaiseClick();
        }
    }

    /// <summary>
    /// Maps Return to ClearCell while the grid has focus, derives a bold font from the grid font,
    /// and attaches an empty super tooltip that starts disabled.
    /// </summary>
    private void SetGridProperties(FpSpread grid)
    {
        if (grid == null)
            return;

        grid.BringToFront();

        grid.GetInputMap(InputMapMode.WhenFocused).Put(new Keystroke(Keys.Return, Keys.None), SpreadActions.ClearCell);

        m_GridFontBold = new Font(grid.Font, FontStyle.Bold);

        var info = new SuperTooltipInfo();

        superTooltip3.SetSuperTooltip(grid, info);
        superTooltip3.Enabled = false;
    }

    /// <summary>
    /// Attaches the grid handlers and enables drop so the drag events can fire.
    /// </summary>
    private void SetGridEvents(FpSpread grid)
    {
        if (grid == null)
            return;

        grid.Resize += m_Grid_Resize;
        grid.ColumnWidthChanged += m_Grid_ColumnWidthChanged;
        grid.ButtonClicked += m_Grid_ButtonClicked;
        grid.CellClick += m_Grid_CellClick;
        grid.CellDoubleClick += m_Grid_CellDoubleClick;
        grid.EditModeOn += m_Grid_EditModeOn;
        grid.Change += m_Grid_Change;
        grid.KeyDown += m_Grid_KeyDown;
        grid.MouseLeave += m_Grid_MouseLeave;
        grid.MouseMove += m_Grid_MouseMove;
        grid.DragEnter += m_Grid_DragEnter;
        grid.DragOver += m_Grid_DragOver;
        grid.DragLeave += m_Grid_DragLeave;
        grid.DragDrop += m_Grid_DragDrop;

        grid.AllowDrop = true;
    }

    /// <summary>
    /// Sets up the seven grid columns and clears the sheet. Removing the selection handler before
    /// adding it means repeated calls leave exactly one subscription. Edit and Flag are fixed at
    /// 20, hidden, not resizable and ignore saved widths. Path and Type are read-only and merge
    /// equal cells. Name is plain editable text, and Source and Settings open popups. The header
    /// row height is doubled.
    /// </summary>
    private void InitSheetView(SheetView sheetView)
    {
        var headerRenderer = new SELDAVIKHeaderRenderer
        {
            TextOrientation = FarPoint.Win.TextOrientation.TextVerticalFlipped,
            ButtonTextAlign = FarPoint.Win.ButtonTextAlign.TextTopPictBottom
        };

        sheetView.Models.Selection.Changed -= m_Grid_Model_Selection_Changed;
        sheetView.Models.Selection.Changed += m_Grid_Model_Selection_Changed;

        float[]? colWidths = null;
        if (!string.IsNullOrEmpty(Settings.Default.OutputsGridColumnWidths))
        {
            colWidths = CUtil.GetColWidthsArray(Settings.Default.OutputsGridColumnWidths);
            // A saved list with fewer than 7 entries is replaced by an empty array, which the next
            // check then treats like no saved widths.
            if (colWidths.Length < 7)
                colWidths = Array.Empty<float>();
        }

        // Defaults cover both no saved setting and a too-short list; for example "140,50" gives 2
        // entries and all defaults are used.
        if (colWidths == null || colWidths.Length < 7)
        {
            colWidths = new float[7];
            colWidths[(int)eOutputsGridCol.Edit] = 20;
            colWidths[(int)eOutputsGridCol.Path] = 140;
            colWidths[(int)eOutputsGridCol.Type] = 50;
            colWidths[(int)eOutputsGridCol.Name] = 90;
            colWidths[(int)eOutputsGridCol.Source] = 255;
            colWidths[(int)eOutputsGridCol.Flag] = 20;
            colWidths[(int)eOutputsGridCol.Settings] = 200;
        }

        // Edit
        var col = sheetView.Columns[(int)eOutputsGridCol.Edit];
        var cel = sheetView.ColumnHeader.Cells[0, (int)eOutputsGridCol.Edit];
        cel.HorizontalAlignment = CellHorizontalAlignment.Center;
        cel.VerticalAlignment = CellVerticalAlignment.Center;
        cel.Value = CUtil.GetLocalizedEnumText(eOutputsGridCol.Edit);
        cel.Renderer = headerRenderer;
        col.CellType = new CustomCheckBoxCellType
        {
            ThreeState = false,
            Caption = string.Empty,
            TextAlign = FarPoint.Win.ButtonTextAlign.TextBottomPictTop
        };
        col.HorizontalAlignment = CellHorizontalAlignment.Center;
        col.VerticalAlignment = CellVerticalAlignment.Center;
        col.Width = 20;
        col.Resizable = false;
        col.Visible = false;

        // Path
        col = sheetView.Columns[(int)eOutputsGridCol.Path];
        cel = sheetView.ColumnHeader.Cells[0, (int)eOutputsGridCol.Path];
        cel.HorizontalAlignment = CellHorizontalAlignment.Center;
        cel.VerticalAlignment = CellVerticalAlignment.Center;
        cel.Value = CUtil.GetLocalizedEnumText(eOutputsGridCol.Path);

        col.CellType = new TextCellType
        {
            ReadOnly = true,
            Static = true
        };
        col.VerticalAlignment = CellVerticalAlignment.Center;
        col.Width = colWidths[(int)eOutputsGridCol.Path];
        col.MergePolicy = MergePolicy.Always;

        // Type
        col = sheetView.Columns[(int)eOutputsGridCol.Type];
        cel = sheetView.ColumnHeader.Cells[0, (int)eOutputsGridCol.Type];
        cel.HorizontalAlignment = CellHorizontalAlignment.Center;
        cel.VerticalAlignment = CellVerticalAlignment.Center;
        cel.Value = CUtil.GetLocalizedEnumText(eOutputsGridCol.Type);

        col.CellType = new TextCellType
        {
            ReadOnly = true,
            Static = true
        };
        col.VerticalAlignment = CellVerticalAlignment.Center;
        col.Width = colWidths[(int)eOutputsGridCol.Type];
        col.MergePolicy = MergePolicy.Always;

        // Name
        col = sheetView.Columns[(int)eOutputsGridCol.Name];
        cel = sheetView.ColumnHeader.Cells[0, (int)eOutputsGridCol.Name];
        cel.HorizontalAlignment = CellHorizontalAlignment.Center;
        cel.VerticalAlignment = CellVerticalAlignment.Center;
        cel.Value = CUtil.GetLocalizedEnumText(eOutputsGridCol.Name);

        col.CellType = new TextCellType();
        col.VerticalAlignment = CellVerticalAlignment.Center;
        col.Width = colWidths[(int)eOutputsGridCol.Name];

        // Source
        col = sheetView.Columns[(int)eOutputsGridCol.Source];
        cel = sheetView.ColumnHeader.Cells[0, (int)eOutputsGridCol.Source];
        cel.HorizontalAlignment = CellHorizontalAlignment.Center;
        cel.VerticalAlignment = CellVerticalAlignment.Center;
        cel.Value = CUtil.GetLocalizedEnumText(eOutputsGridCol.Source);

        // Clicks on the Source popup go to m_Grid_SourceCell_Click, just as the Settings popup
        // below goes to m_Grid_SettingsCell_Click.
        var sourceCellType = new TextPopupCellType(m_Grid);
        sourceCellType.Click += m_Grid_SourceCell_Click;
        col.CellType = sourceCellType;
        col.VerticalAlignment = CellVerticalAlignment.Center;
        col.Width = colWidths[(int)eOutputsGridCol.Source];

        // Flag
        col = sheetView.Columns[(int)eOutputsGridCol.Flag];
        cel = sheetView.ColumnHeader.Cells[0, (int)eOutputsGridCol.Flag];
        cel.HorizontalAlignment = CellHorizontalAlignment.Center;
        cel.VerticalAlignment = CellVerticalAlignment.Center;
        cel.Value = CUtil.GetLocalizedEnumText(eOutputsGridCol.Flag);
        cel.Renderer = headerRenderer;

        col.CellType = new ImageCellType();
        col.HorizontalAlignment = CellHorizontalAlignment.Center;
        col.VerticalAlignment = CellVerticalAlignment.Center;
        col.Width = 20;
        col.Resizable = false;
        col.Visible = false;

        // Settings
        col = sheetView.Columns[(int)eOutputsGridCol.Settings];
        cel = sheetView.ColumnHeader.Cells[0, (int)eOutputsGridCol.Settings];
        cel.HorizontalAlignment = CellHorizontalAlignment.Center;
        cel.VerticalAlignment = CellVerticalAlignment.Center;
        cel.Value = CUtil.GetLocalizedEnumText(eOutputsGridCol.Settings);

        var cellT = new TextPopupCellType(m_Grid);
        cellT.Click += m_Grid_SettingsCell_Click;
        col.CellType = cellT;
        col.VerticalAlignment = CellVerticalAlignment.Center;
        col.Width = colWidths[(int)eOutputsGridCol.Settings];

        // ColumnHeader
        sheetView.ColumnHeader.Rows[0].Height *= 2;

        // RowHeader
        sheetView.RowHeader.Columns[0].HorizontalAlignment = CellHorizontalAlignment.Center;
        sheetView.RowHeader.Columns[0].VerticalAlignment = CellVerticalAlignment.Center;
        sheetView.RowHeader.Columns.Default.Resizable = false;

        // SheetCornerStyle
        sheetView.SheetCornerStyle.Locked = false;
        sheetView.SheetCornerStyle.Parent = "HeaderDefault";

        // Sheet
        sheetView.SheetName = "Sheet1";
        sheetView.ReferenceStyle = ReferenceStyle.A1;

        // Clears cell data only, keeping the column formatting set above, then drops all rows so
        // the sheet starts empty.
        sheetView.ClearRange(0, 0, sheetView.RowCount, sheetView.ColumnCount, true);
        sheetView.RowCount = 0;
    }

    /// <summary>
    /// Focuses the text box and selects its whole text, so typing replaces it.
    /// </summary>
    private static void FocusTextBoxItem(TextBoxItem tbi)
    {
        tbi.Focus();
        tbi.SelectionStart = 0;
        tbi.SelectionLength = tbi.Text.Length;
    }

    /// <summary>
    /// Called with no argument, it passes null to the main form. When no main form is set, this and
    /// the progress wrappers below do nothing.
    /// </summary>
    private void SetStatusText(string? text = null)
    {
        m_frmMain?.SetStatusText(text);
    }

    private void InitProgress()
    {
        m_frmMain?.InitProgress();
    }

    private void ExitProgress()
    {
        m_frmMain?.ExitProgress();
    }

    private void SetProgress(int value)
    {
        m_frmMain?.SetProgress(value);
    }

    private void IncrementProgress(double value)
    {
        m_frmMain?.IncrementProgress(value);
    }

    /// <summary>
    /// Reports not paused when no pause query callback was supplied.
    /// </summary>
    private bool IsThreadPaused()
    {
        return m_IsThreadPausedFunc != null && m_IsThreadPausedFunc();
    }

    /// <summary>
    /// CAN bus load polling is paused before the worker thread, and ResumeThread restores them in
    /// reverse order.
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
    /// Does nothing while a multiple-settings session is already running. The type follows the
    /// selected tab in the order CAN, EtherCAT, Profinet, XCP, with analog out as the fallback when
    /// none of those tabs is selected.
    /// </summary>
    private void MultipleSettingsBegin()
    {
        if (m_XDevices.IsDoMultipleSettings)
            return;

        var multipleSettingsType = XDevices.eMultipleSettingsType.AOut;
        if (tabiCanOut.IsSelected)
            multipleSettingsType = XDevices.eMultipleSettingsType.CanTrans;
        else if (tabiEtherCat.IsSelected)
            multipleSettingsType = XDevices.eMultipleSettingsType.EtherCatTrans;
        else if (tabiProfinet.IsSelected)
            multipleSettingsType = XDevices.eMultipleSettingsType.ProfinetTrans;
        else if (tabiXcpOnEthernet.IsSelected)
            multipleSettingsType = XDevices.eMultipleSettingsType.XcpOnEthernetMemoryMapping;

        m_XDevices.MultipleSettingsBegin(multipleSettingsType);
    }

    /// <summary>
    /// Clears the status text, ends progress, optionally resumes the paused work and restores the
    /// default cursor.
    /// </summary>
    private void EndAction(bool isWithResumeThread = true)
    {
        SetStatusText();
        ExitProgress();

        if (isWithResumeThread)
            ResumeThread();

        CUtil.SetDefaultCursor(this);
    }
}
