namespace SELDAVIK.QuantumX_Assistant.GUI
{
    partial class frmDialogNetworkSettings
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogNetworkSettings));
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblGateway = new System.Windows.Forms.Label();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.grpFrontSide = new System.Windows.Forms.GroupBox();
            this.cbDhcpFront = new System.Windows.Forms.CheckBox();
            this.lblIpAddressFront = new System.Windows.Forms.Label();
            this.txtIpAddressFront = new System.Windows.Forms.TextBox();
            this.lblSubnetMaskFront = new System.Windows.Forms.Label();
            this.txtSubnetMaskFront = new System.Windows.Forms.TextBox();
            this.grpBackplaneSide = new System.Windows.Forms.GroupBox();
            this.cbDhcpBack = new System.Windows.Forms.CheckBox();
            this.lblIpAddressBack = new System.Windows.Forms.Label();
            this.txtIpAddressBack = new System.Windows.Forms.TextBox();
            this.lblSubnetMaskBack = new System.Windows.Forms.Label();
            this.txtSubnetMaskBack = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblInfo = new DevComponents.DotNetBar.LabelX();
            this.ProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpFrontSide.SuspendLayout();
            this.grpBackplaneSide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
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
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.listBox1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.BackColor = System.Drawing.SystemColors.Info;
            this.listBox1.ForeColor = System.Drawing.SystemColors.InfoText;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lblGateway);
            this.groupBox1.Controls.Add(this.txtGateway);
            this.groupBox1.Controls.Add(this.grpFrontSide);
            this.groupBox1.Controls.Add(this.grpBackplaneSide);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblGateway
            // 
            resources.ApplyResources(this.lblGateway, "lblGateway");
            this.lblGateway.Name = "lblGateway";
            // 
            // txtGateway
            // 
            resources.ApplyResources(this.txtGateway, "txtGateway");
            this.txtGateway.Name = "txtGateway";
            this.toolTip1.SetToolTip(this.txtGateway, resources.GetString("txtGateway.ToolTip"));
            this.txtGateway.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
            this.txtGateway.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtIpAddress_PreviewKeyDown);
            this.txtGateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
            // 
            // grpFrontSide
            // 
            resources.ApplyResources(this.grpFrontSide, "grpFrontSide");
            this.grpFrontSide.Controls.Add(this.cbDhcpFront);
            this.grpFrontSide.Controls.Add(this.lblIpAddressFront);
            this.grpFrontSide.Controls.Add(this.txtIpAddressFront);
            this.grpFrontSide.Controls.Add(this.lblSubnetMaskFront);
            this.grpFrontSide.Controls.Add(this.txtSubnetMaskFront);
            this.grpFrontSide.Name = "grpFrontSide";
            this.grpFrontSide.TabStop = false;
            // 
            // cbDhcpFront
            // 
            resources.ApplyResources(this.cbDhcpFront, "cbDhcpFront");
            this.cbDhcpFront.Name = "cbDhcpFront";
            this.cbDhcpFront.UseVisualStyleBackColor = true;
            this.cbDhcpFront.CheckedChanged += new System.EventHandler(this.cbDhcp_CheckedChanged);
            // 
            // lblIpAddressFront
            // 
            resources.ApplyResources(this.lblIpAddressFront, "lblIpAddressFront");
            this.lblIpAddressFront.Name = "lblIpAddressFront";
            // 
            // txtIpAddressFront
            // 
            resources.ApplyResources(this.txtIpAddressFront, "txtIpAddressFront");
            this.txtIpAddressFront.Name = "txtIpAddressFront";
            this.toolTip1.SetToolTip(this.txtIpAddressFront, resources.GetString("txtIpAddressFront.ToolTip"));
            this.txtIpAddressFront.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
            this.txtIpAddressFront.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtIpAddress_PreviewKeyDown);
            this.txtIpAddressFront.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
            // 
            // lblSubnetMaskFront
            // 
            resources.ApplyResources(this.lblSubnetMaskFront, "lblSubnetMaskFront");
            this.lblSubnetMaskFront.Name = "lblSubnetMaskFront";
            // 
            // txtSubnetMaskFront
            // 
            resources.ApplyResources(this.txtSubnetMaskFront, "txtSubnetMaskFront");
            this.txtSubnetMaskFront.Name = "txtSubnetMaskFront";
            this.toolTip1.SetToolTip(this.txtSubnetMaskFront, resources.GetString("txtSubnetMaskFront.ToolTip"));
            this.txtSubnetMaskFront.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
            this.txtSubnetMaskFront.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtIpAddress_PreviewKeyDown);
            this.txtSubnetMaskFront.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
            // 
            // grpBackplaneSide
            // 
            resources.ApplyResources(this.grpBackplaneSide, "grpBackplaneSide");
            this.grpBackplaneSide.Controls.Add(this.cbDhcpBack);
            this.grpBackplaneSide.Controls.Add(this.lblIpAddressBack);
            this.grpBackplaneSide.Controls.Add(this.txtIpAddressBack);
            this.grpBackplaneSide.Controls.Add(this.lblSubnetMaskBack);
            this.grpBackplaneSide.Controls.Add(this.txtSubnetMaskBack);
            this.grpBackplaneSide.Name = "grpBackplaneSide";
            this.grpBackplaneSide.TabStop = false;
            // 
            // cbDhcpBack
            // 
            resources.ApplyResources(this.cbDhcpBack, "cbDhcpBack");
            this.cbDhcpBack.Name = "cbDhcpBack";
            this.cbDhcpBack.UseVisualStyleBackColor = true;
            this.cbDhcpBack.CheckedChanged += new System.EventHandler(this.cbDhcp_CheckedChanged);
            // 
            // lblIpAddressBack
            // 
            resources.ApplyResources(this.lblIpAddressBack, "lblIpAddressBack");
            this.lblIpAddressBack.Name = "lblIpAddressBack";
            // 
            // txtIpAddressBack
            // 
            resources.ApplyResources(this.txtIpAddressBack, "txtIpAddressBack");
            this.txtIpAddressBack.Name = "txtIpAddressBack";
            this.toolTip1.SetToolTip(this.txtIpAddressBack, resources.GetString("txtIpAddressBack.ToolTip"));
            this.txtIpAddressBack.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
            this.txtIpAddressBack.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtIpAddress_PreviewKeyDown);
            this.txtIpAddressBack.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
            // 
            // lblSubnetMaskBack
            // 
            resources.ApplyResources(this.lblSubnetMaskBack, "lblSubnetMaskBack");
            this.lblSubnetMaskBack.Name = "lblSubnetMaskBack";
            // 
            // txtSubnetMaskBack
            // 
            resources.ApplyResources(this.txtSubnetMaskBack, "txtSubnetMaskBack");
            this.txtSubnetMaskBack.Name = "txtSubnetMaskBack";
            this.toolTip1.SetToolTip(this.txtSubnetMaskBack, resources.GetString("txtSubnetMaskBack.ToolTip"));
            this.txtSubnetMaskBack.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
            this.txtSubnetMaskBack.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtIpAddress_PreviewKeyDown);
            this.txtSubnetMaskBack.Validating += new System.ComponentModel.CancelEventHandler(this.txtIpAddress_Validating);
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.SystemColors.Info;
            // 
            // 
            // 
            this.lblInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblInfo.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.PaddingBottom = 2;
            this.lblInfo.PaddingLeft = 2;
            this.lblInfo.PaddingRight = 2;
            this.lblInfo.PaddingTop = 2;
            this.lblInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblInfo.WordWrap = true;
            // 
            // ProgressTimer
            // 
            this.ProgressTimer.Interval = 1000;
            this.ProgressTimer.Tick += new System.EventHandler(this.ProgressTimer_Tick);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 250;
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 250;
            this.toolTip1.ReshowDelay = 50;
            // 
            // frmDialogNetworkSettings
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblInfo);
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            this.Name = "frmDialogNetworkSettings";
            this.ShowIcon = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDialogNetworkSettings_FormClosing);
            this.Load += new System.EventHandler(this.frmDialogNetworkSettings_Load);
            this.Resize += new System.EventHandler(this.frmDialogNetworkSettings_Resize);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.Controls.SetChildIndex(this.lblInfo, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpFrontSide.ResumeLayout(false);
            this.grpFrontSide.PerformLayout();
            this.grpBackplaneSide.ResumeLayout(false);
            this.grpBackplaneSide.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevComponents.DotNetBar.LabelX lblInfo;
        private System.Windows.Forms.Timer ProgressTimer;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.GroupBox grpFrontSide;
        private System.Windows.Forms.CheckBox cbDhcpFront;
        private System.Windows.Forms.Label lblIpAddressFront;
        private System.Windows.Forms.TextBox txtIpAddressFront;
        private System.Windows.Forms.Label lblSubnetMaskFront;
        private System.Windows.Forms.TextBox txtSubnetMaskFront;
        private System.Windows.Forms.GroupBox grpBackplaneSide;
        private System.Windows.Forms.CheckBox cbDhcpBack;
        private System.Windows.Forms.Label lblIpAddressBack;
        private System.Windows.Forms.TextBox txtIpAddressBack;
        private System.Windows.Forms.Label lblSubnetMaskBack;
        private System.Windows.Forms.TextBox txtSubnetMaskBack;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
