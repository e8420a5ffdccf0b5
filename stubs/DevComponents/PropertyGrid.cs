// Stand-in for the DevComponents control library: the property grid (AdvPropertyGrid, PropertyNode).
// The grid lists the properties of the selected object in a tree (category nodes, property nodes with
// the value in a second cell, nested nodes for expandable values) under a tool bar.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace DevComponents.DotNetBar
{
	public enum ePropertySort { Alphabetical, Categorized }

	/// <summary>Node of one property: its name and its value (second cell).</summary>
	public class PropertyNode : Node
	{
		public PropertyNode() { }

		internal PropertyNode(PropertyDescriptor property, object target)
		{
			PropertyDescriptor = property;
			m_Target = target;
			Text = property.DisplayName;
			Cells.Add(new Cell(ValueText()));
		}

		public PropertyDescriptor PropertyDescriptor { get; }
		readonly object m_Target;

		/// <summary>True when the property's converter gives the value at least one property (shown as child nodes).</summary>
		public bool HasChildProperties
		{
			get { return ChildProperties().Count > 0; }
		}

		/// <summary>The browsable properties the property's converter gives the value (an array's [0], [1], ...).</summary>
		internal PropertyDescriptorCollection ChildProperties()
		{
			object value = Value;
			TypeConverter converter = PropertyDescriptor?.Converter;
			try
			{
				if (value != null && converter != null && converter.GetPropertiesSupported())
					return converter.GetProperties(null, value, new Attribute[] { BrowsableAttribute.Yes }) ?? PropertyDescriptorCollection.Empty;
			}
			catch (Exception) { }
			return PropertyDescriptorCollection.Empty;
		}

		public object Value
		{
			get
			{
				try { return PropertyDescriptor?.GetValue(m_Target); }
				catch (Exception) { return null; }
			}
		}

		internal string ValueText()
		{
			object value = Value;
			try { return PropertyDescriptor.Converter != null ? PropertyDescriptor.Converter.ConvertToString(value) : Convert.ToString(value); }
			catch (Exception) { return Convert.ToString(value); }
		}

		protected override Node CreateCopyInstance() { return new PropertyNode(); }
	}

	/// <summary>Property grid: a tree of the selected object's browsable properties under a tool bar.</summary>
	public class AdvPropertyGrid : Control, ISupportInitialize
	{
		const int c_MaxDepth = 10;
		readonly AdvTree.AdvTree m_Tree = new AdvTree.AdvTree { Dock = DockStyle.Fill, PathSeparator = ";" };
		readonly Bar m_Toolbar = new Bar { Dock = DockStyle.Top };
		object m_SelectedObject;
		ePropertySort m_Sort = ePropertySort.Categorized;

		public AdvPropertyGrid()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			m_Tree.Columns.Add(new AdvTree.ColumnHeader("Property") { Name = "colProperty" });
			m_Tree.Columns.Add(new AdvTree.ColumnHeader("Value") { Name = "colValue" });
			Controls.Add(m_Tree);
			Controls.Add(m_Toolbar);
		}

		public event EventHandler PropertiesLoaded;

		public AdvTree.AdvTree PropertyTree { get { return m_Tree; } }
		public Bar Toolbar { get { return m_Toolbar; } }
		public Color GridLinesColor { get; set; }
		public Color HelpBackColor { get; set; }
		public Color ViewBackColor { get { return m_Tree.BackColor; } set { m_Tree.BackColor = value; } }
		public bool SearchBoxVisible { get; set; } = true;
		public bool TabKeyNavigation { get; set; } = true;

		public object SelectedObject
		{
			get { return m_SelectedObject; }
			set { m_SelectedObject = value; LoadProperties(true); }
		}

		public ePropertySort PropertySort
		{
			get { return m_Sort; }
			set
			{
				if (m_Sort == value)
					return;
				m_Sort = value;
				LoadProperties(true);
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
		public void ExpandAllGridItems() { m_Tree.ExpandAll(); }
		public void CollapseAllGridItems() { m_Tree.CollapseAll(); }

		/// <summary>Builds the rows again from the selected object (values read afresh); the selected row stays selected by its path.</summary>
		public void RefreshPropertyValues()
		{
			string path = m_Tree.SelectedNode?.FullPath;
			LoadProperties(false);
			Node node = AllNodes(m_Tree.Nodes).FirstOrDefault(n => n.FullPath == path);
			if (node != null)
			{
				// The same row: put back without the selection events, then shown selected.
				m_Tree.SelectedNodes.InnerListAdd(node);
				m_Tree.SelectNode(node, eTreeAction.Code);
			}
		}

		static IEnumerable<Node> AllNodes(NodeCollection nodes)
		{
			foreach (Node node in nodes)
			{
				yield return node;
				foreach (Node child in AllNodes(node.Nodes))
					yield return child;
			}
		}

		/// <summary>Builds the rows; PropertiesLoaded is raised for a new object or sort, not for a refresh.</summary>
		void LoadProperties(bool raiseLoaded)
		{
			m_Tree.BeginUpdate();
			try
			{
				m_Tree.Nodes.Clear();
				if (m_SelectedObject != null)
				{
					List<PropertyNode> nodes = CreateNodes(m_SelectedObject, null, 0, new HashSet<object>());
					if (m_Sort == ePropertySort.Categorized)
					{
						foreach (IGrouping<string, PropertyNode> group in nodes.GroupBy(n => n.PropertyDescriptor.Category ?? "Misc").OrderBy(g => g.Key))
						{
							Node category = new Node(group.Key) { Expanded = true };
							foreach (PropertyNode node in group)
								category.Nodes.Add(node);
							m_Tree.Nodes.Add(category);
						}
					}
					else
						foreach (PropertyNode node in nodes)
							m_Tree.Nodes.Add(node);
				}
			}
			finally { m_Tree.EndUpdate(); }
			if (raiseLoaded)
				PropertiesLoaded?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Rows of the given properties of the object (null: all its browsable properties).</summary>
		List<PropertyNode> CreateNodes(object target, PropertyDescriptorCollection properties, int depth, HashSet<object> path)
		{
			List<PropertyNode> nodes = new List<PropertyNode>();
			try { properties = properties ?? TypeDescriptor.GetProperties(target, new Attribute[] { BrowsableAttribute.Yes }); }
			catch (Exception) { return nodes; }
			IEnumerable<PropertyDescriptor> ordered = properties.Cast<PropertyDescriptor>();
			ordered = ordered.OrderBy(p => p.DisplayName);
			foreach (PropertyDescriptor property in ordered)
			{
				PropertyNode node = new PropertyNode(property, target);
				if (property.IsReadOnly)
					node.Style = m_Tree.Styles["ReadOnlyStyle"];
				object value = node.Value;
				PropertyDescriptorCollection children = depth < c_MaxDepth ? node.ChildProperties() : PropertyDescriptorCollection.Empty;
				if (children.Count > 0 && !path.Contains(value))
				{
					path.Add(value);
					foreach (PropertyNode child in CreateNodes(value, children, depth + 1, path))
						node.Nodes.Add(child);
					path.Remove(value);
				}
				nodes.Add(node);
			}
			return nodes;
		}
	}
}
