namespace SELDAVIK.QuantumX_Assistant.GUI {
    partial class frmDialogChoiceSelector {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogChoiceSelector));
            this.pnlForm = new System.Windows.Forms.FlowLayoutPanel();
            this.grpMessageFormat = new System.Windows.Forms.GroupBox();
            this.pnlMessageFormat = new System.Windows.Forms.TableLayoutPanel();
            this.cboCanFDDataPhaseSpeed = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblCanFDDataPhaseSpeed = new DevComponents.DotNetBar.LabelX();
            this.lblTransmissionFormat = new DevComponents.DotNetBar.LabelX();
            this.cboTransmissionFormat = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.grpSignalFormat = new System.Windows.Forms.GroupBox();
            this.pnlSignalFormat = new System.Windows.Forms.TableLayoutPanel();
            this.cboByteSequence = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblByteSequence = new DevComponents.DotNetBar.LabelX();
            this.intinSignalLength = new DevComponents.Editors.IntegerInput();
            this.lblSignalLength = new DevComponents.DotNetBar.LabelX();
            this.cboSignalFormat = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblSignalFormat = new DevComponents.DotNetBar.LabelX();
            this.lblMaxSignalLength = new DevComponents.DotNetBar.LabelX();
            this.txtMaxSignalLength = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.grpChoices = new System.Windows.Forms.GroupBox();
            this.pnlChoices = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBox0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRememberAsDefault = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblInfo = new DevComponents.DotNetBar.LabelX();
            this.line1 = new DevComponents.DotNetBar.Controls.Line();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1.SuspendLayout();
            this.pnlForm.SuspendLayout();
            this.grpMessageFormat.SuspendLayout();
            this.pnlMessageFormat.SuspendLayout();
            this.grpSignalFormat.SuspendLayout();
            this.pnlSignalFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intinSignalLength)).BeginInit();
            this.grpChoices.SuspendLayout();
            this.pnlChoices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // bottomDockSite
            // 
            resources.ApplyResources(this.bottomDockSite, "bottomDockSite");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbRememberAsDefault);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.SetChildIndex(this.cbRememberAsDefault, 0);
            // 
            // pnlForm
            // 
            resources.ApplyResources(this.pnlForm, "pnlForm");
            this.pnlForm.BackColor = System.Drawing.Color.Transparent;
            this.pnlForm.Controls.Add(this.grpMessageFormat);
            this.pnlForm.Controls.Add(this.grpSignalFormat);
            this.pnlForm.Controls.Add(this.grpChoices);
            this.pnlForm.Name = "pnlForm";
            // 
            // grpMessageFormat
            // 
            this.grpMessageFormat.Controls.Add(this.pnlMessageFormat);
            resources.ApplyResources(this.grpMessageFormat, "grpMessageFormat");
            this.grpMessageFormat.Name = "grpMessageFormat";
            this.grpMessageFormat.TabStop = false;
            // 
            // pnlMessageFormat
            // 
            resources.ApplyResources(this.pnlMessageFormat, "pnlMessageFormat");
            this.pnlMessageFormat.Controls.Add(this.cboCanFDDataPhaseSpeed, 1, 1);
            this.pnlMessageFormat.Controls.Add(this.lblCanFDDataPhaseSpeed, 0, 1);
            this.pnlMessageFormat.Controls.Add(this.lblTransmissionFormat, 0, 0);
            this.pnlMessageFormat.Controls.Add(this.cboTransmissionFormat, 1, 0);
            this.pnlMessageFormat.Name = "pnlMessageFormat";
            // 
            // cboCanFDDataPhaseSpeed
            // 
            resources.ApplyResources(this.cboCanFDDataPhaseSpeed, "cboCanFDDataPhaseSpeed");
            this.cboCanFDDataPhaseSpeed.DisplayMember = "Text";
            this.cboCanFDDataPhaseSpeed.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCanFDDataPhaseSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCanFDDataPhaseSpeed.FormattingEnabled = true;
            this.cboCanFDDataPhaseSpeed.Name = "cboCanFDDataPhaseSpeed";
            this.cboCanFDDataPhaseSpeed.PreventEnterBeep = true;
            this.cboCanFDDataPhaseSpeed.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblCanFDDataPhaseSpeed
            // 
            resources.ApplyResources(this.lblCanFDDataPhaseSpeed, "lblCanFDDataPhaseSpeed");
            this.lblCanFDDataPhaseSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCanFDDataPhaseSpeed.Name = "lblCanFDDataPhaseSpeed";
            // 
            // lblTransmissionFormat
            // 
            resources.ApplyResources(this.lblTransmissionFormat, "lblTransmissionFormat");
            this.lblTransmissionFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTransmissionFormat.Name = "lblTransmissionFormat";
            // 
            // cboTransmissionFormat
            // 
            resources.ApplyResources(this.cboTransmissionFormat, "cboTransmissionFormat");
            this.cboTransmissionFormat.DisplayMember = "Text";
            this.cboTransmissionFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTransmissionFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTransmissionFormat.FormattingEnabled = true;
            this.cboTransmissionFormat.Name = "cboTransmissionFormat";
            this.cboTransmissionFormat.PreventEnterBeep = true;
            this.cboTransmissionFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboTransmissionFormat.SelectedIndexChanged += new System.EventHandler(this.cboTransmissionFormat_SelectedIndexChanged);
            // 
            // grpSignalFormat
            // 
            resources.ApplyResources(this.grpSignalFormat, "grpSignalFormat");
            this.grpSignalFormat.Controls.Add(this.pnlSignalFormat);
            this.grpSignalFormat.Name = "grpSignalFormat";
            this.grpSignalFormat.TabStop = false;
            // 
            // pnlSignalFormat
            // 
            resources.ApplyResources(this.pnlSignalFormat, "pnlSignalFormat");
            this.pnlSignalFormat.Controls.Add(this.cboByteSequence, 1, 0);
            this.pnlSignalFormat.Controls.Add(this.lblByteSequence, 0, 0);
            this.pnlSignalFormat.Controls.Add(this.intinSignalLength, 4, 1);
            this.pnlSignalFormat.Controls.Add(this.lblSignalLength, 3, 1);
            this.pnlSignalFormat.Controls.Add(this.cboSignalFormat, 1, 1);
            this.pnlSignalFormat.Controls.Add(this.lblSignalFormat, 0, 1);
            this.pnlSignalFormat.Controls.Add(this.lblMaxSignalLength, 3, 0);
            this.pnlSignalFormat.Controls.Add(this.txtMaxSignalLength, 4, 0);
            this.pnlSignalFormat.Name = "pnlSignalFormat";
            // 
            // cboByteSequence
            // 
            resources.ApplyResources(this.cboByteSequence, "cboByteSequence");
            this.cboByteSequence.DisplayMember = "Text";
            this.cboByteSequence.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboByteSequence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboByteSequence.FormattingEnabled = true;
            this.cboByteSequence.Name = "cboByteSequence";
            this.cboByteSequence.PreventEnterBeep = true;
            this.cboByteSequence.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboByteSequence.SelectedIndexChanged += new System.EventHandler(this.cboByteSequence_SelectedIndexChanged);
            // 
            // lblByteSequence
            // 
            resources.ApplyResources(this.lblByteSequence, "lblByteSequence");
            this.lblByteSequence.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblByteSequence.Name = "lblByteSequence";
            // 
            // intinSignalLength
            // 
            resources.ApplyResources(this.intinSignalLength, "intinSignalLength");
            this.intinSignalLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.intinSignalLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.intinSignalLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.intinSignalLength.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.intinSignalLength.MaxValue = 64;
            this.intinSignalLength.MinValue = 1;
            this.intinSignalLength.Name = "intinSignalLength";
            this.intinSignalLength.ShowUpDown = true;
            this.intinSignalLength.Value = 32;
            this.intinSignalLength.ValueChanged += new System.EventHandler(this.intinSignalLength_ValueChanged);
            // 
            // lblSignalLength
            // 
            this.lblSignalLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblSignalLength, "lblSignalLength");
            this.lblSignalLength.Name = "lblSignalLength";
            // 
            // cboSignalFormat
            // 
            resources.ApplyResources(this.cboSignalFormat, "cboSignalFormat");
            this.cboSignalFormat.DisplayMember = "Text";
            this.cboSignalFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSignalFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSignalFormat.FormattingEnabled = true;
            this.cboSignalFormat.Name = "cboSignalFormat";
            this.cboSignalFormat.PreventEnterBeep = true;
            this.cboSignalFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboSignalFormat.SelectedIndexChanged += new System.EventHandler(this.cboSignalFormat_SelectedIndexChanged);
            // 
            // lblSignalFormat
            // 
            resources.ApplyResources(this.lblSignalFormat, "lblSignalFormat");
            this.lblSignalFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSignalFormat.Name = "lblSignalFormat";
            // 
            // lblMaxSignalLength
            // 
            resources.ApplyResources(this.lblMaxSignalLength, "lblMaxSignalLength");
            this.lblMaxSignalLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaxSignalLength.Name = "lblMaxSignalLength";
            // 
            // txtMaxSignalLength
            // 
            resources.ApplyResources(this.txtMaxSignalLength, "txtMaxSignalLength");
            this.txtMaxSignalLength.Border.Class = "TextBoxBorder";
            this.txtMaxSignalLength.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtMaxSignalLength.Name = "txtMaxSignalLength";
            this.txtMaxSignalLength.ReadOnly = true;
            // 
            // grpChoices
            // 
            resources.ApplyResources(this.grpChoices, "grpChoices");
            this.grpChoices.BackColor = System.Drawing.Color.Transparent;
            this.grpChoices.Controls.Add(this.pnlChoices);
            this.grpChoices.Name = "grpChoices";
            this.grpChoices.TabStop = false;
            // 
            // pnlChoices
            // 
            resources.ApplyResources(this.pnlChoices, "pnlChoices");
            this.pnlChoices.Controls.Add(this.checkBox0);
            this.pnlChoices.Name = "pnlChoices";
            // 
            // checkBox0
            // 
            resources.ApplyResources(this.checkBox0, "checkBox0");
            this.checkBox0.BackColor = System.Drawing.Color.Transparent;
            this.checkBox0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox0.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBox0.Checked = true;
            this.checkBox0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox0.CheckValue = "Y";
            this.checkBox0.EnableMnemonicWithAltKeyOnly = true;
            this.checkBox0.Name = "checkBox0";
            this.checkBox0.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbRememberAsDefault
            // 
            resources.ApplyResources(this.cbRememberAsDefault, "cbRememberAsDefault");
            this.cbRememberAsDefault.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRememberAsDefault.Name = "cbRememberAsDefault";
            this.cbRememberAsDefault.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
            this.lblInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblInfo.WordWrap = true;
            // 
            // line1
            // 
            resources.ApplyResources(this.line1, "line1");
            this.line1.Name = "line1";
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // frmDialogChoiceSelector
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlForm);
            this.Controls.Add(this.line1);
            this.Controls.Add(this.lblInfo);
            this.Name = "frmDialogChoiceSelector";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDialogChoiceSelector_FormClosing);
            this.Load += new System.EventHandler(this.frmDialogChoiceSelector_Load);
            this.Resize += new System.EventHandler(this.frmDialogChoiceSelector_Resize);
            this.Controls.SetChildIndex(this.lblInfo, 0);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.line1, 0);
            this.Controls.SetChildIndex(this.pnlForm, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlForm.ResumeLayout(false);
            this.pnlForm.PerformLayout();
            this.grpMessageFormat.ResumeLayout(false);
            this.grpMessageFormat.PerformLayout();
            this.pnlMessageFormat.ResumeLayout(false);
            this.grpSignalFormat.ResumeLayout(false);
            this.grpSignalFormat.PerformLayout();
            this.pnlSignalFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.intinSignalLength)).EndInit();
            this.grpChoices.ResumeLayout(false);
            this.grpChoices.PerformLayout();
            this.pnlChoices.ResumeLayout(false);
            this.pnlChoices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox0;
        private DevComponents.DotNetBar.LabelX lblInfo;
        private DevComponents.DotNetBar.Controls.Line line1;
        private System.Windows.Forms.FlowLayoutPanel pnlForm;
        private DevComponents.DotNetBar.LabelX lblSignalFormat;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboSignalFormat;
        private DevComponents.DotNetBar.LabelX lblSignalLength;
        private DevComponents.Editors.IntegerInput intinSignalLength;
        private DevComponents.DotNetBar.LabelX lblByteSequence;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboByteSequence;
        private DevComponents.DotNetBar.LabelX lblMaxSignalLength;
        private DevComponents.DotNetBar.Controls.TextBoxX txtMaxSignalLength;
        private System.Windows.Forms.TableLayoutPanel pnlSignalFormat;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.GroupBox grpChoices;
        private System.Windows.Forms.FlowLayoutPanel pnlChoices;
        private System.Windows.Forms.GroupBox grpSignalFormat;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbRememberAsDefault;
        private DevComponents.DotNetBar.LabelX lblTransmissionFormat;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboTransmissionFormat;
        private System.Windows.Forms.GroupBox grpMessageFormat;
        private System.Windows.Forms.TableLayoutPanel pnlMessageFormat;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboCanFDDataPhaseSpeed;
        private DevComponents.DotNetBar.LabelX lblCanFDDataPhaseSpeed;
    }
}
