/*
 * A tree control that shows a check box on every node built from bound data and reads back which
 * top-level nodes are checked, either as the nodes themselves or as their data keys.
 * Double-clicking a node to the right of its first cell's check box flips the check state, and the
 * base double-click handling still runs afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.InteropServices;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;

namespace SELDAVIK.GUI.UserControls
{
	[ComVisible(true)]
	[LookupBindingProperties]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class SELDAVIKCheckedAdvTree : SELDAVIKAdvTree
	{
		public SELDAVIKCheckedAdvTree()
		{
		}

		/// <summary>
		/// All top level nodes that are checked
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ICollection<Node> CheckedNodes
		{
			// Only the nodes in base.Nodes are examined, so checked child nodes are never
			// included. If nothing is checked the result is an empty collection, and any exception
			// while enumerating gives null.
			get
			{
				try
				{
					Collection<Node> checkedNodes = new Collection<Node>();
					foreach (Node node in base.Nodes)
					{
						if (node.Checked)
						{
							checkedNodes.Add(node);
						}
					}
					return checkedNodes;
				}
				catch
				{
					return null;
				}
			}
		}

		/// <summary>
		/// The data keys of all top level nodes that are checked
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICollection CheckedItems
		{
			get
			{
				try
				{
					ArrayList checkedItems = new ArrayList();
					foreach (Node node in base.Nodes)
					{
						if (node.Checked)
						{
							checkedItems.Add(node.DataKey);
						}
					}
					return checkedItems;
				}
				catch
				{
					return null;
				}
			}
		}

		protected override void OnDataNodeCreated(DataNodeEventArgs dataNodeEventArgs)
		{
			// This is set before the base call, so the node already shows its check box when the
			// base handling runs.
			dataNodeEventArgs.Node.CheckBoxVisible = true;
			base.OnDataNodeCreated(dataNodeEventArgs);
		}

		protected override void InvokeNodeDoubleClick(TreeNodeMouseEventArgs e)
		{
			// toggle the check state when double clicking beside the check box
			if (e.Node.Cells[0].CheckBoxBounds.Right < e.X && e.Node.Enabled)
			{
				e.Node.SetChecked(!e.Node.Checked, eTreeAction.Mouse);
			}
			base.InvokeNodeDoubleClick(e);
		}
	}
}
