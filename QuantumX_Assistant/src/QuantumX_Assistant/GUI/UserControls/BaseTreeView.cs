using System;
using System.Windows.Forms;
using System.Drawing;
using SELDAVIK.Modules;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
	internal partial class BaseTreeView : UserControl
	{
		#region vars
		private ImageList m_ImageListDrag = new ImageList();
		private TreeNode m_DragNode;
		private Point m_ClientOffset = Point.Empty;
		private const int MAXWIDTH = 256;
		private const int MAXHEIGHT = 256;
		#endregion

		#region construction / destruction
		/// <summary>
		/// Berufung aller Komponenten
		/// </summary>
		public BaseTreeView()
		{
			InitializeComponent();
			// OwnerDrawText is required for the DrawNode event to be raised.
			tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
			tree.DrawNode += new DrawTreeNodeEventHandler(TreeView_DrawNode);
			tree.MouseDown += new MouseEventHandler(TreeView_MouseDown);
			tree.ItemDrag += new ItemDragEventHandler(TreeView_ItemDrag);
			tree.DragOver += new DragEventHandler(TreeView_DragOver);
			tree.DragEnter += new DragEventHandler(TreeView_DragEnter);
			tree.DragLeave += new EventHandler(TreeView_DragLeave);
			tree.GiveFeedback += new GiveFeedbackEventHandler(TreeView_GiveFeedback);
			// Needed so DragEnter, DragOver and DragLeave fire on the tree itself.
			tree.AllowDrop = true;
		}
		#endregion

		#region Properties
		/// <summary>
		/// gibt den aktuellen Drag-TreeNode zurück
		/// </summary>
		public TreeNode DragNode
		{
			// This is null until the first drag and keeps the last dragged node after the drag
			// ends.
			get { return m_DragNode; }
		}

		/// <summary>
		/// gibt den TreeView zurück
		/// </summary>
		public TreeView Tree
		{
			get { return tree; }
		}

		/// <summary>
		/// gibt/ändert den ausgewählten TreeNode
		/// </summary>
		public TreeNode SelectedNode
		{
			get { return tree.SelectedNode; }
			set { tree.SelectedNode = value; }
		}

		/// <summary>
		/// gibt/ändert die ImageList des TreeView
		/// </summary>
		public ImageList ImageList
		{
			get { return tree.ImageList; }
			set { tree.ImageList = value; }
		}
		#endregion

		#region Methods

		#region Events
		/// <summary>
		/// zeichnet die vom Text abhängige Hintergrundfarbe
		/// </summary>
		/// <param name="sender">Treeview-Objekt</param>
		/// <param name="e">EventArgs</param>
		private void TreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			// Hintergrundfarbe für Ausgabe verwenden
			TreeView owner = sender as TreeView;
			TreeNode node = e.Node;
			// A node without its own font falls back to the tree font.
			Font nodeFont = node.NodeFont ?? node.TreeView.Font;
			Color fore = node.ForeColor;
			Rectangle bounds = e.Bounds;

			// The highlight width comes from measuring the text in the node's own font rather than
			// from e.Bounds.
			if (nodeFont.Bold)// lock text width to its regular size, if displayed bold
			{
				bounds = node.Bounds;
				Size textSize = TextRenderer.MeasureText(node.Text, nodeFont);
				Point loc = new Point(bounds.X - 1, bounds.Y); // left minus 1 for some space at left
				bounds = new Rectangle(loc, new Size(textSize.Width, bounds.Height));
			}
			// Only selected nodes get a filled background. HideSelection is false, so the fill
			// stays when the tree loses focus, but the focus rectangle does not.
			if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
			{
				fore = SystemColors.HighlightText;
				e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
				if (owner.Focused)
				{
					ControlPaint.DrawFocusRectangle(e.Graphics, bounds, fore, SystemColors.Highlight);
				}
			}
			TextRenderer.DrawText(e.Graphics, node.Text, nodeFont, bounds, fore);
		}

		/// <summary>
		/// selektiert bei Rechtsklick auf einen unselektierten Node eben diesen vor der Anzeige des ContextMenu
		/// </summary>
		/// <param name="sender">Treeview-Objekt</param>
		/// <param name="e">EventArgs</param>
		private void TreeView_MouseDown(object sender, MouseEventArgs e)
		{
			// Select the clicked node
			if (e.Button != MouseButtons.Right)
			{
				return;
			}
			TreeView owner = sender as TreeView;
			if (owner == null)
			{
				return;
			}
			TreeViewHitTestInfo hits = owner.HitTest(e.Location);
			if (hits.Node == null)
			{
				return;
			}
			// A right-click on empty space leaves the selection unchanged, so context menu actions
			// target the clicked node.
			if (owner.SelectedNode != hits.Node)
			{
				owner.SelectedNode = hits.Node;
			}
		}

		/// <summary>
		/// bereitet das Drag&Drop von einem oder mehreren Nodes vor
		/// </summary>
		/// <param name="sender">Treeview-Objekt</param>
		/// <param name="e">EventArgs</param>
		protected void TreeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			TreeView ownerTree = sender as TreeView;
			if (ownerTree == null)
			{
				// Log text is produced in English, and resetting Culture to null returns the
				// resources to the thread's UI culture.
				QuantumX_Assistant.ctlBaseTreeView_Resources.Culture = CUtil.English;
				CUtil.WriteLog(CUtil.eTraceType.Error, 0, "TreeView_ItemDrag() - " +
					sender.GetType().ToString() + QuantumX_Assistant.ctlBaseTreeView_Resources._is_not_a_TreeView);
				QuantumX_Assistant.ctlBaseTreeView_Resources.Culture = null;
				return;
			}
			m_DragNode = e.Item as TreeNode;
			ownerTree.SelectedNode = m_DragNode;

			//Set up the DragImage for display 
			if (m_DragNode.ImageIndex == 0 ||			// ignore desktop icon
				m_DragNode.ImageKey.Contains("Folder")) // ignore folder
			{
				return;
			}
			// The DragImageList converts the TreeNode and its locations
			// into Images for display underneath the cursor during the drag
			SetTreeViewImagesInImageList(ownerTree, m_DragNode);

			Point p = ownerTree.PointToClient(Control.MousePosition);

			// The hotspot is the mouse offset from the node's label, plus one indent, because
			// DrawNode puts the text one indent right of the icon. With mouse x 120, Bounds.Left
			// 100 and Indent 19, dx is 39.
			int dx = p.X + ownerTree.Indent - m_DragNode.Bounds.Left;
			int dy = p.Y - m_DragNode.Bounds.Top;

			// DoDragDrop blocks until the drop or cancel, so EndDrag runs only after the whole
			// drag. If BeginDrag fails, no drag is started.
			if (DragDropAPI.ImageList_BeginDrag(m_ImageListDrag.Handle,    //set the image in the DragImageList onto the APi drag manager
				0, // Index of the image to use (0 == first image)
				dx,
				dy))
			{
				ownerTree.DoDragDrop(m_DragNode, DragDropEffects.Move);
				//remove drag image from APi
				DragDropAPI.ImageList_EndDrag();
			} //if
		}

		/// <summary>
		/// fängt das Event des Control ab, das die Drag-Aktion starten würde
		/// und merkt das dem DragDropImageManager.
		/// Ist deshalb notwendig, da nicht direkt vom TreeView-ItemDrag-Event aus
		/// der ImageList_DragEnter aufgerufen werden kann.
		/// </summary>
		/// <param name="sender">Control-Objekt</param>
		/// <param name="e">EventArgs</param>
		protected void TreeView_DragEnter(object sender, DragEventArgs e)
		{
			Control control = sender as Control;
			if (control == null)
			{
				QuantumX_Assistant.ctlBaseTreeView_Resources.Culture = CUtil.English;
				CUtil.WriteLog(CUtil.eTraceType.Error, 0, "TreeView_DragEnter() - " + sender.GetType().ToString() +
					QuantumX_Assistant.ctlBaseTreeView_Resources._is_not_a_Control);
				QuantumX_Assistant.ctlBaseTreeView_Resources.Culture = null;
				return;
			}
			else
			{
				Form form = control.FindForm();
				// Point.Empty marks the offset as not yet computed. It is computed once from the
				// first form seen, and an offset of exactly (0,0) is recomputed on every event.
				if (m_ClientOffset == Point.Empty)
				{
					m_ClientOffset = CUtil.GetClientOffset(form);
				}
				// e.X and e.Y are screen coordinates. They are turned into form client
				// coordinates, then shifted by the cached offset before being handed to the drag
				// image.
				Point formPoint = form.PointToClient(new Point(e.X, e.Y));
				formPoint.Offset(m_ClientOffset);
				DragDropAPI.ImageList_DragEnter(form.Handle, formPoint.X, formPoint.Y);
			}
		}

		/// <summary>
		/// setzt den DragImageManager der aktuellen Position des Drag&Drop-Cursors nach
		/// </summary>
		/// <param name="sender">Treeview-Objekt</param>
		/// <param name="e">EventArgs</param>
		protected void TreeView_DragOver(object sender, DragEventArgs e)
		{
			Control control = sender as Control;
			if (control == null)
			{
				QuantumX_Assistant.ctlBaseTreeView_Resources.Culture = CUtil.English;
				CUtil.WriteLog(CUtil.eTraceType.Error, 0, "TreeView_DragOver() - " + sender.GetType().ToString() +
					QuantumX_Assistant.ctlBaseTreeView_Resources._is_not_a_Control);
				QuantumX_Assistant.ctlBaseTreeView_Resources.Culture = null;
				return;
			}
			else
			{
				Form form = control.FindForm();
				if (m_ClientOffset == Point.Empty)
				{
					m_ClientOffset = CUtil.GetClientOffset(form);
				}
				Point formPoint = form.PointToClient(new Point(e.X, e.Y));
				formPoint.Offset(m_ClientOffset);
				DragDropAPI.ImageList_DragMove(formPoint.X, formPoint.Y);
			}
			//or else, the image won't remove and draw continuously
			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// verlässt der Drag&Drop-Cursor das Control,
		/// wird der dazugehörende DragDropImageManager ausgeblendet
		/// </summary>
		/// <param name="sender">Treeview-Objekt</param>
		/// <param name="e">EventArgs</param>
		protected void TreeView_DragLeave(object sender, EventArgs e)
		{
			Control control = sender as Control;
			if (control == null)
			{
				QuantumX_Assistant.ctlBaseTreeView_Resources.Culture = CUtil.English;
				CUtil.WriteLog(CUtil.eTraceType.Error, 0, "TreeView_DragLeave() - " + sender.GetType().ToString() +
					QuantumX_Assistant.ctlBaseTreeView_Resources._is_not_a_Control);
				QuantumX_Assistant.ctlBaseTreeView_Resources.Culture = null;
				return;
			}
			DragDropAPI.ImageList_DragLeave(control.FindForm().Handle);
		}

		/// <summary>
		/// setzt den Default-Cursor
		/// </summary>
		/// <param name="sender">Treeview-Objekt</param>
		/// <param name="e">EventArgs</param>
		protected void TreeView_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			if (e.Effect == DragDropEffects.Move)
			{
				Control control = sender as Control;
				if (control == null)
				{
					QuantumX_Assistant.ctlBaseTreeView_Resources.Culture = CUtil.English;
					CUtil.WriteLog(CUtil.eTraceType.Error, 0, "TreeView_GiveFeedback() - " + sender.GetType().ToString() +
						QuantumX_Assistant.ctlBaseTreeView_Resources._is_not_a_Control);
					QuantumX_Assistant.ctlBaseTreeView_Resources.Culture = null;
				}
				// During a Move, the standard drag cursors are replaced by the default arrow.
				e.UseDefaultCursors = false;
				if (control != null)
				{
					control.Cursor = Cursors.Default;
				}
			}
			else
			{
				e.UseDefaultCursors = true;
			}
		}
		#endregion

		/// <summary>
		/// findet und speichert die Abmessungen aller darzustellenden Nodes,
		/// zeichnet die Nodes auf das übergebene Graphics-Objekt und
		/// übergibt die erzeugte Bitmap-Grafik an die DragDropImageList
		/// </summary>
		/// <param name="treeView">TreeView-Objekt</param>
		/// <param name="startNode">Ausgangspunkt für die Darstellung der Nodes</param>
		private void SetTreeViewImagesInImageList(TreeView treeView, TreeNode startNode)
		{
			// get dimensions of visible Nodes
			int maxLevel = 0, width = 0, height = 0;
			GetNodeCount(startNode, ref maxLevel, ref width, ref height);

			// calculate Columns of DragImageList
			int columns = maxLevel - startNode.Level + 1; //+1 because classification starts with zero as starting node

			// calculation of width must take alle children in account, so add indentation width for children
			width += columns * treeView.Indent;
			if (width > MAXWIDTH)
			{
				width = MAXWIDTH;
			}

			// configure DragImageList and create bitmap
			m_ImageListDrag.Images.Clear();
			// ImageList accepts at most 256 pixels per side, which MAXWIDTH and MAXHEIGHT keep to.
			// GetNodeCount never lets the height exceed MAXHEIGHT.
			m_ImageListDrag.ImageSize = new Size(width, height);
			// The tree must have an ImageList assigned. DrawNode reads its images too.
			m_ImageListDrag.ColorDepth = treeView.ImageList.ColorDepth;

			// A new 32-bit ARGB bitmap starts fully transparent, so undrawn areas stay
			// see-through.
			Bitmap bmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			//Use the graphics object to draw the selected item in the TreeView
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
				int y = 0;
				DrawNode(g, startNode, 0, ref y);
			}
			//Add the image to the image list
			m_ImageListDrag.Images.Add(bmp);
		}

		/// <summary>
		/// zeichnet die Nodes einschließlich der Identifikationsgrafiken im Graphics-Objekt rekursiv
		/// </summary>
		/// <param name="g">Graphics-Objekt</param>
		/// <param name="node">gerade zu zeichnender Node</param>
		/// <param name="x">x-Koordinate des zu zeichnenden Nodes</param>
		/// <param name="y">y-Koordinate des zu zeichnenden Nodes</param>
		/// <returns>true, wenn maximale Höhe der ImageList nicht überschritten</returns>
		static private bool DrawNode(Graphics g, TreeNode node, int x, ref int y)
		{
			TreeView owner = node.TreeView;
			// ImageIndex takes precedence over ImageKey, and -1 means no index is set.
			if (node.ImageIndex > -1)
			{
				g.DrawImage(owner.ImageList.Images[node.ImageIndex], x, y);
			}
			else if (owner.ImageList.Images.ContainsKey(node.ImageKey))
			{
				g.DrawImage(owner.ImageList.Images[node.ImageKey], x, y);
			}
			// draw node text
			using (Brush fore = new SolidBrush(node.ForeColor.IsEmpty ? owner.ForeColor : node.ForeColor))
			{
				g.DrawString(node.Text, node.NodeFont ?? owner.Font, fore, x + owner.Indent, y);
			}
			// update x and y for possible child nodes
			x += owner.Indent;
			// Children start one row lower and one indent further right.
			y += node.Bounds.Height;
			// se if there are child nodes to draw
			foreach (TreeNode child in node.Nodes)
			{
				// Stops when the child and one further row would pass MAXHEIGHT. With rows of 20,
				// a child at y 200 is drawn (240), but at y 220 (260) "etc. ..." is written
				// instead.
				if (y + (2 * child.Bounds.Height) > MAXHEIGHT) // leave room for at least on row under child node
				{
					using (Font fnt = new Font(owner.Font, FontStyle.Bold))
					using (Brush fore = new SolidBrush(owner.ForeColor))
					{
						g.DrawString("etc. ...", fnt, fore, x, y);
					}
					return false;
				}
				// A false result ends drawing in every ancestor too, so nothing is drawn below the
				// "etc." line.
				if (!DrawNode(g, child, x, ref y))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Findet die maximale Tiefe, die maximale Breite und die Summe der Höhen aller
		/// darzustellenden Nodes und gibt die Anzahl der insgesamt darzustellenden Nodes zurück
		/// </summary>
		/// <param name="node">TreeNode mit den enthaltenen Abmessungen</param>
		/// <param name="maxLevel">max. Index der Child-Nodes</param>
		/// <param name="width">max. Breite des TreeNode</param>
		/// <param name="height">Summe der Höhe der Child-Nodes</param>
		/// <returns>Anzahl aller darzustellenden Nodes</returns>
		static private int GetNodeCount(TreeNode node, ref int maxLevel, ref int width, ref int height)
		{
			if (node == null)
			{
				return 0;
			}
			int count = 1;
			// A node that does not fit is not counted and its children are not visited. Later
			// siblings are still tried.
			if (height + node.Bounds.Size.Height > MAXHEIGHT)
			{
				count = 0;
			}
			else
			{
				height += node.Bounds.Size.Height;
				// A deeper level raises the width to that node's width if it is wider, so the
				// width never shrinks below a node already measured.
				if (maxLevel < node.Level)
				{
					maxLevel = node.Level;
					width = Math.Max(width, node.Bounds.Size.Width);
				}
				else if (maxLevel == node.Level)
				{
					if (width < node.Bounds.Size.Width)
					{
						width = node.Bounds.Size.Width;
					}
				}
				foreach (TreeNode tn in node.Nodes)
				{
					count += GetNodeCount(tn, ref maxLevel, ref width, ref height);
				}
			}
			return count;
		}
		#endregion
	}
}
