namespace SELDAVIK.XUpdater.GUI
{
	partial class frmDialogScan
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogScan));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.advTreeStoredList = new SELDAVIK.GUI.UserControls.SELDAVIKCheckedAdvTree();
			this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyleNormal = new DevComponents.DotNetBar.ElementStyle();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbtnAdd = new System.Windows.Forms.ToolStripButton();
			this.tsbtnRemove = new System.Windows.Forms.ToolStripButton();
			this.tsbtnRemoveAll = new System.Windows.Forms.ToolStripButton();
			this.advTreeScannedListForStore = new SELDAVIK.GUI.UserControls.SELDAVIKAdvTree();
			this.nodeConnector3 = new DevComponents.AdvTree.NodeConnector();
			this.colName = new DevComponents.AdvTree.ColumnHeader();
			this.colUuid = new DevComponents.AdvTree.ColumnHeader();
			this.colIpAddress = new DevComponents.AdvTree.ColumnHeader();
			this.colSubnetMask = new DevComponents.AdvTree.ColumnHeader();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblInfo = new DevComponents.DotNetBar.LabelX();
			this.rbScanAndSelect = new System.Windows.Forms.RadioButton();
			this.rbScanUuids = new System.Windows.Forms.RadioButton();
			this.rbScanWholeSystem = new System.Windows.Forms.RadioButton();
			this.rbScanIpRange = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.txtUuids = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbDontScan = new System.Windows.Forms.CheckBox();
			this.txtIpAddresses = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tabControl1 = new DevComponents.DotNetBar.TabControl();
			this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
			this.tabStoredList = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
			this.advTreeScannedList = new SELDAVIK.GUI.UserControls.SELDAVIKCheckedAdvTree();
			this.colModuleType = new DevComponents.AdvTree.ColumnHeader();
			this.colComment = new DevComponents.AdvTree.ColumnHeader();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyleRed = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyleGray = new DevComponents.DotNetBar.ElementStyle();
			this.tabScannedList = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
			this.advTreeIpListFromFile = new SELDAVIK.GUI.UserControls.SELDAVIKCheckedAdvTree();
			this.nodeConnector4 = new DevComponents.AdvTree.NodeConnector();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnEditFile = new DevComponents.DotNetBar.ButtonX();
			this.btnOpenFile = new DevComponents.DotNetBar.ButtonX();
			this.txtIpFile = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tabIpFile = new DevComponents.DotNetBar.TabItem(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnRescan = new DevComponents.DotNetBar.ButtonX();
			this.btnFlashModuleLed = new DevComponents.DotNetBar.ButtonX();
			this.btnEditNetworkSettings = new DevComponents.DotNetBar.ButtonX();
			this.bar1 = new DevComponents.DotNetBar.Bar();
			this.biOptionsMenu = new DevComponents.DotNetBar.ButtonItem();
			this.biSelectNetworkAdapters = new DevComponents.DotNetBar.ButtonItem();
			this.biAllNetworkAdapters = new DevComponents.DotNetBar.ButtonItem();
			this.biFireWireNetworkAdapter = new DevComponents.DotNetBar.ButtonItem();
			this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
			this.dockSite4 = new DevComponents.DotNetBar.DockSite();
			this.dockSite1 = new DevComponents.DotNetBar.DockSite();
			this.dockSite2 = new DevComponents.DotNetBar.DockSite();
			this.dockSite8 = new DevComponents.DotNetBar.DockSite();
			this.dockSite5 = new DevComponents.DotNetBar.DockSite();
			this.dockSite6 = new DevComponents.DotNetBar.DockSite();
			this.dockSite7 = new DevComponents.DotNetBar.DockSite();
			this.dockSite3 = new DevComponents.DotNetBar.DockSite();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
			this.highlightFlashTimer = new System.Windows.Forms.Timer(this.components);
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.advTreeStoredList)).BeginInit();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.advTreeScannedListForStore)).BeginInit();
			this.panel2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabControlPanel2.SuspendLayout();
			this.tabControlPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.advTreeScannedList)).BeginInit();
			this.tabControlPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.advTreeIpListFromFile)).BeginInit();
			this.panel3.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			this.SuspendLayout();
			// 
			// bottomDockSite
			// 
			resources.ApplyResources(this.bottomDockSite, "bottomDockSite");
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.advTreeStoredList);
			this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.advTreeScannedListForStore);
			this.splitContainer1.Resize += new System.EventHandler(this.splitContainer1_Resize);
			// 
			// advTreeStoredList
			// 
			this.advTreeStoredList.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTreeStoredList.BackColor = System.Drawing.Color.White;
			this.advTreeStoredList.BackgroundStyle.Class = "TreeBorderKey";
			this.advTreeStoredList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.advTreeStoredList.CheckBoxImageChecked = global::SELDAVIK.XUpdater.Properties.Resources.Checkbox_black_checked13;
			this.advTreeStoredList.CheckBoxImageIndeterminate = global::SELDAVIK.XUpdater.Properties.Resources.Checkbox_black_unchecked_gray13;
			this.advTreeStoredList.CheckBoxImageUnChecked = global::SELDAVIK.XUpdater.Properties.Resources.Checkbox_black_unchecked13;
			resources.ApplyResources(this.advTreeStoredList, "advTreeStoredList");
			this.advTreeStoredList.DoubleClickTogglesNode = false;
			this.advTreeStoredList.DragDropEnabled = false;
			this.advTreeStoredList.DragDropNodeCopyEnabled = false;
			this.advTreeStoredList.ExpandWidth = 0;
			this.advTreeStoredList.HotTracking = true;
			this.advTreeStoredList.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.advTreeStoredList.Name = "advTreeStoredList";
			this.advTreeStoredList.NodesConnector = this.nodeConnector2;
			this.advTreeStoredList.NodeStyle = this.elementStyleNormal;
			this.advTreeStoredList.PathSeparator = ";";
			this.advTreeStoredList.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
			this.advTreeStoredList.Leave += new System.EventHandler(this.advTree_Leave);
			this.advTreeStoredList.Enter += new System.EventHandler(this.advTree_Enter);
			this.advTreeStoredList.SelectedIndexChanged += new System.EventHandler(this.advTree_SelectedIndexChanged);
			this.advTreeStoredList.DataNodeCreated += new DevComponents.DotNetBar.Controls.DataNodeEventHandler(this.advTree_DataNodeCreated);
			this.advTreeStoredList.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.advTreeScannedList_AfterCheck);
			// 
			// nodeConnector2
			// 
			this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyleNormal
			// 
			this.elementStyleNormal.Class = "";
			this.elementStyleNormal.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleNormal.Name = "elementStyleNormal";
			this.elementStyleNormal.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbtnAdd,
			this.tsbtnRemove,
			this.tsbtnRemoveAll});
			this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
			this.toolStrip1.Name = "toolStrip1";
			// 
			// tsbtnAdd
			// 
			this.tsbtnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.tsbtnAdd, "tsbtnAdd");
			this.tsbtnAdd.Name = "tsbtnAdd";
			this.tsbtnAdd.Click += new System.EventHandler(this.tsbtnAdd_Click);
			// 
			// tsbtnRemove
			// 
			this.tsbtnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.tsbtnRemove, "tsbtnRemove");
			this.tsbtnRemove.Name = "tsbtnRemove";
			this.tsbtnRemove.Click += new System.EventHandler(this.tsbtnRemove_Click);
			// 
			// tsbtnRemoveAll
			// 
			this.tsbtnRemoveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.tsbtnRemoveAll, "tsbtnRemoveAll");
			this.tsbtnRemoveAll.Name = "tsbtnRemoveAll";
			this.tsbtnRemoveAll.Click += new System.EventHandler(this.tsbtnRemoveAll_Click);
			// 
			// advTreeScannedListForStore
			// 
			this.advTreeScannedListForStore.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTreeScannedListForStore.BackColor = System.Drawing.Color.White;
			this.advTreeScannedListForStore.BackgroundStyle.Class = "TreeBorderKey";
			this.advTreeScannedListForStore.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.advTreeScannedListForStore, "advTreeScannedListForStore");
			this.advTreeScannedListForStore.DoubleClickTogglesNode = false;
			this.advTreeScannedListForStore.DragDropEnabled = false;
			this.advTreeScannedListForStore.DragDropNodeCopyEnabled = false;
			this.advTreeScannedListForStore.ExpandWidth = 0;
			this.advTreeScannedListForStore.HotTracking = true;
			this.advTreeScannedListForStore.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.advTreeScannedListForStore.MultiSelect = true;
			this.advTreeScannedListForStore.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
			this.advTreeScannedListForStore.Name = "advTreeScannedListForStore";
			this.advTreeScannedListForStore.NodesConnector = this.nodeConnector3;
			this.advTreeScannedListForStore.NodeStyle = this.elementStyleNormal;
			this.advTreeScannedListForStore.PathSeparator = ";";
			this.advTreeScannedListForStore.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
			this.advTreeScannedListForStore.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTreeScannedListForStore_NodeDoubleClick);
			this.advTreeScannedListForStore.Leave += new System.EventHandler(this.advTree_Leave);
			this.advTreeScannedListForStore.SelectionChanged += new System.EventHandler(this.advTreeScannedListForStore_SelectionChanged);
			this.advTreeScannedListForStore.Enter += new System.EventHandler(this.advTree_Enter);
			this.advTreeScannedListForStore.DataNodeCreated += new DevComponents.DotNetBar.Controls.DataNodeEventHandler(this.advTree_DataNodeCreated);
			// 
			// nodeConnector3
			// 
			this.nodeConnector3.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// colName
			// 
			this.colName.ColumnName = "Name";
			this.colName.DataFieldName = "Name";
			this.colName.DisplayIndex = 0;
			this.colName.Name = "colName";
			this.colName.SortDirection = DevComponents.AdvTree.eSortDirection.Ascending;
			resources.ApplyResources(this.colName, "colName");
			this.colName.Width.Absolute = 100;
			this.colName.Width.AutoSize = true;
			this.colName.Width.AutoSizeMinHeader = true;
			// 
			// colUuid
			// 
			this.colUuid.ColumnName = "Uuid6";
			this.colUuid.DataFieldName = "Uuid6";
			this.colUuid.DisplayIndex = 2;
			this.colUuid.Name = "colUuid";
			resources.ApplyResources(this.colUuid, "colUuid");
			this.colUuid.Width.Absolute = 75;
			this.colUuid.Width.AutoSize = true;
			this.colUuid.Width.AutoSizeMinHeader = true;
			// 
			// colIpAddress
			// 
			this.colIpAddress.ColumnName = "IpAddress";
			this.colIpAddress.DataFieldName = "IpAddress";
			this.colIpAddress.DisplayIndex = 3;
			this.colIpAddress.Name = "colIpAddress";
			resources.ApplyResources(this.colIpAddress, "colIpAddress");
			this.colIpAddress.Width.Absolute = 85;
			this.colIpAddress.Width.AutoSize = true;
			this.colIpAddress.Width.AutoSizeMinHeader = true;
			// 
			// colSubnetMask
			// 
			this.colSubnetMask.ColumnName = "SubnetMask";
			this.colSubnetMask.DataFieldName = "SubnetMask";
			this.colSubnetMask.DisplayIndex = 4;
			this.colSubnetMask.Name = "colSubnetMask";
			resources.ApplyResources(this.colSubnetMask, "colSubnetMask");
			this.colSubnetMask.Width.Absolute = 85;
			this.colSubnetMask.Width.AutoSize = true;
			this.colSubnetMask.Width.AutoSizeMinHeader = true;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.Controls.Add(this.lblInfo);
			this.panel2.Controls.Add(this.rbScanAndSelect);
			this.panel2.Controls.Add(this.rbScanUuids);
			this.panel2.Controls.Add(this.rbScanWholeSystem);
			this.panel2.Controls.Add(this.rbScanIpRange);
			this.panel2.Controls.Add(this.groupBox3);
			this.panel2.Controls.Add(this.groupBox1);
			this.panel2.Controls.Add(this.groupBox2);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// lblInfo
			// 
			this.lblInfo.BackColor = System.Drawing.SystemColors.Info;
			this.lblInfo.BackgroundStyle.Class = "";
			this.lblInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblInfo.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
			resources.ApplyResources(this.lblInfo, "lblInfo");
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.PaddingBottom = 2;
			this.lblInfo.PaddingLeft = 2;
			this.lblInfo.PaddingRight = 2;
			this.lblInfo.PaddingTop = 2;
			this.lblInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
			this.lblInfo.WordWrap = true;
			// 
			// rbScanAndSelect
			// 
			resources.ApplyResources(this.rbScanAndSelect, "rbScanAndSelect");
			this.rbScanAndSelect.BackColor = System.Drawing.Color.Transparent;
			this.rbScanAndSelect.Name = "rbScanAndSelect";
			this.rbScanAndSelect.UseVisualStyleBackColor = false;
			this.rbScanAndSelect.CheckedChanged += new System.EventHandler(this.rbScanAndSelect_CheckedChanged);
			// 
			// rbScanUuids
			// 
			resources.ApplyResources(this.rbScanUuids, "rbScanUuids");
			this.rbScanUuids.BackColor = System.Drawing.Color.Transparent;
			this.rbScanUuids.Name = "rbScanUuids";
			this.rbScanUuids.UseVisualStyleBackColor = false;
			this.rbScanUuids.CheckedChanged += new System.EventHandler(this.rbScanUuids_CheckedChanged);
			// 
			// rbScanWholeSystem
			// 
			resources.ApplyResources(this.rbScanWholeSystem, "rbScanWholeSystem");
			this.rbScanWholeSystem.BackColor = System.Drawing.Color.Transparent;
			this.rbScanWholeSystem.Checked = true;
			this.rbScanWholeSystem.Name = "rbScanWholeSystem";
			this.rbScanWholeSystem.TabStop = true;
			this.rbScanWholeSystem.UseVisualStyleBackColor = false;
			this.rbScanWholeSystem.CheckedChanged += new System.EventHandler(this.rbScanWholeSystem_CheckedChanged);
			// 
			// rbScanIpRange
			// 
			resources.ApplyResources(this.rbScanIpRange, "rbScanIpRange");
			this.rbScanIpRange.BackColor = System.Drawing.Color.Transparent;
			this.rbScanIpRange.Name = "rbScanIpRange";
			this.rbScanIpRange.UseVisualStyleBackColor = false;
			this.rbScanIpRange.CheckedChanged += new System.EventHandler(this.rbScanIpRange_CheckedChanged);
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.BackColor = System.Drawing.Color.Transparent;
			this.groupBox3.Controls.Add(this.txtUuids);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// txtUuids
			// 
			resources.ApplyResources(this.txtUuids, "txtUuids");
			this.txtUuids.Name = "txtUuids";
			this.txtUuids.TextChanged += new System.EventHandler(this.txtUuids_TextChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.cbDontScan);
			this.groupBox1.Controls.Add(this.txtIpAddresses);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// cbDontScan
			// 
			resources.ApplyResources(this.cbDontScan, "cbDontScan");
			this.cbDontScan.Name = "cbDontScan";
			this.cbDontScan.UseVisualStyleBackColor = true;
			// 
			// txtIpAddresses
			// 
			resources.ApplyResources(this.txtIpAddresses, "txtIpAddresses");
			this.txtIpAddresses.Name = "txtIpAddresses";
			this.txtIpAddresses.TextChanged += new System.EventHandler(this.txtIpAddresses_TextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.tabControl1);
			this.groupBox2.Controls.Add(this.tableLayoutPanel1);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// tabControl1
			// 
			this.tabControl1.BackColor = System.Drawing.Color.Transparent;
			this.tabControl1.CanReorderTabs = false;
			this.tabControl1.Controls.Add(this.tabControlPanel2);
			this.tabControl1.Controls.Add(this.tabControlPanel1);
			this.tabControl1.Controls.Add(this.tabControlPanel3);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.tabControl1.SelectedTabIndex = 0;
			this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
			this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tabControl1.Tabs.Add(this.tabScannedList);
			this.tabControl1.Tabs.Add(this.tabStoredList);
			this.tabControl1.Tabs.Add(this.tabIpFile);
			this.tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);
			// 
			// tabControlPanel2
			// 
			this.tabControlPanel2.Controls.Add(this.splitContainer1);
			resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
			this.tabControlPanel2.Name = "tabControlPanel2";
			this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.White;
			this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(236, 233, 215);
			this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDarkDark;
			this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
			| DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanel2.Style.GradientAngle = 90;
			this.tabControlPanel2.TabItem = this.tabStoredList;
			// 
			// tabStoredList
			// 
			this.tabStoredList.AttachedControl = this.tabControlPanel2;
			this.tabStoredList.Name = "tabStoredList";
			resources.ApplyResources(this.tabStoredList, "tabStoredList");
			// 
			// tabControlPanel1
			// 
			this.tabControlPanel1.Controls.Add(this.advTreeScannedList);
			resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
			this.tabControlPanel1.Name = "tabControlPanel1";
			this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.White;
			this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(236, 233, 215);
			this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDarkDark;
			this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
			| DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanel1.Style.GradientAngle = 90;
			this.tabControlPanel1.TabItem = this.tabScannedList;
			// 
			// advTreeScannedList
			// 
			this.advTreeScannedList.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTreeScannedList.BackColor = System.Drawing.Color.White;
			this.advTreeScannedList.BackgroundStyle.Class = "TreeBorderKey";
			this.advTreeScannedList.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.advTreeScannedList.CheckBoxImageChecked = global::SELDAVIK.XUpdater.Properties.Resources.Checkbox_black_checked13;
			this.advTreeScannedList.CheckBoxImageIndeterminate = global::SELDAVIK.XUpdater.Properties.Resources.Checkbox_black_unchecked_gray13;
			this.advTreeScannedList.CheckBoxImageUnChecked = global::SELDAVIK.XUpdater.Properties.Resources.Checkbox_black_unchecked13;
			this.advTreeScannedList.Columns.Add(this.colName);
			this.advTreeScannedList.Columns.Add(this.colModuleType);
			this.advTreeScannedList.Columns.Add(this.colUuid);
			this.advTreeScannedList.Columns.Add(this.colIpAddress);
			this.advTreeScannedList.Columns.Add(this.colSubnetMask);
			this.advTreeScannedList.Columns.Add(this.colComment);
			resources.ApplyResources(this.advTreeScannedList, "advTreeScannedList");
			this.advTreeScannedList.DoubleClickTogglesNode = false;
			this.advTreeScannedList.DragDropEnabled = false;
			this.advTreeScannedList.DragDropNodeCopyEnabled = false;
			this.advTreeScannedList.ExpandWidth = 0;
			this.advTreeScannedList.HotTracking = true;
			this.advTreeScannedList.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.advTreeScannedList.Name = "advTreeScannedList";
			this.advTreeScannedList.NodesConnector = this.nodeConnector1;
			this.advTreeScannedList.NodeStyle = this.elementStyleNormal;
			this.advTreeScannedList.PathSeparator = ";";
			this.advTreeScannedList.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
			this.advTreeScannedList.Styles.Add(this.elementStyleNormal);
			this.advTreeScannedList.Styles.Add(this.elementStyleRed);
			this.advTreeScannedList.Styles.Add(this.elementStyleGray);
			this.advTreeScannedList.Leave += new System.EventHandler(this.advTree_Leave);
			this.advTreeScannedList.Enter += new System.EventHandler(this.advTree_Enter);
			this.advTreeScannedList.SelectedIndexChanged += new System.EventHandler(this.advTree_SelectedIndexChanged);
			this.advTreeScannedList.DataNodeCreated += new DevComponents.DotNetBar.Controls.DataNodeEventHandler(this.advTree_DataNodeCreated);
			this.advTreeScannedList.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.advTreeScannedList_AfterCheck);
			// 
			// colModuleType
			// 
			this.colModuleType.ColumnName = "ModuleType";
			this.colModuleType.DataFieldName = "ModuleType";
			this.colModuleType.DisplayIndex = 1;
			this.colModuleType.Name = "colModuleType";
			resources.ApplyResources(this.colModuleType, "colModuleType");
			this.colModuleType.Width.Absolute = 75;
			this.colModuleType.Width.AutoSize = true;
			this.colModuleType.Width.AutoSizeMinHeader = true;
			// 
			// colComment
			// 
			this.colComment.ColumnName = "comment";
			this.colComment.DataFieldName = "comment";
			this.colComment.DisplayIndex = 5;
			this.colComment.Name = "colComment";
			this.colComment.SortingEnabled = false;
			resources.ApplyResources(this.colComment, "colComment");
			this.colComment.Width.Absolute = 85;
			this.colComment.Width.AutoSize = true;
			this.colComment.Width.AutoSizeMinHeader = true;
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyleRed
			// 
			this.elementStyleRed.Class = "";
			this.elementStyleRed.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleRed.Name = "elementStyleRed";
			this.elementStyleRed.TextColor = System.Drawing.Color.FromArgb(255, 100, 100);
			// 
			// elementStyleGray
			// 
			this.elementStyleGray.Class = "";
			this.elementStyleGray.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleGray.Name = "elementStyleGray";
			this.elementStyleGray.TextColor = System.Drawing.Color.Gray;
			// 
			// tabScannedList
			// 
			this.tabScannedList.AttachedControl = this.tabControlPanel1;
			this.tabScannedList.Name = "tabScannedList";
			resources.ApplyResources(this.tabScannedList, "tabScannedList");
			// 
			// tabControlPanel3
			// 
			this.tabControlPanel3.Controls.Add(this.advTreeIpListFromFile);
			this.tabControlPanel3.Controls.Add(this.panel3);
			resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
			this.tabControlPanel3.Name = "tabControlPanel3";
			this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.White;
			this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(236, 233, 215);
			this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDarkDark;
			this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
			| DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanel3.Style.GradientAngle = 90;
			this.tabControlPanel3.TabItem = this.tabIpFile;
			// 
			// advTreeIpListFromFile
			// 
			this.advTreeIpListFromFile.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTreeIpListFromFile.BackColor = System.Drawing.Color.White;
			this.advTreeIpListFromFile.BackgroundStyle.Class = "TreeBorderKey";
			this.advTreeIpListFromFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.advTreeIpListFromFile.CheckBoxImageChecked = global::SELDAVIK.XUpdater.Properties.Resources.Checkbox_black_checked13;
			this.advTreeIpListFromFile.CheckBoxImageIndeterminate = global::SELDAVIK.XUpdater.Properties.Resources.Checkbox_black_unchecked_gray13;
			this.advTreeIpListFromFile.CheckBoxImageUnChecked = global::SELDAVIK.XUpdater.Properties.Resources.Checkbox_black_unchecked13;
			resources.ApplyResources(this.advTreeIpListFromFile, "advTreeIpListFromFile");
			this.advTreeIpListFromFile.DoubleClickTogglesNode = false;
			this.advTreeIpListFromFile.DragDropEnabled = false;
			this.advTreeIpListFromFile.DragDropNodeCopyEnabled = false;
			this.advTreeIpListFromFile.ExpandWidth = 0;
			this.advTreeIpListFromFile.HotTracking = true;
			this.advTreeIpListFromFile.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.advTreeIpListFromFile.Name = "advTreeIpListFromFile";
			this.advTreeIpListFromFile.NodesConnector = this.nodeConnector4;
			this.advTreeIpListFromFile.NodeStyle = this.elementStyleNormal;
			this.advTreeIpListFromFile.PathSeparator = ";";
			this.advTreeIpListFromFile.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
			this.advTreeIpListFromFile.Leave += new System.EventHandler(this.advTree_Leave);
			this.advTreeIpListFromFile.Enter += new System.EventHandler(this.advTree_Enter);
			this.advTreeIpListFromFile.SelectedIndexChanged += new System.EventHandler(this.advTree_SelectedIndexChanged);
			this.advTreeIpListFromFile.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.advTreeScannedList_AfterCheck);
			// 
			// nodeConnector4
			// 
			this.nodeConnector4.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.Controls.Add(this.btnEditFile);
			this.panel3.Controls.Add(this.btnOpenFile);
			this.panel3.Controls.Add(this.txtIpFile);
			this.panel3.Controls.Add(this.label3);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// btnEditFile
			// 
			this.btnEditFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnEditFile, "btnEditFile");
			this.btnEditFile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnEditFile.Image = global::SELDAVIK.XUpdater.Properties.Resources.Edit;
			this.btnEditFile.Name = "btnEditFile";
			this.btnEditFile.Click += new System.EventHandler(this.btnEditFile_Click);
			// 
			// btnOpenFile
			// 
			this.btnOpenFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnOpenFile, "btnOpenFile");
			this.btnOpenFile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnOpenFile.Image = global::SELDAVIK.XUpdater.Properties.Resources.popUp;
			this.btnOpenFile.Name = "btnOpenFile";
			this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
			// 
			// txtIpFile
			// 
			resources.ApplyResources(this.txtIpFile, "txtIpFile");
			this.txtIpFile.Name = "txtIpFile";
			this.txtIpFile.ReadOnly = true;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// tabIpFile
			// 
			this.tabIpFile.AttachedControl = this.tabControlPanel3;
			this.tabIpFile.Name = "tabIpFile";
			resources.ApplyResources(this.tabIpFile, "tabIpFile");
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.btnRescan, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnFlashModuleLed, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnEditNetworkSettings, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// btnRescan
			// 
			this.btnRescan.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnRescan.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnRescan, "btnRescan");
			this.btnRescan.Image = global::SELDAVIK.XUpdater.Properties.Resources.ConnectQuery16;
			this.btnRescan.Name = "btnRescan";
			this.btnRescan.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
			this.btnRescan.Click += new System.EventHandler(this.btnRescan_Click);
			// 
			// btnFlashModuleLed
			// 
			this.btnFlashModuleLed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnFlashModuleLed.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnFlashModuleLed, "btnFlashModuleLed");
			this.btnFlashModuleLed.Name = "btnFlashModuleLed";
			this.btnFlashModuleLed.Click += new System.EventHandler(this.btnFlashModuleLed_Click);
			// 
			// btnEditNetworkSettings
			// 
			this.btnEditNetworkSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnEditNetworkSettings.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnEditNetworkSettings, "btnEditNetworkSettings");
			this.btnEditNetworkSettings.Image = global::SELDAVIK.XUpdater.Properties.Resources.Edit;
			this.btnEditNetworkSettings.Name = "btnEditNetworkSettings";
			this.btnEditNetworkSettings.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F2);
			this.btnEditNetworkSettings.Click += new System.EventHandler(this.btnEditNetworkSettings_Click);
			// 
			// bar1
			// 
			this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
			this.bar1.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
			resources.ApplyResources(this.bar1, "bar1");
			this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.biOptionsMenu});
			this.bar1.Name = "bar1";
			this.bar1.Stretch = true;
			this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.bar1.TabStop = false;
			// 
			// biOptionsMenu
			// 
			this.biOptionsMenu.AutoExpandOnClick = true;
			this.biOptionsMenu.Name = "biOptionsMenu";
			this.biOptionsMenu.ShowSubItems = false;
			this.biOptionsMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.biSelectNetworkAdapters});
			resources.ApplyResources(this.biOptionsMenu, "biOptionsMenu");
			// 
			// biSelectNetworkAdapters
			// 
			this.biSelectNetworkAdapters.Name = "biSelectNetworkAdapters";
			this.biSelectNetworkAdapters.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.biAllNetworkAdapters,
			this.biFireWireNetworkAdapter});
			resources.ApplyResources(this.biSelectNetworkAdapters, "biSelectNetworkAdapters");
			// 
			// biAllNetworkAdapters
			// 
			this.biAllNetworkAdapters.AutoCollapseOnClick = false;
			this.biAllNetworkAdapters.Name = "biAllNetworkAdapters";
			resources.ApplyResources(this.biAllNetworkAdapters, "biAllNetworkAdapters");
			this.biAllNetworkAdapters.Click += new System.EventHandler(this.btn_Click);
			// 
			// biFireWireNetworkAdapter
			// 
			this.biFireWireNetworkAdapter.AutoCollapseOnClick = false;
			this.biFireWireNetworkAdapter.BeginGroup = true;
			this.biFireWireNetworkAdapter.Name = "biFireWireNetworkAdapter";
			resources.ApplyResources(this.biFireWireNetworkAdapter, "biFireWireNetworkAdapter");
			this.biFireWireNetworkAdapter.Click += new System.EventHandler(this.btn_Click);
			// 
			// dotNetBarManager1
			// 
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
			this.dotNetBarManager1.BottomDockSite = this.dockSite4;
			this.dotNetBarManager1.EnableFullSizeDock = false;
			this.dotNetBarManager1.LeftDockSite = this.dockSite1;
			this.dotNetBarManager1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.dotNetBarManager1.ParentForm = this;
			this.dotNetBarManager1.RightDockSite = this.dockSite2;
			this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
			this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
			this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
			this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
			this.dotNetBarManager1.TopDockSite = this.dockSite3;
			this.dotNetBarManager1.UseGlobalColorScheme = true;
			// 
			// dockSite4
			// 
			this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite4, "dockSite4");
			this.dockSite4.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
			this.dockSite4.Name = "dockSite4";
			this.dockSite4.TabStop = false;
			// 
			// dockSite1
			// 
			this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite1, "dockSite1");
			this.dockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
			this.dockSite1.Name = "dockSite1";
			this.dockSite1.TabStop = false;
			// 
			// dockSite2
			// 
			this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite2, "dockSite2");
			this.dockSite2.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
			this.dockSite2.Name = "dockSite2";
			this.dockSite2.TabStop = false;
			// 
			// dockSite8
			// 
			this.dockSite8.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite8, "dockSite8");
			this.dockSite8.Name = "dockSite8";
			this.dockSite8.TabStop = false;
			// 
			// dockSite5
			// 
			this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite5, "dockSite5");
			this.dockSite5.Name = "dockSite5";
			this.dockSite5.TabStop = false;
			// 
			// dockSite6
			// 
			this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite6, "dockSite6");
			this.dockSite6.Name = "dockSite6";
			this.dockSite6.TabStop = false;
			// 
			// dockSite7
			// 
			this.dockSite7.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite7, "dockSite7");
			this.dockSite7.Name = "dockSite7";
			this.dockSite7.TabStop = false;
			// 
			// dockSite3
			// 
			this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite3, "dockSite3");
			this.dockSite3.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
			this.dockSite3.Name = "dockSite3";
			this.dockSite3.TabStop = false;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "txt";
			this.openFileDialog1.FileName = "openFileDialog1";
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			this.openFileDialog1.RestoreDirectory = true;
			// 
			// highlighter1
			// 
			this.highlighter1.ContainerControl = this;
			this.highlighter1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			// 
			// highlightFlashTimer
			// 
			this.highlightFlashTimer.Interval = 500;
			this.highlightFlashTimer.Tick += new System.EventHandler(this.highlightFlashTimer_Tick);
			// 
			// frmDialogScan
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.bar1);
			this.Controls.Add(this.dockSite7);
			this.Controls.Add(this.dockSite1);
			this.Controls.Add(this.dockSite2);
			this.Controls.Add(this.dockSite3);
			this.Controls.Add(this.dockSite4);
			this.Controls.Add(this.dockSite5);
			this.Controls.Add(this.dockSite6);
			this.Controls.Add(this.dockSite8);
			this.Name = "frmDialogScan";
			this.Load += new System.EventHandler(this.frmDialogScan_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDialogScan_FormClosing);
			this.Controls.SetChildIndex(this.dockSite8, 0);
			this.Controls.SetChildIndex(this.dockSite6, 0);
			this.Controls.SetChildIndex(this.dockSite5, 0);
			this.Controls.SetChildIndex(this.dockSite4, 0);
			this.Controls.SetChildIndex(this.dockSite3, 0);
			this.Controls.SetChildIndex(this.dockSite2, 0);
			this.Controls.SetChildIndex(this.dockSite1, 0);
			this.Controls.SetChildIndex(this.dockSite7, 0);
			this.Controls.SetChildIndex(this.bar1, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.bottomDockSite, 0);
			this.Controls.SetChildIndex(this.panel2, 0);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.advTreeStoredList)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.advTreeScannedListForStore)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabControlPanel2.ResumeLayout(false);
			this.tabControlPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.advTreeScannedList)).EndInit();
			this.tabControlPanel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.advTreeIpListFromFile)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton rbScanWholeSystem;
		private System.Windows.Forms.RadioButton rbScanIpRange;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtIpAddresses;
		private System.Windows.Forms.RadioButton rbScanAndSelect;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox cbDontScan;
		private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
		private DevComponents.DotNetBar.DockSite dockSite4;
		private DevComponents.DotNetBar.DockSite dockSite1;
		private DevComponents.DotNetBar.DockSite dockSite7;
		private DevComponents.DotNetBar.DockSite dockSite2;
		private DevComponents.DotNetBar.DockSite dockSite3;
		private DevComponents.DotNetBar.DockSite dockSite5;
		private DevComponents.DotNetBar.DockSite dockSite6;
		private DevComponents.DotNetBar.DockSite dockSite8;
		private DevComponents.DotNetBar.Bar bar1;
		private DevComponents.DotNetBar.ButtonItem biOptionsMenu;
		private DevComponents.DotNetBar.ButtonItem biSelectNetworkAdapters;
		private DevComponents.DotNetBar.ButtonItem biAllNetworkAdapters;
		private DevComponents.DotNetBar.LabelX lblInfo;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevComponents.DotNetBar.ButtonX btnEditNetworkSettings;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox txtUuids;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton rbScanUuids;
		private DevComponents.DotNetBar.ButtonItem biFireWireNetworkAdapter;
		private DevComponents.DotNetBar.ButtonX btnRescan;
		private DevComponents.DotNetBar.ButtonX btnFlashModuleLed;
		private DevComponents.DotNetBar.TabControl tabControl1;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
		private DevComponents.DotNetBar.TabItem tabScannedList;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		private DevComponents.DotNetBar.TabItem tabStoredList;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsbtnAdd;
		private System.Windows.Forms.ToolStripButton tsbtnRemove;
		private System.Windows.Forms.ToolStripButton tsbtnRemoveAll;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
		private DevComponents.DotNetBar.TabItem tabIpFile;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.TextBox txtIpFile;
		private System.Windows.Forms.Label label3;
		private DevComponents.DotNetBar.ButtonX btnEditFile;
		private DevComponents.DotNetBar.ButtonX btnOpenFile;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private SELDAVIK.GUI.UserControls.SELDAVIKCheckedAdvTree advTreeScannedList;
		private DevComponents.AdvTree.ColumnHeader colName;
		private DevComponents.AdvTree.ColumnHeader colIpAddress;
		private DevComponents.AdvTree.ColumnHeader colUuid;
		private DevComponents.AdvTree.ColumnHeader colSubnetMask;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyleNormal;
		private DevComponents.DotNetBar.ElementStyle elementStyleRed;
		private DevComponents.DotNetBar.ElementStyle elementStyleGray;
		private SELDAVIK.GUI.UserControls.SELDAVIKCheckedAdvTree advTreeStoredList;
		private DevComponents.AdvTree.NodeConnector nodeConnector2;
		private SELDAVIK.GUI.UserControls.SELDAVIKAdvTree advTreeScannedListForStore;
		private DevComponents.AdvTree.NodeConnector nodeConnector3;
		private SELDAVIK.GUI.UserControls.SELDAVIKCheckedAdvTree advTreeIpListFromFile;
		private DevComponents.AdvTree.NodeConnector nodeConnector4;
		private DevComponents.DotNetBar.Validator.Highlighter highlighter1;
		private System.Windows.Forms.Timer highlightFlashTimer;
		private DevComponents.AdvTree.ColumnHeader colModuleType;
		private DevComponents.AdvTree.ColumnHeader colComment;
	}
}
