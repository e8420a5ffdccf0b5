/*
 * Options dialog that edits a working copy of the updater settings in a filtered property grid and
 * commits it only when the dialog closes with m_IsClosedOk set. The constructor fills clOptions
 * from the saved application settings, the command-line arguments and the trace log switches. It
 * then either hides the advanced category or makes the expandable entries editable. On closing,
 * values go back to the trace helper, to CUtil.CommandLineArgs and to the settings store, which is
 * saved last.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using TraceTool;

using DevComponents.DotNetBar.Rendering;

using SELDAVIK.XUpdater.Data.Config;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.GUI;

namespace SELDAVIK.XUpdater.GUI
{
    public partial class frmOptions : frmDialogTemplate
    {
        #region fields

        /// <summary>
        /// The object shown in the grid; edits land here first and reach the real settings only in
        /// frmOptions_FormClosing.
        /// </summary>
        clOptions m_UpdateSettings = new clOptions();

        #endregion

        #region methods
        public frmOptions()
        {
            InitializeComponent();

            this.m_UpdateSettings.FirmwarePath = SELDAVIK.XUpdater.Properties.Settings.Default.CurrentDirForFirmwareFiles;

            if (SELDAVIK.Modules.CUtil.CommandLineArgs.ShowAdvancedOptions)
            {
                // The stored SelectedProgram text must be a member name of eSelectedProgram, or
                // Enum.Parse throws and the dialog is not built.
                this.m_UpdateSettings.ExtendetOptions.SelectedProgram = (clExtendetOptions.eSelectedProgram)Enum.Parse(typeof(clExtendetOptions.eSelectedProgram), SELDAVIK.XUpdater.Properties.Settings.Default.SelectedProgram);
                this.m_UpdateSettings.ExtendetOptions.RepeatDownload = SELDAVIK.Modules.CUtil.CommandLineArgs.RepeatDownload;
            }

            this.m_UpdateSettings.Debug = SELDAVIK.XUpdater.Modules.clTraceToolHelper.Debug;
            this.m_UpdateSettings.Error = SELDAVIK.XUpdater.Modules.clTraceToolHelper.Error;
            this.m_UpdateSettings.Warning = SELDAVIK.XUpdater.Modules.clTraceToolHelper.Warning;

            this.propertyGrid1.SelectedObject = this.m_UpdateSettings;

            if (!SELDAVIK.Modules.CUtil.CommandLineArgs.ShowAdvancedOptions)
            {
                // Filter die Kategorien aus
                string oscilloscope = SELDAVIK.Modules.Info.GetLocalizedString("clOptions.Category.Advanced");
                // Hides every grid property whose CategoryAttribute equals this localized text, so
                // the category name used in clOptions must resolve to the same string.
                this.propertyGrid1.HiddenAttributes
                    = new AttributeCollection(new Attribute[] { 
                        new CategoryAttribute(oscilloscope) });
            }
            else
            {
                // Set "IsReadOnly"-Property to "false" for all "SELDAVIKExpandableObjectConverterAttributes" in ctlFilteredPropertyGrid
                SELDAVIK.Modules.SELDAVIKExpandableObjectConverterAttributes.IsReadOnly = false;
            }

            this.m_UpdateSettings.CheckVersion = CUtil.CommandLineArgs.CheckControllerVersion;
            this.m_UpdateSettings.ExtendetOptions.ppcFirmwareIndividuallyUpdate = CUtil.CommandLineArgs.PPC_IndividuallyUdate;
        }

        public bool HideExpandCollapseAll
        {
            get
            {
                // Reads only btnExpandAll; it matches both buttons as long as their visibility is
                // changed only through this setter.
                return !(this.btnExpandAll.Visible);
            }
            set
            {
                this.btnExpandAll.Visible = !value;
                this.btnCollapseAll.Visible = !value;
            }
        }

        private void frmOptions_Load(object sender, EventArgs e)
        {
            CUtil.setPropertyGrid_SplitterWidth(this.propertyGrid1, SELDAVIK.XUpdater.Properties.Settings.Default.frmOptions_Splitter);

            // The cast expects the global renderer to be an Office2007Renderer; the grid colours
            // come from its menu colour table.
            DevComponents.DotNetBar.Rendering.Office2007Renderer renderer = DevComponents.DotNetBar.Rendering.GlobalManager.Renderer as DevComponents.DotNetBar.Rendering.Office2007Renderer;
            this.propertyGrid1.BackColor = renderer.ColorTable.Menu.FileColumnTwoBackground;
            this.propertyGrid1.HelpBackColor = renderer.ColorTable.Menu.FileColumnTwoBackground;
            this.propertyGrid1.ViewBackColor = renderer.ColorTable.Menu.FileColumnOneBackground;
            this.btnExpandAll.BackColor = this.propertyGrid1.BackColor;
            this.btnCollapseAll.BackColor = this.propertyGrid1.BackColor;

            this.panel2.BringToFront();

            CUtil.FitControlToText(this.btnExpandAll);
            CUtil.FitControlToText(this.btnCollapseAll);

            // Runs after both buttons are resized to their text, so the collapse button starts 8
            // pixels past the expand button's final width.
            this.btnCollapseAll.Left = this.btnExpandAll.Left + this.btnExpandAll.Width + 8;

            this.propertyGrid1.Focus();
        }

        private void frmOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The splitter width is recorded even on cancel, but Save is called only on the path
            // below.
            SELDAVIK.XUpdater.Properties.Settings.Default.frmOptions_Splitter = CUtil.getPropertyGrid_SplitterWidth(this.propertyGrid1);

            // On cancel nothing else is applied, and the edits in m_UpdateSettings are dropped.
            if (m_IsClosedOk == false)
            {
                return;
            }

            // übergabe der Temp-Einstellungen in die "richtigen Einstellungen"
            SELDAVIK.XUpdater.Modules.clTraceToolHelper.EnabledLogs(
                this.m_UpdateSettings.Debug,
                this.m_UpdateSettings.Error,
                this.m_UpdateSettings.Warning);
            
            TTrace.Debug.SendValue("-- Options", this.m_UpdateSettings, false, 2);

            if (SELDAVIK.Modules.CUtil.CommandLineArgs.ShowAdvancedOptions)
            {
                SELDAVIK.XUpdater.Properties.Settings.Default.SelectedProgram = this.m_UpdateSettings.ExtendetOptions.SelectedProgram.ToString();
                SELDAVIK.Modules.CUtil.CommandLineArgs.RepeatDownload = this.m_UpdateSettings.ExtendetOptions.RepeatDownload;
            }

            // wichtig, verzeichnis muss erst durchsucht werden, bevor die Properties.Setting.Default.Save() aufgerufen wird
            // weil nur dort möglich die die FirmwareInfos abzulegen
            int cultureCompare = string.Compare(this.m_UpdateSettings.FirmwarePath, SELDAVIK.XUpdater.Properties.Settings.Default.CurrentDirForFirmwareFiles, true);
            // The comparison ignores case, so a path that differs only in letter case counts as
            // unchanged. A new path is taken only if the directory exists; otherwise a warning is
            // shown and both stored paths keep their old value.
            if (cultureCompare != 0)
            {
                if (System.IO.Directory.Exists(this.m_UpdateSettings.FirmwarePath))
                {
                    SELDAVIK.Modules.CUtil.CommandLineArgs.CustomDirForFirmwareFiles =
                    SELDAVIK.XUpdater.Properties.Settings.Default.CurrentDirForFirmwareFiles = this.m_UpdateSettings.FirmwarePath;
                }
                else
                {
                    CUtil.ShowMsgBox("In diesem Verzeichnis befinden sich keine Zip-Update-Dateien", "Ungültiges Verzeichnis", eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            SELDAVIK.Modules.CUtil.CommandLineArgs.PPC_IndividuallyUdate = this.m_UpdateSettings.ExtendetOptions.ppcFirmwareIndividuallyUpdate;

            // CheckControllerVersion is persisted only in advanced mode, while the runtime flag
            // below is set in every mode.
            if (SELDAVIK.Modules.CUtil.CommandLineArgs.ShowAdvancedOptions)
            {
                SELDAVIK.XUpdater.Properties.Settings.Default.CheckControllerVersion = this.m_UpdateSettings.CheckVersion;
            }

            SELDAVIK.Modules.CUtil.CommandLineArgs.CheckControllerVersion = this.m_UpdateSettings.CheckVersion;

            SELDAVIK.XUpdater.Properties.Settings.Default.Save();
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Parent.Value is the nested object that owns the changed property; for a top-level
            // property it is null, so the grid's selected object is used instead.
            object obj = e.ChangedItem.Parent.Value;
            if (obj == null)
                obj = (s as PropertyGrid).SelectedObject;

            // Writes the value onto its owner again; the refresh that follows redraws the grid so
            // that dependent entries show the new state.
            e.ChangedItem.PropertyDescriptor.SetValue(obj, e.ChangedItem.Value);

            this.propertyGrid1.Refresh();
        }

        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            this.propertyGrid1.ExpandAllGridItems();
            this.propertyGrid1.Focus();
        }

        private void btnCollapseAll_Click(object sender, EventArgs e)
        {
            this.propertyGrid1.CollapseAllGridItems();
            this.propertyGrid1.Focus();
        }
        #endregion
    }
}
