using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using FarPoint.Win.Spread;

namespace SELDAVIK.XUpdater.GUI
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class frmMain_Resources
    {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal frmMain_Resources() {
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELDAVIK.XUpdater.GUI.frmMain.Resources", typeof(frmMain_Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		internal static string Are_you_sure_you_want_to_terminate_the_firmware_upgrade_process {
			get {
				return ResourceManager.GetString("Are_you_sure_you_want_to_terminate_the_firmware_upgrade_process", resourceCulture);
			}
		}
		
		internal static string Bootloader {
			get {
				return ResourceManager.GetString("Bootloader", resourceCulture);
			}
		}
		
		internal static string cbTxtNoFile {
			get {
				return ResourceManager.GetString("cbTxtNoFile", resourceCulture);
			}
		}
		
		internal static string cbTxtPleaseChoose {
			get {
				return ResourceManager.GetString("cbTxtPleaseChoose", resourceCulture);
			}
		}
		
		internal static string eMainGridCol_ChkFirmWare {
			get {
				return ResourceManager.GetString("eMainGridCol_ChkFirmWare", resourceCulture);
			}
		}
		
		internal static string eMainGridCol_Firmware {
			get {
				return ResourceManager.GetString("eMainGridCol_Firmware", resourceCulture);
			}
		}
		
		internal static string eMainGridCol_Lastversion {
			get {
				return ResourceManager.GetString("eMainGridCol_Lastversion", resourceCulture);
			}
		}
		
		internal static string eMainGridCol_Model {
			get {
				return ResourceManager.GetString("eMainGridCol_Model", resourceCulture);
			}
		}
		
		internal static string eMainGridCol_Progress {
			get {
				return ResourceManager.GetString("eMainGridCol_Progress", resourceCulture);
			}
		}
		
		internal static string eMainGridCol_UUID {
			get {
				return ResourceManager.GetString("eMainGridCol_UUID", resourceCulture);
			}
		}
		
		internal static string Ending_program {
			get {
				return ResourceManager.GetString("Ending_program", resourceCulture);
			}
		}
		
		internal static string FirmwareIsNotUpgradableWithThisProgram {
			get {
				return ResourceManager.GetString("FirmwareIsNotUpgradableWithThisProgram", resourceCulture);
			}
		}
		
		internal static string Help {
			get {
				return ResourceManager.GetString("Help", resourceCulture);
			}
		}
		
		internal static string Help_file_not_found {
			get {
				return ResourceManager.GetString("Help_file_not_found", resourceCulture);
			}
		}
		
		internal static string IfTheModuleCanBeRestarted {
			get {
				return ResourceManager.GetString("IfTheModuleCanBeRestarted", resourceCulture);
			}
		}

		internal static string IfTheseModulesAreRestarted {
			get {
				return ResourceManager.GetString("IfTheseModulesAreRestarted", resourceCulture);
			}
		}
		
		internal static string Logging_is_not_turned_on {
			get {
				return ResourceManager.GetString("Logging_is_not_turned_on", resourceCulture);
			}
		}
	}
}

namespace SELDAVIK.XUpdater.GUI
{
    partial class frmDialogObjectInfo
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

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogObjectInfo));
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCollapseAll = new DevComponents.DotNetBar.ButtonX();
            this.btnExpandAll = new DevComponents.DotNetBar.ButtonX();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomDockSite
            // 
            resources.ApplyResources(this.bottomDockSite, "bottomDockSite");
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.btnCollapseAll);
            this.panel2.Controls.Add(this.btnExpandAll);
            this.panel2.Controls.Add(this.propertyGrid1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCollapseAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnCollapseAll, "btnCollapseAll");
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExpandAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnExpandAll, "btnExpandAll");
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // frmDialogObjectInfo
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.Name = "frmDialogObjectInfo";
            this.OkButtonOnly = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDialogObjectInfo_FormClosing);
            this.Load += new System.EventHandler(this.frmDialogObjectInfo_Load);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private DevComponents.DotNetBar.ButtonX btnCollapseAll;
        private DevComponents.DotNetBar.ButtonX btnExpandAll;
    }
}
