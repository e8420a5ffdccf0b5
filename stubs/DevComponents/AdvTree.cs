// Stand-in for the DevComponents control library: the AdvTree tree control (AdvTree, Node, NodeCollection,
// Cell, ColumnHeader, NodeConnector, styles, data binding) and its event data. The tree is a plain
// TreeView that shows the nodes (their cells side by side) and keeps nodes, cells, checks, expansion and
// selection; it raises the selection, check, expand, click and drag events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace DevComponents.AdvTree
{
	public enum eTreeAction { Code, Mouse, Keyboard, Expand, Collapse }
	public enum eSelectionStyle { HighlightCells, FullRowSelect }
	public enum eSortDirection { None, Ascending, Descending }
	public enum eCellPartAlignment { Default, NearTop, NearCenter, NearBottom }
	public enum eNodeExpandVisibility { Auto, Visible, Hidden }
	public enum eMultiSelectRule { AnyNode }
	public enum eExpandButtonType { Rectangle, Image, RealExpandClassicCollapse, Triangle }

	public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);
	public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);
	public delegate void AdvTreeCellEventHandler(object sender, AdvTreeCellEventArgs e);
	public delegate void AdvTreeCellBeforeCheckEventHandler(object sender, AdvTreeCellBeforeCheckEventArgs e);
	public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);
	public delegate void TreeNodeCollectionEventHandler(object sender, TreeNodeCollectionEventArgs e);
	public delegate void AdvTreeMultiNodeCancelEventHandler(object sender, AdvTreeMultiNodeCancelEventArgs e);
	public delegate void MultiNodeTreeDragFeedbackEventHander(object sender, MultiNodeTreeDragFeedbackEventArgs e);

	public class AdvTreeNodeEventArgs : EventArgs
	{
		public AdvTreeNodeEventArgs(eTreeAction action, Node node) { Action = action; Node = node; }
		public eTreeAction Action { get; }
		public Node Node { get; }
	}

	public class AdvTreeNodeCancelEventArgs : AdvTreeNodeEventArgs
	{
		public AdvTreeNodeCancelEventArgs(eTreeAction action, Node node) : base(action, node) { }
		public bool Cancel { get; set; }
	}

	public class TreeNodeCollectionEventArgs : AdvTreeNodeEventArgs
	{
		public TreeNodeCollectionEventArgs(eTreeAction action, Node node, Node parentNode) : base(action, node) { ParentNode = parentNode; }
		public Node ParentNode { get; }
	}

	public class AdvTreeCellEventArgs : EventArgs
	{
		public AdvTreeCellEventArgs(eTreeAction action, Cell cell) { Action = action; Cell = cell; }
		public eTreeAction Action { get; }
		public Cell Cell { get; }
	}

	public class AdvTreeCellBeforeCheckEventArgs : AdvTreeCellEventArgs
	{
		public AdvTreeCellBeforeCheckEventArgs(eTreeAction action, Cell cell, CheckState newCheckState) : base(action, cell) { NewCheckState = newCheckState; }
		public bool Cancel { get; set; }
		public CheckState NewCheckState { get; }
		public bool NewChecked { get { return NewCheckState != CheckState.Unchecked; } }
	}

	public class TreeNodeMouseEventArgs : MouseEventArgs
	{
		public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int delta, int x, int y) : base(button, clicks, x, y, delta) { Node = node; }
		public Node Node { get; }
	}

	public class AdvTreeMultiNodeCancelEventArgs : CancelEventArgs
	{
		public AdvTreeMultiNodeCancelEventArgs(eTreeAction action, Node[] nodes) { Action = action; Nodes = nodes; }
		public eTreeAction Action { get; }
		public Node[] Nodes { get; }
	}

	public class MultiNodeTreeDragFeedbackEventArgs : EventArgs
	{
		/// <summary>
		/// insertPosition and dragNodes are taken but not kept in this stub, whereas DevComponents'
		/// drag feedback data gives both to the handler.
		/// </summary>
		public MultiNodeTreeDragFeedbackEventArgs(Node parentNode, int insertPosition, Node[] dragNodes, DragDropEffects effect)
		{
			ParentNode = parentNode; Effect = effect;
		}
		public Node ParentNode { get; set; }
		public DragDropEffects Effect { get; set; }
		public bool AllowDrop { get; set; } = true;
	}

	/// <summary>Look of the lines between nodes: kept.</summary>
	public class NodeConnector : Component
	{
		public Color LineColor { get; set; }
	}

	/// <summary>Named element styles of a tree.</summary>
	public class ElementStyleCollection : CollectionBase
	{
		public ElementStyle this[int index] { get { return (ElementStyle)List[index]; } }

		public ElementStyle this[string name]
		{
			get
			{
				foreach (ElementStyle style in List)
					if (style.Name == name)
						return style;
				return null;
			}
		}

		public int Add(ElementStyle style) { return List.Add(style); }
		public void Remove(ElementStyle style) { List.Remove(style); }
		public bool Contains(ElementStyle style) { return List.Contains(style); }
		public bool Contains(string name) { return this[name] != null; }
	}

	/// <summary>Width of a column.</summary>
	public class ColumnWidth
	{
		public int Absolute { get; set; } = 100;
		public int Relative { get; set; }
		public bool AutoSize { get; set; }
		public bool AutoSizeMinHeader { get; set; }
	}

	/// <summary>Column of a tree with columns; DataFieldName names the bound property.</summary>
	public class ColumnHeader : Component
	{
		string m_Text = "";

		public ColumnHeader() { }
		public ColumnHeader(string text) { m_Text = text ?? ""; }

		public string Name { get; set; }
		public string Text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public string ColumnName { get; set; }
		public string DataFieldName { get; set; }
		public int DisplayIndex { get; set; }
		public ColumnWidth Width { get; } = new ColumnWidth();
		public int MinimumWidth { get; set; }
		public bool Visible { get; set; } = true;
		public bool Editable { get; set; } = true;
		public bool DoubleClickAutoSize { get; set; } = true;
		public bool SortingEnabled { get; set; } = true;
		public bool StretchToFill { get; set; }
		public eSortDirection SortDirection { get; set; }
		public IComparer SortComparer { get; set; }
		public IComparer SortComparerReverse { get; set; }
		public StringAlignment TextAlignment { get; set; }
		public string StyleNormal { get; set; }
		public object Tag { get; set; }
		public Image Image { get; set; }
		internal ColumnHeaderCollection Owner { get; set; }

		public ColumnHeader Copy()
		{
			ColumnHeader copy = new ColumnHeader(Text) { Name = Name, ColumnName = ColumnName, DataFieldName = DataFieldName, DisplayIndex = DisplayIndex,
				SortComparer = SortComparer, SortComparerReverse = SortComparerReverse, Visible = Visible, Editable = Editable, Tag = Tag };
			copy.Width.Absolute = Width.Absolute;
			copy.Width.AutoSize = Width.AutoSize;
			return copy;
		}

		/// <summary>Sorts the nodes of the tree by this column (Ascending, then Descending).</summary>
		public void Sort() { Sort(SortDirection == eSortDirection.Ascending ? eSortDirection.Descending : eSortDirection.Ascending); }

		public void Sort(eSortDirection direction)
		{
			SortDirection = direction;
			AdvTree tree = Owner?.Tree;
			if (tree == null)
				return;
			int index = Owner.IndexOf(this);
			IComparer comparer = direction == eSortDirection.Descending ? SortComparerReverse : SortComparer;
			if (comparer == null)
				comparer = new NodeCellComparer(index, direction == eSortDirection.Descending);
			tree.Nodes.Sort(comparer);
		}
	}


	/// <summary>Compares nodes by the text of one cell.</summary>
	internal class NodeCellComparer : IComparer
	{
		readonly int m_Column;
		readonly bool m_Reverse;

		public NodeCellComparer(int column, bool reverse) { m_Column = column; m_Reverse = reverse; }

		public int Compare(object x, object y)
		{
			Node a = (Node)x, b = (Node)y;
			string textA = m_Column < a.Cells.Count ? a.Cells[m_Column].Text : "";
			string textB = m_Column < b.Cells.Count ? b.Cells[m_Column].Text : "";
			int result = string.Compare(textA, textB, StringComparison.CurrentCultureIgnoreCase);
			return m_Reverse ? -result : result;
		}
	}

	public class ColumnHeaderCollection : CollectionBase
	{
		internal ColumnHeaderCollection(AdvTree tree) { Tree = tree; }

		internal AdvTree Tree { get; }

		public ColumnHeader this[int index] { get { return (ColumnHeader)List[index]; } }

		public ColumnHeader this[string name]
		{
			get
			{
				foreach (ColumnHeader column in List)
					if (column.Name == name || column.ColumnName == name)
						return column;
				return null;
			}
		}

		public int Add(ColumnHeader column) { return List.Add(column); }
		public void Insert(int index, ColumnHeader column) { List.Insert(index, column); }
		public void Remove(ColumnHeader column) { List.Remove(column); }
		public bool Contains(ColumnHeader column) { return List.Contains(column); }
		public int IndexOf(ColumnHeader column) { return List.IndexOf(column); }

		protected override void OnInsertComplete(int index, object value)
		{
			((ColumnHeader)value).Owner = this;
			Tree?.OnColumnsChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((ColumnHeader)value).Owner = null;
			Tree?.OnColumnsChanged();
		}
	}

	/// <summary>Images of a cell.</summary>
	public class CellImages
	{
		readonly Cell m_Cell;
		Image m_Image;

		internal CellImages(Cell cell) { m_Cell = cell; }

		public Image Image { get { return m_Image; } set { m_Image = value; m_Cell.Parent?.UpdateView(); } }
		public int ImageIndex { get; set; } = -1;
		public string ImageKey { get; set; }
	}

	/// <summary>One cell of a node; the first cell holds the node's own text and check.</summary>
	public class Cell : Component
	{
		string m_Text = "";

		public Cell() { Images = new CellImages(this); }
		public Cell(string text) : this() { m_Text = text ?? ""; }
		public Cell(string text, ElementStyle style) : this(text) { StyleNormal = style; }

		public Node Parent { get; internal set; }
		public string Name { get; set; }
		public object Tag { get; set; }
		public CellImages Images { get; }
		public ElementStyle StyleNormal { get; set; }
		public ElementStyle StyleSelected { get; set; }
		public ElementStyle StyleMouseOver { get; set; }
		public ElementStyle StyleDisabled { get; set; }
		public bool Editable { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public bool WordWrap { get; set; }
		public bool CheckBoxVisible { get; set; }
		public eCheckBoxStyle CheckBoxStyle { get; set; }
		public eCellPartAlignment ImageAlignment { get; set; }
		public Control HostedControl { get; set; }
		/// <summary>
		/// Every cell here reports the whole row of its node as its bounds, unlike DevComponents,
		/// which gives each cell its own area in its column; ImageBounds and CheckBoxBounds below
		/// are cut from that row with a fixed 16-pixel width.
		/// </summary>
		public Rectangle Bounds { get { return Parent?.Bounds ?? Rectangle.Empty; } }
		public Rectangle TextBounds { get { return Bounds; } }
		public Rectangle ImageBounds { get { Rectangle b = Bounds; return new Rectangle(b.X, b.Y, 16, b.Height); } }
		public Rectangle CheckBoxBounds { get { Rectangle b = Bounds; return new Rectangle(b.X - 16, b.Y, 16, b.Height); } }
		public AdvTree TreeControl { get { return Parent?.TreeControl; } }
		public bool IsMouseOver { get { return Parent != null && Parent.IsMouseOver; } }
		public bool IsSelected { get { return Parent != null && Parent.IsSelected; } }

		public string Text
		{
			get { return m_Text; }
			set
			{
				m_Text = value ?? "";
				Parent?.UpdateView();
			}
		}

		public bool Checked
		{
			// Only the first cell's check is tied to the node and shown; in this stub the check of
			// any other cell is just stored and never drawn, whereas DevComponents draws a check
			// box in any cell whose check box is visible.
			get { return Parent != null && Parent.Cells.IndexOf(this) == 0 ? Parent.Checked : m_Checked; }
			set
			{
				if (Parent != null && Parent.Cells.IndexOf(this) == 0)
					Parent.Checked = value;
				else
					m_Checked = value;
			}
		}
		bool m_Checked;

		public CheckState CheckState
		{
			get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
			set { Checked = value != CheckState.Unchecked; }
		}

		public void SetChecked(bool value, eTreeAction action)
		{
			if (Parent != null && Parent.Cells.IndexOf(this) == 0)
				Parent.SetChecked(value, action);
			else
				m_Checked = value;
		}

		public Cell Copy()
		{
			Cell copy = new Cell(m_Text) { Name = Name, Tag = Tag, StyleNormal = StyleNormal, CheckBoxVisible = CheckBoxVisible };
			copy.Images.Image = Images.Image;
			copy.Images.ImageIndex = Images.ImageIndex;
			copy.Images.ImageKey = Images.ImageKey;
			return copy;
		}

		public override string ToString() { return m_Text; }
	}

	/// <summary>Cells of a node.</summary>
	public class CellCollection : CollectionBase
	{
		readonly Node m_Node;

		internal CellCollection(Node node) { m_Node = node; }

		public Cell this[int index] { get { return (Cell)List[index]; } }

		public Cell this[string name]
		{
			get
			{
				foreach (Cell cell in List)
					if (cell.Name == name)
						return cell;
				return null;
			}
		}

		public int Add(Cell cell) { return List.Add(cell); }

		public void AddRange(Cell[] cells)
		{
			foreach (Cell cell in cells)
				List.Add(cell);
		}

		public void Insert(int index, Cell cell) { List.Insert(index, cell); }
		public void Remove(Cell cell) { List.Remove(cell); }

		/// <summary>Cell in the column of that name of the node's tree.</summary>
		public Cell GetByColumnName(string columnName)
		{
			ColumnHeader column = m_Node.TreeControl?.Columns[columnName];
			int index = column == null ? -1 : m_Node.TreeControl.Columns.IndexOf(column);
			return index >= 0 && index < Count ? this[index] : null;
		}
		public bool Contains(Cell cell) { return List.Contains(cell); }
		public int IndexOf(Cell cell) { return List.IndexOf(cell); }

		protected override void OnInsertComplete(int index, object value)
		{
			((Cell)value).Parent = m_Node;
			m_Node.UpdateView();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((Cell)value).Parent = null;
			m_Node.UpdateView();
		}
	}

	/// <summary>Nodes of a tree or of a node.</summary>
	public class NodeCollection : CollectionBase
	{
		internal NodeCollection(Node owner, AdvTree tree) { Owner = owner; Tree = tree; }

		internal Node Owner { get; }
		internal AdvTree Tree { get; }
		internal AdvTree OwnerTree { get { return Tree ?? Owner?.TreeControl; } }
		internal ArrayList InnerListRef { get { return InnerList; } }

		public Node this[int index] { get { return (Node)List[index]; } }

		public Node this[string name]
		{
			get
			{
				foreach (Node node in List)
					if (node.Name == name)
						return node;
				return null;
			}
		}

		public int Add(Node node) { return List.Add(node); }

		public int Add(Node node, eTreeAction action) { return List.Add(node); }

		public void AddRange(Node[] nodes)
		{
			AdvTree tree = OwnerTree;
			tree?.BeginUpdate();
			foreach (Node node in nodes)
				List.Add(node);
			tree?.EndUpdate();
		}

		public void Insert(int index, Node node) { List.Insert(index, node); }
		public void Insert(int index, Node node, eTreeAction action) { List.Insert(index, node); }
		public void Remove(Node node) { if (List.Contains(node)) List.Remove(node); }
		public void Remove(Node node, eTreeAction action) { Remove(node); }
		public bool Contains(Node node) { return List.Contains(node); }
		public int IndexOf(Node node) { return List.IndexOf(node); }
		public void CopyTo(Node[] array, int index) { List.CopyTo(array, index); }

		/// <summary>Nodes with the given name (and, if asked, their descendants with it).</summary>
		public Node[] Find(string name, bool searchAllChildren)
		{
			List<Node> found = new List<Node>();
			Find(name, searchAllChildren, found);
			return found.ToArray();
		}

		void Find(string name, bool searchAllChildren, List<Node> found)
		{
			foreach (Node node in List)
			{
				if (node.Name == name)
					found.Add(node);
				if (searchAllChildren && node.HasChildNodes)
					node.Nodes.Find(name, true, found);
			}
		}

		/// <summary>Sorts by node text.</summary>
		public void Sort() { Sort(new NodeCellComparer(0, false)); }

		public void Sort(IComparer comparer)
		{
			ArrayList sorted = new ArrayList(InnerList);
			sorted.Sort(comparer);
			for (int i = 0; i < sorted.Count; i++)
				InnerList[i] = sorted[i];
			OwnerTree?.RebuildView(this);
		}

		public void Sort(bool reverse) { Sort(new NodeCellComparer(0, reverse)); }

		protected override void OnInsertComplete(int index, object value)
		{
			Node node = (Node)value;
			if (node.OwnerCollection != null && node.OwnerCollection != this)
				node.OwnerCollection.Remove(node);
			node.OwnerCollection = this;
			node.Parent = Owner;
			AdvTree tree = OwnerTree;
			if (tree != null)
			{
				tree.AttachNode(node, this, index);
				tree.RaiseAfterNodeInsert(node, Owner);
			}
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Node node = (Node)value;
			AdvTree tree = OwnerTree;
			node.OwnerCollection = null;
			node.Parent = null;
			tree?.DetachNode(node);
			tree?.RaiseAfterNodeRemove(node, Owner);
		}

		protected override void OnClear()
		{
			AdvTree tree = OwnerTree;
			foreach (Node node in InnerList)
			{
				node.OwnerCollection = null;
				node.Parent = null;
				tree?.DetachNode(node);
			}
		}

		protected override void OnClearComplete() { }
	}

	/// <summary>Node of a tree: text (its first cell), more cells, a check, child nodes, expansion.</summary>
	public class Node : Component
	{
		readonly CellCollection m_Cells;
		NodeCollection m_Nodes;
		CheckState m_CheckState;
		bool m_Expanded;
		bool m_Visible = true;
		bool m_Enabled = true;
		bool m_CheckBoxVisible;
		Image m_Image;
		int m_ImageIndex = -1;
		string m_ImageKey;
		ElementStyle m_Style;

		public Node()
		{
			m_Cells = new CellCollection(this);
			m_Cells.Add(new Cell());
		}

		public Node(string text) : this() { m_Cells[0].Text = text; }
		public Node(string text, ElementStyle style) : this(text) { Style = style; }

		internal TreeNode View { get; set; }
		internal NodeCollection OwnerCollection { get; set; }

		public string Name { get; set; }
		public object Tag { get; set; }
		public object DataKey { get; set; }
		public ElementStyle StyleSelected { get; set; }
		public ElementStyle StyleExpanded { get; set; }
		public ElementStyle StyleMouseOver { get; set; }
		public Font NodeFont { get; set; }
		public string Tooltip { get; set; }
		public bool DragDropEnabled { get; set; } = true;
		public bool Editable { get; set; } = true;
		public eCheckBoxStyle CheckBoxStyle { get; set; }
		public eNodeExpandVisibility ExpandVisibility { get; set; }
		public Control HostedControl { get; set; }
		public int ImageAlignment { get; set; }
		public Color ForeColor { get; set; }

		public CellCollection Cells { get { return m_Cells; } }

		public NodeCollection Nodes
		{
			get { return m_Nodes ?? (m_Nodes = new NodeCollection(this, null)); }
		}

		/// <summary>Style of the row; set while the row is shown, it is drawn at once.</summary>
		public ElementStyle Style
		{
			get { return m_Style; }
			set { m_Style = value; UpdateView(); }
		}

		public string Text
		{
			get { return m_Cells[0].Text; }
			set { m_Cells[0].Text = value; }
		}

		public Node Parent { get; internal set; }
		public Node ParentNode { get { return Parent; } }
		public int BindingIndex { get; set; } = -1;
		public Rectangle CheckBoxBounds { get { return m_Cells[0].CheckBoxBounds; } }
		public bool IsVisible { get { return Visible && (Parent == null || (Parent.Expanded && Parent.IsVisible)); } }

		public AdvTree TreeControl
		{
			get
			{
				Node root = this;
				while (root.Parent != null)
					root = root.Parent;
				return root.OwnerCollection?.Tree;
			}
		}

		public AdvTree TreeView { get { return TreeControl; } }

		public int Level
		{
			get
			{
				int level = 0;
				for (Node node = Parent; node != null; node = node.Parent)
					level++;
				return level;
			}
		}

		public int Index { get { return OwnerCollection == null ? -1 : OwnerCollection.IndexOf(this); } }
		public bool HasChildNodes { get { return m_Nodes != null && m_Nodes.Count > 0; } }
		public Node LastNode { get { return HasChildNodes ? m_Nodes[m_Nodes.Count - 1] : null; } }

		public Node NextNode
		{
			get
			{
				int index = Index;
				return index >= 0 && index + 1 < OwnerCollection.Count ? OwnerCollection[index + 1] : null;
			}
		}

		public Node PrevNode
		{
			get
			{
				int index = Index;
				return index > 0 ? OwnerCollection[index - 1] : null;
			}
		}


		/// <summary>Texts from the root down, joined by the tree's path separator.</summary>
		public string FullPath
		{
			get
			{
				string separator = TreeControl?.PathSeparator ?? "\\";
				return Parent == null ? Text : Parent.FullPath + separator + Text;
			}
		}

		public Rectangle Bounds
		{
			get
			{
				if (View == null || View.TreeView == null)
					return Rectangle.Empty;
				try { return View.Bounds; }
				catch (Exception) { return Rectangle.Empty; }
			}
		}

		internal Rectangle BoundsRelative { get { return Bounds; } }
		public bool IsSelected { get { AdvTree tree = TreeControl; return tree != null && tree.SelectedNodes.Contains(this); } }
		public bool IsMouseOver { get { return TreeControl?.MouseOverNode == this; } }

		public bool Visible
		{
			get { return m_Visible; }
			set
			{
				if (m_Visible == value)
					return;
				m_Visible = value;
				TreeControl?.RebuildView(OwnerCollection);
			}
		}

		public bool Enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; UpdateView(); }
		}

		public bool CheckBoxVisible
		{
			get { return m_CheckBoxVisible; }
			set
			{
				m_CheckBoxVisible = value;
				m_Cells[0].CheckBoxVisible = value;
				TreeControl?.UpdateCheckBoxes();
			}
		}

		public bool Checked
		{
			get { return m_CheckState == CheckState.Checked; }
			set { SetChecked(value, eTreeAction.Code); }
		}

		public CheckState CheckState
		{
			get { return m_CheckState; }
			set { SetChecked(value, eTreeAction.Code); }
		}

		/// <summary>Changes the check; the tree raises BeforeCheck (which may cancel) and AfterCheck.</summary>
		public void SetChecked(bool value, eTreeAction action) { SetChecked(value ? CheckState.Checked : CheckState.Unchecked, action); }

		public void SetChecked(CheckState state, eTreeAction action)
		{
			if (m_CheckState == state)
				return;
			AdvTree tree = TreeControl;
			if (tree != null && !tree.RaiseBeforeCheck(m_Cells[0], state, action))
				return;
			m_CheckState = state;
			UpdateView();
			tree?.RaiseAfterCheck(m_Cells[0], action);
		}

		/// <summary>Sets the check from the view without touching the view again.</summary>
		internal void SetCheckedFromView(bool value) { m_CheckState = value ? CheckState.Checked : CheckState.Unchecked; }

		public bool Expanded
		{
			get { return m_Expanded; }
			set { if (value) Expand(eTreeAction.Code); else Collapse(eTreeAction.Code); }
		}

		internal void SetExpandedFromView(bool value) { m_Expanded = value; }

		public void Expand() { Expand(eTreeAction.Code); }

		public void Expand(eTreeAction action)
		{
			if (m_Expanded)
				return;
			AdvTree tree = TreeControl;
			m_Expanded = true;
			tree?.ExpandView(this, true);
			tree?.RaiseAfterExpand(this, action);
		}

		public void Collapse() { Collapse(eTreeAction.Code); }

		public void Collapse(eTreeAction action)
		{
			if (!m_Expanded)
				return;
			AdvTree tree = TreeControl;
			m_Expanded = false;
			tree?.ExpandView(this, false);
			tree?.RaiseAfterCollapse(this, action);
		}


		public void ExpandAll() { ExpandAll(eTreeAction.Code); }

		public void ExpandAll(eTreeAction action)
		{
			Expand(action);
			if (HasChildNodes)
				foreach (Node child in Nodes)
					child.ExpandAll(action);
		}

		public void CollapseAll()
		{
			if (HasChildNodes)
				foreach (Node child in Nodes)
					child.CollapseAll();
			Collapse();
		}

		public void EnsureVisible() { TreeControl?.EnsureVisibleView(this); }

		public void Remove() { OwnerCollection?.Remove(this); }
		public void Remove(eTreeAction action) { Remove(); }

		public void SelectNode() { TreeControl?.SelectNode(this, eTreeAction.Code); }

		public Image Image
		{
			get { return m_Image; }
			set { m_Image = value; m_Cells[0].Images.Image = value; }
		}

		public int ImageIndex
		{
			get { return m_ImageIndex; }
			set { m_ImageIndex = value; UpdateView(); }
		}

		public string ImageKey
		{
			get { return m_ImageKey; }
			set { m_ImageKey = value; UpdateView(); }
		}

		public Node Copy()
		{
			Node copy = CreateCopyInstance();
			copy.Name = Name;
			copy.Tag = Tag;
			copy.DataKey = DataKey;
			copy.Style = Style;
			copy.m_ImageIndex = m_ImageIndex;
			copy.m_ImageKey = m_ImageKey;
			copy.m_Image = m_Image;
			copy.m_CheckBoxVisible = m_CheckBoxVisible;
			copy.m_CheckState = m_CheckState;
			copy.m_Cells[0].Text = Text;
			for (int i = 1; i < m_Cells.Count; i++)
				copy.m_Cells.Add(m_Cells[i].Copy());
			return copy;
		}

		protected virtual Node CreateCopyInstance() { return new Node(); }

		/// <summary>Text the tree view shows: the visible cells side by side.</summary>
		internal string DisplayText
		{
			get
			{
				if (m_Cells.Count == 1)
					return Markup.Plain(Text);
				List<string> texts = new List<string>();
				foreach (Cell cell in m_Cells)
					texts.Add(Markup.Plain(cell.Text));
				// Columns are not laid out in this stub: all cell texts are joined into the one
				// label of the TreeView node, unlike DevComponents, which draws each cell under
				// its column header.
				return string.Join("  |  ", texts);
			}
		}

		internal void UpdateView() { TreeControl?.UpdateNodeView(this); }

		public override string ToString() { return Text; }
	}

	/// <summary>Tree with cells and columns: a plain TreeView that shows the nodes.</summary>
	public class AdvTree : TreeView, ISupportInitialize
	{
		readonly NodeCollection m_Nodes;
		readonly NodeCollection m_SelectedNodes;
		readonly ColumnHeaderCollection m_Columns;
		readonly ElementStyleCollection m_Styles = new ElementStyleCollection();
		int m_UpdateCount;
		int m_ViewGuard;
		object m_DataSource;
		string m_ParentFieldNames;
		bool m_DataDirty;

		public AdvTree()
		{
			m_Nodes = new NodeCollection(null, this);
			m_SelectedNodes = new NodeCollection(null, null);
			m_Columns = new ColumnHeaderCollection(this);
			HideSelection = false;
			FullRowSelect = true;
			Styles.Add(new ElementStyle { Name = "ReadOnlyStyle" });
		}

		public new event AdvTreeCellBeforeCheckEventHandler BeforeCheck;
		public new event AdvTreeCellEventHandler AfterCheck;
		public new event AdvTreeNodeEventHandler AfterExpand;
		public new event AdvTreeNodeEventHandler AfterCollapse;
		public event AdvTreeNodeEventHandler AfterNodeSelect;
		public event EventHandler SelectionChanged;
		public event EventHandler SelectedIndexChanged;
		public event TreeNodeMouseEventHandler NodeDoubleClick;
		public new event TreeNodeMouseEventHandler NodeMouseHover;
		public event TreeNodeCollectionEventHandler AfterNodeInsert;
		public event DataNodeEventHandler DataNodeCreated;
		public event EventHandler ParentFieldNamesChanged;

		public string LicenseKey { get; set; }
		public new NodeCollection Nodes { get { return m_Nodes; } }
		public NodeCollection SelectedNodes { get { return m_SelectedNodes; } }
		public ColumnHeaderCollection Columns { get { return m_Columns; } }
		public ElementStyleCollection Styles { get { return m_Styles; } }
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public ElementStyle NodeStyle { get; set; }
		public ElementStyle NodeStyleSelected { get; set; }
		public NodeConnector NodesConnector { get; set; }
		public eSelectionStyle SelectionBoxStyle { get; set; }
		public bool SelectionBox { get; set; } = true;
		public bool SelectionFocusAware { get; set; }
		public bool DragDropEnabled { get; set; }
		public bool DragDropNodeCopyEnabled { get; set; }
		public bool MultiNodeDragDropAllowed { get; set; }
		/// <summary>
		/// MultiSelect is only stored here: SelectNode and the view keep at most one selected node,
		/// while DevComponents lets several nodes be selected when it is true.
		/// </summary>
		public bool MultiSelect { get; set; }
		public eMultiSelectRule MultiSelectRule { get; set; }
		public bool DoubleClickTogglesNode { get; set; } = true;
		public int ExpandWidth { get; set; } = 16;
		public eExpandButtonType ExpandButtonType { get; set; }
		public Image CheckBoxImageChecked { get; set; }
		public Image CheckBoxImageUnChecked { get; set; }
		public Image CheckBoxImageIndeterminate { get; set; }
		public int NodeSpacing { get; set; } = 3;
		public bool ColumnsVisible { get; set; } = true;
		public Color GridLinesColor { get; set; }
		public bool IsCellEditing { get; private set; }
		public Node MouseOverNode { get; private set; }
		public bool IsUpdateSuspended { get { return m_UpdateCount > 0; } }
		public VScrollBar VScrollBar { get; } = new VScrollBar();
		public string ValueMember { get; set; }
		public Image ExpandImage { get; set; }
		public Image ExpandImageCollapse { get; set; }
		public Size ExpandButtonSize { get; set; }
		public Point AutoScrollPosition { get; set; }
		public Size AutoScrollMinSize { get { return new Size(Width, Math.Max(Height, ItemHeight * DisplayedNodes().Count)); } set { } }

		/// <summary>Value of the selected bound item: its ValueMember, or the item itself.</summary>
		public object SelectedValue
		{
			get
			{
				object item = SelectedNode?.DataKey;
				return string.IsNullOrEmpty(ValueMember) ? item : Member(item, ValueMember);
			}
		}

		/// <summary>"Key,ParentKey": bound items whose ParentKey is another item's Key become its children.</summary>
		public string ParentFieldNames
		{
			get { return m_ParentFieldNames; }
			set
			{
				m_ParentFieldNames = value;
				OnParentFieldNamesChanged();
				RebuildFromData();
			}
		}

		/// <summary>List (IList, IListSource, BindingList) whose items become nodes.</summary>
		public object DataSource
		{
			get { return m_DataSource; }
			set
			{
				IBindingList old = m_DataSource as IBindingList;
				if (old != null)
					old.ListChanged -= DataSource_ListChanged;
				m_DataSource = value;
				IBindingList list = DataList as IBindingList;
				if (list != null)
					list.ListChanged += DataSource_ListChanged;
				if (value == null)
					m_Nodes.Clear();
				else
					RebuildFromData();
			}
		}

		public new Node SelectedNode
		{
			get { return m_SelectedNodes.Count > 0 ? m_SelectedNodes[0] : null; }
			set { SelectNode(value, eTreeAction.Code); }
		}

		/// <summary>Index of the selected node among the visible nodes in display order.</summary>
		public int SelectedIndex
		{
			get { return SelectedNode == null ? -1 : DisplayedNodes().IndexOf(SelectedNode); }
			set
			{
				List<Node> nodes = DisplayedNodes();
				SelectNode(value >= 0 && value < nodes.Count ? nodes[value] : null, eTreeAction.Code);
			}
		}

		public void BeginInit() { }
		public void EndInit() { }

		public new void BeginUpdate()
		{
			if (m_UpdateCount++ == 0 && IsHandleCreated)
				base.BeginUpdate();
		}

		public new void EndUpdate() { EndUpdate(true); }

		public virtual void EndUpdate(bool performLayoutAndRefresh)
		{
			if (m_UpdateCount == 0)
				return;
			if (--m_UpdateCount == 0)
			{
				if (IsHandleCreated)
					base.EndUpdate();
				if (m_DataDirty)
					RebuildFromData();
			}
		}

		public void RecalcLayout() { PerformLayout(); }
		/// <summary>
		/// recalcLayout is ignored in this stub and only a repaint is requested, unlike
		/// DevComponents, which also recomputes the layout when it is true.
		/// </summary>
		public void Invalidate(bool recalcLayout) { Invalidate(); }

		/// <summary>Selects a node (null clears); raises BeforeNodeSelect (may cancel), AfterNodeSelect and SelectionChanged.</summary>
		public void SelectNode(Node node, eTreeAction action)
		{
			if (node == SelectedNode && (node == null || m_SelectedNodes.Count == 1))
			{
				SyncViewSelection();
				return;
			}
			AdvTreeNodeCancelEventArgs before = new AdvTreeNodeCancelEventArgs(action, node);
			OnBeforeNodeSelect(before);
			if (before.Cancel)
			{
				SyncViewSelection();
				return;
			}
			m_SelectedNodes.InnerListClear();
			if (node != null)
				m_SelectedNodes.InnerListAdd(node);
			SyncViewSelection();
			OnAfterNodeSelect(new AdvTreeNodeEventArgs(action, node));
			OnSelectionChanged(EventArgs.Empty);
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
		}

		public new void ExpandAll() { foreach (Node node in m_Nodes) node.ExpandAll(); }
		public new void CollapseAll() { foreach (Node node in m_Nodes) node.CollapseAll(); }

		public Node FindNodeByName(string name) { return m_Nodes.Find(name, true).FirstOrDefault(); }

		public Node FindNodeByDataKey(object key) { return AllNodes(m_Nodes).FirstOrDefault(n => Equals(n.DataKey, key)); }

		public new Node GetNodeAt(int x, int y)
		{
			TreeNode view = base.GetNodeAt(x, y);
			return view?.Tag as Node;
		}

		public new Node GetNodeAt(Point point) { return GetNodeAt(point.X, point.Y); }

		/// <summary>The node whose row holds the vertical position y.</summary>
		public Node GetNodeAt(int y)
		{
			for (TreeNode view = TopNode; view != null; view = view.NextVisibleNode)
				if (y >= view.Bounds.Top && y < view.Bounds.Bottom)
					return view.Tag as Node;
			return null;
		}

		/// <summary>
		/// Returns the point unchanged in this stub, whereas DevComponents turns a control position
		/// into a layout position that takes scrolling into account.
		/// </summary>
		public Point GetLayoutPosition(MouseEventArgs e) { return new Point(e.X, e.Y); }
		public Point GetLayoutPosition(Point point) { return point; }

		#region Events raised by the tree

		protected virtual void OnBeforeCheck(AdvTreeCellBeforeCheckEventArgs e) { BeforeCheck?.Invoke(this, e); }
		protected virtual void OnAfterCheck(AdvTreeCellEventArgs e) { AfterCheck?.Invoke(this, e); }
		/// <summary>
		/// BeforeNodeSelect is never raised in this stub: this hook is empty and the class declares
		/// no such event, whereas DevComponents' AdvTree raises BeforeNodeSelect and lets a handler
		/// cancel the change; only a subclass overriding this method can cancel here.
		/// </summary>
		protected virtual void OnBeforeNodeSelect(AdvTreeNodeCancelEventArgs e) { }
		protected virtual void OnAfterNodeSelect(AdvTreeNodeEventArgs e) { AfterNodeSelect?.Invoke(this, e); }
		protected virtual void OnSelectionChanged(EventArgs e) { SelectionChanged?.Invoke(this, e); }
		protected virtual void OnAfterExpand(AdvTreeNodeEventArgs e) { AfterExpand?.Invoke(this, e); }
		protected virtual void OnAfterCollapse(AdvTreeNodeEventArgs e) { AfterCollapse?.Invoke(this, e); }
		/// <summary>
		/// A single node click raises nothing in this stub, unlike DevComponents, which raises
		/// NodeClick; only double clicks reach a handler, through NodeDoubleClick.
		/// </summary>
		protected virtual void InvokeNodeClick(TreeNodeMouseEventArgs e) { }
		protected virtual void InvokeNodeDoubleClick(TreeNodeMouseEventArgs e) { NodeDoubleClick?.Invoke(this, e); }
		protected virtual void OnDataNodeCreated(DataNodeEventArgs e) { DataNodeCreated?.Invoke(this, e); }
		protected virtual void OnParentFieldNamesChanged() { ParentFieldNamesChanged?.Invoke(this, EventArgs.Empty); }
		protected virtual void OnBeforeNodeDragStart(AdvTreeMultiNodeCancelEventArgs e) { }
		protected virtual void OnNodeDragStart(object sender, EventArgs e) { }
		protected virtual void OnNodeDragFeedback(MultiNodeTreeDragFeedbackEventArgs e) { }

		/// <summary>Check events are not raised while the tree's update is suspended.</summary>
		internal bool RaiseBeforeCheck(Cell cell, CheckState state, eTreeAction action)
		{
			if (IsUpdateSuspended)
				return true;
			AdvTreeCellBeforeCheckEventArgs args = new AdvTreeCellBeforeCheckEventArgs(action, cell, state);
			OnBeforeCheck(args);
			return !args.Cancel;
		}

		internal void RaiseAfterCheck(Cell cell, eTreeAction action)
		{
			if (!IsUpdateSuspended)
				OnAfterCheck(new AdvTreeCellEventArgs(action, cell));
		}

		internal void RaiseAfterExpand(Node node, eTreeAction action) { OnAfterExpand(new AdvTreeNodeEventArgs(action, node)); }

		internal void RaiseAfterCollapse(Node node, eTreeAction action) { OnAfterCollapse(new AdvTreeNodeEventArgs(action, node)); }

		/// <summary>Raised for the node and for each node under it: they all join the tree.</summary>
		internal void RaiseAfterNodeInsert(Node node, Node parent)
		{
			AfterNodeInsert?.Invoke(this, new TreeNodeCollectionEventArgs(eTreeAction.Code, node, parent));
			if (node.HasChildNodes)
				foreach (Node child in node.Nodes)
					RaiseAfterNodeInsert(child, node);
		}

		/// <summary>
		/// No AfterNodeRemove event is raised in this stub, unlike DevComponents, whose tree
		/// reports each removed node to its handlers.
		/// </summary>
		internal void RaiseAfterNodeRemove(Node node, Node parent)
		{
			if (m_SelectedNodes.Contains(node))
				SelectNode(null, eTreeAction.Code);

		}

		#endregion

		#region Nodes shown by the tree view

		static IEnumerable<Node> AllNodes(NodeCollection nodes)
		{
			foreach (Node node in nodes)
			{
				yield return node;
				if (node.HasChildNodes)
					foreach (Node child in AllNodes(node.Nodes))
						yield return child;
			}
		}

		List<Node> DisplayedNodes()
		{
			List<Node> nodes = new List<Node>();
			CollectDisplayed(m_Nodes, nodes);
			return nodes;
		}

		static void CollectDisplayed(NodeCollection collection, List<Node> nodes)
		{
			foreach (Node node in collection)
			{
				if (!node.Visible)
					continue;
				nodes.Add(node);
				if (node.Expanded && node.HasChildNodes)
					CollectDisplayed(node.Nodes, nodes);
			}
		}

		TreeNodeCollection ViewCollection(NodeCollection nodes)
		{
			if (nodes.Owner == null)
				return base.Nodes;
			return nodes.Owner.View?.Nodes;
		}

		/// <summary>Creates the view of a node (and of its children) placed where it belongs.</summary>
		internal void AttachNode(Node node, NodeCollection collection, int index)
		{
			TreeNodeCollection views = ViewCollection(collection);
			if (views == null || !node.Visible)
				return;
			int viewIndex = 0;
			for (int i = 0; i < index && i < collection.Count; i++)
				if (collection[i].Visible && collection[i].View != null)
					viewIndex++;
			m_ViewGuard++;
			try
			{
				TreeNode view = CreateView(node);
				views.Insert(Math.Min(viewIndex, views.Count), view);
				ApplyExpansion(node);
			}
			finally { m_ViewGuard--; }
			if (node.CheckBoxVisible)
				UpdateCheckBoxes();
		}

		TreeNode CreateView(Node node)
		{
			TreeNode view = new TreeNode(node.DisplayText) { Tag = node };
			node.View = view;
			ApplyLook(node, view);
			if (node.HasChildNodes)
				foreach (Node child in node.Nodes)
					if (child.Visible)
						view.Nodes.Add(CreateView(child));
			return view;
		}

		void ApplyExpansion(Node node)
		{
			if (node.View == null)
				return;
			if (node.Expanded)
				node.View.Expand();
			if (node.HasChildNodes)
				foreach (Node child in node.Nodes)
					ApplyExpansion(child);
		}

		void ApplyLook(Node node, TreeNode view)
		{
			view.Checked = node.Checked;
			if (node.ImageIndex >= 0)
				view.ImageIndex = view.SelectedImageIndex = node.ImageIndex;
			else if (!string.IsNullOrEmpty(node.ImageKey))
				view.ImageKey = view.SelectedImageKey = node.ImageKey;
			ElementStyle style = node.Style;
			Color color = !node.ForeColor.IsEmpty ? node.ForeColor : style != null && !style.TextColor.IsEmpty ? style.TextColor : Color.Empty;
			view.ForeColor = node.Enabled ? color : SystemColors.GrayText;
			if (style != null && !style.BackColor.IsEmpty)
				view.BackColor = style.BackColor;
			if (node.NodeFont != null)
				view.NodeFont = node.NodeFont;
			view.ToolTipText = node.Tooltip ?? "";
		}

		internal void DetachNode(Node node)
		{
			if (m_SelectedNodes.Contains(node))
				m_SelectedNodes.InnerListRemove(node);
			if (node.View == null)
				return;
			m_ViewGuard++;
			try { node.View.Remove(); }
			finally { m_ViewGuard--; }
			ClearViews(node);
		}

		static void ClearViews(Node node)
		{
			node.View = null;
			if (node.HasChildNodes)
				foreach (Node child in node.Nodes)
					ClearViews(child);
		}

		/// <summary>Rebuilds the views of a node collection (after sorting or a visibility change).</summary>
		internal void RebuildView(NodeCollection collection)
		{
			if (collection == null)
				return;
			TreeNodeCollection views = ViewCollection(collection);
			if (views == null)
				return;
			m_ViewGuard++;
			try
			{
				foreach (Node node in collection)
					ClearViews(node);
				views.Clear();
				foreach (Node node in collection)
					if (node.Visible)
						views.Add(CreateView(node));
				foreach (Node node in collection)
					ApplyExpansion(node);
			}
			finally { m_ViewGuard--; }
			SyncViewSelection();
		}

		internal void UpdateNodeView(Node node)
		{
			if (node.View == null)
				return;
			m_ViewGuard++;
			try
			{
				node.View.Text = node.DisplayText;
				ApplyLook(node, node.View);
			}
			finally { m_ViewGuard--; }
		}

		internal void ExpandView(Node node, bool expand)
		{
			if (node.View == null)
				return;
			m_ViewGuard++;
			try
			{
				if (expand)
					node.View.Expand();
				else
					node.View.Collapse();
			}
			finally { m_ViewGuard--; }
		}

		internal void EnsureVisibleView(Node node)
		{
			node.View?.EnsureVisible();
		}

		internal void UpdateCheckBoxes()
		{
			bool any = AllNodes(m_Nodes).Any(n => n.CheckBoxVisible);
			if (any != CheckBoxes)
			{
				m_ViewGuard++;
				try { CheckBoxes = any; }
				finally { m_ViewGuard--; }
			}
		}

		void SyncViewSelection()
		{
			Node selected = SelectedNode;
			TreeNode view = selected?.View;
			if (base.SelectedNode == view)
				return;
			m_ViewGuard++;
			try { base.SelectedNode = view; }
			finally { m_ViewGuard--; }
		}

		/// <summary>
		/// Does nothing in this stub, since columns are never shown, unlike DevComponents, which
		/// redraws its column headers when the columns change.
		/// </summary>
		internal void OnColumnsChanged() { }

		#endregion

		#region Tree view events mapped to the nodes

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			base.OnBeforeSelect(e);
			if (m_ViewGuard > 0)
				return;
			// The tree view selects a node by itself (e.g. on focus); only the user or the code selects.
			if (e.Action == TreeViewAction.Unknown)
			{
				e.Cancel = true;
				return;
			}
			Node node = e.Node?.Tag as Node;
			AdvTreeNodeCancelEventArgs args = new AdvTreeNodeCancelEventArgs(Action(e.Action), node);
			OnBeforeNodeSelect(args);
			e.Cancel = args.Cancel;
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if (m_ViewGuard > 0)
				return;
			Node node = e.Node?.Tag as Node;
			m_SelectedNodes.InnerListClear();
			if (node != null)
				m_SelectedNodes.InnerListAdd(node);
			OnAfterNodeSelect(new AdvTreeNodeEventArgs(Action(e.Action), node));
			OnSelectionChanged(EventArgs.Empty);
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
		{
			base.OnBeforeCheck(e);
			if (m_ViewGuard > 0)
				return;
			Node node = e.Node?.Tag as Node;
			if (node == null)
				return;
			if (!node.CheckBoxVisible || !node.Enabled)
			{
				e.Cancel = true;
				return;
			}
			e.Cancel = !RaiseBeforeCheck(node.Cells[0], e.Node.Checked ? CheckState.Unchecked : CheckState.Checked, Action(e.Action));
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			base.OnAfterCheck(e);
			if (m_ViewGuard > 0)
				return;
			Node node = e.Node?.Tag as Node;
			if (node == null)
				return;
			node.SetCheckedFromView(e.Node.Checked);
			RaiseAfterCheck(node.Cells[0], Action(e.Action));
		}

		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			base.OnAfterExpand(e);
			if (m_ViewGuard > 0)
				return;
			Node node = e.Node?.Tag as Node;
			if (node == null)
				return;
			node.SetExpandedFromView(true);
			RaiseAfterExpand(node, Action(e.Action));
		}

		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			base.OnAfterCollapse(e);
			if (m_ViewGuard > 0)
				return;
			Node node = e.Node?.Tag as Node;
			if (node == null)
				return;
			node.SetExpandedFromView(false);
			RaiseAfterCollapse(node, Action(e.Action));
		}

		protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
		{
			base.OnNodeMouseClick(e);
			Node node = e.Node?.Tag as Node;
			if (node != null)
				InvokeNodeClick(new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, e.Delta, e.X, e.Y));
		}

		protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
		{
			base.OnNodeMouseDoubleClick(e);
			Node node = e.Node?.Tag as Node;
			if (node != null)
				InvokeNodeDoubleClick(new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, e.Delta, e.X, e.Y));
		}

		protected override void OnNodeMouseHover(TreeNodeMouseHoverEventArgs e)
		{
			base.OnNodeMouseHover(e);
			Node node = e.Node?.Tag as Node;
			if (node != null)
			{
				Point point = PointToClient(MousePosition);
				NodeMouseHover?.Invoke(this, new TreeNodeMouseEventArgs(node, MouseButtons.None, 0, 0, point.X, point.Y));
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			MouseOverNode = GetNodeAt(e.X, e.Y);
			base.OnMouseMove(e);
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);
			if (!DragDropEnabled)
				return;
			Node node = (e.Item as TreeNode)?.Tag as Node;
			if (node == null || !node.DragDropEnabled)
				return;
			AdvTreeMultiNodeCancelEventArgs args = new AdvTreeMultiNodeCancelEventArgs(eTreeAction.Mouse, new[] { node });
			OnBeforeNodeDragStart(args);
			if (args.Cancel)
				return;
			OnNodeDragStart(node, EventArgs.Empty);
			// Only the one node under the mouse is dragged, MultiNodeDragDropAllowed is not
			// consulted, and nothing in this stub handles a drop or calls OnNodeDragFeedback, so
			// nodes are never moved or copied by dragging, unlike DevComponents, which rearranges
			// nodes dropped within the tree.
			DoDragDrop(node, DragDropNodeCopyEnabled ? DragDropEffects.Copy | DragDropEffects.Move : DragDropEffects.Move);
		}

		static eTreeAction Action(TreeViewAction action)
		{
			return action == TreeViewAction.ByMouse ? eTreeAction.Mouse
				: action == TreeViewAction.ByKeyboard ? eTreeAction.Keyboard
				: action == TreeViewAction.Expand ? eTreeAction.Expand
				: action == TreeViewAction.Collapse ? eTreeAction.Collapse : eTreeAction.Code;
		}

		#endregion

		#region Data binding

		IList DataList
		{
			get
			{
				object source = m_DataSource;
				IListSource listSource = source as IListSource;
				if (listSource != null)
					return listSource.GetList();
				return source as IList;
			}
		}

		void DataSource_ListChanged(object sender, ListChangedEventArgs e) { RebuildFromData(); }

		/// <summary>One node per item: its cells show the columns' DataFieldName members; checks, expansion and selection are kept by item.</summary>
		void RebuildFromData()
		{
			IList list = DataList;
			if (list == null)
				return;
			if (IsUpdateSuspended)
			{
				m_DataDirty = true;
				return;
			}
			m_DataDirty = false;
			Dictionary<object, Node> old = new Dictionary<object, Node>();
			foreach (Node node in AllNodes(m_Nodes))
				if (node.DataKey != null && !old.ContainsKey(node.DataKey))
					old[node.DataKey] = node;
			object selected = SelectedNode?.DataKey;
			List<string> members = Members(list);
			string[] parentFields = (m_ParentFieldNames ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

			List<Node> nodes = new List<Node>();
			for (int index = 0; index < list.Count; index++)
			{
				object item = list[index];
				if (item == null)
					continue;
				Node node = new Node();
				node.DataKey = item;
				node.BindingIndex = index;
				for (int i = 0; i < members.Count; i++)
				{
					string text = Convert.ToString(Member(item, members[i]));
					if (i == 0)
						node.Text = text;
					else
						node.Cells.Add(new Cell(text));
				}
				if (members.Count == 0)
					node.Text = Convert.ToString(item);
				Node previous;
				if (old.TryGetValue(item, out previous))
				{
					node.CheckBoxVisible = previous.CheckBoxVisible;
					node.SetCheckedFromView(previous.Checked);
					node.SetExpandedFromView(previous.Expanded);
					node.Style = previous.Style;
				}
				nodes.Add(node);
			}

			SelectNode(null, eTreeAction.Code);
			m_UpdateCount++;
			try
			{
				m_Nodes.Clear();
				Dictionary<object, Node> byKey = new Dictionary<object, Node>();
				if (parentFields.Length == 2)
					foreach (Node node in nodes)
					{
						object key = Member(node.DataKey, parentFields[0].Trim());
						if (key != null && !byKey.ContainsKey(key))
							byKey[key] = node;
					}
				foreach (Node node in nodes)
				{
					Node parent = null;
					if (parentFields.Length == 2)
					{
						object parentKey = Member(node.DataKey, parentFields[1].Trim());
						if (parentKey != null)
							byKey.TryGetValue(parentKey, out parent);
					}
					if (parent != null && parent != node)
						parent.Nodes.Add(node);
					else
						m_Nodes.Add(node);
				}
			}
			finally { m_UpdateCount--; }
			foreach (Node node in nodes)
				OnDataNodeCreated(new DataNodeEventArgs(node, node.DataKey));
			if (selected != null)
			{
				Node node = nodes.FirstOrDefault(n => Equals(n.DataKey, selected));
				if (node != null)
					SelectNode(node, eTreeAction.Code);
			}
		}

		List<string> Members(IList list)
		{
			List<string> members = new List<string>();
			foreach (ColumnHeader column in m_Columns)
					members.Add(column.DataFieldName ?? column.ColumnName ?? column.Name);
			return members;
		}

		static object Member(object item, string member)
		{
			if (item == null || string.IsNullOrEmpty(member))
				return null;
			PropertyDescriptor property = TypeDescriptor.GetProperties(item)[member];
			return property?.GetValue(item);
		}

		#endregion
	}

	/// <summary>Access to the inner list of a node collection without the collection's notifications.</summary>
	internal static class NodeCollectionInner
	{
		public static void InnerListClear(this NodeCollection nodes) { nodes.InnerListRef.Clear(); }
		public static void InnerListAdd(this NodeCollection nodes, Node node) { nodes.InnerListRef.Add(node); }
		public static void InnerListRemove(this NodeCollection nodes, Node node) { nodes.InnerListRef.Remove(node); }
	}
}
