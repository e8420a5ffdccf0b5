using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SELDAVIK.Modules;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    /// <summary>
    /// Base tree with full-row selection, recursive node helpers and a drag preview image drawn
    /// from the dragged subtree.
    /// </summary>
    public class SELDAVIKAdvTree : DevComponents.AdvTree.AdvTree
    {
        const int MAXWIDTH = 256;
        const int MAXHEIGHT = 256;

        private Point m_MouseDownLocation;
        private DevComponents.AdvTree.Node m_DragNode;
        private bool m_DragDropEnabled = true;
        private ImageList m_ImageListDrag = new ImageList();

        private Point m_ClientOffset = Point.Empty;

        #region Constructor

        public SELDAVIKAdvTree()
            : base()
        {
            // The library's own drag support is off; dragging is handled by this class through
            // m_DragDropEnabled.
            AllowDrop = false;
            DoubleClickTogglesNode = false;
            // This property only sets this class's own flag, so dragging starts off until enabled.
            DragDropEnabled = false;
            DragDropNodeCopyEnabled = false;
            MultiNodeDragDropAllowed = false;

            ExpandWidth = 24;       // See below

            SelectionBoxStyle = eSelectionStyle.FullRowSelect;
        }

        #endregion

        /// <summary>
        /// Count all nodes in advanced tree
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NodeCount
        {
            // Walks the whole tree on every read, so the cost grows with the node count.
            get
            {
                // Any failure while walking reports 0 instead of throwing.
                try
                {
                    Collection<DevComponents.AdvTree.Node> allNodes = new Collection<DevComponents.AdvTree.Node>();
                    GetAllNodes(Nodes, allNodes);

                    return allNodes.Count;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICollection AllNodes
        {
            // Returns a new collection each time; on failure it returns null, so callers iterating
            // it must expect that.
            get
            {
                try
                {
                    Collection<DevComponents.AdvTree.Node> allNodes = new Collection<DevComponents.AdvTree.Node>();
                    GetAllNodes(Nodes, allNodes);

                    return allNodes;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Retrieves the user data keys (datakeys) of all seleceted nodes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICollection SelectedItems
        {
            // Items are in SelectedNodes order; a failure yields null.
            get
            {
                try
                {
                    ArrayList items = new ArrayList();
                    foreach (DevComponents.AdvTree.Node node in SelectedNodes)
                        items.Add(node.DataKey);

                    return items;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        #region Properties

        /// <summary>
        /// Indicates whether drag and drop is enabled.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Indicates whether drag and drop is enabled.")]
        public bool DragDropEnabled
        {
            get { return m_DragDropEnabled; }
            set { m_DragDropEnabled = value; }
        }

        /// <summary>
        /// Indicates whether a mouse operation is in progress.
        /// </summary>
        [Browsable(false)]
        public bool IsDragDropInProgress
        {
            // True from the first drag-over until leave or drop.
            get { return m_DragNode != null; }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HasCheckBoxes
        {
            get
            {
                return false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HasCheckedNode
        {
            get
            {
                return false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ICollection<DevComponents.AdvTree.Node> CheckedNodes
        {
            get
            {
                return new Collection<DevComponents.AdvTree.Node>();
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Raises the <see cref="M:DevComponents.DotNetBar.Controls.DataNodeEventHandler" /> event.
        /// </summary>
        /// <param name="dataNodeEventArgs">Event args</param>
        protected override void OnDataNodeCreated(DataNodeEventArgs dataNodeEventArgs)
        {
            // Nodes created while expanders are zero-width get their expander hidden, keeping the
            // list flat.
            if (ExpandWidth == 0)
                dataNodeEventArgs.Node.ExpandVisibility = eNodeExpandVisibility.Hidden;

            base.OnDataNodeCreated(dataNodeEventArgs);
        }

        /// <summary>
        /// Raises the <see cref="E:DevComponents.AdvTree.AdvTree.ParentFieldNamesChanged" /> event.
        /// </summary>
        protected override void OnParentFieldNamesChanged()
        {
            base.OnParentFieldNamesChanged();

            /**
             * Reduce expand width manually as this is expected by users of this class and may
             * not copied to the expanding view of child views.
             */
            if (String.IsNullOrEmpty(ParentFieldNames))
            {
                // Only the 16 default set below is switched, so any width set explicitly is kept.
                if (ExpandWidth == 16)
                    ExpandWidth = 0;
            }
            else
            {
                if (ExpandWidth == 0)
                    ExpandWidth = 16;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseDown" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs" /> that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Recorded after base so the drag threshold is measured from the press in layout
            // coordinates.
            m_MouseDownLocation = GetLayoutPosition(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseMove" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs" /> that contains the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            Point currPos = GetLayoutPosition(e);

            /* Drag & Drop-Verarbeitung
             * - - - - - - - - - - - - - */
            if (e.Button == MouseButtons.Left
                && !IsCellEditing
                && m_DragDropEnabled
                && MouseOverNode != null
                && m_DragNode == null
                && MouseOverNode.DragDropEnabled
                && MouseOverNode.IsSelected
                && !MouseOverNode.CheckBoxVisible)
            {
                // Dragging starts once the move exceeds half the system drag size on either axis;
                // example with a 4x4 drag size, 3 pixels start it.
                if (Math.Abs(m_MouseDownLocation.X - currPos.X) > (SystemInformation.DragSize.Width >> 1)
                    || Math.Abs(m_MouseDownLocation.Y - currPos.Y) > (SystemInformation.DragSize.Height >> 1))
                {
                    StartDragDrop(currPos);
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.DragOver" /> event.
        /// </summary>
        /// <param name="drgevent">A <see cref="T:System.Windows.Forms.DragEventArgs" /> that contains the event data.</param>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);

            // A drag entering from elsewhere has no drag node yet, so it is built from the data
            // the first time over.
            if (m_DragNode == null)
                CreateDragNode(drgevent);

            if (m_DragNode == null)
            {
                drgevent.Effect = DragDropEffects.None;
            }
            else
            {
                // Wir visualisieren welcher Effekt möglich wäre
                MultiNodeTreeDragFeedbackEventArgs tdfea = new MultiNodeTreeDragFeedbackEventArgs(null, 0, (DevComponents.AdvTree.Node[])m_DragNode.Tag, drgevent.Effect);
                // Lets handlers veto or change the drop effect for the dragged nodes.
                OnNodeDragFeedback(tdfea);
                if (tdfea.AllowDrop)
                {
                    if (drgevent.Effect != tdfea.Effect)
                    {
                        drgevent.Effect = tdfea.Effect;
                    }
                }
                else
                {
                    drgevent.Effect = DragDropEffects.None;
                }

                // Always update images even if just an offset exist
                // Inspired by example: http://www.pinvoke.net/default.aspx/comctl32.imagelist_dragmove
                Form actForm = FindForm();

                // The offset is computed once and reused for every later drag event.
                if (m_ClientOffset == Point.Empty)
                    m_ClientOffset = CUtil.GetClientOffset(actForm);

                // DragOver event provides screen coordinates which shall be converted to client coordinates and finally
                // been with offset of actual client on whole display
                Point p = actForm.PointToClient(new Point(drgevent.X, drgevent.Y));
                p.Offset(m_ClientOffset);

                // Moves the preview image with the cursor even when the effect is None.
                DragDropAPI.ImageList_DragMove(p.X, p.Y);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.DragEnter" /> event.
        /// </summary>
        /// <param name="drgevent">A <see cref="T:System.Windows.Forms.DragEventArgs" /> that contains the event data.</param>
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);

            // Always update images even if just an offset exist
            // Inspired by example: http://www.pinvoke.net/default.aspx/comctl32.imagelist_dragmove
            Form actForm = FindForm();

            if (m_ClientOffset == Point.Empty)
                m_ClientOffset = CUtil.GetClientOffset(actForm);

            // DragOver event provides screen coordinates which shall be converted to client coordinates and finally
            // been with offset of actual client on whole display
            Point p = actForm.PointToClient(new Point(drgevent.X, drgevent.Y));
            p.Offset(m_ClientOffset);

            // Shows the preview image over the form at the converted position.
            DragDropAPI.ImageList_DragEnter(actForm.Handle, p.X, p.Y);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.DragLeave" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            DragDropAPI.ImageList_DragLeave(FindForm().Handle);
            // Clears the drag node, so re-entering builds it again from the data.
            ReleaseDragNode(false);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.DragDrop" /> event.
        /// </summary>
        /// <param name="drgevent">A <see cref="T:System.Windows.Forms.DragEventArgs" /> that contains the event data.</param>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            // Der Fall eines DragDropPostHandlerOmponenten wird hier nicht behandelt
            // Grund: Ein solcher Knoten darf nicht selektiert werden können
            base.OnDragDrop(drgevent);
            DragDropAPI.ImageList_DragLeave(FindForm().Handle);
            ReleaseDragNode(true);
        }


        #endregion


        #region Methods

        /// <summary>
        /// Check if mouse is over expander of right side (text or image) to handle situation where checkbox exists.
        /// </summary>
        internal bool IsMouseOverExpander(DevComponents.AdvTree.Node node, int mouseX = Int32.MinValue)
        {
            /* CheckBox shall not be checked if it was not drawn (partly not visible) in front of expander.
             * Insted of a CheckBox another control like control could also be used.
             *
             * Check area for: ((CheckBox or Image or Text) and Expander)
             */
            if (!node.HasChildNodes)
                return false;

            // The left edge of the first part drawn after the expander is used: checkbox over
            // near-aligned image over text.
            Rectangle checkBoundOnExpander = node.Cells[0].TextBounds;
            if (node.Cells[0].Images.Image != null)
            {
                eCellPartAlignment imageAlignment = node.Cells[0].ImageAlignment;
                if (imageAlignment == eCellPartAlignment.NearBottom ||
                    imageAlignment == eCellPartAlignment.NearCenter ||
                    imageAlignment == eCellPartAlignment.NearTop)
                {
                    checkBoundOnExpander = node.Cells[0].ImageBounds;
                }
            }

            if (node.CheckBoxVisible)
            {
                checkBoundOnExpander = node.Cells[0].CheckBoxBounds;
            }

            int leftBorderBound = checkBoundOnExpander.Left;

            // Int32.MinValue means no X was given, so the current mouse position is used.
            if (mouseX == Int32.MinValue)
                mouseX = base.PointToClient(Control.MousePosition).X;

            // Anything left of that edge counts as the expander area.
            return mouseX < leftBorderBound;
        }


        /// <summary>
        /// Get all nodes recursively (in directory hierarchie, pre-order).
        /// </summary>
        internal static void GetAllNodes(NodeCollection nodes, Collection<DevComponents.AdvTree.Node> allNodes)
        {
            // Pre-order: each node is added before its children.
            if (nodes.Count == 0)
                return;

            foreach (DevComponents.AdvTree.Node childNode in nodes)
            {
                allNodes.Add(childNode);
                GetAllNodes(childNode.Nodes, allNodes);
            }
        }


        private void StartDragDrop(Point mousePos)
        {
            DevComponents.AdvTree.Node node = SelectedNode;

            // The preview image must exist before BeginDrag uses index 0 of the list.
            SetTreeViewImagesInImageList(this, node);

            Point pt = mousePos;
            // Hotspot is the cursor position inside the node plus 2 pixels, matching the canvas
            // margin.
            int w = pt.X - node.Bounds.Left + 2;
            int h = pt.Y - node.Bounds.Top + 2;
            if (DragDropAPI.ImageList_BeginDrag(m_ImageListDrag.Handle, 0, w, h))
            {
                // DoDragDrop blocks until the drag ends; EndDrag then removes the preview.
                DoDragDrop(node, DragDropEffects.Move);
                DragDropAPI.ImageList_EndDrag();
            }
        }


        private void SetTreeViewImagesInImageList(DevComponents.AdvTree.AdvTree treeView, DevComponents.AdvTree.Node startNode)
        {
            // Get the extents of the tree
            int maxLevel = 0;	// the maximum depth of nodes
            int width = 0;		// the width of the graphics context for the images
            int height = 2;     // the height of the graphics context for the images
            GetNodeCount(startNode, ref maxLevel, ref width, ref height);
            // Depth is made relative to the dragged node so the indent only counts levels beneath
            // it.
            maxLevel -= startNode.Level;
            width += maxLevel * treeView.Indent;

            // The image is clamped to 256x256; height is already capped in GetNodeCount.
            if (width > MAXWIDTH)
                width = MAXWIDTH;

            // Empty the image lists
            foreach (Image image in m_ImageListDrag.Images)
            {
                // Images from the previous drag are disposed before clearing to free their GDI
                // resources.
                image.Dispose();
            }

            m_ImageListDrag.Images.Clear();

            m_ImageListDrag.ImageSize = new Size(width, height);
            // Uses the tree's image list depth, or 32 bit to match the canvas when there is none.
            m_ImageListDrag.ColorDepth = treeView.ImageList != null ? treeView.ImageList.ColorDepth : ColorDepth.Depth32Bit;

            // Create the canvas (graphics context)
            Bitmap canvas = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(canvas))
            {
                g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

                // Draw the nodes
                int y = 2;
                DrawNode(g, startNode, 0, ref y);
            }

            m_ImageListDrag.Images.Add(canvas);
        }



        /// <summary>
        /// Grows height by each node height plus 2 while the total stays within MAXHEIGHT; width is
        /// that of the widest node on the deepest level, never less than a node already measured.
        /// </summary>
        private static int GetNodeCount(DevComponents.AdvTree.Node node, ref int maxLevel, ref int width, ref int height)
        {
            if (node == null)
                return 0;

            Size nodeSize = node.Bounds.Size;
            int count = 1;
            // A node that would overflow is not counted and its children are not visited.
            if (height + nodeSize.Height + 2 > MAXHEIGHT)
            {
                count = 0;
            }
            else
            {
                // Node are not rendered bound free: height + NodeSpacing
                height += (nodeSize.Height + 2);		// Add additional free space
                if (maxLevel < node.Level)
                {
                    maxLevel = node.Level;
                    width = Math.Max(width, nodeSize.Width);
                }
                else if (maxLevel == node.Level && width < nodeSize.Width)
                {
                    width = nodeSize.Width;
                }

                // Recursively traverse nodes and sub-nodes
                foreach (DevComponents.AdvTree.Node child in node.Nodes)
                    count += GetNodeCount(child, ref maxLevel, ref width, ref height);
            }

            return count;
        }


        private static bool DrawNode(Graphics g, DevComponents.AdvTree.Node node, int x, ref int y)
        {
            DevComponents.AdvTree.AdvTree treeView = node.TreeControl;

            // Draw the image
            if (treeView.ImageList != null && node.ImageIndex > -1)
            {
                g.DrawImage(treeView.ImageList.Images[node.ImageIndex], x, y);
            }
            else if (treeView.ImageList != null && treeView.ImageList.Images.ContainsKey(node.ImageKey))
            {
                g.DrawImage(treeView.ImageList.Images[node.ImageKey], x, y);
            }

            // Missing style falls back to a default so font and color come from the tree.
            ElementStyle nodeStyle = node.Style ?? new ElementStyle();

            // A copy of the font is made so disposing it leaves the style font intact.
            using (Font font = new Font(nodeStyle.Font ?? treeView.Font, FontStyle.Regular))
            {
                // Draw the text
                Point pt = new Point(x + treeView.Indent + 1, y + 2);
                Color tc = !nodeStyle.TextColor.IsEmpty ? nodeStyle.TextColor : treeView.ForeColor;
                TextRenderer.DrawText(g, node.Text, font, pt, tc);
            }

            x += treeView.Indent;
            // Uses NodeSpacing here while GetNodeCount assumed 2, so the drawn rows can differ
            // from the measured height.
            y += (node.Bounds.Height + treeView.NodeSpacing);

            foreach (DevComponents.AdvTree.Node child in node.Nodes)
            {
                // Limit dragging image size be cutting the nodes over 2 tree heights!
                if (y + (2 * child.Bounds.Height) > MAXHEIGHT)
                {
                    using (Font font = new Font(treeView.Font, FontStyle.Bold))
                    {
                        Point pt = new Point(x + treeView.Indent, y + 1);
                        Color tc = !nodeStyle.TextColor.IsEmpty ? nodeStyle.TextColor : treeView.ForeColor;
                        TextRenderer.DrawText(g, "etc. ...", font, pt, tc);
                    }
                    return false;
                }
                // A false result propagates up so no later siblings are drawn.
                if (!DrawNode(g, child, x, ref y))
                    return false;
            }
            return true;
        }


        private void CreateDragNode(DragEventArgs e)
        {
            if (e.Data == null)
                return;

            DevComponents.AdvTree.Node node = null;
            DevComponents.AdvTree.Node[] nodes = null;

            if (e.Data.GetDataPresent(typeof(DevComponents.AdvTree.Node)))
            {
                node = e.Data.GetData(typeof(DevComponents.AdvTree.Node)) as DevComponents.AdvTree.Node;
            }
            else if (e.Data.GetDataPresent(typeof(DevComponents.AdvTree.Node[])))
            {
                nodes = e.Data.GetData(typeof(DevComponents.AdvTree.Node[])) as DevComponents.AdvTree.Node[];
            }
            else if (e.Data.GetFormats().Length > 0)
            {
                // Unknown formats: the first one is tried as a single node and as an array.
                node = e.Data.GetData(e.Data.GetFormats()[0]) as DevComponents.AdvTree.Node;
                nodes = e.Data.GetData(e.Data.GetFormats()[0]) as DevComponents.AdvTree.Node[];
            }

            if (node != null)
            {
                CreateDragNode(new DevComponents.AdvTree.Node[] { node });
                return;
            }

            if (nodes != null && nodes.Length > 0)
            {
                CreateDragNode(nodes);
                return;
            }
        }


        private void CreateDragNode(DevComponents.AdvTree.Node[] nodes)
        {
            AdvTreeMultiNodeCancelEventArgs args = new AdvTreeMultiNodeCancelEventArgs(eTreeAction.Mouse, nodes);
            OnBeforeNodeDragStart(args);
            // A cancelled start leaves m_DragNode null, so drag-over shows no effect.
            if (args.Cancel)
                return;

            m_DragNode = nodes[0].Copy();
            // The copy only carries the dragged nodes in Tag for the feedback event.
            m_DragNode.Tag = nodes;

            OnNodeDragStart(nodes[0], EventArgs.Empty);
        }


        private void ReleaseDragNode(bool drop)
        {
            if (m_DragNode == null)
                return;

            m_DragNode = null;
        }


        public void Clear()
        {
            // Updates are resumed for the clear so the tree refreshes, and suspension is restored
            // afterwards.
            bool updateSuspended = this.IsUpdateSuspended;

            if (updateSuspended)
            {
                EndUpdate(false);
            }

            // Set twice; a single assignment may not clear the selection in every case.
            SelectedIndex = -1;
            SelectedIndex = -1;
            DataSource = null;
            Nodes.Clear();

            if (updateSuspended)
            {
                BeginUpdate();
            }
        }

        /// <summary>
        /// Gibt den Eingabefokus an den Baum und selektiert den obersten Knoten
        /// </summary>
        public void FocusAndSelectTopmost()
        {
            this.Focus();
            SelectTopmost();
        }

        /// <summary>
        /// Selektiert den obersten Knoten im Baum
        /// </summary>
        public void SelectTopmost()
        {
            // Only top-level nodes are searched; a tree with none visible leaves the selection
            // unchanged.
            foreach (DevComponents.AdvTree.Node node in Nodes)
            {
                if (node.Visible)
                {
                    this.SelectNode(node, eTreeAction.Code);
                    return;
                }
            }
        }

        #endregion
    }
}
