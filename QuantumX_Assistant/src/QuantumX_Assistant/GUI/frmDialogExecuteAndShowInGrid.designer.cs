using DevComponents.DotNetBar;
using System.ComponentModel;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    partial class frmDialogExecuteAndShowInGrid
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogExecuteAndShowInGrid));
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlToolbar = new System.Windows.Forms.Panel();
            this.barOptions = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.cbiSignal1 = new DevComponents.DotNetBar.CheckBoxItem();
            this.cbiSignal2 = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.lbliFilter = new DevComponents.DotNetBar.LabelItem();
            this.txtFilter = new DevComponents.DotNetBar.TextBoxItem();
            this.btnAsterisk = new DevComponents.DotNetBar.ButtonItem();
            this.barAction = new DevComponents.DotNetBar.RibbonBar();
            this.btnStart = new DevComponents.DotNetBar.ButtonItem();
            this.btnJumpTo = new DevComponents.DotNetBar.ButtonItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.pnlToolbar.SuspendLayout();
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
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // pnlToolbar
            // 
            this.pnlToolbar.BackColor = System.Drawing.Color.Transparent;
            this.pnlToolbar.Controls.Add(this.barOptions);
            this.pnlToolbar.Controls.Add(this.barAction);
            resources.ApplyResources(this.pnlToolbar, "pnlToolbar");
            this.pnlToolbar.Name = "pnlToolbar";
            // 
            // barOptions
            // 
            this.barOptions.AutoOverflowEnabled = false;
            this.barOptions.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOptions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOptions.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barOptions, "barOptions");
            this.barOptions.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            this.barOptions.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barOptions.Name = "barOptions";
            this.barOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barOptions.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOptions.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOptions.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cbiSignal1,
            this.cbiSignal2,
            this.itemContainer2});
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // cbiSignal1
            // 
            this.cbiSignal1.Name = "cbiSignal1";
            resources.ApplyResources(this.cbiSignal1, "cbiSignal1");
            this.cbiSignal1.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiSignal_CheckedChanged);
            // 
            // cbiSignal2
            // 
            this.cbiSignal2.Name = "cbiSignal2";
            resources.ApplyResources(this.cbiSignal2, "cbiSignal2");
            this.cbiSignal2.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiSignal_CheckedChanged);
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lbliFilter,
            this.txtFilter,
            this.btnAsterisk});
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbliFilter
            // 
            this.lbliFilter.Name = "lbliFilter";
            resources.ApplyResources(this.lbliFilter, "lbliFilter");
            // 
            // txtFilter
            // 
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.TextBoxWidth = 150;
            this.txtFilter.WatermarkColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(this.txtFilter, "txtFilter");
            this.txtFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyDown);
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // btnAsterisk
            // 
            this.btnAsterisk.AutoCheckOnClick = true;
            this.btnAsterisk.Checked = true;
            this.btnAsterisk.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.asterisk;
            this.btnAsterisk.Name = "btnAsterisk";
            this.superTooltip1.SetSuperTooltip(this.btnAsterisk, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnAsterisk.SuperTooltip"), resources.GetString("btnAsterisk.SuperTooltip1"), resources.GetString("btnAsterisk.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnAsterisk.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnAsterisk.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnAsterisk.SuperTooltip5"))), ((bool)(resources.GetObject("btnAsterisk.SuperTooltip6"))), ((bool)(resources.GetObject("btnAsterisk.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("btnAsterisk.SuperTooltip8")))));
            this.btnAsterisk.CheckedChanged += new System.EventHandler(this.btnAsterisk_CheckedChanged);
            // 
            // barAction
            // 
            this.barAction.AutoOverflowEnabled = false;
            this.barAction.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barAction.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barAction.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barAction, "barAction");
            this.barAction.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnStart,
            this.btnJumpTo});
            this.barAction.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barAction.Name = "barAction";
            this.barAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barAction.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barAction.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barAction.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnStart
            // 
            this.btnStart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
            this.btnStart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnStart.Name = "btnStart";
            this.btnStart.Stretch = true;
            this.btnStart.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnJumpTo
            // 
            this.btnJumpTo.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnJumpTo.Image = ((System.Drawing.Image)(resources.GetObject("btnJumpTo.Image")));
            this.btnJumpTo.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnJumpTo.Name = "btnJumpTo";
            resources.ApplyResources(this.btnJumpTo, "btnJumpTo");
            this.btnJumpTo.Stretch = true;
            this.btnJumpTo.SubItemsExpandWidth = 14;
            this.btnJumpTo.Click += new System.EventHandler(this.btnJumpTo_Click);
            // 
            // superTooltip1
            // 
            this.superTooltip1.DelayTooltipHideDuration = 1000;
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // frmDialogExecuteAndShowInGrid
            // 
            this.AcceptButton = null;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlToolbar);
            this.Name = "frmDialogExecuteAndShowInGrid";
            this.OkButtonOnly = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDialogExecuteAndShowInGrid_FormClosing);
            this.Load += new System.EventHandler(this.frmDialogExecuteAndShowInGrid_Load);
            this.Controls.SetChildIndex(this.pnlToolbar, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.pnlToolbar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlToolbar;
        private RibbonBar barAction;
        private ButtonItem btnStart;
        private ButtonItem btnJumpTo;
        private RibbonBar barOptions;
        private ItemContainer itemContainer1;
        private CheckBoxItem cbiSignal1;
        private CheckBoxItem cbiSignal2;
        private TextBoxItem txtFilter;
        private ItemContainer itemContainer2;
        private LabelItem lbliFilter;
        private ButtonItem btnAsterisk;
        private SuperTooltip superTooltip1;
  }
}
