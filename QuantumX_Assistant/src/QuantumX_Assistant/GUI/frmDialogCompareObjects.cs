/*
 * Shows two objects side by side in two property grids, marks the rows whose displayed values
 * differ, and keeps both trees aligned in expansion, selection and scroll position. The objects
 * come either from Object1/Object2 or from device files imported through m_XDevices into two combo
 * boxes. HandleSelectedObjects decides between the two at load. Each tree's Tag holds a
 * TreeTagData, which FindAndMarkAllDifferences fills after every object or sort change and which
 * the tree event handlers read to mirror actions onto the other tree. Those handlers are attached
 * in Load and detached in FormClosing, and m_IsInternalSelectNode stops selections made by code
 * from being mirrored back.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using SELDAVIK.QuantumX_Assistant.Properties;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
	public class frmDialogCompareObjects : frmDialogTemplate
	{
		/// <summary>
		/// Combo box item that pairs display text with the object; FillComboBox binds DisplayMember
		/// "Text" and ValueMember "Object".
		/// </summary>
		private class ListObject
		{
			public ListObject(string text, object obj)
			{
				this.Text = text;
				this.Object = obj;
			}

			public string Text { get; set; }

			public object Object { get; set; }
		}

		/// <summary>
		/// Per-tree comparison state kept in AdvTree.Tag. Properties maps every node FullPath to
		/// its value text, Companions maps each path to the path in the other tree it lines up
		/// with, and Differences lists the paths to highlight.
		/// </summary>
		private class TreeTagData
		{
			public readonly SortedList<string, string> Properties = new();
			public readonly SortedList<string, string> Companions = new();
			public readonly List<string> Differences = new();

			/// <summary>
			/// Emptying Properties makes the next CollectAllProperties rebuild it, because that
			/// method returns early while Properties has entries.
			/// </summary>
			public void Clear()
			{
				Properties.Clear();
				ClearDifferences();
			}

			/// <summary>
			/// Keeps Properties so a comparison can be rerun against a newly loaded object in the
			/// other tree.
			/// </summary>
			public void ClearDifferences()
			{
				Companions.Clear();
				Differences.Clear();
			}
		}

		/// <summary>
		/// AsSource scrolls the destination to match the source's row position; CenterSelected
		/// scrolls both trees so their selected nodes sit near the middle.
		/// </summary>
		private enum eSyncMode
		{
			AsSource,
			CenterSelected
		}


		private readonly XDevices m_XDevices;

		private string m_File1;
		private string m_File2;
		private object m_Object1;
		private object m_Object2;
		/// <summary>
		/// True while code selects nodes, so PropertyTree_SelectionChanged does not mirror that
		/// selection to the other tree again.
		/// </summary>
		private bool m_IsInternalSelectNode = false;
		/// <summary>
		/// Designed height of the object-selection row; the constructor collapses the row to 0 and
		/// HandleSelectedObjects restores it when the combo boxes are needed.
		/// </summary>
		private float m_OrgTableLayoutPanelRowStyles0Height;
		private static ElementStyle cElementStyleRed = new(Color.Red);

		private IContainer components;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ImageList imlIcons;
		private System.Windows.Forms.ToolTip toolTip1;
		private LabelX lblInfo;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private AdvPropertyGrid propertyGrid2;
		private AdvPropertyGrid propertyGrid1;
		private System.Windows.Forms.Panel pnlSelectObject1;
		private ComboBoxEx cboixSelectObject1;
		private ButtonX btnLoadObjects1;
		private System.Windows.Forms.Panel pnlSelectObject2;
		private ComboBoxEx cboixSelectObject2;
		private ButtonX btnLoadObjects2;
		private SuperTooltip superTooltip1;
		private ContextMenuBar contextMenuBar1;
		private ButtonItem bixPropGrid1Context;
		private ButtonItem bixPropGrid2Context;
		private ButtonItem bixExpandAll;
		private ButtonItem bixCollapseAll;
		private ButtonItem bixFindPreviuosDifference;
		private ButtonItem bixFindNextDifference;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;


		/// <summary>
		/// SuspendLayout here pairs with ResumeLayout(true) at the end of the Load handler. Each
		/// tree gets its own TreeTagData and its own "DifferenceStyle", a copy of ReadOnlyStyle
		/// with a yellow background.
		/// </summary>
		public frmDialogCompareObjects(XDevices xDevices = null)
		{
			InitializeComponent();
			m_XDevices = xDevices;
			SuspendLayout();

			// Read-only property values are drawn in the normal control text color.
			propertyGrid1.PropertyTree.Styles["ReadOnlyStyle"].TextColor = SystemColors.ControlText;
			propertyGrid2.PropertyTree.Styles["ReadOnlyStyle"].TextColor = SystemColors.ControlText;
			propertyGrid1.PropertyTree.Tag = new TreeTagData();
			propertyGrid2.PropertyTree.Tag = new TreeTagData();
			var elementStyle = propertyGrid1.PropertyTree.Styles["ReadOnlyStyle"].Copy();
			elementStyle.Name = "DifferenceStyle";
			elementStyle.BackColor = Color.Yellow;
			propertyGrid1.PropertyTree.Styles.Add(elementStyle);
			// A second copy is needed because MarkDifference resolves "DifferenceStyle" from the
			// node's own tree's Styles collection.
			elementStyle = elementStyle.Copy();
			elementStyle.Name = "DifferenceStyle";
			propertyGrid2.PropertyTree.Styles.Add(elementStyle);

			m_OrgTableLayoutPanelRowStyles0Height = tableLayoutPanel1.RowStyles[0].Height;
			tableLayoutPanel1.RowStyles[0].Height = 0f;
			pnlSelectObject1.Visible = false;
			pnlSelectObject2.Visible = false;
		}


		public string InfoText
		{
			get
			{
				return lblInfo.Text;
			}
			set
			{
				lblInfo.Text = value;
			}
		}

		public string File1
		{
			get
			{
				return m_File1;
			}
			set
			{
				m_File1 = value;
			}
		}

		public string File2
		{
			get
			{
				return m_File2;
			}
			set
			{
				m_File2 = value;
			}
		}

		/// <summary>
		/// Before the form is visible the value is only stored, and HandleSelectedObjects binds it
		/// during Load; afterwards the grid is rebound at once. The setter does not rerun
		/// difference detection.
		/// </summary>
		public object Object1
		{
			get
			{
				return m_Object1;
			}
			set
			{
				m_Object1 = value;
				if (Visible)
				{
					propertyGrid1.SelectedObject = m_Object1;
					ExpandAll();
				}
			}
		}

		public object Object2
		{
			get
			{
				return m_Object2;
			}
			set
			{
				m_Object2 = value;
				if (Visible)
				{
					propertyGrid2.SelectedObject = m_Object2;
					ExpandAll();
				}
			}
		}

		/// <summary>
		/// Compared with the device UUID of each imported entry in FillComboBox to choose the
		/// initially selected entry.
		/// </summary>
		public ulong UUID1 { get; set; }
		public ulong UUID2 { get; set; }


		/// <summary>
		/// The form stays hidden while toolbar items are added and the objects are bound. The tree
		/// handlers are attached only after HandleSelectedObjects, so the initial binding runs
		/// without the mirroring handlers.
		/// </summary>
		private void frmDialogCompareObjects_Load(object sender, EventArgs e)
		{
			Visible = false;
			panel2.BringToFront();
			propertyGrid1.Toolbar.Items.Add(bixExpandAll);
			propertyGrid1.Toolbar.Items.Add(bixCollapseAll);
			// The navigation items live on grid 2's toolbar; FindAndMarkAllDifferences looks them
			// up there by name and enables them only when differences exist.
			propertyGrid2.Toolbar.Items.Add(bixFindPreviuosDifference);
			propertyGrid2.Toolbar.Items.Add(bixFindNextDifference);
			bixFindPreviuosDifference.Enabled = false;
			bixFindNextDifference.Enabled = false;
			propertyGrid1.Toolbar.RecalcLayout();
			propertyGrid2.Toolbar.RecalcLayout();
			propertyGrid1.PropertySort = ePropertySort.Categorized;
			propertyGrid2.PropertySort = ePropertySort.Categorized;

			HandleSelectedObjects();

			SetPropertyTreeEventHandlers(propertyGrid1.PropertyTree);
			SetPropertyTreeEventHandlers(propertyGrid2.PropertyTree);

			propertyGrid2.RefreshPropertyValues();
			propertyGrid1.RefreshPropertyValues();
			ExpandAll();
			Visible = true;
			ResumeLayout(true);
			propertyGrid1.Select();
		}

		/// <summary>
		/// When the inherited m_IsClosedOk flag is false, Object1 and Object2 read as null for the
		/// caller.
		/// </summary>
		private void frmDialogCompareObjects_FormClosing(object sender, FormClosingEventArgs e)
		{
			SetPropertyTreeEventHandlers(propertyGrid1.PropertyTree, true);
			SetPropertyTreeEventHandlers(propertyGrid2.PropertyTree, true);
			if (!m_IsClosedOk)
			{
				m_Object1 = null;
				m_Object2 = null;
			}
		}

		private void frmDialogCompareObjects_Resize(object sender, EventArgs e)
		{
			// The info label is at least 49 px high and grows to the preferred height of its
			// wrapped text.
			int preferredHeight = Math.Max(49, lblInfo.GetPreferredSize(lblInfo.Size).Height);
			if (lblInfo.Height != preferredHeight)
			{
				lblInfo.Height = preferredHeight;
			}
		}

		/// <summary>
		/// Shared by both combo boxes. The sender picks the grid, and the entry's object is bound:
		/// SelectedValue is already the object through ValueMember, or is unwrapped when it is a
		/// ListObject.
		/// </summary>
		private void cboixSelectObject_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (sender is not ComboBoxEx comboBox)
			{
				SystemSounds.Hand.Play();
				return;
			}

			propertyGrid1.CollapseAllGridItems();
			propertyGrid2.CollapseAllGridItems();

			var propGrid = comboBox.Equals(cboixSelectObject1) ? propertyGrid1 : propertyGrid2;
			propGrid.SuspendLayout();
			propGrid.SelectedObject = comboBox.SelectedValue is ListObject ? (comboBox.SelectedValue as ListObject).Object : comboBox.SelectedValue;
			propGrid.PropertyTree.SelectedIndex = 0;

			// Only this tree's collected properties are discarded; the other tree keeps its
			// Properties cache, while CollectAllDifferences rebuilds companions and differences
			// for both.
			ClearTreeTagData(propGrid.PropertyTree);
			FindAndMarkAllDifferences(propertyGrid1.PropertyTree, propertyGrid2.PropertyTree);

			propGrid.RefreshPropertyValues();
			propGrid.ResumeLayout(true);
			ExpandAll();
		}

		/// <summary>
		/// The initial folder comes from this side's file, else the other side's file, else
		/// Settings.Default.LastDataStoragePath. Filling the combo box sets its data source and
		/// selection, which raises SelectedIndexChanged and binds the grid.
		/// </summary>
		private void btnLoadObjects_Click(object sender, EventArgs e)
		{
			if (sender is not ButtonX button)
			{
				SystemSounds.Hand.Play();
				return;
			}

			var isButton1 = button.Equals(btnLoadObjects1);

			if (openFileDialog1.FilterIndex != Settings.Default.SaveDialogFilterIndex)
			{
				openFileDialog1.FilterIndex = Settings.Default.SaveDialogFilterIndex;
			}

			var fileName = isButton1 ? m_File1 : m_File2;
			if (string.IsNullOrEmpty(fileName))
			{
				fileName = isButton1 ? m_File2 : m_File1;
			}

			if (!string.IsNullOrEmpty(fileName))
			{
				openFileDialog1.InitialDirectory = Path.GetDirectoryName(fileName);
				openFileDialog1.FileName = Path.GetFileName(fileName);
			}
			else
			{
				openFileDialog1.InitialDirectory = Settings.Default.LastDataStoragePath;
			}

			if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			fileName = openFileDialog1.FileName;
			FillComboBox(isButton1 ? cboixSelectObject1 : cboixSelectObject2, fileName, null, isButton1 ? UUID1 : UUID2);
		}

		/// <summary>
		/// Expanding can bring up a scroll bar, so the scroll handlers are hooked again afterwards.
		/// </summary>
		private void bixExpandAll_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			propertyGrid1.ExpandAllGridItems();
			propertyGrid2.ExpandAllGridItems();
			SetScrollBarEventHandlers();
			propertyGrid1.Select();
			Cursor.Current = Cursors.Default;
		}

		private void bixCollapseAll_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			propertyGrid1.CollapseAllGridItems();
			propertyGrid2.CollapseAllGridItems();
			SetScrollBarEventHandlers();
			propertyGrid1.Select();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// The flag keeps SelectionChanged from mirroring; SelectDifference selects the matching
		/// nodes in both trees itself.
		/// </summary>
		private void bixFindNextDifference_Click(object sender, EventArgs e)
		{
			m_IsInternalSelectNode = true;
			SelectNextDifference(propertyGrid1.PropertyTree, propertyGrid2.PropertyTree);
			m_IsInternalSelectNode = false;
		}

		private void bixFindPreviousDifference_Click(object sender, EventArgs e)
		{
			m_IsInternalSelectNode = true;
			SelectPreviousDifference(propertyGrid1.PropertyTree, propertyGrid2.PropertyTree);
			m_IsInternalSelectNode = false;
		}


		#region Methoden der PropertyGrids
		/// <summary>
		/// Shared by both grids. When the user switches the sort mode in one grid, the other
		/// follows. Node paths depend on the sort mode, so both trees' collected data is discarded
		/// and the comparison is rerun. If changing the other grid's sort reloads its properties,
		/// this handler runs again but then finds both sorts equal and stops.
		/// </summary>
		private void propertyGrid1_PropertiesLoaded(object sender, EventArgs e)
		{
			var propGridSelected = sender as AdvPropertyGrid;

			var propGrid2Change = sender.Equals(propertyGrid1) ? propertyGrid2 : propertyGrid1;

			if (propGrid2Change.PropertySort != propGridSelected.PropertySort)
			{
				propGrid2Change.PropertySort = propGridSelected.PropertySort;
				ClearTreeTagData(propertyGrid1.PropertyTree);
				ClearTreeTagData(propertyGrid2.PropertyTree);
				FindAndMarkAllDifferences(propertyGrid1.PropertyTree, propertyGrid2.PropertyTree);
				SyncAutoScrollPosition(propGrid2Change.PropertyTree, propGridSelected.PropertyTree, eSyncMode.AsSource);
			}
		}
		#endregion


		#region Methoden der PropertyTrees
		/// <summary>
		/// The tree whose scroll bar moved becomes the source that the other tree follows.
		/// </summary>
		private void propertyTreeVScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			bool isScroll1 = sender.Equals(propertyGrid1.PropertyTree.VScrollBar);
			var tree1 = isScroll1 ? propertyGrid1.PropertyTree : propertyGrid2.PropertyTree;
			var tree2 = isScroll1 ? propertyGrid2.PropertyTree : propertyGrid1.PropertyTree;
			SyncAutoScrollPosition(tree1, tree2, eSyncMode.AsSource);
		}

		/// <summary>
		/// Refresh brings the tree's scroll value up to date before the scroll handler runs. The
		/// synthetic event arguments are not read there; only the sender matters.
		/// </summary>
		private void propertyTree_MouseWheel(object sender, MouseEventArgs e)
		{
			var tree = sender as AdvTree;

			if (tree.VScrollBar == null)
			{
				return;
			}

			tree.Refresh();
			propertyTreeVScrollBar_Scroll(tree.VScrollBar, new ScrollEventArgs(ScrollEventType.ThumbPosition, tree.VScrollBar.Value));
		}

		/// <summary>
		/// Expansions done by code (eTreeAction.Code) return early, so the expansions this handler
		/// makes do not trigger mirroring again. A user expansion opens the whole subtree and then
		/// the node with the same FullPath in the other tree.
		/// </summary>
		private void PropertyTree_AfterExpand(object sender, AdvTreeNodeEventArgs e)
		{
			SetScrollBarEventHandlers();

			if (e.Action == eTreeAction.Code)
			{
				return;
			}

			var tree1 = sender as AdvTree;
			var tree2 = sender.Equals(propertyGrid1.PropertyTree) ? propertyGrid2.PropertyTree : propertyGrid1.PropertyTree;

			e.Node.ExpandAll(eTreeAction.Code);
			if (tree2.Nodes.Count == 0)
			{
				return;
			}

			var comparedNode = FindNode(tree2, e.Node.FullPath);
			if (comparedNode is not null && !comparedNode.Expanded)
			{
				comparedNode.ExpandAll(eTreeAction.Code);
			}

			SyncAutoScrollPosition(tree1, tree2, eSyncMode.AsSource);
			tree1.Select();
		}

		/// <summary>
		/// Same flow as AfterExpand: code-driven collapses are ignored, and a user collapse closes
		/// the node with the same path in the other tree before the scroll positions are aligned.
		/// </summary>
		private void PropertyTree_AfterCollapse(object sender, AdvTreeNodeEventArgs e)
		{
			SetScrollBarEventHandlers();

			if (e.Action == eTreeAction.Code)
			{
				return;
			}

			var tree1 = sender as AdvTree;
			var tree2 = sender.Equals(propertyGrid1.PropertyTree) ? propertyGrid2.PropertyTree : propertyGrid1.PropertyTree;

			if (e.Node.Expanded)
			{
				e.Node.Collapse(eTreeAction.Code);
			}

			if (tree2.Nodes.Count == 0)
			{
				return;
			}

			var comparedNode = FindNode(tree2, e.Node.FullPath);
			if (comparedNode is not null && comparedNode.Expanded)
			{
				comparedNode.Collapse(eTreeAction.Code);
			}

			SyncAutoScrollPosition(tree1, tree2, eSyncMode.AsSource);
			tree1.Select();
		}

		/// <summary>
		/// A user selection is mirrored to the companion node in the other tree and the scroll
		/// positions are aligned. The selected subtree is always expanded by code, so AfterExpand
		/// ignores it.
		/// </summary>
		private void PropertyTree_SelectionChanged(object sender, EventArgs e)
		{
			var tree = sender as AdvTree;
			var selNode = tree.SelectedNode;
			if (selNode is null)
			{
				return;
			}

			if (!m_IsInternalSelectNode)
			{
				var treeComp = tree.Equals(propertyGrid1.PropertyTree) ? propertyGrid2.PropertyTree : propertyGrid1.PropertyTree;
				SyncSelectedNode(treeComp, selNode);
				SyncAutoScrollPosition(tree, treeComp, eSyncMode.AsSource);
				tree.Select();
			}
			selNode.ExpandAll(eTreeAction.Code);
		}

		/// <summary>
		/// This is the only caller of MarkDifference, so a node is painted only if it is inserted
		/// after its path was recorded in Differences.
		/// </summary>
		private void PropertyTree_AfterNodeInsert(object sender, TreeNodeCollectionEventArgs e)
		{
			var tree = sender as AdvTree;
			var node = (e as AdvTreeNodeEventArgs).Node;

			if (GetTreeTagDataDifferences(tree).Contains(node.FullPath))
			{
				MarkDifference(node);
			}
		}
		#endregion


		/// <summary>
		/// FillComboBox returns true when it filled a combo box from a file or an object array. If
		/// either side was filled that way, both selection panels are shown. Otherwise both given
		/// objects are bound directly and compared at once.
		/// </summary>
		private void HandleSelectedObjects()
		{
			bool noObjects = false;
			propertyGrid1.SuspendLayout();
			propertyGrid2.SuspendLayout();

			if (FillComboBox(cboixSelectObject1, m_File1, m_Object1, UUID1))
			{
				noObjects = true;
			}
			else
			{
				propertyGrid1.SelectedObject = m_Object1;
			}

			if (FillComboBox(cboixSelectObject2, m_File2, m_Object2, UUID2))
			{
				noObjects = true;
			}
			else
			{
				propertyGrid2.SelectedObject = m_Object2;
			}

			if (noObjects)
			{
				// At least one combo box was filled, so at most one is still empty. It gets its
				// given object as a single entry; a null object leaves it empty.
				if (cboixSelectObject1.Items.Count == 0)
				{
					FillComboBox(cboixSelectObject1, null, new object[] { m_Object1 }, 0);
					// The load button stays usable only for a side that received no object.
					btnLoadObjects1.Enabled = m_Object1 == null;
				}
				else if (cboixSelectObject2.Items.Count == 0)
				{
					FillComboBox(cboixSelectObject2, null, new object[] { m_Object2 }, 0);
					btnLoadObjects2.Enabled = m_Object2 == null;
				}

				tableLayoutPanel1.RowStyles[0].Height = m_OrgTableLayoutPanelRowStyles0Height;
				pnlSelectObject1.Visible = true;
				pnlSelectObject2.Visible = true;
			}
			else
			{
				propertyGrid1.PropertyTree.SelectedIndex = 0;
				ClearTreeTagData(propertyGrid1.PropertyTree);
				ClearTreeTagData(propertyGrid2.PropertyTree);
				FindAndMarkAllDifferences(propertyGrid1.PropertyTree, propertyGrid2.PropertyTree);
				propertyGrid1.RefreshPropertyValues();
				propertyGrid2.RefreshPropertyValues();
				ExpandAll();
			}

			propertyGrid1.ResumeLayout();
			propertyGrid2.ResumeLayout();
		}

		/// <summary>
		/// Clears the box first, then imports devices when the file exists, or else uses
		/// givenObject when it is an object array. A null or empty result, or a null first entry,
		/// returns false and leaves the box empty. The selected entry is the last one whose UUID
		/// equals uuid, else 0. For example, UUIDs [5, 7, 5] with uuid 5 select index 2.
		/// </summary>
		private bool FillComboBox(ComboBoxEx comboBox, string file, object givenObject, ulong uuid)
		{
			bool returnValue = false;

			comboBox.SelectedIndex = -1;
			comboBox.DataSource = null;

			object[] devices = null;
			if (File.Exists(file))
			{
				devices = m_XDevices.ImportDeviceXMLs(file);
			}
			else if (givenObject is object[])
			{
				devices = givenObject as object[];
			}

			if (devices is not null && devices.Length > 0 && devices[0] is not null)
			{
				var objects = new List<ListObject>(devices.Length);
				int idx = -1;
				int idx2sel = 0;
				foreach (var obj in devices)
				{
					idx++;
					objects.Add(new ListObject(m_XDevices.Device.GetModuleName(obj), obj));
					if (m_XDevices.Device.GetUuid(obj) == uuid)
					{
						idx2sel = idx;
					}
				}

				comboBox.DataSource = objects;
				comboBox.DisplayMember = "Text";
				comboBox.ValueMember = "Object";
				comboBox.SelectedIndex = idx2sel;

				returnValue = true;
			}

			return returnValue;
		}

		/// <summary>
		/// Load attaches and FormClosing detaches with isClear true, so each tree carries one
		/// subscription per handler while the form is open.
		/// </summary>
		private void SetPropertyTreeEventHandlers(AdvTree tree, bool isClear = false)
		{
			if (!isClear)
			{
				tree.AfterExpand += PropertyTree_AfterExpand;
				tree.AfterCollapse += PropertyTree_AfterCollapse;
				tree.SelectionChanged += PropertyTree_SelectionChanged;
				tree.AfterNodeInsert += PropertyTree_AfterNodeInsert;
				tree.MouseWheel += propertyTree_MouseWheel;
			}
			else
			{
				tree.AfterExpand -= PropertyTree_AfterExpand;
				tree.AfterCollapse -= PropertyTree_AfterCollapse;
				tree.SelectionChanged -= PropertyTree_SelectionChanged;
				tree.AfterNodeInsert -= PropertyTree_AfterNodeInsert;
				tree.MouseWheel -= propertyTree_MouseWheel;
			}
		}

		/// <summary>
		/// Removing before adding keeps exactly one subscription per scroll bar, however often this
		/// runs. A tree without a scroll bar is skipped and hooked on a later call.
		/// </summary>
		private void SetScrollBarEventHandlers()
		{
			if (propertyGrid1.PropertyTree.VScrollBar != null)
			{
				propertyGrid1.PropertyTree.VScrollBar.Scroll -= propertyTreeVScrollBar_Scroll;
				propertyGrid1.PropertyTree.VScrollBar.Scroll += propertyTreeVScrollBar_Scroll;
			}

			if (propertyGrid2.PropertyTree.VScrollBar != null)
			{
				propertyGrid2.PropertyTree.VScrollBar.Scroll -= propertyTreeVScrollBar_Scroll;
				propertyGrid2.PropertyTree.VScrollBar.Scroll += propertyTreeVScrollBar_Scroll;
			}
		}

		/// <summary>
		/// Positions follow the convention that the read value is negative, with a valid range of
		/// -min to 0, where min is content height minus client height. Nothing happens unless both
		/// trees show a scroll bar.
		/// </summary>
		private static void SyncAutoScrollPosition(AdvTree treeSrc, AdvTree treeDst, eSyncMode syncMode)
		{
			if (treeSrc.VScrollBar == null || !treeSrc.VScrollBar.Visible)
			{
				return;
			}

			if (treeDst.VScrollBar == null || !treeDst.VScrollBar.Visible)
			{
				return;
			}

			var dataSrc = treeSrc.Tag as TreeTagData;
			var dataDst = treeDst.Tag as TreeTagData;
			var altProperties1 = dataSrc.Companions;
			var altProperties2 = dataDst.Companions;
			treeSrc.RecalcLayout();
			var posSrc = treeSrc.AutoScrollPosition;
			var posDst = treeDst.AutoScrollPosition;
			int heightSrc = treeSrc.ClientSize.Height;
			int heightDst = treeDst.ClientSize.Height;
			int minSrc = treeSrc.AutoScrollMinSize.Height - heightSrc;
			int minDst = treeDst.AutoScrollMinSize.Height - heightDst;
			// Both trees need a selected node to align their rows.
			if (treeSrc.SelectedNode is null || treeDst.SelectedNode is null)
			{
				return;
			}
			int srcSelectedY = treeSrc.SelectedNode.Bounds.Y;
			int dstSelectedY = treeDst.SelectedNode.Bounds.Y;

			switch (syncMode)
			{
				case eSyncMode.AsSource:
					// A source selection inside the client area puts the destination's selected
					// node at the same pixel row. For example, a source row at y 40 and a
					// destination node at relative y 300 give a destination position of -260.
					// Otherwise the source's first visible row and its companion are aligned
					// instead.
					if (srcSelectedY >= 0 && srcSelectedY < heightSrc)
					{
						posDst.Y = srcSelectedY - GetYFromBoundsRelative(treeDst.SelectedNode);
					}
					else
					{
						var nodeVisibleSrc = GetFirstVisibleNode(treeSrc);
						var nodeVisibleDst = FindNode(treeDst, altProperties1[nodeVisibleSrc.FullPath]);
						posDst.Y = nodeVisibleSrc.Bounds.Y - GetYFromBoundsRelative(nodeVisibleDst);
					}
					break;

				case eSyncMode.CenterSelected:
					// For example, a height of 400 and a relative Y of 1000 give -800, putting the
					// node 200 px from the top.
					posSrc.Y = (heightSrc / 2) - GetYFromBoundsRelative(treeSrc.SelectedNode);
					posDst.Y = (heightDst / 2) - GetYFromBoundsRelative(treeDst.SelectedNode);
					break;
			}

			// Both trees shift by the same amount, so their rows stay aligned. For example, 10 and
			// 30 become 0 and 20. Past the bottom with min 100 in both, -120 and -110 give
			// overshoots of -20 and -10; Min picks -20, which yields -100 and -90.
			if (posSrc.Y > 0 && posDst.Y > 0)
			{
				int value = Math.Min(posSrc.Y, posDst.Y);
				posSrc.Y -= value;
				posDst.Y -= value;
			}
			else if (posSrc.Y < -minSrc && posDst.Y < -minDst)
			{
				int valueSrc = minSrc + posSrc.Y;
				int valueDst = minDst + posDst.Y;
				int value = Math.Min(valueSrc, valueDst);
				posSrc.Y -= value;
				posDst.Y -= value;
			}
			treeSrc.AutoScrollPosition = posSrc;
			treeDst.AutoScrollPosition = posDst;
			treeDst.RecalcLayout();
		}

		/// <summary>
		/// Probes client Y from 0 up to the first root node's row height and returns the first node
		/// hit. Returns null for an empty tree or when no row is hit.
		/// </summary>
		private static Node GetFirstVisibleNode(AdvTree tree)
		{
			Node node = null;
			if (tree.Nodes.Count > 0)
			{
				int rowHight = tree.Nodes[0].Bounds.Height;
				for (int i = 0; i < rowHight; i++)
				{
					node = tree.GetNodeAt(i);
					if (node is not null)
					{
						break;
					}
				}
			}
			return node;
		}

		/// <summary>
		/// Reads the non-public BoundsRelative property through reflection. Returns -1 for a null
		/// node, a missing property or an empty rectangle. SyncAutoScrollPosition subtracts the
		/// result from an on-screen Y to get a scroll position.
		/// </summary>
		private static int GetYFromBoundsRelative(Node node)
		{
			int y = -1;

			if (node is null)
			{
				return y;
			}

			var boundRelPropInfo = node.GetType().GetProperty("BoundsRelative", BindingFlags.NonPublic | BindingFlags.Instance);
			if (boundRelPropInfo != default)
			{
				var boundRel = (Rectangle)(boundRelPropInfo.GetValue(node, null) ?? Rectangle.Empty);
				if (!boundRel.IsEmpty)
				{
					y = boundRel.Y;
				}
			}
			return y;
		}

		/// <summary>
		/// Vertical middle of the node's bounds; for example, Y 20 with height 16 gives 28. Returns
		/// -1 for null.
		/// </summary>
		private static int GetYFromBounds(Node node)
		{
			int y = -1;
			if (node is null)
			{
				return y;
			}

			y = node.Bounds.Y + (node.Bounds.Height / 2);
			return y;
		}

		private static void ClearTreeTagData(AdvTree tree)
		{
			(tree.Tag as TreeTagData).Clear();
		}

		private static SortedList<string, string> GetTreeTagDataProperties(AdvTree tree)
		{
			return (tree.Tag as TreeTagData).Properties;
		}

		private static List<string> GetTreeTagDataDifferences(AdvTree tree)
		{
			return (tree.Tag as TreeTagData).Differences;
		}

		/// <summary>
		/// Acts as a cache: an empty tree or an already filled Properties list returns at once.
		/// Otherwise it walks every node in pre-order through GetNextNode, storing the second
		/// cell's text or an empty string. A repeated path keeps its first value.
		/// </summary>
		private static void CollectAllProperties(AdvTree tree)
		{
			if (tree.Nodes.Count == 0)
			{
				return;
			}

			var properties = GetTreeTagDataProperties(tree);
			if (properties.Count > 0)
			{
				return;
			}

			var node = tree.Nodes[0];
			while (node is not null)
			{
				string fullPath = node.FullPath;
				string val = node.Cells.Count > 1 ? node.Cells[1].Text : string.Empty;
				if (!properties.ContainsKey(fullPath))
				{
					properties.Add(fullPath, val);
				}
				node = GetNextNode(node);
			}
		}

		/// <summary>
		/// Merges the two sorted path lists in step. A path in both trees is its own companion and
		/// is a difference when the value texts differ. A path in only one tree is a difference,
		/// and its companion is the last path handled in the other tree. For example, [A,B,D]
		/// against [A,C,D]: A matches, C gets companion A, then B gets companion C, and D matches.
		/// The return value is true when any difference was recorded. Empty trees return false with
		/// the differences cleared.
		/// </summary>
		private static bool CollectAllDifferences(AdvTree tree1, AdvTree tree2)
		{
			var data1 = tree1.Tag as TreeTagData;
			var data2 = tree2.Tag as TreeTagData;
			data1.ClearDifferences();
			data2.ClearDifferences();
			(tree1.Parent as AdvPropertyGrid).RefreshPropertyValues();
			(tree2.Parent as AdvPropertyGrid).RefreshPropertyValues();

			if (tree1.Nodes.Count == 0 || tree2.Nodes.Count == 0)
			{
				return false;
			}

			var properties1 = data1.Properties;
			var properties2 = data2.Properties;
			var altProperties1 = data1.Companions;
			var altProperties2 = data2.Companions;
			var diffProperties1 = data1.Differences;
			var diffProperties2 = data2.Differences;

			var pathLast = string.Empty;
			var pathLast2 = string.Empty;
			int pos1 = 0;
			int pos2 = 0;
			while (pos1 < properties1.Count && pos2 < properties2.Count)
			{
				var key1 = properties1.Keys[pos1];
				var key2 = properties2.Keys[pos2];
				if (key1 == key2)
				{
					altProperties1.Add(key1, key1);
					altProperties2.Add(key2, key2);
					if (properties1.Values[pos1] != properties2.Values[pos2])
					{
						diffProperties1.Add(key1);
						diffProperties2.Add(key2);
					}
					pathLast = key1;
					pathLast2 = key2;
					pos1++;
					pos2++;
				}
				else
				{
					if (!properties1.ContainsKey(key2))
					{
						altProperties2.Add(key2, pathLast);
						diffProperties2.Add(key2);
						pathLast2 = key2;
						pos2++;
					}
					if (!properties2.ContainsKey(key1))
					{
						altProperties1.Add(key1, pathLast2);
						diffProperties1.Add(key1);
						pathLast = key1;
						pos1++;
					}
				}
			}
			while (pos1 < properties1.Count)
			{
				pathLast = properties1.Keys[pos1++];
				altProperties1.Add(pathLast, pathLast2);
				diffProperties1.Add(pathLast);
			}
			while (pos2 < properties2.Count)
			{
				pathLast2 = properties2.Keys[pos2++];
				altProperties2.Add(pathLast2, pathLast);
				diffProperties2.Add(pathLast2);
			}
			(tree1.Parent as AdvPropertyGrid).RefreshPropertyValues();
			(tree2.Parent as AdvPropertyGrid).RefreshPropertyValues();;
			return diffProperties1.Count > 0 || diffProperties2.Count > 0;
		}

		/// <summary>
		/// Records the node's path in its own tree's Differences, once per path.
		/// </summary>
		private static void AddDifference(Node node)
		{
			var differences = GetTreeTagDataDifferences((node as PropertyNode).TreeControl);
			var fullPath = node.FullPath;
			if (!differences.Contains(fullPath))
			{
				differences.Add(fullPath);
			}
		}

		/// <summary>
		/// Only grids that have nodes are expanded. Grid 1 takes focus, and the scroll handlers are
		/// hooked again because expansion can add scroll bars.
		/// </summary>
		private void ExpandAll()
		{
			if (propertyGrid1.PropertyTree.Nodes.Count > 0)
			{
				propertyGrid1.ExpandAllGridItems();
				propertyGrid1.Select();
			}

			if (propertyGrid2.PropertyTree.Nodes.Count > 0)
			{
				propertyGrid2.ExpandAllGridItems();
			}

			SetScrollBarEventHandlers();
		}

		/// <summary>
		/// Expands from the root down. The node is looked up again by path after its ancestors
		/// open, because opening a node can create its children (see HasChildProperties).
		/// </summary>
		private static void ExpandParents(Node node)
		{
			if (node is null)
			{
				return;
			}

			var tree = node.TreeControl;
			var path = node.FullPath;
			ExpandParents(node.Parent);
			node = FindNode(tree, path);

			if (!node.Expanded)
			{
				node.Expand(eTreeAction.Code);
			}
		}

		/// <summary>
		/// Only the ancestors are expanded, not the node. The node is then looked up again by path
		/// and selected as a code action.
		/// </summary>
		private static void ExpandParentsAndSelect(Node node)
		{
			var tree = node.TreeControl;
			var path = node.FullPath;
			ExpandParents(node.Parent);
			node = FindNode(tree, path);

			tree.SelectNode(node, eTreeAction.Code);
		}

		/// <summary>
		/// The companion path comes from the selected node's own tree. Nothing is done before a
		/// comparison has filled Companions. The flag set around SelectNode stops the other tree's
		/// SelectionChanged from mirroring back.
		/// </summary>
		private void SyncSelectedNode(AdvTree advTree, Node selNode)
		{
			if (advTree.Nodes.Count == 0)
			{
				return;
			}

			var data = selNode.TreeControl.Tag as TreeTagData;
			if (data.Companions.Count == 0)
			{
				return;
			}

			var searchedPath = data.Companions[selNode.FullPath];
			var node = FindNode(advTree, searchedPath);
			if (node is not null && advTree.SelectedNode != node)
			{
				m_IsInternalSelectNode = true;
				advTree.SelectNode(node, eTreeAction.Code);
				m_IsInternalSelectNode = false;
			}
		}

		/// <summary>
		/// A property node that reports child properties but has no child nodes yet is expanded and
		/// collapsed inside BeginUpdate/EndUpdate, so its children exist for the traversal. Code
		/// actions make the expand and collapse handlers return early.
		/// </summary>
		private static bool HasChildProperties(Node node)
		{
			if (node is PropertyNode propertyNode)
			{
				if (propertyNode.HasChildProperties && !propertyNode.HasChildNodes)
				{
					propertyNode.TreeControl.BeginUpdate();
					propertyNode.Expand(eTreeAction.Code);
					propertyNode.Collapse(eTreeAction.Code);
					propertyNode.TreeControl.EndUpdate();
				}
				return propertyNode.HasChildProperties;
			}
			return node.HasChildNodes;
		}

		private static Node FindNode(AdvTree treeDest, string searchPath)
		{
			Node node = null;
			foreach (Node nodeBase in treeDest.Nodes)
			{
				node = FindNode(nodeBase, searchPath);
				if (node is not null)
				{
					break;
				}
			}

			return node;
		}

		/// <summary>
		/// Treats ';' as the path separator and descends only into the child whose path prefixes
		/// the search. With no deeper match it returns that child, the nearest existing ancestor.
		/// For example, "Cat;Prop;Sub" returns Prop when Sub is absent. Returns null when no child
		/// matches.
		/// </summary>
		private static Node FindNode(Node baseNode, string searchPath)
		{
			if (searchPath.Equals(baseNode.FullPath))
			{
				return baseNode;
			}

			foreach (Node childNode in baseNode.Nodes)
			{
				string nodePath = childNode.FullPath;
				if (searchPath.Equals(nodePath))
				{
					return childNode;
				}

				if (searchPath.StartsWith(nodePath + ";"))
				{
					if (childNode.Nodes.Count > 0)
					{
						var foundNode = FindNode(childNode, searchPath);
						if (foundNode is not null)
						{
							return foundNode;
						}
					}
					return childNode;
				}
			}
			return null;
		}

		/// <summary>
		/// Steps both trees in parallel from node1 and node2 with getNodeFunc. On success the refs
		/// hold the pair to select. When one walk runs out first, the other tree's next node is
		/// returned. When both run out, or neither node moves, the result is false.
		/// </summary>
		private static bool FindDifference(Func<Node, Node> getNodeFunc, ref Node node1, ref Node node2)
		{
			var found = false;

			if (node1 is null && node2 is null)
			{
				return false;
			}

			if (node1 is null)
			{
				return false;
			}

			if (node2 is null)
			{
				return false;
			}
			var data1 = node1.TreeControl.Tag as TreeTagData;
			var data2 = node2.TreeControl.Tag as TreeTagData;
			var altProperties1 = data1.Companions;
			var altProperties2 = data2.Companions;
			var diffProperties1 = data1.Differences;
			var diffProperties2 = data2.Differences;
			Node node1Next = node1;
			Node node2Next = node2;
			while (!found)
			{
				node1Next = getNodeFunc(node1Next);
				node2Next = getNodeFunc(node2Next);

				if (node1Next is null && node2Next is null)
				{
					break;
				}

				if (node1Next is null)
				{
					found = true;
					node2 = node2Next;
					break;
				}

				if (node2Next is null)
				{
					found = true;
					node1 = node1Next;
					break;
				}

				if (node1 == node1Next && node2 == node2Next)
				{
					SystemSounds.Hand.Play();
					break;
				}
				string path1 = node1Next.FullPath;
				string path2 = node2Next.FullPath;

				// When one tree's next path equals the other tree's current path, that other tree
				// is held on its current node so both walks meet on the same path again.
				if (path1 != path2)
				{
					if (path1 == node2.FullPath)
					{
						node2Next = node2;
						path2 = node2Next.FullPath;
					}
					else if (path2 == node1.FullPath)
					{
						node1Next = node1;
						path1 = node1Next.FullPath;
					}
				}

				bool differenceFound1 = diffProperties1.Contains(path1);
				bool differenceFound2 = diffProperties2.Contains(path2);
				found = differenceFound1 || differenceFound2;
				if (path1 == path2)
				{
					if (!found)
					{
						continue;
					}

					node1 = node1Next;
					node2 = node2Next;
					break;
				}

				var altPath1 = altProperties1[path1];
				var altPath2 = altProperties2[path2];

				bool containsPath2 = altProperties1.ContainsKey(path2);
				bool containsPath1 = altProperties2.ContainsKey(path1);

				// With both paths marked: if neither path exists in the other tree, both next
				// nodes are taken. If only path2 exists in tree 1, node1Next is paired with its
				// companion in tree 2, and the reverse when only path1 exists in tree 2.
				if (differenceFound1 && differenceFound2)
				{
					if (!containsPath2 && !containsPath1)
					{
						node1 = node1Next;
						node2 = node2Next;
					}
					else if (!containsPath1)
					{
						node1 = node1Next;
						node2 = FindNode(node2.TreeControl, altPath1);
					}
					else if (!containsPath2)
					{
						node1 = FindNode(node1.TreeControl, altPath2);
						node2 = node2Next;
					}
				}
				else if (differenceFound1)
				{
					node1 = node1Next;
					node2 = FindNode(node2.TreeControl, altPath1);
				}
				else if (differenceFound2)
				{
					node1 = FindNode(node1.TreeControl, altPath2);
					node2 = node2Next;
				}
			}
			return found;
		}

		private static Node GetPreviousNode(Node node)
		{
			return GetPreviousNode(node, false);
		}

		/// <summary>
		/// Reverse pre-order. Without descending into the node itself, it returns the previous
		/// sibling's deepest last descendant, else the parent. For example, with siblings A
		/// (children A1, A2) and B, the node before B is A2 and the node before A1 is A.
		/// </summary>
		private static Node GetPreviousNode(Node node, bool isSearchWithChildren)
		{
			if (isSearchWithChildren && HasChildProperties(node))
			{
				if (HasChildProperties(node.LastNode))
				{
					return GetPreviousNode(node.LastNode, true);
				}
				return node.LastNode;
			}

			if (node.PrevNode is not null)
			{
				if (HasChildProperties(node.PrevNode))
				{
					return GetPreviousNode(node.PrevNode, true);
				}
				return node.PrevNode;
			}

			if (node.Parent is not null)
			{
				return node.Parent;
			}

			return null;
		}

		private static Node GetNextNode(Node node)
		{
			return GetNextNode(node, true);
		}

		/// <summary>
		/// Pre-order: the first child, else the next sibling, else the parent's next sibling,
		/// climbing without descending again. Returns null after the last node.
		/// </summary>
		private static Node GetNextNode(Node node, bool isSearchWithChildren)
		{
			if (isSearchWithChildren && HasChildProperties(node))
			{
				return node.Nodes[0];
			}

			if (node.NextNode is not null)
			{
				return node.NextNode;
			}

			if (node.Parent is not null)
			{
				return GetNextNode(node.Parent, false);
			}

			return null;
		}

		/// <summary>
		/// The same style is set for the normal, selected and expanded states, so the highlight
		/// shows in each of them.
		/// </summary>
		private static void MarkDifference(Node node)
		{
			var propertyNode = node as PropertyNode;
			var tree = propertyNode.TreeControl;
			node.Style = node.StyleSelected = node.StyleExpanded = tree.Styles["DifferenceStyle"];
		}

		/// <summary>
		/// The navigation items are disabled first and re-enabled only when CollectAllDifferences
		/// reports a difference. Properties are collected only when the cache is empty.
		/// </summary>
		private static void FindAndMarkAllDifferences(AdvTree tree1, AdvTree tree2)
		{
			CollectAllProperties(tree1);
			CollectAllProperties(tree2);
			var propGridBar = (tree2.Parent as AdvPropertyGrid).Toolbar;
			propGridBar.Items["bixFindPreviuosDifference"].Enabled = false;
			propGridBar.Items["bixFindNextDifference"].Enabled = false;
			if (CollectAllDifferences(tree1, tree2))
			{
				propGridBar.Items["bixFindPreviuosDifference"].Enabled = true;
				propGridBar.Items["bixFindNextDifference"].Enabled = true;
			}
			tree1.Select();
		}

		private static void SelectPreviousDifference(AdvTree tree1, AdvTree tree2)
		{
			SelectDifference(tree1, tree2, GetPreviousNode);
		}

		private static void SelectNextDifference(AdvTree tree1, AdvTree tree2)
		{
			SelectDifference(tree1, tree2, GetNextNode);
		}

		/// <summary>
		/// Starts from the current selections. When only one tree has a selection, the node at the
		/// same path in the other tree is used. On success both trees select their node with
		/// ancestors expanded and are centered; otherwise a sound plays.
		/// </summary>
		private static void SelectDifference(AdvTree tree1, AdvTree tree2, Func<Node, Node> getNodeFunc)
		{
			var node1 = tree1.SelectedNode;
			var node2 = tree2.SelectedNode;

			if (node1 is null && node2 is not null)
			{
				node1 = FindNode(tree1, node2.FullPath);
			}
			else if (node1 is not null && node2 is null)
			{
				node2 = FindNode(tree2, node1.FullPath);
			}
			if (FindDifference(getNodeFunc, ref node1, ref node2))
			{
				ExpandParentsAndSelect(node1);
				ExpandParentsAndSelect(node2);
				SyncAutoScrollPosition(tree1, tree2, eSyncMode.CenterSelected);
			}
			else
			{
				SystemSounds.Hand.Play();
			}
			tree1.Select();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both combo boxes share one SelectedIndexChanged handler, both load buttons one Click
		/// handler, and both grids one PropertiesLoaded handler; each handler tells the sides apart
		/// by its sender.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			var resources = new ComponentResourceManager(typeof(frmDialogCompareObjects));
			panel2 = new System.Windows.Forms.Panel();
			contextMenuBar1 = new ContextMenuBar();
			bixPropGrid1Context = new ButtonItem();
			bixExpandAll = new ButtonItem();
			bixCollapseAll = new ButtonItem();
			bixPropGrid2Context = new ButtonItem();
			bixFindPreviuosDifference = new ButtonItem();
			bixFindNextDifference = new ButtonItem();
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			pnlSelectObject1 = new System.Windows.Forms.Panel();
			cboixSelectObject1 = new ComboBoxEx();
			btnLoadObjects1 = new ButtonX();
			pnlSelectObject2 = new System.Windows.Forms.Panel();
			cboixSelectObject2 = new ComboBoxEx();
			btnLoadObjects2 = new ButtonX();
			propertyGrid1 = new AdvPropertyGrid();
			propertyGrid2 = new AdvPropertyGrid();
			panel3 = new System.Windows.Forms.Panel();
			lblInfo = new LabelX();
			imlIcons = new System.Windows.Forms.ImageList(components);
			toolTip1 = new System.Windows.Forms.ToolTip(components);
			superTooltip1 = new SuperTooltip();
			openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			panel2.SuspendLayout();
			((ISupportInitialize)contextMenuBar1).BeginInit();
			tableLayoutPanel1.SuspendLayout();
			pnlSelectObject1.SuspendLayout();
			pnlSelectObject2.SuspendLayout();
			((ISupportInitialize)propertyGrid1).BeginInit();
			((ISupportInitialize)propertyGrid2).BeginInit();
			SuspendLayout();
			// 
			// bottomDockSite
			// 
			resources.ApplyResources(bottomDockSite, "bottomDockSite");
			// 
			// panel1
			// 
			resources.ApplyResources(panel1, "panel1");
			// 
			// panel2
			// 
			panel2.BackColor = Color.Transparent;
			panel2.Controls.Add(contextMenuBar1);
			panel2.Controls.Add(tableLayoutPanel1);
			panel2.Controls.Add(panel3);
			panel2.Controls.Add(lblInfo);
			resources.ApplyResources(panel2, "panel2");
			panel2.Name = "panel2";
			// 
			// contextMenuBar1
			// 
			contextMenuBar1.AntiAlias = true;
			contextMenuBar1.DockSide = eDockSide.Document;
			resources.ApplyResources(contextMenuBar1, "contextMenuBar1");
			contextMenuBar1.Items.AddRange(new BaseItem[] { bixPropGrid1Context, bixPropGrid2Context });
			contextMenuBar1.Name = "contextMenuBar1";
			contextMenuBar1.Stretch = true;
			contextMenuBar1.Style = eDotNetBarStyle.StyleManagerControlled;
			contextMenuBar1.TabStop = false;
			// 
			// bixPropGrid1Context
			// 
			bixPropGrid1Context.AutoExpandOnClick = true;
			bixPropGrid1Context.Name = "bixPropGrid1Context";
			bixPropGrid1Context.SubItems.AddRange(new BaseItem[] { bixExpandAll, bixCollapseAll });
			resources.ApplyResources(bixPropGrid1Context, "bixPropGrid1Context");
			// 
			// bixExpandAll
			// 
			bixExpandAll.BeginGroup = true;
			bixExpandAll.Name = "bixExpandAll";
			resources.ApplyResources(bixExpandAll, "bixExpandAll");
			bixExpandAll.Click += bixExpandAll_Click;
			// 
			// bixCollapseAll
			// 
			bixCollapseAll.Name = "bixCollapseAll";
			resources.ApplyResources(bixCollapseAll, "bixCollapseAll");
			bixCollapseAll.Click += bixCollapseAll_Click;
			// 
			// bixPropGrid2Context
			// 
			bixPropGrid2Context.AutoExpandOnClick = true;
			bixPropGrid2Context.Name = "bixPropGrid2Context";
			bixPropGrid2Context.SubItems.AddRange(new BaseItem[] { bixFindPreviuosDifference, bixFindNextDifference });
			resources.ApplyResources(bixPropGrid2Context, "bixPropGrid2Context");
			// 
			// bixFindPreviuosDifference
			// 
			bixFindPreviuosDifference.BeginGroup = true;
			bixFindPreviuosDifference.Name = "bixFindPreviuosDifference";
			superTooltip1.SetSuperTooltip(bixFindPreviuosDifference, new SuperTooltipInfo(
				resources.GetString("bixFindPreviuosDifference.SuperTooltip"),
				resources.GetString("bixFindPreviuosDifference.SuperTooltip1"),
				resources.GetString("bixFindPreviuosDifference.SuperTooltip2"),
				(Image)resources.GetObject("bixFindPreviuosDifference.SuperTooltip3"),
				(Image)resources.GetObject("bixFindPreviuosDifference.SuperTooltip4"),
				(eTooltipColor)resources.GetObject("bixFindPreviuosDifference.SuperTooltip5"),
				(bool)resources.GetObject("bixFindPreviuosDifference.SuperTooltip6"),
				(bool)resources.GetObject("bixFindPreviuosDifference.SuperTooltip7"),
				(Size)resources.GetObject("bixFindPreviuosDifference.SuperTooltip8")));
			resources.ApplyResources(bixFindPreviuosDifference, "bixFindPreviuosDifference");
			bixFindPreviuosDifference.Click += bixFindPreviousDifference_Click;
			// 
			// bixFindNextDifference
			// 
			bixFindNextDifference.Name = "bixFindNextDifference";
			superTooltip1.SetSuperTooltip(bixFindNextDifference, new SuperTooltipInfo(
				resources.GetString("bixFindNextDifference.SuperTooltip"),
				resources.GetString("bixFindNextDifference.SuperTooltip1"),
				resources.GetString("bixFindNextDifference.SuperTooltip2"),
				(Image)resources.GetObject("bixFindNextDifference.SuperTooltip3"),
				(Image)resources.GetObject("bixFindNextDifference.SuperTooltip4"),
				(eTooltipColor)resources.GetObject("bixFindNextDifference.SuperTooltip5"),
				(bool)resources.GetObject("bixFindNextDifference.SuperTooltip6"),
				(bool)resources.GetObject("bixFindNextDifference.SuperTooltip7"),
				(Size)resources.GetObject("bixFindNextDifference.SuperTooltip8")));
			resources.ApplyResources(bixFindNextDifference, "bixFindNextDifference");
			bixFindNextDifference.Click += bixFindNextDifference_Click;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(pnlSelectObject1, 0, 0);
			tableLayoutPanel1.Controls.Add(pnlSelectObject2, 1, 0);
			tableLayoutPanel1.Controls.Add(propertyGrid1, 0, 1);
			tableLayoutPanel1.Controls.Add(propertyGrid2, 1, 1);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// pnlSelectObject1
			// 
			pnlSelectObject1.Controls.Add(cboixSelectObject1);
			pnlSelectObject1.Controls.Add(btnLoadObjects1);
			resources.ApplyResources(pnlSelectObject1, "pnlSelectObject1");
			pnlSelectObject1.Name = "pnlSelectObject1";
			// 
			// cboixSelectObject1
			// 
			cboixSelectObject1.DisplayMember = "Text";
			resources.ApplyResources(cboixSelectObject1, "cboixSelectObject1");
			cboixSelectObject1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			cboixSelectObject1.DropDownStyle = ComboBoxStyle.DropDownList;
			cboixSelectObject1.FormattingEnabled = true;
			cboixSelectObject1.Name = "cboixSelectObject1";
			cboixSelectObject1.Style = eDotNetBarStyle.StyleManagerControlled;
			cboixSelectObject1.SelectedIndexChanged += cboixSelectObject_SelectedIndexChanged;
			// 
			// btnLoadObjects1
			// 
			btnLoadObjects1.AccessibleRole = AccessibleRole.PushButton;
			btnLoadObjects1.ColorTable = eButtonColor.OrangeWithBackground;
			resources.ApplyResources(btnLoadObjects1, "btnLoadObjects1");
			btnLoadObjects1.Name = "btnLoadObjects1";
			btnLoadObjects1.Style = eDotNetBarStyle.StyleManagerControlled;
			btnLoadObjects1.Click += btnLoadObjects_Click;
			// 
			// pnlSelectObject2
			// 
			pnlSelectObject2.Controls.Add(cboixSelectObject2);
			pnlSelectObject2.Controls.Add(btnLoadObjects2);
			resources.ApplyResources(pnlSelectObject2, "pnlSelectObject2");
			pnlSelectObject2.Name = "pnlSelectObject2";
			// 
			// cboixSelectObject2
			// 
			cboixSelectObject2.DisplayMember = "Text";
			resources.ApplyResources(cboixSelectObject2, "cboixSelectObject2");
			cboixSelectObject2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			cboixSelectObject2.DropDownStyle = ComboBoxStyle.DropDownList;
			cboixSelectObject2.FormattingEnabled = true;
			cboixSelectObject2.Name = "cboixSelectObject2";
			cboixSelectObject2.Style = eDotNetBarStyle.StyleManagerControlled;
			cboixSelectObject2.SelectedIndexChanged += cboixSelectObject_SelectedIndexChanged;
			// 
			// btnLoadObjects2
			// 
			btnLoadObjects2.AccessibleRole = AccessibleRole.PushButton;
			btnLoadObjects2.ColorTable = eButtonColor.OrangeWithBackground;
			resources.ApplyResources(btnLoadObjects2, "btnLoadObjects2");
			btnLoadObjects2.Name = "btnLoadObjects2";
			btnLoadObjects2.Style = eDotNetBarStyle.StyleManagerControlled;
			btnLoadObjects2.Click += btnLoadObjects_Click;
			// 
			// propertyGrid1
			// 
			resources.ApplyResources(propertyGrid1, "propertyGrid1");
			propertyGrid1.GridLinesColor = Color.WhiteSmoke;
			propertyGrid1.Name = "propertyGrid1";
			propertyGrid1.SearchBoxVisible = false;
			propertyGrid1.TabKeyNavigation = false;
			propertyGrid1.PropertiesLoaded += propertyGrid1_PropertiesLoaded;
			// 
			// propertyGrid2
			// 
			resources.ApplyResources(propertyGrid2, "propertyGrid2");
			propertyGrid2.GridLinesColor = Color.WhiteSmoke;
			propertyGrid2.Name = "propertyGrid2";
			propertyGrid2.SearchBoxVisible = false;
			propertyGrid2.TabKeyNavigation = false;
			propertyGrid2.PropertiesLoaded += propertyGrid1_PropertiesLoaded;
			// 
			// panel3
			// 
			resources.ApplyResources(panel3, "panel3");
			panel3.Name = "panel3";
			// 
			// lblInfo
			// 
			lblInfo.BackColor = SystemColors.Info;
			lblInfo.BackgroundStyle.CornerType = eCornerType.Square;
			lblInfo.BorderType = eBorderType.SingleLine;
			resources.ApplyResources(lblInfo, "lblInfo");
			lblInfo.Name = "lblInfo";
			lblInfo.PaddingBottom = 2;
			lblInfo.PaddingLeft = 2;
			lblInfo.PaddingRight = 2;
			lblInfo.PaddingTop = 2;
			lblInfo.TextLineAlignment = StringAlignment.Near;
			lblInfo.WordWrap = true;
			// 
			// imlIcons
			// 
			imlIcons.ImageStream = (ImageListStreamer)resources.GetObject("imlIcons.ImageStream");
			imlIcons.TransparentColor = Color.Transparent;
			imlIcons.Images.SetKeyName(0, "Chart-Line");
			// 
			// superTooltip1
			// 
			superTooltip1.DelayTooltipHideDuration = 1000;
			superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			// 
			// openFileDialog1
			// 
			openFileDialog1.DefaultExt = "qx";
			resources.ApplyResources(openFileDialog1, "openFileDialog1");
			openFileDialog1.RestoreDirectory = true;
			openFileDialog1.SupportMultiDottedExtensions = true;
			// 
			// frmDialogCompareObjects
			// 
			resources.ApplyResources(this, "$this");
			Controls.Add(panel2);
			Name = "frmDialogCompareObjects";
			FormClosing += frmDialogCompareObjects_FormClosing;
			Load += frmDialogCompareObjects_Load;
			Resize += frmDialogCompareObjects_Resize;
			Controls.SetChildIndex(panel1, 0);
			Controls.SetChildIndex(bottomDockSite, 0);
			Controls.SetChildIndex(panel2, 0);
			panel2.ResumeLayout(false);
			((ISupportInitialize)contextMenuBar1).EndInit();
			tableLayoutPanel1.ResumeLayout(false);
			pnlSelectObject1.ResumeLayout(false);
			pnlSelectObject2.ResumeLayout(false);
			((ISupportInitialize)propertyGrid1).EndInit();
			((ISupportInitialize)propertyGrid2).EndInit();
			ResumeLayout(false);
		}
	}
}
