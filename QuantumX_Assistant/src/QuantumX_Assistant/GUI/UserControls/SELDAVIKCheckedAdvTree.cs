namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using DevComponents.AdvTree;
	using DevComponents.DotNetBar.Controls;

	#region SELDAVIKCheckedAdvTree

	/// <summary>
	/// Extends <see cref="SELDAVIKAdvTree"/> for node checking functionality.
	/// Provides the following helper methods
	/// <list type="Bullet">
	///		<item><description>bool IsMouseOverCheckBox(Node node, int mouseX)</description></item>
	/// </list> 
	/// </summary>
	public class SELDAVIKCheckedAdvTree : SELDAVIKAdvTree
	{
		#region Constructor

		/// <summary>
		/// Creates an instance
		/// </summary>
		public SELDAVIKCheckedAdvTree()
		{
		}
		#endregion // constructor

		#region Properties

		/// <summary>
		/// Gets bool value indicating whether any visible node has check box visible
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool HasCheckBoxes
		{
			get
			{
				return HasCollectionVisibleCheckBoxes(this.Nodes);
			}
		}

		/// <summary>
		/// Gets whether one of the visible nodes are checked
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool HasCheckedNode
		{
			get
			{
				return HasCollectionCheckedNode(this.Nodes);
			}
		}
		/// <summary>
		/// Gets all checked nodes list.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ICollection<Node> CheckedNodes
		{
			get
			{
				// Any failure while collecting yields null rather than a partial list, so callers
				// must handle null.
				try
				{
					Collection<Node> checkedNodes = new Collection<Node>();
					GetAllCheckedNodesFromCollection(this.Nodes, checkedNodes);
					return checkedNodes;
				}
				catch
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Gets an ICollection of checked Node.DataKey values
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICollection CheckedItems
		{
			get
			{
				// If CheckedNodes returns null the foreach throws and this also returns null.
				try
				{
					ArrayList checkedItems = new ArrayList();
					foreach (Node node in this.CheckedNodes)
					{
						checkedItems.Add(node.DataKey);
					}
					return checkedItems;
				}
				catch
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Gets an ICollection of checked Node.Tag values
		/// </summary>
		/// <returns>ICollection of T</returns>
		public List<T> GetCheckedTags<T>(T defaultTagValue = default(T)) 
		{
			// One entry per checked node in CheckedNodes order; a node whose Tag is null or not a
			// T yields defaultTagValue, so positions still line up with CheckedNodes.
			List<T> checkedTags = new List<T>();
			foreach (Node node in this.CheckedNodes)
			{
				T tag;
				object tagValue = node.Tag;
				if (tagValue is T)
				{
					tag = (T)tagValue;
					checkedTags.Add(tag);
				}
				else
				{
					checkedTags.Add(defaultTagValue);
				}
			}
			return checkedTags;
		}

		/// <summary>
		/// Unlike GetCheckedTags, this walks every node regardless of tick, visibility or box
		/// state, adding defaultTagValue wherever the tag is not a T, so the result always has one
		/// entry per node.
		/// </summary>
		public ICollection<T> GetAllTags<T>(T defaultTagValue = default(T))
		{
			Collection<T> checkedTags = new Collection<T>();
			foreach (object obj in this.AllNodes)
			{
				T tag;
				object tagValue = ((Node)obj).Tag;
				if (tagValue is T)
				{
					tag = (T)tagValue;
					checkedTags.Add(tag);
				}
				else
				{
					checkedTags.Add(defaultTagValue);
				}
			}
			return checkedTags;
		}

		public static bool IsNoFirstLevelNodeChecked(NodeCollection nodes)
		{
			foreach (Node node in nodes)
			{
				// Only leaf nodes (no children) are considered; a checked parent with children
				// does not make this return false. An empty collection returns true.
				if ((node.Nodes.Count < 1) && node.Checked)
				{
					return false;
				}
			}
			return true;
		}

		public static bool AreAllFirstLevelNodesChecked(NodeCollection nodes)
		{
			foreach (Node node in nodes)
			{
				// Only leaf nodes are required to be checked; unchecked parents are ignored, and
				// an empty collection returns true.
				if ((node.Nodes.Count < 1) && !node.Checked)
				{
					return false;
				}
			}
			return true;
		}

		#endregion // Properties

		#region Methods

		// ReSharper disable once UnusedMethodReturnValue
		internal bool IsMouseOverCheckBox(Node node, int mouseX = int.MinValue)
		{
			Rectangle checkBoxRect = node.Cells[0].CheckBoxBounds;
			// int.MinValue means no coordinate was supplied, so the current cursor position in
			// client coordinates is used instead.
			if (mouseX == int.MinValue)
			{
				mouseX = this.PointToClient(MousePosition).X;
			}

			// Left is inclusive and Right exclusive, so a box at Left 10 and width 14 matches x
			// from 10 to 23.
			return (checkBoxRect.Left <= mouseX) && (checkBoxRect.Right > mouseX);
		}

		/// <summary>
		/// Looks through node collection and finds if any of nodes have visible CheckBox
		/// </summary>
		private static bool HasCollectionVisibleCheckBoxes(NodeCollection nodes)
		{
			if ((nodes == null) || (nodes.Count == 0))
			{
				return false;
			}

			foreach (Node node in nodes)
			{
				// A hidden node's own box is skipped, but its children are still searched, so a
				// visible box under a hidden parent still counts.
				if (node.Visible && node.CheckBoxVisible)
				{
					return true;
				}
				if (HasCollectionVisibleCheckBoxes(node.Nodes))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns whether one of nodes in the collection is checked and visible
		/// </summary>
		/// <param name="nodes">Node collection to look through</param>
		/// <returns>true if visible and checked node is in the collection, otherwise false</returns>
		private static bool HasCollectionCheckedNode(NodeCollection nodes)
		{
			if ((nodes == null) || (nodes.Count == 0))
			{
				return false;
			}

			foreach (Node node in nodes)
			{
				// A node counts only if visible, showing its box and checked; children are
				// searched even when the parent fails the test.
				if (node.Visible && node.CheckBoxVisible && node.Checked)
				{
					return true;
				}

				if (HasCollectionCheckedNode(node.Nodes))
				{
					return true;
				}
			}

			return false;
		}

		private static void GetAllCheckedNodesFromCollection(NodeCollection nodes, Collection<Node> checkedNodes)
		{
			if ((null == nodes) || (nodes.Count == 0))
			{
				return;
			}

			foreach (Node node in nodes)
			{
				// Parents are added before their children, giving depth-first pre-order; hidden
				// nodes are skipped but their children are still walked.
				if (node.Visible && node.CheckBoxVisible && node.Checked)
				{
					checkedNodes.Add(node);
				}
				GetAllCheckedNodesFromCollection(node.Nodes, checkedNodes);
			}
		}

		protected override void OnDataNodeCreated(DataNodeEventArgs dataNodeEventArgs)
		{
			// Every node created from data gets its box shown before the base handler runs, so
			// handlers there already see it visible.
			dataNodeEventArgs.Node.CheckBoxVisible = true;
			base.OnDataNodeCreated(dataNodeEventArgs);
		}

		/// <summary>
		/// Raises the NodeDoubleClick event.
		/// </summary>
		/// <param name="e">A TreeNodeMouseEventArgs that contains the event data.</param>
		protected override void InvokeNodeDoubleClick(TreeNodeMouseEventArgs e)
		{
			// Ticking only happens when double-click does not expand or collapse, so one
			// double-click never does both.
			if (!this.DoubleClickTogglesNode)
			{
				Node node = e.Node;
				if ((e.Node.Enabled) && (!this.IsMouseOverCheckBox(node, e.X)) && (!this.IsMouseOverExpander(node, e.X)))
				{
					node.Checked = !node.Checked;
				}
			}

			// The base event is raised in every case, after any tick toggle.
			base.InvokeNodeDoubleClick(e);
		}
		#endregion // Methods
	}
	#endregion // class SELDAVIKCheckedAdvTree
}
