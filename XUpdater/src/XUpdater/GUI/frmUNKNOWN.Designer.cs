namespace SELDAVIK.XUpdater.GUI
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using FarPoint.Win.Spread;
    using FarPoint.Win.Spread.CellType;

    using SELDAVIK.XUpdater.Data;
    using SELDAVIK.XUpdater.Data.Config;
    using SELDAVIK.Modules;
    using SELDAVIK.Modules.Spread;
    using SELDAVIK.XUpdater.XAPI;
    using SELDAVIK.XUpdater.Network;
    using SELDAVIK.XUpdater.Properties;
    using SELDAVIK.XUpdater.XAPI.Network;

    using TraceTool;
    using ICSharpCode.SharpZipLib.Zip;
    using System.ComponentModel.Design;
    using SELDAVIK.QuantumX_Assistant.GUI;

    /// <summary>
    /// Z01 - case
    /// </summary>
    public class frmUNKNOWN : frmDialogTemplate
    {
        #region Fields (3) 

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbModulList;

        private string m_sModuleType;
        private clSystemParameters m_SystemParameters = null;
        private clUpdateFile m_Config;
        #endregion Fields

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUNKNOWN));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cbModulList = new DevComponents.DotNetBar.Controls.ComboBoxEx();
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
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Font = null;
            // 
            // labelX1
            // 
            this.labelX1.AccessibleDescription = null;
            this.labelX1.AccessibleName = null;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundImage = null;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.CommandParameter = null;
            this.labelX1.Font = null;
            this.labelX1.Name = "labelX1";
            this.labelX1.WordWrap = true;
            // 
            // cbModulList
            // 
            this.cbModulList.AccessibleDescription = null;
            this.cbModulList.AccessibleName = null;
            resources.ApplyResources(this.cbModulList, "cbModulList");
            this.cbModulList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbModulList.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbModulList.BackgroundImage = null;
            this.cbModulList.CommandParameter = null;
            this.cbModulList.DisplayMember = "Text";
            this.cbModulList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbModulList.Font = null;
            this.cbModulList.FormattingEnabled = true;
            this.cbModulList.Name = "cbModulList";
            this.cbModulList.SelectedIndexChanged += new System.EventHandler(this.cbModulList_SelectedIndexChanged);
            // 
            // frmUNKNOWN
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.cbModulList);
            this.Font = null;
            this.Icon = null;
            this.Name = "frmUNKNOWN";
            this.Load += new System.EventHandler(this.frmUNKNOWN_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUNKNOWN_FormClosing);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.cbModulList, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.ResumeLayout(false);
        }

        #endregion

        #region Properties (1) 

        /// <summary>
        /// Holds the module type which was set by user
        /// </summary>
        public string ModuleType
        {
            get { return m_sModuleType; }
        }
        #endregion Properties

        #region Constructors (1) 

        public frmUNKNOWN(clSystemParameters SystemParameters, clUpdateFile configXDownload)
        {
            m_SystemParameters = SystemParameters;
            m_Config = configXDownload;
            InitializeComponent();
        }

        #endregion Constructors

        private void frmUNKNOWN_Load(object sender, EventArgs e)
        {
            string serialNr = m_SystemParameters.Platform != null ? clDevicesHelper.GetUuidInHex6(Convert.ToUInt64(m_SystemParameters.Platform.SerialNumber)) : "";
            Text = Resources.Unknown_Module + " [" + Resources.clSystemParameters_SerialNumber_DisplayName + ": " + serialNr + "]";
            cbModulList.Items.Clear();
            foreach (clUpdateFile.clUpdateModule m in m_Config.Module)
            {
                cbModulList.Items.Add(m.ModuleType);
            }
            cbModulList.Text = clSystemParameters.eModuleType.UNKNOWN.ToString();
            labelX1.Width = this.Width - 20;
            OkEnable = false;
        }

        private void frmUNKNOWN_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cbModulList.SelectedItem != null)
            {
                m_sModuleType = cbModulList.SelectedItem.ToString();
            }
        }

        private void cbModulList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbModulList.SelectedItem == null)
            {
                return;
            }
            foreach (clUpdateFile.clUpdateModule m in m_Config.Module)
            {
                if (cbModulList.SelectedItem.ToString() == m.ModuleType)
                {
                    OkEnable = true;
                    break;
                }
                else
                {
                    OkEnable = false;
                }
            }
            m_sModuleType = cbModulList.SelectedItem.ToString();
        }
    }
}
