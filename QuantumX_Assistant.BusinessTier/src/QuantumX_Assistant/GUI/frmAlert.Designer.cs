namespace SELDAVIK.QuantumX_Assistant.GUI
{
    partial class frmAlert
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlert));
            this.reflectionLabel1 = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            this.lblLogInfo = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // reflectionLabel1
            // 
            resources.ApplyResources(this.reflectionLabel1, "reflectionLabel1");
            this.reflectionLabel1.BackColor = System.Drawing.Color.Transparent;
            this.reflectionLabel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reflectionLabel1.Name = "reflectionLabel1";
            // 
            // lblLogInfo
            // 
            resources.ApplyResources(this.lblLogInfo, "lblLogInfo");
            this.lblLogInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblLogInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLogInfo.Name = "lblLogInfo";
            // 
            // frmAlert
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Alert;
            this.AlertAnimationDuration = 300;
            this.AutoCloseTimeOut = 15;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(217)))), ((int)(((byte)(239)))));
            this.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblLogInfo);
            this.Controls.Add(this.reflectionLabel1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.Name = "frmAlert";
            this.Opacity = 0.8D;
            this.Style = DevComponents.DotNetBar.eBallonStyle.Office2007Alert;
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.ReflectionLabel reflectionLabel1;
        private DevComponents.DotNetBar.LabelX lblLogInfo;
    }
}
