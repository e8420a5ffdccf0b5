namespace SELDAVIK.QuantumX_Assistant.GUI
{
    partial class frmDialogCommonPreferences
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox grpLogging;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialogCommonPreferences));
            this.grpLogging = new System.Windows.Forms.GroupBox();
            this.rbLoggingAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbLoggingCritical = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbLoggingOff = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbLoggingError = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbLoggingWarning = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbLoggingInformation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbLoggingVerbose = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabpnlLogging = new DevComponents.DotNetBar.TabControlPanel();
            this.cbTedsLogging = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbDeleteLogOnStartup = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabiLogging = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.label1 = new DevComponents.DotNetBar.LabelX();
            this.label2 = new DevComponents.DotNetBar.LabelX();
            this.cbShowOnlyActiveSignalsInScope = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbAutomaticTabSwitching = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbDisplayCanIdentifiersInHex = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbExcludeESITrailingUnusedTxPdos = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbExcludeESIStatusTxPdoEntries = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbUseDefaultESINames = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbIgnoreTedsCalTableWarning = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbAssignBulkAcrossModuleBoundaries = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbLockSignalNamesIfFromTEDS = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCheckForDoubleSignalNamesOnExit = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbAutoScanOnScanDialogOpen = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbShowModuleWarningBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbShowEmptyNamesAsUnnamed = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnGetFolder = new DevComponents.DotNetBar.ButtonX();
            this.nudReadingRefresh = new System.Windows.Forms.NumericUpDown();
            this.tbTedsTemplatesPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbMinOverflowValue = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label3 = new DevComponents.DotNetBar.LabelX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.grpLogging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabpnlLogging.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReadingRefresh)).BeginInit();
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
            // grpLogging
            // 
            resources.ApplyResources(this.grpLogging, "grpLogging");
            this.grpLogging.BackColor = System.Drawing.Color.Transparent;
            this.grpLogging.Controls.Add(this.rbLoggingAll);
            this.grpLogging.Controls.Add(this.rbLoggingCritical);
            this.grpLogging.Controls.Add(this.rbLoggingOff);
            this.grpLogging.Controls.Add(this.rbLoggingError);
            this.grpLogging.Controls.Add(this.rbLoggingWarning);
            this.grpLogging.Controls.Add(this.rbLoggingInformation);
            this.grpLogging.Controls.Add(this.rbLoggingVerbose);
            this.grpLogging.Name = "grpLogging";
            this.grpLogging.TabStop = false;
            // 
            // rbLoggingAll
            // 
            this.rbLoggingAll.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbLoggingAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbLoggingAll.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbLoggingAll, "rbLoggingAll");
            this.rbLoggingAll.Name = "rbLoggingAll";
            this.rbLoggingAll.CheckedChanged += new System.EventHandler(this.rbLogging_CheckedChanged);
            // 
            // rbLoggingCritical
            // 
            this.rbLoggingCritical.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbLoggingCritical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbLoggingCritical.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbLoggingCritical, "rbLoggingCritical");
            this.rbLoggingCritical.Name = "rbLoggingCritical";
            this.rbLoggingCritical.CheckedChanged += new System.EventHandler(this.rbLogging_CheckedChanged);
            // 
            // rbLoggingOff
            // 
            this.rbLoggingOff.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbLoggingOff.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbLoggingOff.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbLoggingOff, "rbLoggingOff");
            this.rbLoggingOff.Name = "rbLoggingOff";
            this.rbLoggingOff.CheckedChanged += new System.EventHandler(this.rbLogging_CheckedChanged);
            // 
            // rbLoggingError
            // 
            this.rbLoggingError.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbLoggingError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbLoggingError.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbLoggingError, "rbLoggingError");
            this.rbLoggingError.Name = "rbLoggingError";
            this.rbLoggingError.CheckedChanged += new System.EventHandler(this.rbLogging_CheckedChanged);
            // 
            // rbLoggingWarning
            // 
            this.rbLoggingWarning.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbLoggingWarning.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbLoggingWarning.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbLoggingWarning.Checked = true;
            this.rbLoggingWarning.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbLoggingWarning.CheckValue = "Y";
            resources.ApplyResources(this.rbLoggingWarning, "rbLoggingWarning");
            this.rbLoggingWarning.Name = "rbLoggingWarning";
            this.rbLoggingWarning.CheckedChanged += new System.EventHandler(this.rbLogging_CheckedChanged);
            // 
            // rbLoggingInformation
            // 
            this.rbLoggingInformation.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbLoggingInformation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbLoggingInformation.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbLoggingInformation, "rbLoggingInformation");
            this.rbLoggingInformation.Name = "rbLoggingInformation";
            this.rbLoggingInformation.CheckedChanged += new System.EventHandler(this.rbLogging_CheckedChanged);
            // 
            // rbLoggingVerbose
            // 
            this.rbLoggingVerbose.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbLoggingVerbose.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbLoggingVerbose.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbLoggingVerbose, "rbLoggingVerbose");
            this.rbLoggingVerbose.Name = "rbLoggingVerbose";
            this.rbLoggingVerbose.CheckedChanged += new System.EventHandler(this.rbLogging_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabpnlLogging);
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabiLogging);
            // 
            // tabpnlLogging
            // 
            this.tabpnlLogging.Controls.Add(this.cbTedsLogging);
            this.tabpnlLogging.Controls.Add(this.cbDeleteLogOnStartup);
            this.tabpnlLogging.Controls.Add(this.grpLogging);
            resources.ApplyResources(this.tabpnlLogging, "tabpnlLogging");
            this.tabpnlLogging.Name = "tabpnlLogging";
            this.tabpnlLogging.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabpnlLogging.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabpnlLogging.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.tabpnlLogging.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabpnlLogging.Style.GradientAngle = 90;
            this.tabpnlLogging.TabItem = this.tabiLogging;
            // 
            // cbTedsLogging
            // 
            resources.ApplyResources(this.cbTedsLogging, "cbTedsLogging");
            this.cbTedsLogging.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbTedsLogging.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbTedsLogging.Name = "cbTedsLogging";
            this.superTooltip1.SetSuperTooltip(this.cbTedsLogging, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbTedsLogging.SuperTooltip"), resources.GetString("cbTedsLogging.SuperTooltip1"), resources.GetString("cbTedsLogging.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbTedsLogging.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbTedsLogging.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbTedsLogging.SuperTooltip5"))), ((bool)(resources.GetObject("cbTedsLogging.SuperTooltip6"))), ((bool)(resources.GetObject("cbTedsLogging.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbTedsLogging.SuperTooltip8")))));
            // 
            // cbDeleteLogOnStartup
            // 
            resources.ApplyResources(this.cbDeleteLogOnStartup, "cbDeleteLogOnStartup");
            this.cbDeleteLogOnStartup.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbDeleteLogOnStartup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbDeleteLogOnStartup.Name = "cbDeleteLogOnStartup";
            // 
            // tabiLogging
            // 
            this.tabiLogging.AttachedControl = this.tabpnlLogging;
            this.tabiLogging.Name = "tabiLogging";
            resources.ApplyResources(this.tabiLogging, "tabiLogging");
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.label1);
            this.tabControlPanel1.Controls.Add(this.label2);
            this.tabControlPanel1.Controls.Add(this.cbShowOnlyActiveSignalsInScope);
            this.tabControlPanel1.Controls.Add(this.cbAutomaticTabSwitching);
            this.tabControlPanel1.Controls.Add(this.cbDisplayCanIdentifiersInHex);
            this.tabControlPanel1.Controls.Add(this.cbExcludeESITrailingUnusedTxPdos);
            this.tabControlPanel1.Controls.Add(this.cbExcludeESIStatusTxPdoEntries);
            this.tabControlPanel1.Controls.Add(this.cbUseDefaultESINames);
            this.tabControlPanel1.Controls.Add(this.cbIgnoreTedsCalTableWarning);
            this.tabControlPanel1.Controls.Add(this.cbAssignBulkAcrossModuleBoundaries);
            this.tabControlPanel1.Controls.Add(this.cbLockSignalNamesIfFromTEDS);
            this.tabControlPanel1.Controls.Add(this.cbCheckForDoubleSignalNamesOnExit);
            this.tabControlPanel1.Controls.Add(this.cbAutoScanOnScanDialogOpen);
            this.tabControlPanel1.Controls.Add(this.cbShowModuleWarningBox);
            this.tabControlPanel1.Controls.Add(this.cbShowEmptyNamesAsUnnamed);
            this.tabControlPanel1.Controls.Add(this.btnGetFolder);
            this.tabControlPanel1.Controls.Add(this.nudReadingRefresh);
            this.tabControlPanel1.Controls.Add(this.tbTedsTemplatesPath);
            this.tabControlPanel1.Controls.Add(this.tbMinOverflowValue);
            this.tabControlPanel1.Controls.Add(this.label3);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabItem1;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            // 
            // 
            // 
            this.label1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            // 
            // 
            // 
            this.label2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // cbShowOnlyActiveSignalsInScope
            // 
            resources.ApplyResources(this.cbShowOnlyActiveSignalsInScope, "cbShowOnlyActiveSignalsInScope");
            // 
            // 
            // 
            this.cbShowOnlyActiveSignalsInScope.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbShowOnlyActiveSignalsInScope.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbShowOnlyActiveSignalsInScope.Checked = true;
            this.cbShowOnlyActiveSignalsInScope.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowOnlyActiveSignalsInScope.CheckValue = "Y";
            this.cbShowOnlyActiveSignalsInScope.Name = "cbShowOnlyActiveSignalsInScope";
            this.superTooltip1.SetSuperTooltip(this.cbShowOnlyActiveSignalsInScope, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbShowOnlyActiveSignalsInScope.SuperTooltip"), resources.GetString("cbShowOnlyActiveSignalsInScope.SuperTooltip1"), resources.GetString("cbShowOnlyActiveSignalsInScope.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbShowOnlyActiveSignalsInScope.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbShowOnlyActiveSignalsInScope.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbShowOnlyActiveSignalsInScope.SuperTooltip5"))), ((bool)(resources.GetObject("cbShowOnlyActiveSignalsInScope.SuperTooltip6"))), ((bool)(resources.GetObject("cbShowOnlyActiveSignalsInScope.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbShowOnlyActiveSignalsInScope.SuperTooltip8")))));
            // 
            // cbAutomaticTabSwitching
            // 
            resources.ApplyResources(this.cbAutomaticTabSwitching, "cbAutomaticTabSwitching");
            // 
            // 
            // 
            this.cbAutomaticTabSwitching.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbAutomaticTabSwitching.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbAutomaticTabSwitching.Checked = true;
            this.cbAutomaticTabSwitching.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAutomaticTabSwitching.CheckValue = "Y";
            this.cbAutomaticTabSwitching.Name = "cbAutomaticTabSwitching";
            this.superTooltip1.SetSuperTooltip(this.cbAutomaticTabSwitching, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbAutomaticTabSwitching.SuperTooltip"), resources.GetString("cbAutomaticTabSwitching.SuperTooltip1"), resources.GetString("cbAutomaticTabSwitching.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbAutomaticTabSwitching.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbAutomaticTabSwitching.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbAutomaticTabSwitching.SuperTooltip5"))), ((bool)(resources.GetObject("cbAutomaticTabSwitching.SuperTooltip6"))), ((bool)(resources.GetObject("cbAutomaticTabSwitching.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbAutomaticTabSwitching.SuperTooltip8")))));
            // 
            // cbDisplayCanIdentifiersInHex
            // 
            resources.ApplyResources(this.cbDisplayCanIdentifiersInHex, "cbDisplayCanIdentifiersInHex");
            // 
            // 
            // 
            this.cbDisplayCanIdentifiersInHex.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbDisplayCanIdentifiersInHex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbDisplayCanIdentifiersInHex.Name = "cbDisplayCanIdentifiersInHex";
            // 
            // cbExcludeESITrailingUnusedTxPdos
            // 
            resources.ApplyResources(this.cbExcludeESITrailingUnusedTxPdos, "cbExcludeESITrailingUnusedTxPdos");
            // 
            // 
            // 
            this.cbExcludeESITrailingUnusedTxPdos.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbExcludeESITrailingUnusedTxPdos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbExcludeESITrailingUnusedTxPdos.Name = "cbExcludeESITrailingUnusedTxPdos";
            this.superTooltip1.SetSuperTooltip(this.cbExcludeESITrailingUnusedTxPdos, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbExcludeESITrailingUnusedTxPdos.SuperTooltip"), resources.GetString("cbExcludeESITrailingUnusedTxPdos.SuperTooltip1"), resources.GetString("cbExcludeESITrailingUnusedTxPdos.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbExcludeESITrailingUnusedTxPdos.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbExcludeESITrailingUnusedTxPdos.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbExcludeESITrailingUnusedTxPdos.SuperTooltip5"))), ((bool)(resources.GetObject("cbExcludeESITrailingUnusedTxPdos.SuperTooltip6"))), ((bool)(resources.GetObject("cbExcludeESITrailingUnusedTxPdos.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbExcludeESITrailingUnusedTxPdos.SuperTooltip8")))));
            // 
            // cbExcludeESIStatusTxPdoEntries
            // 
            resources.ApplyResources(this.cbExcludeESIStatusTxPdoEntries, "cbExcludeESIStatusTxPdoEntries");
            // 
            // 
            // 
            this.cbExcludeESIStatusTxPdoEntries.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbExcludeESIStatusTxPdoEntries.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbExcludeESIStatusTxPdoEntries.Name = "cbExcludeESIStatusTxPdoEntries";
            this.superTooltip1.SetSuperTooltip(this.cbExcludeESIStatusTxPdoEntries, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbExcludeESIStatusTxPdoEntries.SuperTooltip"), resources.GetString("cbExcludeESIStatusTxPdoEntries.SuperTooltip1"), resources.GetString("cbExcludeESIStatusTxPdoEntries.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbExcludeESIStatusTxPdoEntries.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbExcludeESIStatusTxPdoEntries.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbExcludeESIStatusTxPdoEntries.SuperTooltip5"))), ((bool)(resources.GetObject("cbExcludeESIStatusTxPdoEntries.SuperTooltip6"))), ((bool)(resources.GetObject("cbExcludeESIStatusTxPdoEntries.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbExcludeESIStatusTxPdoEntries.SuperTooltip8")))));
            // 
            // cbUseDefaultESINames
            // 
            resources.ApplyResources(this.cbUseDefaultESINames, "cbUseDefaultESINames");
            // 
            // 
            // 
            this.cbUseDefaultESINames.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbUseDefaultESINames.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbUseDefaultESINames.Name = "cbUseDefaultESINames";
            this.superTooltip1.SetSuperTooltip(this.cbUseDefaultESINames, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbUseDefaultESINames.SuperTooltip"), resources.GetString("cbUseDefaultESINames.SuperTooltip1"), resources.GetString("cbUseDefaultESINames.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbUseDefaultESINames.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbUseDefaultESINames.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbUseDefaultESINames.SuperTooltip5"))), ((bool)(resources.GetObject("cbUseDefaultESINames.SuperTooltip6"))), ((bool)(resources.GetObject("cbUseDefaultESINames.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbUseDefaultESINames.SuperTooltip8")))));
            // 
            // cbIgnoreTedsCalTableWarning
            // 
            resources.ApplyResources(this.cbIgnoreTedsCalTableWarning, "cbIgnoreTedsCalTableWarning");
            // 
            // 
            // 
            this.cbIgnoreTedsCalTableWarning.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbIgnoreTedsCalTableWarning.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbIgnoreTedsCalTableWarning.Name = "cbIgnoreTedsCalTableWarning";
            this.superTooltip1.SetSuperTooltip(this.cbIgnoreTedsCalTableWarning, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbIgnoreTedsCalTableWarning.SuperTooltip"), resources.GetString("cbIgnoreTedsCalTableWarning.SuperTooltip1"), resources.GetString("cbIgnoreTedsCalTableWarning.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbIgnoreTedsCalTableWarning.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbIgnoreTedsCalTableWarning.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbIgnoreTedsCalTableWarning.SuperTooltip5"))), ((bool)(resources.GetObject("cbIgnoreTedsCalTableWarning.SuperTooltip6"))), ((bool)(resources.GetObject("cbIgnoreTedsCalTableWarning.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbIgnoreTedsCalTableWarning.SuperTooltip8")))));
            // 
            // cbAssignBulkAcrossModuleBoundaries
            // 
            resources.ApplyResources(this.cbAssignBulkAcrossModuleBoundaries, "cbAssignBulkAcrossModuleBoundaries");
            // 
            // 
            // 
            this.cbAssignBulkAcrossModuleBoundaries.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbAssignBulkAcrossModuleBoundaries.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbAssignBulkAcrossModuleBoundaries.Name = "cbAssignBulkAcrossModuleBoundaries";
            // 
            // cbLockSignalNamesIfFromTEDS
            // 
            resources.ApplyResources(this.cbLockSignalNamesIfFromTEDS, "cbLockSignalNamesIfFromTEDS");
            // 
            // 
            // 
            this.cbLockSignalNamesIfFromTEDS.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbLockSignalNamesIfFromTEDS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbLockSignalNamesIfFromTEDS.Checked = true;
            this.cbLockSignalNamesIfFromTEDS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLockSignalNamesIfFromTEDS.CheckValue = "Y";
            this.cbLockSignalNamesIfFromTEDS.Name = "cbLockSignalNamesIfFromTEDS";
            this.superTooltip1.SetSuperTooltip(this.cbLockSignalNamesIfFromTEDS, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbLockSignalNamesIfFromTEDS.SuperTooltip"), resources.GetString("cbLockSignalNamesIfFromTEDS.SuperTooltip1"), resources.GetString("cbLockSignalNamesIfFromTEDS.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbLockSignalNamesIfFromTEDS.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbLockSignalNamesIfFromTEDS.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbLockSignalNamesIfFromTEDS.SuperTooltip5"))), ((bool)(resources.GetObject("cbLockSignalNamesIfFromTEDS.SuperTooltip6"))), ((bool)(resources.GetObject("cbLockSignalNamesIfFromTEDS.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbLockSignalNamesIfFromTEDS.SuperTooltip8")))));
            // 
            // cbCheckForDoubleSignalNamesOnExit
            // 
            resources.ApplyResources(this.cbCheckForDoubleSignalNamesOnExit, "cbCheckForDoubleSignalNamesOnExit");
            // 
            // 
            // 
            this.cbCheckForDoubleSignalNamesOnExit.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbCheckForDoubleSignalNamesOnExit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbCheckForDoubleSignalNamesOnExit.Checked = true;
            this.cbCheckForDoubleSignalNamesOnExit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCheckForDoubleSignalNamesOnExit.CheckValue = "Y";
            this.cbCheckForDoubleSignalNamesOnExit.Name = "cbCheckForDoubleSignalNamesOnExit";
            this.superTooltip1.SetSuperTooltip(this.cbCheckForDoubleSignalNamesOnExit, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbCheckForDoubleSignalNamesOnExit.SuperTooltip"), resources.GetString("cbCheckForDoubleSignalNamesOnExit.SuperTooltip1"), resources.GetString("cbCheckForDoubleSignalNamesOnExit.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbCheckForDoubleSignalNamesOnExit.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbCheckForDoubleSignalNamesOnExit.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbCheckForDoubleSignalNamesOnExit.SuperTooltip5"))), ((bool)(resources.GetObject("cbCheckForDoubleSignalNamesOnExit.SuperTooltip6"))), ((bool)(resources.GetObject("cbCheckForDoubleSignalNamesOnExit.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbCheckForDoubleSignalNamesOnExit.SuperTooltip8")))));
            // 
            // cbAutoScanOnScanDialogOpen
            // 
            resources.ApplyResources(this.cbAutoScanOnScanDialogOpen, "cbAutoScanOnScanDialogOpen");
            // 
            // 
            // 
            this.cbAutoScanOnScanDialogOpen.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbAutoScanOnScanDialogOpen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbAutoScanOnScanDialogOpen.Checked = true;
            this.cbAutoScanOnScanDialogOpen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAutoScanOnScanDialogOpen.CheckValue = "Y";
            this.cbAutoScanOnScanDialogOpen.Name = "cbAutoScanOnScanDialogOpen";
            this.superTooltip1.SetSuperTooltip(this.cbAutoScanOnScanDialogOpen, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbAutoScanOnScanDialogOpen.SuperTooltip"), resources.GetString("cbAutoScanOnScanDialogOpen.SuperTooltip1"), resources.GetString("cbAutoScanOnScanDialogOpen.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbAutoScanOnScanDialogOpen.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbAutoScanOnScanDialogOpen.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbAutoScanOnScanDialogOpen.SuperTooltip5"))), ((bool)(resources.GetObject("cbAutoScanOnScanDialogOpen.SuperTooltip6"))), ((bool)(resources.GetObject("cbAutoScanOnScanDialogOpen.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbAutoScanOnScanDialogOpen.SuperTooltip8")))));
            // 
            // cbShowModuleWarningBox
            // 
            resources.ApplyResources(this.cbShowModuleWarningBox, "cbShowModuleWarningBox");
            // 
            // 
            // 
            this.cbShowModuleWarningBox.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbShowModuleWarningBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbShowModuleWarningBox.Checked = true;
            this.cbShowModuleWarningBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowModuleWarningBox.CheckValue = "Y";
            this.cbShowModuleWarningBox.Name = "cbShowModuleWarningBox";
            this.superTooltip1.SetSuperTooltip(this.cbShowModuleWarningBox, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbShowModuleWarningBox.SuperTooltip"), resources.GetString("cbShowModuleWarningBox.SuperTooltip1"), resources.GetString("cbShowModuleWarningBox.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbShowModuleWarningBox.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbShowModuleWarningBox.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbShowModuleWarningBox.SuperTooltip5"))), ((bool)(resources.GetObject("cbShowModuleWarningBox.SuperTooltip6"))), ((bool)(resources.GetObject("cbShowModuleWarningBox.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbShowModuleWarningBox.SuperTooltip8")))));
            // 
            // cbShowEmptyNamesAsUnnamed
            // 
            resources.ApplyResources(this.cbShowEmptyNamesAsUnnamed, "cbShowEmptyNamesAsUnnamed");
            // 
            // 
            // 
            this.cbShowEmptyNamesAsUnnamed.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbShowEmptyNamesAsUnnamed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbShowEmptyNamesAsUnnamed.Checked = true;
            this.cbShowEmptyNamesAsUnnamed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowEmptyNamesAsUnnamed.CheckValue = "Y";
            this.cbShowEmptyNamesAsUnnamed.Name = "cbShowEmptyNamesAsUnnamed";
            this.superTooltip1.SetSuperTooltip(this.cbShowEmptyNamesAsUnnamed, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbShowEmptyNamesAsUnnamed.SuperTooltip"), resources.GetString("cbShowEmptyNamesAsUnnamed.SuperTooltip1"), resources.GetString("cbShowEmptyNamesAsUnnamed.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbShowEmptyNamesAsUnnamed.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbShowEmptyNamesAsUnnamed.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbShowEmptyNamesAsUnnamed.SuperTooltip5"))), ((bool)(resources.GetObject("cbShowEmptyNamesAsUnnamed.SuperTooltip6"))), ((bool)(resources.GetObject("cbShowEmptyNamesAsUnnamed.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbShowEmptyNamesAsUnnamed.SuperTooltip8")))));
            // 
            // btnGetFolder
            // 
            this.btnGetFolder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnGetFolder, "btnGetFolder");
            this.btnGetFolder.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnGetFolder.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.popUp;
            this.btnGetFolder.Name = "btnGetFolder";
            this.btnGetFolder.Click += new System.EventHandler(this.btnGetFolder_Click);
            // 
            // nudReadingRefresh
            // 
            resources.ApplyResources(this.nudReadingRefresh, "nudReadingRefresh");
            this.nudReadingRefresh.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudReadingRefresh.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudReadingRefresh.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudReadingRefresh.Name = "nudReadingRefresh";
            this.superTooltip1.SetSuperTooltip(this.nudReadingRefresh, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("nudReadingRefresh.SuperTooltip"), resources.GetString("nudReadingRefresh.SuperTooltip1"), resources.GetString("nudReadingRefresh.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("nudReadingRefresh.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("nudReadingRefresh.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("nudReadingRefresh.SuperTooltip5"))), ((bool)(resources.GetObject("nudReadingRefresh.SuperTooltip6"))), ((bool)(resources.GetObject("nudReadingRefresh.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("nudReadingRefresh.SuperTooltip8")))));
            this.nudReadingRefresh.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // tbTedsTemplatesPath
            // 
            resources.ApplyResources(this.tbTedsTemplatesPath, "tbTedsTemplatesPath");
            // 
            // 
            // 
            this.tbTedsTemplatesPath.Border.Class = "TextBoxBorder";
            this.tbTedsTemplatesPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbTedsTemplatesPath.Name = "tbTedsTemplatesPath";
            // 
            // tbMinOverflowValue
            // 
            resources.ApplyResources(this.tbMinOverflowValue, "tbMinOverflowValue");
            // 
            // 
            // 
            this.tbMinOverflowValue.Border.Class = "TextBoxBorder";
            this.tbMinOverflowValue.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbMinOverflowValue.Name = "tbMinOverflowValue";
            this.superTooltip1.SetSuperTooltip(this.tbMinOverflowValue, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbMinOverflowValue.SuperTooltip"), resources.GetString("tbMinOverflowValue.SuperTooltip1"), resources.GetString("tbMinOverflowValue.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbMinOverflowValue.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbMinOverflowValue.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbMinOverflowValue.SuperTooltip5"))), ((bool)(resources.GetObject("tbMinOverflowValue.SuperTooltip6"))), ((bool)(resources.GetObject("tbMinOverflowValue.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbMinOverflowValue.SuperTooltip8")))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            // 
            // 
            // 
            this.label3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // superTooltip1
            // 
            this.superTooltip1.DelayTooltipHideDuration = 1000;
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // frmDialogCommonPreferences
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Name = "frmDialogCommonPreferences";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDialogTemplate_FormClosing);
            this.Load += new System.EventHandler(this.frmDialogCommonPreferences_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.bottomDockSite, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.grpLogging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabpnlLogging.ResumeLayout(false);
            this.tabpnlLogging.PerformLayout();
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReadingRefresh)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion // Vom Komponenten-Designer generierter Code

        private DevComponents.DotNetBar.Controls.CheckBoxX rbLoggingOff;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbDeleteLogOnStartup;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbLoggingCritical;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbLoggingError;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbLoggingWarning;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbLoggingAll;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbLoggingInformation;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbLoggingVerbose;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbShowModuleWarningBox;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabpnlLogging;
        private DevComponents.DotNetBar.TabItem tabiLogging;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.Controls.TextBoxX tbMinOverflowValue;
        private System.Windows.Forms.NumericUpDown nudReadingRefresh;
        private DevComponents.DotNetBar.ButtonX btnGetFolder;
        private DevComponents.DotNetBar.Controls.TextBoxX tbTedsTemplatesPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbShowEmptyNamesAsUnnamed;
        private DevComponents.DotNetBar.LabelX label1;
        private DevComponents.DotNetBar.LabelX label2;
        private DevComponents.DotNetBar.LabelX label3;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbAutomaticTabSwitching;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbShowOnlyActiveSignalsInScope;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbAutoScanOnScanDialogOpen;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbCheckForDoubleSignalNamesOnExit;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbLockSignalNamesIfFromTEDS;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbIgnoreTedsCalTableWarning;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbUseDefaultESINames;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbDisplayCanIdentifiersInHex;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbExcludeESIStatusTxPdoEntries;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbExcludeESITrailingUnusedTxPdos;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbAssignBulkAcrossModuleBoundaries;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbTedsLogging;
    }
}
