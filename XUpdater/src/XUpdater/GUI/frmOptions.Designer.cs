namespace SELDAVIK.XUpdater.GUI
{
    partial class frmOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCollapseAll = new DevComponents.DotNetBar.ButtonX();
            this.btnExpandAll = new DevComponents.DotNetBar.ButtonX();
            this.propertyGrid1 = new SELDAVIK.GUI.UserControls.ctlFilteredPropertyGrid();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomDockSite
            // 
            this.bottomDockSite.AccessibleDescription = null;
            this.bottomDockSite.AccessibleName = null;
            resources.ApplyResources(this.bottomDockSite, "bottomDockSite");
            this.bottomDockSite.BackgroundImage = null;
            this.bottomDockSite.Font = null;
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = null;
            this.panel2.Controls.Add(this.btnCollapseAll);
            this.panel2.Controls.Add(this.btnExpandAll);
            this.panel2.Controls.Add(this.propertyGrid1);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.AccessibleDescription = null;
            this.btnCollapseAll.AccessibleName = null;
            this.btnCollapseAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCollapseAll, "btnCollapseAll");
            this.btnCollapseAll.BackgroundImage = null;
            this.btnCollapseAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCollapseAll.Font = null;
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.AccessibleDescription = null;
            this.btnExpandAll.AccessibleName = null;
            this.btnExpandAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnExpandAll, "btnExpandAll");
            this.btnExpandAll.BackgroundImage = null;
            this.btnExpandAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnExpandAll.Font = null;
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.AccessibleDescription = null;
            this.propertyGrid1.AccessibleName = null;
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.BackgroundImage = null;
            this.propertyGrid1.Font = null;
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // frmOptions
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.panel2);
            this.Font = null;
            this.Icon = null;
            this.Name = "frmOptions";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOptions_FormClosing);
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private SELDAVIK.GUI.UserControls.ctlFilteredPropertyGrid propertyGrid1;
        private DevComponents.DotNetBar.ButtonX btnCollapseAll;
        private DevComponents.DotNetBar.ButtonX btnExpandAll;
    }
}
