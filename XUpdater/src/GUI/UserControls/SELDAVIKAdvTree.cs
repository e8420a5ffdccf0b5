using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;

namespace SELDAVIK.GUI.UserControls
{
	/// <summary>
	/// Base tree of the updater's lists: full-row data lists without expanders, with the data keys
	/// of the selected nodes and selection of the topmost node.
	/// </summary>
	public class SELDAVIKAdvTree : DevComponents.AdvTree.AdvTree
	{
		private bool m_DragDropEnabled = true;

		public SELDAVIKAdvTree()
			: base()
		{
		}

		/// <summary>
		/// The data keys of all selected nodes, in SelectedNodes order
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICollection SelectedItems
		{
			get
			{
				ArrayList items = new ArrayList();
				foreach (Node node in SelectedNodes)
				{
					items.Add(node.DataKey);
				}
				return items;
			}
		}

		/// <summary>
		/// Indicates whether nodes may be dragged (the updater's lists keep it off).
		/// </summary>
		[DefaultValue(true)]
		[Category("Behavior")]
		public bool DragDropEnabled
		{
			get { return m_DragDropEnabled; }
			set { m_DragDropEnabled = value; }
		}

		/// <summary>
		/// All top level nodes that are checked; a tree without check boxes has none.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ICollection<Node> CheckedNodes
		{
			get { return new Collection<Node>(); }
		}

		protected override void OnDataNodeCreated(DataNodeEventArgs dataNodeEventArgs)
		{
			// Data nodes of a tree without expander width stay a flat list.
			if (ExpandWidth == 0)
			{
				dataNodeEventArgs.Node.ExpandVisibility = eNodeExpandVisibility.Hidden;
			}
			base.OnDataNodeCreated(dataNodeEventArgs);
		}

		/// <summary>
		/// Builds the nodes again from the items of DataSource (after the list changed); inside
		/// BeginUpdate/EndUpdate the nodes are built at EndUpdate.
		/// </summary>
		public void RefreshItems()
		{
			object dataSource = DataSource;
			DataSource = null;
			DataSource = dataSource;
		}

		/// <summary>
		/// Position of a top level node in the list, -1 if it is none.
		/// </summary>
		public int GetNodeFlatIndex(Node node)
		{
			return node == null ? -1 : Nodes.IndexOf(node);
		}

		/// <summary>
		/// Gives the tree the input focus and selects the topmost visible node.
		/// </summary>
		public void FocusAndSelectTopmost()
		{
			this.Focus();
			foreach (Node node in Nodes)
			{
				if (node.Visible)
				{
					this.SelectNode(node, eTreeAction.Code);
					return;
				}
			}
		}
	}
}
