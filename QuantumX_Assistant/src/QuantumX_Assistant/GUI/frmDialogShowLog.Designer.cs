namespace SELDAVIK.QuantumX_Assistant.GUI
{
    partial class frmDialogShowLog
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogShowLog));
            this.panel2 = new System.Windows.Forms.Panel();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.biErrors = new DevComponents.DotNetBar.ButtonItem();
            this.biWarnings = new DevComponents.DotNetBar.ButtonItem();
            this.biInformation = new DevComponents.DotNetBar.ButtonItem();
            this.btnShowPreviousLog = new DevComponents.DotNetBar.ButtonX();
            this.btnShowNextLog = new DevComponents.DotNetBar.ButtonX();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // bottomDockSite
            // 
            resources.ApplyResources(this.bottomDockSite, "bottomDockSite");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnShowNextLog);
            this.panel1.Controls.Add(this.btnShowPreviousLog);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.SetChildIndex(this.btnShowPreviousLog, 0);
            this.panel1.Controls.SetChildIndex(this.btnShowNextLog, 0);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.bar1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // bar1
            // 
            this.bar1.CanAutoHide = false;
            this.bar1.CanCustomize = false;
            this.bar1.CanDockBottom = false;
            this.bar1.CanDockLeft = false;
            this.bar1.CanDockRight = false;
            this.bar1.CanDockTab = false;
            this.bar1.CanDockTop = false;
            this.bar1.CanReorderTabs = false;
            this.bar1.CanUndock = false;
            resources.ApplyResources(this.bar1, "bar1");
            this.bar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biErrors,
            this.biWarnings,
            this.biInformation});
            this.bar1.Name = "bar1";
            this.bar1.PaddingBottom = 2;
            this.bar1.PaddingLeft = 2;
            this.bar1.PaddingRight = 2;
            this.bar1.PaddingTop = 2;
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabStop = false;
            // 
            // biErrors
            // 
            this.biErrors.AutoCheckOnClick = true;
            this.biErrors.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biErrors.Checked = true;
            this.biErrors.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.biErrors.Image = ((System.Drawing.Image)(resources.GetObject("biErrors.Image")));
            this.biErrors.Name = "biErrors";
            resources.ApplyResources(this.biErrors, "biErrors");
            this.biErrors.Click += new System.EventHandler(this.biErrors_Click);
            // 
            // biWarnings
            // 
            this.biWarnings.AutoCheckOnClick = true;
            this.biWarnings.BeginGroup = true;
            this.biWarnings.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biWarnings.Checked = true;
            this.biWarnings.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.biWarnings.Image = ((System.Drawing.Image)(resources.GetObject("biWarnings.Image")));
            this.biWarnings.Name = "biWarnings";
            resources.ApplyResources(this.biWarnings, "biWarnings");
            this.biWarnings.Click += new System.EventHandler(this.biWarnings_Click);
            // 
            // biInformation
            // 
            this.biInformation.AutoCheckOnClick = true;
            this.biInformation.BeginGroup = true;
            this.biInformation.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biInformation.Checked = true;
            this.biInformation.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.biInformation.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.vbInformation;
            this.biInformation.Name = "biInformation";
            resources.ApplyResources(this.biInformation, "biInformation");
            this.biInformation.Click += new System.EventHandler(this.biInformation_Click);
            // 
            // btnShowPreviousLog
            // 
            this.btnShowPreviousLog.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnShowPreviousLog.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnShowPreviousLog.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ShowLog3_prev;
            resources.ApplyResources(this.btnShowPreviousLog, "btnShowPreviousLog");
            this.btnShowPreviousLog.Name = "btnShowPreviousLog";
            this.btnShowPreviousLog.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnShowPreviousLog.Click += new System.EventHandler(this.btnShowPreviousLog_Click);
            // 
            // btnShowNextLog
            // 
            this.btnShowNextLog.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnShowNextLog.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnShowNextLog.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ShowLog3_next;
            resources.ApplyResources(this.btnShowNextLog, "btnShowNextLog");
            this.btnShowNextLog.Name = "btnShowNextLog";
            this.btnShowNextLog.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnShowNextLog.Click += new System.EventHandler(this.btnShowNextLog_Click);
            // 
            // frmDialogShowLog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.Name = "frmDialogShowLog";
            this.OkButtonOnly = true;
            this.Load += new System.EventHandler(this.frmDialogShowLog_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem biErrors;
        private DevComponents.DotNetBar.ButtonItem biWarnings;
        private DevComponents.DotNetBar.ButtonItem biInformation;
        private DevComponents.DotNetBar.ButtonX btnShowPreviousLog;
        private DevComponents.DotNetBar.ButtonX btnShowNextLog;
    }
}
