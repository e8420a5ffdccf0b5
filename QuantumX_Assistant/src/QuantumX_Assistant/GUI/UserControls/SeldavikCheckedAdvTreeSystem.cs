using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevComponents.AdvTree;
using SELDAVIK.Modules;
using Node = DevComponents.AdvTree.Node;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    /// <summary>
    /// Represents a system tree view with CheckBoxes which behave like system controls.
    /// </summary>
    public class SELDAVIKCheckedAdvTreeSystem : SELDAVIKCheckedAdvTree
    {
        /// <summary>
        /// True if action OnNodeClick was handled.
        /// </summary>
        private bool m_IsInvokeNodeClickHandled;
        /// <summary>
        /// True if right mouse button was clicked.
        /// </summary>
        private bool m_IsRightMouseButton;
        /// <summary>
        /// True if key action for selection/navigation was made.
        /// </summary>
        private bool m_IsKeyboardSelect;
        /// <summary>
        /// True if selection was changed.
        /// </summary>
        private bool m_IsSelectionChanged;
        /// <summary>
        /// True if CTRL selection shall be suspended.
        /// </summary>
        private bool m_IsSelectionChangeSuspended;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SELDAVIKCheckedAdvTreeSystem"/> class.
        /// </summary>
        public SELDAVIKCheckedAdvTreeSystem()
        {
        }

        #endregion


        #region Methods (near same implementation as in CheckedListBox)

        #region Misc

        /// <summary>
        /// Returns whether CTRL key is pressed
        /// </summary>
        private static bool IsControlKeyPressed()
        {
            // Bitwise test, so Ctrl still counts when Shift or Alt is held with it.
            return (Control.ModifierKeys & Keys.Control) == Keys.Control;
        }

        #endregion

        #region CheckBox and Selection logic

        /// <summary>
        /// Select node without suppressing events.
        /// </summary>
        private void SelectNodeInternal(Node node)
        {
            if (node == null)
                return;

            // Skipping an already selected node avoids a needless update cycle and a repeated
            // selection notification.
            if (!node.IsSelected)
            {
                BeginUpdate();

                /* Only clicked node must receive node event notifications.
                 * All others, changed by system, must suppress events.
                 */
                SelectNode(node, eTreeAction.Code);

                // Passing false skips layout and also skips the HandleSelection call in this
                // class's EndUpdate, which would otherwise recurse back here.
                EndUpdate(false);
            }
        }

        /// <summary>
        /// Deselect all nodes without suppressing events.
        /// </summary>
        private void DeselectAllInternal()
        {
            if (SelectedNode != null)
            {
                BeginUpdate();

                /* Only clicked node must receive node event notifications.
                 * All others, changed by system, must suppress events.
                 */
                SelectNode(null, eTreeAction.Code);

                // False keeps EndUpdate from calling HandleSelection again while it is still
                // running.
                EndUpdate(false);
            }
        }

        /// <summary>
        /// Set node check state (checked/unchecked) without suppressing events.
        /// </summary>
        private static void SetNodeCheckedStateInternal(Node node, bool isChecked, eTreeAction action, bool isInternal = true)
        {
            if (node == null)
                return;

            // Only changes the state when it differs, so the update bracket and events are not
            // triggered for no-ops.
            if (node.Checked != isChecked)
            {
                /* Only clicked node must receive node event notifications.
                 * All others, changed by system, must suppress events.
                 */
                if (isInternal)
                    ((SELDAVIKCheckedAdvTreeSystem)node.TreeControl).BeginUpdate();

                // With isInternal false this runs outside an update bracket, so the check events
                // fire as for a user action; used for the clicked node itself.
                node.SetChecked(isChecked, action);

                /* Only clicked node must receive node event notifications.
                 * All others, changed by system, must suppress events.
                 */
                if (isInternal)
                    ((SELDAVIKCheckedAdvTreeSystem)node.TreeControl).EndUpdate(false);
            }
        }


        /// <summary>
        /// Set check state of all given nodes (all checked/all unchecked).
        /// </summary>
        private void SetCheckedStateOfAllInternal(IEnumerable nodes, Node nodeToIgnore, bool isChecked)
        {
            // The outer bracket keeps the tree suspended across the whole loop; nested
            // Begin/EndUpdate pairs inside do not resume it early.
            BeginUpdate();

            foreach (Node node in nodes)
            {
                // nodeToIgnore is compared by reference; passing null ignores nothing.
                if (node != nodeToIgnore)
                {
                    SetNodeCheckedStateInternal(node, isChecked, eTreeAction.Code);
                }
            }

            EndUpdate(false);
        }


        /// <summary>
        /// Get number of checked child nodes.
        /// </summary>
        private static int GetCheckedChildrenCount(Node parentNode)
        {
            int checkedCount = 0;

            // Counts descendants at every depth, not only direct children; a null or leaf node
            // gives 0.
            foreach (Node node in GetAllChildNodes(parentNode))
            {
                if (node.Checked)
                    checkedCount++;
            }

            return checkedCount;
        }


        /// <summary>
        /// Get all child nodes recursively.
        /// </summary>
        private static ICollection<Node> GetAllChildNodes(Node parentNode)
        {
            Collection<Node> allNodes = new Collection<Node>();

            if ((parentNode != null) && (parentNode.HasChildNodes))
            {
                GetAllNodes(parentNode.Nodes, allNodes);
            }

            return allNodes;
        }


        /// <summary>
        /// Get all checked nodes till given parent node (without the nodes of the given parent node).
        /// </summary>
        private IEnumerable GetAllCheckedNodesWithoutChildren(Node parentNode)
        {
            // Works on a copy so removing entries never changes the tree's own checked list.
            List<Node> allCheckedNodes = new List<Node>(CheckedNodes);
            allCheckedNodes.Remove(parentNode);

            if (parentNode.HasChildNodes)
            {
                // Only direct children are removed here, so checked grandchildren stay in the
                // result.
                allCheckedNodes.RemoveAll((Node node) => parentNode.Nodes.Contains(node));
            }

            return allCheckedNodes;
        }


        /// <summary>
        /// Check selection state of controls to check logical selection for states not covered by base control.
        /// </summary>
        private void HandleSelection()
        {
            // An empty tree has no root to evaluate, and Nodes[0] below would throw.
            if (Nodes.Count == 0)
                return;

            ICollection<Node> checkedNodes = CheckedNodes;
            IEnumerator<Node> checkedEnum = checkedNodes.GetEnumerator();

            // When nothing is checked, Current stays at default (null); the helpers below treat
            // null as having no children, and the zero-count branch handles it before firstNode is
            // used.
            checkedEnum.MoveNext();

            Node rootNode = Nodes[0];
            Node firstNode = checkedEnum.Current;
            int checkedNodesCount = checkedNodes.Count;
            int firstNodeCheckedCount = GetCheckedChildrenCount(firstNode);
            ICollection<Node> firstNodeChildNodes = GetAllChildNodes(firstNode);
            bool isRootNodeChecked = rootNode.Checked;
            // With no children both counts are 0, so a leaf always counts as fully checked; the
            // branch using this also requires HasChildNodes.
            bool isFirstNodeFullyChecked = firstNodeCheckedCount == firstNodeChildNodes.Count;

            // Order matters: root checked wins first, then no checks, then single leaf, then one
            // group fully checked with nothing else, and any other mix clears selection.
            if (isRootNodeChecked)                                  // All nodes are checked
            {
                SelectNodeInternal(rootNode);
            }
            else if (checkedNodesCount == 0)                        // No nodes are selected
            {
                DeselectAllInternal();
            }
            else if ((checkedNodesCount == 1) && (!firstNode.HasChildNodes))    // Single root node is selected
            {
                SelectNodeInternal(firstNode);
            }
            else if (firstNode.HasChildNodes && isFirstNodeFullyChecked && (checkedNodesCount == firstNodeCheckedCount + 1))    // Call nodes but root node are checked
            {
                SelectNodeInternal(firstNode);
            }
            else
            {
                DeselectAllInternal();
            }

            // Setting the flag first lets OnSelectionChanged pass its filter and raise the event
            // once.
            m_IsSelectionChanged = true;
            OnSelectionChanged(EventArgs.Empty);
        }

        #endregion

        #endregion



        #region Events

        /// <summary>
        /// Force to release CTRL key if it was suspended before.
        /// </summary>
        private void ForceReleaseCtrl()
        {
            m_IsSelectionChanged = true;
            OnSelectionChanged(EventArgs.Empty);
        }

        #region Base Control

        /// <summary>
        /// Resumes layout logic after a <see cref="M:DevComponents.AdvTree.AdvTree.BeginUpdate" />.
        /// </summary>
        public void EndUpdate()
        {
            // The parameterless overload always lays out and therefore always re-evaluates
            // selection from the check states.
            EndUpdate(true);
        }

        /// <summary>
        /// Resumes layout logic after a <see cref="M:DevComponents.AdvTree.AdvTree.BeginUpdate" />. 
        /// </summary>
        /// <param name="performLayoutAndRefresh">Indicates whether the control should perform a layout and repaint before updating.</param>
        public void EndUpdate(bool performLayoutAndRefresh)
        {
            // Base resumes first so IsUpdateSuspended reflects the outermost bracket; nested calls
            // still see it as suspended and skip HandleSelection.
            base.EndUpdate(performLayoutAndRefresh);

            // Check for fake selections, e.g. if a node is checked <=> selected
            if (!IsUpdateSuspended && performLayoutAndRefresh)
                HandleSelection();
        }

        /// <summary>
        /// Overrides OnMouseDown to handle different mouse button behaviour.
        /// </summary>
        /// <param name="e">Arguments</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Stop suspension if right mouse button was pressed
            m_IsRightMouseButton = (e.Button == MouseButtons.Right);

            // The flag is set before base so selection events raised during base processing
            // already see the right-button state.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Overrides OnMouseUp to handle different mouse button behaviour.
        /// </summary>
        /// <param name="e">Arguments</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Stop suspension if right mouse button was released
            m_IsRightMouseButton = false;

            // Cleared before base so events raised on release are no longer filtered as
            // right-button actions.
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Overrides OnPreviewKeyDown to handle different key behaviour.
        /// </summary>
        /// <param name="e">Arguments</param>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Base runs first, then this tracking; keyboard navigation is only flagged when every
            // node is checked, the state where the root is selected.
            base.OnPreviewKeyDown(e);

            // Track keyboard navigation only if all nodes are checked
            if (CheckedNodes.Count == NodeCount)
                m_IsKeyboardSelect = e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Home || e.KeyCode == Keys.End;
        }

        /// <summary>
        /// Overrides OnKeyUp to handle different key behaviour.
        /// </summary>
        /// <param name="e">Arguments</param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Releasing Ctrl ends a multi-pick and applies the deferred selection derived from the
            // check states.
            base.OnKeyUp(e);

            // Stop suspension if CTRL was released
            if (m_IsSelectionChangeSuspended && e.KeyCode == Keys.ControlKey)
            {
                m_IsSelectionChangeSuspended = false;

                HandleSelection();
            }
        }

        /// <summary>
        /// Raises the <see cref="OnNodeClick"/> event.
        /// </summary>
        /// <param name="e">A <see cref="OnNodeClick"/> that contains the event data.</param>
        protected override void InvokeNodeClick(TreeNodeMouseEventArgs e)
        {
            // State is captured before base processing can change selection or check state.
            Node node = e.Node;
            bool nodeIsSelected = node.IsSelected;
            bool controlKeyPressed = IsControlKeyPressed();
            bool mouseIsOverCheckBox = IsMouseOverCheckBox(node, e.X);

            // Ignore behaviour for right mouse button; it shall only set selection (=> node before select event)
            if (e.Button != MouseButtons.Right)
            {
                // Stop suspension if CTRL was released and no mouse button is involved
                if (m_IsSelectionChangeSuspended && !controlKeyPressed)
                {
                    m_IsSelectionChangeSuspended = false;

                    ForceReleaseCtrl();
                }
                else
                {
                    // Suspend CTRL whilet CTRL and left mouse button is pressed and a CheckBox will not be checked (= action is suppressed)
                    m_IsSelectionChangeSuspended = controlKeyPressed;
                }

                // The flag is set by OnBeforeNodeSelect; when it already toggled the check, a
                // second toggle here would undo it. Clicks on the checkbox itself are left to the
                // checkbox.
                if (!m_IsInvokeNodeClickHandled && nodeIsSelected && !mouseIsOverCheckBox)
                    SetNodeCheckedStateInternal(node, !node.Checked, eTreeAction.Mouse, false);

                // Only non-right clicks reach base, so a right click never runs base click
                // handling here.
                base.InvokeNodeClick(e);
            }
            // Stop suspension if right mouse button is pressed
            else
            {
                if (m_IsSelectionChangeSuspended)
                {
                    m_IsSelectionChangeSuspended = false;
                    // The right-button flag is lowered just for this call because
                    // OnSelectionChanged drops events while it is set, then restored for the rest
                    // of the press.
                    m_IsRightMouseButton = false;
                    ForceReleaseCtrl();         // Use with suspension behaivoiur of CTRL
                    m_IsRightMouseButton = true;
                }
            }

            // Reset for every click so a later click is not treated as already handled.
            m_IsInvokeNodeClickHandled = false;

            // Check for fake selections, e.g. if a node is checked <=> selected
            HandleSelection();
        }

        /// <summary>
        /// Raises the <see cref="OnNodeDoubleClick"/> event.
        /// </summary>
        /// <param name="e">A <see cref="OnNodeDoubleClick"/> that contains the event data.</param>
        /// <remarks>
        /// <para>Handles a double-click like a single click so the node behaves as single-click node.</para>
        /// </remarks>
        protected override void InvokeNodeDoubleClick(TreeNodeMouseEventArgs e)
        {
            // Ignore behaviour for right mouse button
            if (e.Button == MouseButtons.Right)
                return;

            // A double click is treated exactly like a single click, so it toggles once more
            // instead of expanding the node.
            InvokeNodeClick(e);
        }

        /// <summary>
        /// Raises the <see cref="OnBeforeNodeSelectedEvent" /> event.
        /// </summary>
        /// <param name="e">A <see cref="OnBeforeNodeSelectedEvent"/> that contains the event data.</param>
        protected override void OnBeforeNodeSelect(AdvTreeNodeCancelEventArgs e)
        {
            // Selections made by code inside an update bracket pass through unchanged so they do
            // not toggle check boxes.
            if (IsUpdateSuspended)
            {
                base.OnBeforeNodeSelect(e);
                return;
            }

            if ((e.Node == null) || (Nodes.Count == 0))
            {
                base.OnBeforeNodeSelect(e);
                return;
            }

            Node node = e.Node;
            // Without an X value the helper reads the current mouse position.
            bool mouseOverCheckBox = IsMouseOverCheckBox(node);

            // Either ignore checkbox mouse clicks or handle no mouse actions
            if ((e.Action != eTreeAction.Mouse) || (!m_IsRightMouseButton))
            {
                if (!mouseOverCheckBox)
                    SetNodeCheckedStateInternal(node, !node.Checked, e.Action, false);
            }
            // Handle right mouse action, keep check state and just switch node selection
            else
            {
                // Same state is passed, so SetNodeCheckedStateInternal does nothing and the check
                // is kept on right click.
                SetNodeCheckedStateInternal(node, node.Checked, e.Action, false);
            }

            // Tells InvokeNodeClick that the toggle is done so it does not toggle again.
            m_IsInvokeNodeClickHandled = true;
            base.OnBeforeNodeSelect(e);
        }

        /// <summary>
        /// Raises the <see cref="OnBeforeCheck"/> event.
        /// </summary>
        /// <param name="e">An <see cref="AdvTreeCellBeforeCheckEventArgs"/> that contains the event data.</param>
        protected override void OnBeforeCheck(AdvTreeCellBeforeCheckEventArgs e)
        {
            if (IsUpdateSuspended)
            {
                base.OnBeforeCheck(e);
                return;
            }

            if ((e.Cell == null) || (Nodes.Count == 0))
            {
                base.OnBeforeCheck(e);
                return;
            }

            // Cancelling leaves the clicked box unchanged while the siblings changed above keep
            // their new state.
            bool cancel = false;
            Node rootNode = Nodes[0];
            Node node = e.Cell.Parent;
            bool controlKeyPressed = IsControlKeyPressed();

            // The result is not used.
            IsMouseOverCheckBox(node);

            bool isChecked = e.NewCheckState == CheckState.Checked;

            if (!controlKeyPressed)
            {
                if (node == rootNode)                   // root node is not writable
                {
                    if (!isChecked)
                    {
                        cancel = true;
                    }
                    else
                    {
                        // Checking the root checks every other node; the root itself is skipped
                        // and gets its state from the click.
                        SetCheckedStateOfAllInternal(AllNodes, node, isChecked);

                        // If the root already ends up checked, the click is cancelled so the state
                        // is not applied twice.
                        if (isChecked == node.Checked)
                        {
                            cancel = true;
                        }
                    }
                }
                else if (node.HasChildNodes)
                {
                    int checkedChildCount = GetCheckedChildrenCount(node);
                    ICollection<Node> childNodes = GetAllChildNodes(node);
                    bool hasNoCheckedChildren = checkedChildCount == 0;                                              // All child nodes are unchecked
                    bool hasAllCheckedChildren = checkedChildCount == childNodes.Count;                             // All child nodes are checked
                    bool handleMixedNodesSelection = !hasNoCheckedChildren && !hasAllCheckedChildren;              // Child nodes are partly checked
                    // Example: with 10 nodes and a group of 8 descendants, 8 + 1 == 10 - 1, so
                    // only the root lies outside the group.
                    bool hasOnlyLastSelectedNode = (childNodes.Count + 1) == (NodeCount - 1);                        // Node and its children are all nodes apart from root node
                    bool multipleRootSelection = rootNode.Checked;

                    // While the root is checked, checking a group or unchecking a smaller one
                    // narrows the checks to just that group.
                    if (multipleRootSelection && (isChecked || !hasOnlyLastSelectedNode))
                    {
                        if (!hasOnlyLastSelectedNode)
                        {
                            // Only let node and its children checked
                            SetCheckedStateOfAllInternal(GetAllCheckedNodesWithoutChildren(node), null, false);
                            SetCheckedStateOfAllInternal(childNodes, node, true);
                        }
                        cancel = true;
                    }
                    else if (isChecked || handleMixedNodesSelection || hasNoCheckedChildren)
                    {
                        SetCheckedStateOfAllInternal(GetAllCheckedNodesWithoutChildren(node), null, false);
                        SetCheckedStateOfAllInternal(childNodes, node, true);

                        // Required for updated GUI
                        if (hasOnlyLastSelectedNode)
                            SetNodeCheckedStateInternal(rootNode, true, eTreeAction.Code);

                        if (!isChecked)
                            cancel = true;
                    }
                    else if (hasAllCheckedChildren)
                    {
                        // A fully checked group being unchecked clears everything, leaving no
                        // checks.
                        SetCheckedStateOfAllInternal(GetAllCheckedNodesWithoutChildren(node), null, false);
                        SetCheckedStateOfAllInternal(childNodes, node, false);
                        cancel = false;
                    }
                }
                else
                {
                    // Leaf click without Ctrl makes it the only checked node; with 2 or fewer
                    // nodes other checks are kept.
                    if (NodeCount > 2)
                        SetCheckedStateOfAllInternal(AllNodes, node, false);

                    // Unchecking the only checked leaf is refused, so a plain click never leaves
                    // the tree empty here.
                    if (!isChecked && node.Checked)
                    {
                    
                        cancel = true;
                   
                    }
                }
            }
            else
            {
                if (node == rootNode)                   // root node is not writable
                {
                    // With Ctrl the root can not be toggled directly; it follows the other nodes.
                    cancel = true;
                }
                else
                {
                    if (!isChecked)                     // Unchecking
                    {
                        // Not covered for sub nodes
                        if (rootNode.Checked)
                        {
                            // Unchecking any node means not all are checked, so the root goes off.
                            SetNodeCheckedStateInternal(rootNode, false, eTreeAction.Code);
                        }
                    }
                    else
                    {
                        // Example: 10 nodes, root unchecked, 8 checked: this check makes 9 = all
                        // non-root nodes, so the root is checked.
                        if (!rootNode.Checked && (CheckedNodes.Count + 1) == NodeCount - 1)
                        {
                            SetNodeCheckedStateInternal(rootNode, true, eTreeAction.Code);
                        }
                    }

                }
            }

            if (cancel)
                e.Cancel = true;

            base.OnBeforeCheck(e);
        }

        /// <summary>
        /// Raises the <see cref="OnAfterCheck"/> event.
        /// </summary>
        /// <param name="e">An <see cref="AdvTreeCellEventArgs"/> that contains the event data.</param>
        protected override void OnAfterCheck(AdvTreeCellEventArgs e)
        {
            base.OnAfterCheck(e);

            // Mouse-driven checks are left to InvokeNodeClick, which runs HandleSelection itself.
            if (!IsUpdateSuspended)
            {
                // Check for fake selections, e.g. if a node is checked <=> selected
                if (e.Action == eTreeAction.Keyboard || e.Action == eTreeAction.Code)
                    HandleSelection();
            }
        }



        /// <summary>
        /// Raises the <see cref="OnSelectionChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="OnSelectionChanged"/> that contains the event data.</param>
        /// <remarks>
        /// <para>This event is different from OnAfterNodeSelectedEvent in that it is fired after all the selected nodes are processed
        /// and the selection is complete.</para>
        /// </remarks>
        protected override void OnSelectionChanged(EventArgs e)
        {
            // Ignore event if it shall not be changed
            if (!(m_IsSelectionChanged || m_IsKeyboardSelect) || m_IsRightMouseButton || m_IsSelectionChangeSuspended || IsUpdateSuspended)
                return;

            // Flags are reset only when the event is actually raised, so a filtered change stays
            // pending.
            m_IsSelectionChanged = false;
            m_IsKeyboardSelect = false;

            base.OnSelectionChanged(e);
        }

        #endregion

        #endregion
    }
}
