/*
 * Loads the application settings into the preferences dialog's controls, adjusts the layout, and
 * writes changed values back when the dialog closes with a confirmed result. The Load handler sets
 * m_IsLoading so that checking the saved logging radio button does not count as a user edit. After
 * that, rbLogging_CheckedChanged records the chosen level, and the FormClosing handler turns it
 * into a SourceLevels value and restarts logging. Settings whose change needs the caller to
 * refresh its views set RefreshPending, which the caller can read after the dialog closes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using SELDAVIK.Modules;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    public partial class frmDialogCommonPreferences : frmDialogTemplate
    {
        #region Private Fields

        /// <summary>
        /// True only while the Load handler runs, so the CheckedChanged handler ignores radio
        /// buttons that Load checks itself.
        /// </summary>
        private bool m_IsLoading;
        /// <summary>
        /// Set by a user's radio-button choice; only then does closing reparse the level and
        /// restart the log.
        /// </summary>
        private bool m_IsLoggingPrefChanged;
        /// <summary>
        /// Level name without the "rbLogging" prefix, e.g. "Warning", so it matches both a control
        /// name suffix and a SourceLevels member name.
        /// </summary>
        private string m_SelectedLoggingLevel;
        private SELDAVIK.QuantumX_Assistant.BusinessTier.Modules.AccessRights m_AccessRights;
        /// <summary>
        /// Becomes true on close when any of six display-related settings changed; nothing in this
        /// class resets it back to false.
        /// </summary>
        private bool m_RefreshPending;

        #endregion // Private Fields

        /// <summary>
        /// The path label, text box and folder button stay hidden, so the templates path only
        /// round-trips through the settings and is not user-editable here.
        /// </summary>
        public frmDialogCommonPreferences()
        {
            InitializeComponent();

            // TEDS is actually disabled currently
            label3.Visible = tbTedsTemplatesPath.Visible = btnGetFolder.Visible = false;
        }

        #region Public Properties

        public SELDAVIK.QuantumX_Assistant.BusinessTier.Modules.AccessRights AccessRights
        {
            get { return m_AccessRights; }
            set { m_AccessRights = value; }
        }

        /// <summary>
        /// Read-only for callers; meaningful only after the dialog has closed with its OK state.
        /// </summary>
        public bool RefreshPending
        {
            get { return m_RefreshPending; }
        }

        #endregion // Public Properties

        #region loading and closing

        /// <summary>
        /// Copies every setting into its control, selects the stored logging level, then widens the
        /// dialog and aligns columns to fit localized text.
        /// </summary>
        private void frmDialogCommonPreferences_Load(object sender, EventArgs e)
        {
            m_IsLoading = true;

            this.tabControl1.BringToFront();

            this.tbMinOverflowValue.Text = Properties.Settings.Default.MinOverflowValue.ToString();
            // The designer limits this control to 200–1000 in steps of 100, so a stored
            // ReadingRefresh outside that range makes the Value setter throw.
            this.nudReadingRefresh.Value = (decimal)Properties.Settings.Default.ReadingRefresh;
            this.tbTedsTemplatesPath.Text = Properties.Settings.Default.TedsTemplatesPath;
            this.cbShowEmptyNamesAsUnnamed.Checked = Properties.Settings.Default.ShowEmptyNamesAsUnnamed;
            this.cbShowModuleWarningBox.Checked = Properties.Settings.Default.ShowModuleWarningBox;
            this.cbAutomaticTabSwitching.Checked = Properties.Settings.Default.AutomaticTabSwitching;
            this.cbShowOnlyActiveSignalsInScope.Checked = Properties.Settings.Default.ShowOnlyActiveSignalsInScope;
            this.cbAutoScanOnScanDialogOpen.Checked = Properties.Settings.Default.AutoScanOnOpenScanDialog;
            this.cbCheckForDoubleSignalNamesOnExit.Checked = Properties.Settings.Default.CheckForDoubleSignalNamesOnExit;
            this.cbLockSignalNamesIfFromTEDS.Checked = Properties.Settings.Default.LockSignalNamesIfFromTEDS;
            this.cbAssignBulkAcrossModuleBoundaries.Checked = Properties.Settings.Default.AssignBulkAcrossModuleBoundaries;
            this.cbIgnoreTedsCalTableWarning.Checked = Properties.Settings.Default.IgnoreTedsCalTableWarning;
            this.cbUseDefaultESINames.Checked = Properties.Settings.Default.UseDefaultESINames;
            this.cbExcludeESIStatusTxPdoEntries.Checked = Properties.Settings.Default.ExcludeESIStatusTxPdoEntries;
            this.cbExcludeESITrailingUnusedTxPdos.Checked = Properties.Settings.Default.ExcludeESITrailingUnusedTxPdos;
            this.cbDisplayCanIdentifiersInHex.Checked = Properties.Settings.Default.DisplayCanIdentifiersInHex;

            this.cbDeleteLogOnStartup.Checked = Properties.Settings.Default.DeleteLogOnStartup;
            m_SelectedLoggingLevel = Properties.Settings.Default.TraceSourceLevel.ToString();

            // The group holds only the seven CheckBoxX radio buttons, so the cast holds; adding a
            // control of another type would throw here.
            foreach (CheckBoxX rb in this.grpLogging.Controls)
            {
                // Matches by substring, e.g. level Warning checks rbLoggingWarning; the loop stops
                // at the first hit, so control order in the group decides ties.
                if (rb.Name.Contains(m_SelectedLoggingLevel))
                {
                    rb.Checked = true;
                    break;
                }
            }

            this.cbTedsLogging.Checked = Properties.Settings.Default.TedsLogging;

            // set the default path if it is empty
            if (string.IsNullOrEmpty(this.tbTedsTemplatesPath.Text))
            {
                this.tbTedsTemplatesPath.Text = "TEDS";
            }

            // Finds the widest of the thirteen general-tab checkboxes, using each one's preferred
            // or current width, whichever is larger.
            int maxWidth = 0;
            GetMaxPreferredWidth(ref maxWidth, this.cbShowEmptyNamesAsUnnamed);
            GetMaxPreferredWidth(ref maxWidth, this.cbShowModuleWarningBox);
            GetMaxPreferredWidth(ref maxWidth, this.cbAutomaticTabSwitching);
            GetMaxPreferredWidth(ref maxWidth, this.cbShowOnlyActiveSignalsInScope);
            GetMaxPreferredWidth(ref maxWidth, this.cbAutoScanOnScanDialogOpen);
            GetMaxPreferredWidth(ref maxWidth, this.cbCheckForDoubleSignalNamesOnExit);
            GetMaxPreferredWidth(ref maxWidth, this.cbLockSignalNamesIfFromTEDS);
            GetMaxPreferredWidth(ref maxWidth, this.cbAssignBulkAcrossModuleBoundaries);
            GetMaxPreferredWidth(ref maxWidth, this.cbIgnoreTedsCalTableWarning);
            GetMaxPreferredWidth(ref maxWidth, this.cbUseDefaultESINames);
            GetMaxPreferredWidth(ref maxWidth, this.cbExcludeESIStatusTxPdoEntries);
            GetMaxPreferredWidth(ref maxWidth, this.cbExcludeESITrailingUnusedTxPdos);
            GetMaxPreferredWidth(ref maxWidth, this.cbDisplayCanIdentifiersInHex);
            // cbShowEmptyNamesAsUnnamed serves as the reference width; e.g. widest 420 against a
            // reference of 300 raises the minimum width by 120.
            if (maxWidth > this.cbShowEmptyNamesAsUnnamed.Width)
            {
                // resize dialog
                System.Drawing.Size size = new System.Drawing.Size(this.MinimumSize.Width, this.MinimumSize.Height);
                size.Width += maxWidth - this.cbShowEmptyNamesAsUnnamed.Width;
                this.MinimumSize = size;
            }

            // shift controls if needed
            int leftMove = Math.Max(Math.Max(this.label1.Width, this.label2.Width), this.label3.Width);
            // Needed left edge is the first label's left plus the widest label plus an 8-pixel
            // gap; e.g. 10 + 150 + 8 = 168 against a box at 140 gives delta 28.
            int delta = (this.label1.Left + leftMove + 8) - this.tbMinOverflowValue.Left;
            // Each input moves right by delta and shrinks by the same amount, so its right edge
            // stays fixed; a negative delta leaves the layout unchanged.
            if (delta > 0)
            {
                this.tbMinOverflowValue.Left += delta;
                this.tbMinOverflowValue.Width -= delta;
                this.nudReadingRefresh.Left = this.tbMinOverflowValue.Left;
                this.nudReadingRefresh.Width -= delta;
                this.tbTedsTemplatesPath.Left = this.tbMinOverflowValue.Left;
                this.tbTedsTemplatesPath.Width -= delta;
            }

            // shift controls if needed
            leftMove = 0;
            // Lays the radio buttons out in three columns (Off/Critical/Error,
            // Warning/Information/Verbose, All), each sized to its widest member.
            GetMaxPreferredWidth(ref leftMove, this.rbLoggingOff);
            GetMaxPreferredWidth(ref leftMove, this.rbLoggingCritical);
            GetMaxPreferredWidth(ref leftMove, this.rbLoggingError);
            this.rbLoggingOff.Width = leftMove;
            this.rbLoggingCritical.Width = leftMove;
            this.rbLoggingError.Width = leftMove;

            leftMove = 0;
            GetMaxPreferredWidth(ref leftMove, this.rbLoggingWarning);
            GetMaxPreferredWidth(ref leftMove, this.rbLoggingInformation);
            GetMaxPreferredWidth(ref leftMove, this.rbLoggingVerbose);
            this.rbLoggingWarning.Width = leftMove;
            this.rbLoggingInformation.Width = leftMove;
            this.rbLoggingVerbose.Width = leftMove;

            leftMove = 0;
            GetMaxPreferredWidth(ref leftMove, this.rbLoggingAll);
            this.rbLoggingAll.Width = leftMove;

            // Each column starts 8 pixels after the previous column's right edge.
            this.rbLoggingWarning.Left = this.rbLoggingOff.Left + this.rbLoggingOff.Width + 8;
            this.rbLoggingInformation.Left = this.rbLoggingWarning.Left;
            this.rbLoggingVerbose.Left = this.rbLoggingWarning.Left;

            this.rbLoggingAll.Left = this.rbLoggingWarning.Left + this.rbLoggingWarning.Width + 8;

            // Clears any flag left from an earlier load so that only choices made after this point
            // trigger a log restart.
            m_IsLoggingPrefChanged = false;

            m_IsLoading = false;
        }

        /// <summary>
        /// Writes only settings whose values differ, flags the ones that need a view refresh,
        /// restarts logging if the level was touched, then saves all settings.
        /// </summary>
        private void frmDialogTemplate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // m_IsClosedOk comes from the base dialog; when it is false the edits are dropped and
            // nothing is saved.
            if (m_IsClosedOk == false)
            {
                return;
            }

            double newMinOverflowValue;
            // Parses with the current culture; text that does not parse, including an empty box,
            // stores 1e+15 instead.
            if (!Double.TryParse(this.tbMinOverflowValue.Text, out newMinOverflowValue))
            {
                newMinOverflowValue = 1e+15;
            }

            if (Properties.Settings.Default.MinOverflowValue != newMinOverflowValue)
            {
                Properties.Settings.Default.MinOverflowValue = newMinOverflowValue;
            }

            if (Properties.Settings.Default.ReadingRefresh != (int)this.nudReadingRefresh.Value)
            {
                Properties.Settings.Default.ReadingRefresh = (int)this.nudReadingRefresh.Value;
            }

            if (Properties.Settings.Default.TedsTemplatesPath != this.tbTedsTemplatesPath.Text)
            {
                Properties.Settings.Default.TedsTemplatesPath = this.tbTedsTemplatesPath.Text;
            }

            if (Properties.Settings.Default.DeleteLogOnStartup != this.cbDeleteLogOnStartup.Checked)
            {
                Properties.Settings.Default.DeleteLogOnStartup = this.cbDeleteLogOnStartup.Checked;
            }

            // ShowEmptyNamesAsUnnamed, AutomaticTabSwitching, ShowOnlyActiveSignalsInScope,
            // LockSignalNamesIfFromTEDS, IgnoreTedsCalTableWarning and DisplayCanIdentifiersInHex
            // are the settings that set m_RefreshPending.
            if (Properties.Settings.Default.ShowEmptyNamesAsUnnamed != this.cbShowEmptyNamesAsUnnamed.Checked)
            {
                Properties.Settings.Default.ShowEmptyNamesAsUnnamed = this.cbShowEmptyNamesAsUnnamed.Checked;
                m_RefreshPending = true;
            }

            if (Properties.Settings.Default.ShowModuleWarningBox != this.cbShowModuleWarningBox.Checked)
            {
                Properties.Settings.Default.ShowModuleWarningBox = this.cbShowModuleWarningBox.Checked;
            }

            if (Properties.Settings.Default.AutomaticTabSwitching != this.cbAutomaticTabSwitching.Checked)
            {
                Properties.Settings.Default.AutomaticTabSwitching = this.cbAutomaticTabSwitching.Checked;
                m_RefreshPending = true;
            }

            if (Properties.Settings.Default.ShowOnlyActiveSignalsInScope != this.cbShowOnlyActiveSignalsInScope.Checked)
            {
                Properties.Settings.Default.ShowOnlyActiveSignalsInScope = this.cbShowOnlyActiveSignalsInScope.Checked;
                m_RefreshPending = true;
            }

            if (Properties.Settings.Default.AutoScanOnOpenScanDialog != this.cbAutoScanOnScanDialogOpen.Checked)
            {
                Properties.Settings.Default.AutoScanOnOpenScanDialog = this.cbAutoScanOnScanDialogOpen.Checked;
            }

            if (Properties.Settings.Default.CheckForDoubleSignalNamesOnExit != this.cbCheckForDoubleSignalNamesOnExit.Checked)
            {
                Properties.Settings.Default.CheckForDoubleSignalNamesOnExit = this.cbCheckForDoubleSignalNamesOnExit.Checked;
            }

            if (Properties.Settings.Default.LockSignalNamesIfFromTEDS != this.cbLockSignalNamesIfFromTEDS.Checked)
            {
                Properties.Settings.Default.LockSignalNamesIfFromTEDS = this.cbLockSignalNamesIfFromTEDS.Checked;
                m_RefreshPending = true;
            }
            if (Properties.Settings.Default.AssignBulkAcrossModuleBoundaries != this.cbAssignBulkAcrossModuleBoundaries.Checked)
            {
                Properties.Settings.Default.AssignBulkAcrossModuleBoundaries = this.cbAssignBulkAcrossModuleBoundaries.Checked;
            }

            if (Properties.Settings.Default.IgnoreTedsCalTableWarning != this.cbIgnoreTedsCalTableWarning.Checked)
            {
                Properties.Settings.Default.IgnoreTedsCalTableWarning = this.cbIgnoreTedsCalTableWarning.Checked;
                m_RefreshPending = true;
            }

            if (Properties.Settings.Default.UseDefaultESINames != this.cbUseDefaultESINames.Checked)
            {
                Properties.Settings.Default.UseDefaultESINames = this.cbUseDefaultESINames.Checked;
            }

            if (Properties.Settings.Default.ExcludeESIStatusTxPdoEntries != this.cbExcludeESIStatusTxPdoEntries.Checked)
            {
                Properties.Settings.Default.ExcludeESIStatusTxPdoEntries = this.cbExcludeESIStatusTxPdoEntries.Checked;
            }

            if (Properties.Settings.Default.ExcludeESITrailingUnusedTxPdos != this.cbExcludeESITrailingUnusedTxPdos.Checked)
            {
                Properties.Settings.Default.ExcludeESITrailingUnusedTxPdos = this.cbExcludeESITrailingUnusedTxPdos.Checked;
            }

            if (Properties.Settings.Default.DisplayCanIdentifiersInHex != this.cbDisplayCanIdentifiersInHex.Checked)
            {
                Properties.Settings.Default.DisplayCanIdentifiersInHex = this.cbDisplayCanIdentifiersInHex.Checked;
                m_RefreshPending = true;
            }

            if (m_IsLoggingPrefChanged)
            {
                // The stored suffix names a SourceLevels member, e.g. "Verbose" from
                // rbLoggingVerbose parses to SourceLevels.Verbose.
                SourceLevels newLevel = (SourceLevels)Enum.Parse(typeof(SourceLevels), m_SelectedLoggingLevel);
                if (Properties.Settings.Default.TraceSourceLevel != newLevel)
                {
                    Properties.Settings.Default.TraceSourceLevel = newLevel;
                }
                // The log is restarted even when the level ended up unchanged, e.g. when the user
                // picked another level and then switched back.
                CUtil.EndLog();

                CUtil.BeginLog(false, Properties.Settings.Default.TraceSourceLevel);
            }

            if (Properties.Settings.Default.TedsLogging != this.cbTedsLogging.Checked)
            {
                Properties.Settings.Default.TedsLogging = this.cbTedsLogging.Checked;
            }

            // One Save persists every change made above.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Opens the folder browser at the current templates path and stores the chosen folder
        /// relative to the current directory when it lies inside it.
        /// </summary>
        private void btnGetFolder_Click(object sender, EventArgs e)
        {
            try
            {
                string path = this.tbTedsTemplatesPath.Text;
                if (String.IsNullOrEmpty(path))
                {
                    // An empty path starts browsing from the process's current directory.
                    path = System.Environment.CurrentDirectory;
                }
                else
                {
                    // A relative value such as "TEDS" is resolved against the current directory
                    // before it is passed to the dialog.
                    path = Path.GetFullPath(path);
                }

                this.folderBrowserDialog1.ShowNewFolderButton = false;
                this.folderBrowserDialog1.Description = frmDialogCommonPreferences_Resources.Select_the_directory_holding_the_binary_TEDS_templatesnThis_is_by_default_the_directory_TEDS_in_the_installation_directory;
                this.folderBrowserDialog1.SelectedPath = path;

                if (this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    path = this.folderBrowserDialog1.SelectedPath;

                    // Example: current directory C:\App and selection C:\App\TEDS give length 6,
                    // raised to 7 to skip the separator, leaving "TEDS".
                    if (path.StartsWith(System.Environment.CurrentDirectory))
                    {
                        int length = System.Environment.CurrentDirectory.Length;
                        // If the selection equals the current directory, no separator follows, and
                        // the stored path becomes an empty string.
                        if (length < path.Length)
                        {
                            length++;
                        }
                        path = path.Substring(length);
                    }

                    this.tbTedsTemplatesPath.Text = path;
                }
            }
            catch (Exception ex)
            {
                // The log entry is written with English resources, then the culture is reset so
                // the message box uses the UI culture.
                frmDialogCommonPreferences_Resources.Culture = CUtil.English;

                // log the error
                CUtil.WriteLog(CUtil.eTraceType.ERROR, 0, frmDialogCommonPreferences_Resources.Error_selecting_the_directory_0, ex.Message);

                frmDialogCommonPreferences_Resources.Culture = null;

                // show it in a message box
                string msg = string.Format(frmDialogCommonPreferences_Resources.Error_selecting_the_directory_0, ex.Message);
                // Breaks the line after the first ": "; if the text has none, IndexOf gives -1 and
                // the break lands after the first character.
                msg = msg.Insert(msg.IndexOf(": ") + 2, Environment.NewLine);
                CUtil.ShowMsgBox(msg, frmDialogCommonPreferences_Resources.Select_directory, eMsgBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion // loading and closing

        #region logging set
        /// <summary>
        /// Each switch fires twice, once for the button being cleared and once for the one being
        /// checked; only the checked one is recorded.
        /// </summary>
        private void rbLogging_CheckedChanged(object sender, EventArgs e)
        {
            if (m_IsLoading)
            {
                return;
            }
            CheckBoxX ck = sender as CheckBoxX;
            if (ck.Checked)
            {
                this.m_SelectedLoggingLevel = ck.Name.Replace("rbLogging", string.Empty);
                m_IsLoggingPrefChanged = true;
            }
        }
        #endregion // logging set

        #region private tools

        /// <summary>
        /// Raises maxWidth to the larger of the control's preferred and current width, never
        /// lowering it, so several calls accumulate a running maximum.
        /// </summary>
        private static void GetMaxPreferredWidth(ref int maxWidth, CheckBoxX checkBoxX)
        {
            int currentWidth = Math.Max(checkBoxX.PreferredSize.Width, checkBoxX.Width);
            if (maxWidth < currentWidth)
            {
                maxWidth = currentWidth;
            }
        }

        #endregion // private tools
    }
}
