namespace SELDAVIK.QuantumX_Assistant.GUI
{
    partial class frmDialogEditOpticalChannels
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogEditOpticalChannels));
            this.lblInfo = new DevComponents.DotNetBar.LabelX();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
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
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.SystemColors.Info;
            // 
            // 
            // 
            this.lblInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblInfo.BorderType = DevComponents.DotNetBar.eBorderType.Raised;
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.PaddingBottom = 2;
            this.lblInfo.PaddingLeft = 2;
            this.lblInfo.PaddingRight = 2;
            this.lblInfo.PaddingTop = 2;
            this.lblInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblInfo.WordWrap = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblInfo);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // frmDialogEditOpticalChannels
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(201)))), ((int)(((byte)(235)))));
            this.Controls.Add(this.panel2);
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            this.Name = "frmDialogEditOpticalChannels";
            this.ShowIcon = true;
            this.TopLeftCornerSize = 20;
            this.Load += new System.EventHandler(this.frmDialogEditOpticalChannels_Load);
            this.Resize += new System.EventHandler(this.frmDialogEditOpticalChannels_Resize);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblInfo;
        private System.Windows.Forms.Panel panel2;
    }
}
