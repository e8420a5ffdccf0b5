namespace SELDAVIK.QuantumX_Assistant.GUI
{
    partial class frmDialogLoadSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogLoadSettings));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.expandablePanel1 = new DevComponents.DotNetBar.ExpandablePanel();
            this.btnOpen = new DevComponents.DotNetBar.ButtonX();
            this.lvAvailableSettings = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel2 = new System.Windows.Forms.Panel();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.bixCompareContext = new DevComponents.DotNetBar.ButtonItem();
            this.bixCompare = new DevComponents.DotNetBar.ButtonItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblInfo = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.expandablePanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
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
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.expandablePanel1);
            // 
            // expandablePanel1
            // 
            this.expandablePanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandablePanel1.Controls.Add(this.btnOpen);
            this.expandablePanel1.Controls.Add(this.lvAvailableSettings);
            resources.ApplyResources(this.expandablePanel1, "expandablePanel1");
            this.expandablePanel1.ExpandButtonVisible = false;
            this.expandablePanel1.Name = "expandablePanel1";
            this.expandablePanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandablePanel1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.expandablePanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandablePanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanel1.Style.GradientAngle = 90;
            this.expandablePanel1.TitleHeight = 24;
            this.expandablePanel1.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel1.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanel1.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanel1.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanel1.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanel1.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanel1.TitleStyle.GradientAngle = 90;
            // 
            // btnOpen
            // 
            this.btnOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOpen.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Open;
            this.btnOpen.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // lvAvailableSettings
            // 
            this.lvAvailableSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.lvAvailableSettings, "lvAvailableSettings");
            this.lvAvailableSettings.Name = "lvAvailableSettings";
            this.lvAvailableSettings.ShowGroups = false;
            this.lvAvailableSettings.UseCompatibleStateImageBehavior = false;
            this.lvAvailableSettings.View = System.Windows.Forms.View.List;
            this.lvAvailableSettings.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvAvailableSettings_ItemDrag);
            this.lvAvailableSettings.SelectedIndexChanged += new System.EventHandler(this.lvAvailableSettings_SelectedIndexChanged);
            this.lvAvailableSettings.DoubleClick += new System.EventHandler(this.lvAvailableSettings_DoubleClick);
            this.lvAvailableSettings.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvAvailableSettings_MouseClick);
            this.lvAvailableSettings.Resize += new System.EventHandler(this.lvAvailableSettings_Resize);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "qx";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.SupportMultiDottedExtensions = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.contextMenuBar1);
            this.panel2.Controls.Add(this.splitContainer1);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.lblInfo);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.AntiAlias = true;
            this.contextMenuBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            resources.ApplyResources(this.contextMenuBar1, "contextMenuBar1");
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixCompareContext});
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.contextMenuBar1.TabStop = false;
            // 
            // bixCompareContext
            // 
            this.bixCompareContext.AutoExpandOnClick = true;
            this.bixCompareContext.Name = "bixCompareContext";
            this.bixCompareContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixCompare});
            resources.ApplyResources(this.bixCompareContext, "bixCompareContext");
            // 
            // bixCompare
            // 
            this.bixCompare.Name = "bixCompare";
            resources.ApplyResources(this.bixCompare, "bixCompare");
            this.bixCompare.Click += new System.EventHandler(this.bixCompare_Click);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.SystemColors.Info;
            this.lblInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblInfo.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.PaddingBottom = 2;
            this.lblInfo.PaddingLeft = 2;
            this.lblInfo.PaddingRight = 2;
            this.lblInfo.PaddingTop = 2;
            this.lblInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.lblInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblInfo.WordWrap = true;
            // 
            // frmDialogLoadSettings
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.Name = "frmDialogLoadSettings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDialogLoadSettings_FormClosing);
            this.Load += new System.EventHandler(this.frmDialogLoadSettings_Load);
            this.Resize += new System.EventHandler(this.frmDialogLoadSettings_Resize);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.expandablePanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevComponents.DotNetBar.ExpandablePanel expandablePanel1;
        private System.Windows.Forms.ListView lvAvailableSettings;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private DevComponents.DotNetBar.ButtonX btnOpen;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Panel panel2;
        private DevComponents.DotNetBar.LabelX lblInfo;
        private System.Windows.Forms.Panel panel3;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DevComponents.DotNetBar.ButtonItem bixCompareContext;
        private DevComponents.DotNetBar.ButtonItem bixCompare;
    }
}
