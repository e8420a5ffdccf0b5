/*
 * Turns ribbon, backstage and context-menu clicks into calls on the form's workers. Most handlers
 * first leave when CUtil.IsOneParentDisabled reports a disabled parent item. They then pass the
 * checked or right-clicked modules, or a file chosen in a dialog, to a method such as
 * LoadDeviceDefinition, SaveDeviceDefinition or ReloadModuleSettings. Handlers that change a
 * connected system bracket the change with PauseThread and ResumeThread or, after a reboot, hand
 * over to the disconnect handler. The recent-entry popup stores the clicked entry and its list in
 * fields that the remove handlers read later. LoadAddIn fills the add-in dictionaries by
 * eTabulators key, and the tab click handler uses them to show containers and recent pages.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.QXA;
using SELDAVIK.Modules;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.Properties;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    /// <summary>
    /// The handlers that the designer code wires, each calling the method that does the work, and
    /// the loading of one add-in.
    /// </summary>
    public partial class frmMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region file menu
        // The disconnect and reconnect handlers are also raised from code while the window is
        // disabled (firmware update, network test), so they don't check the parents' state.

        /// <summary> Connects again with the stored scan settings, without the scan dialog. </summary>
        private void biReConnect_Click(object sender, EventArgs e)
        {
            CUtil.SetWaitCursor(this);
            SetStatusText(frmMain_Resources.Scan_for_devices);
            // The status text set before the call stays until ConnectAndLoad returns;
            // SetStatusText with no argument then puts back the default.
            ConnectAndLoad(null);
            SetStatusText();
            CUtil.SetDefaultCursor(this);
        }

        /// <summary> Closes the session: the grids and the system tree are emptied. </summary>
        private void biDisconnect_Click(object sender, EventArgs e)
        {
            // One disconnect at a time; the event is signalled again when this one is done.
            m_DisconnectFinishedEvent.WaitOne();
            // The finally block signals m_DisconnectFinishedEvent even when a step throws; without
            // it the next WaitOne would block for good.
            try
            {
                CUtil.SetWaitCursor(this);
                PauseThread();
                // The selection is cleared and the grids emptied before the device disconnects,
                // and only then is the tree rebuilt from the disconnected state.
                systemTreeView1.SelectedNode = null;
                ClearAllGrids();
                m_XDevices.Device.Disconnect();
                RebuildTopologiesAndSelect(false);
                SetStatusText();
                CUtil.SetDefaultCursor(this);
            }
            finally
            {
                m_DisconnectFinishedEvent.Set();
            }
        }

        /// <summary> Loads module settings from a file into the checked (or right-clicked) modules. </summary>
        private void biLoadDevice_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            // Clearing FileName keeps the previous file from being offered again.
            openFileDialog1.FileName = string.Empty;
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;

            // bixLoad targets the right-clicked modules without the root; any other sender targets
            // the checked nodes of the system tree.
            LoadDeviceDefinition(sender == bixLoad ? GetNodesForRightClickExceptRoot() : systemTreeView1.CheckedNodes, openFileDialog1.FileName);
        }

        /// <summary> Saves the settings of all (or the right-clicked) modules to a file. </summary>
        private void biSaveDevice_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            if (saveFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;

            // An empty list stands for all modules, as on closing.
            SaveDeviceDefinition(sender == bixSave ? GetUuidsForRightClickExceptRoot() : new List<ulong>(), saveFileDialog1.FileName);
        }

        private void biSaveCanDatabase_Click(object sender, EventArgs e)
        {
            // Without an outputs container there is nothing to export.
            if (CUtil.IsOneParentDisabled(sender) || m_OutputsContainer == null)
                return;

            m_OutputsContainer.Export2Vector();
        }

        private void biExit_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            Close();
        }

        /// <summary>
        /// The cast relies on PinnedEntry's own conversion to string for the file path. The recent
        /// file then goes to the checked modules, like a file chosen in the dialog.
        /// </summary>
        private void recentFile_Click(PinnedEntry entry)
        {
            biFileMenu.ClosePopup();
            LoadDeviceDefinition(systemTreeView1.CheckedNodes, (string)entry);
        }

        private void recentPlace_Click(PinnedEntry entry)
        {
            biFileMenu.ClosePopup();
            openFileDialog1.FileName = string.Empty;
            // A recent place only opens the file dialog in that folder, taken from the entry's
            // Text; nothing loads unless a file is chosen.
            openFileDialog1.InitialDirectory = entry.Text;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                LoadDeviceDefinition(systemTreeView1.CheckedNodes, openFileDialog1.FileName);
        }

        private void stcpRecent_Resize(object sender, EventArgs e)
        {
            // Recent files and recent places keep about the same width.
            int w = (pnlRecentFiles.Width + pnlRecentPlaces.Width) / 2;
            // Both panels get the mean of their widths: 300 and 201 give 250 each, and the odd
            // pixel is lost to integer division.
            pnlRecentFiles.Width = w;
            pnlRecentPlaces.Width = w;
        }

        private void bixPinnedEntryContext_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // GetRightClickedItem returns the entry under the right click, or null, and its out
            // flags tell which list it belongs to. Both removal handlers read these fields later,
            // so they must stay set until the popup's items run.
            m_RecentEntryPopup = m_RecentHelper.GetRightClickedItem(out m_IsRecentFileListPopup, out m_IsRecentPlaceListPopup);
            bixRemovePinnedEntry.Enabled = null != m_RecentEntryPopup;
            // Each panel also holds its separator label.
            bixRemoveAllPinnedEntries.Enabled = (m_IsRecentFileListPopup && recentFilesItemPanel.Items.Count > 1) || (m_IsRecentPlaceListPopup && recentPlacesItemPanel.Items.Count > 1);
        }

        private void bixRemovePinnedEntry_Click(object sender, EventArgs e)
        {
            if ((m_IsRecentFileListPopup || m_IsRecentPlaceListPopup) && m_RecentEntryPopup != null)
                m_RecentHelper.RemoveRecentItem(m_RecentEntryPopup);
        }

        private void bixRemoveAllPinnedEntries_Click(object sender, EventArgs e)
        {
            // Passes m_IsRecentFileListPopup, so the call gets false whenever the popup came from
            // the place list.
            if (m_IsRecentFileListPopup || m_IsRecentPlaceListPopup)
                m_RecentHelper.RemoveAllRecentItems(m_IsRecentFileListPopup);
        }
        #endregion

        #region modules
        private void biRebootModules_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            // The checked modules are collected before the background work is paused; their count
            // goes into the confirmation text.
            List<ulong> uuids = GetCheckedSystemUuids();
            PauseThread();
            // When RebootModules returns true, the session ends through the disconnect handler,
            // which doesn't resume the paused thread. On false, the thread is resumed here.
            if (m_XDevices.RebootModules(uuids, frmMain_Resources.Reboot, string.Format(frmMain_Resources.Do_you_really_want_to_reboot_the_0_selected_modules, uuids.Count)))
                // The rebooting modules are gone from the session.
                biDisconnect.RaiseClick(eEventSource.Code);
            else
                ResumeThread();
        }

        private void biModuleFireWireTest_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            FireWireTest();
        }

        private void biUpdateFirmware_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            UpdateFirmware();
        }

        private void bixSystemContext_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // Only a right click on a node opens the menu.
            if (!(lixSystemModuleName.Tag is Node))
            {
                e.Cancel = true;
                return;
            }

            // The module types of the tree, for checking all modules of one type.
            cboixSystemModuleTypeSelection.SelectedIndexChanged -= cboixSystemModuleTypeSelection_SelectedIndexChanged;
            // The handler is unhooked while the list is refilled, so Items.Clear and the reset
            // below don't check modules by type; it is hooked again at the end.
            cboixSystemModuleTypeSelection.Items.Clear();
            // Types are trimmed before Distinct, so two types differing only by surrounding spaces
            // appear once, and the list is sorted.
            foreach (string type in GetAllSystemUuids().Select(u => m_XDevices.Device.GetModuleType(u).Trim()).Distinct().OrderBy(t => t))
                cboixSystemModuleTypeSelection.Items.Add(type);
            // With no item selected, choosing any type, even the one chosen last time, raises
            // SelectedIndexChanged.
            cboixSystemModuleTypeSelection.SelectedIndex = -1;
            cboixSystemModuleTypeSelection.SelectedIndexChanged += cboixSystemModuleTypeSelection_SelectedIndexChanged;
        }

        private void bixSystemContext_PopupClose(object sender, EventArgs e)
        {
            RestoreSystemTreeNodeEnabling();
        }

        /// <summary> Checks exactly the modules of the chosen type. </summary>
        private void cboixSystemModuleTypeSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            string type = cboixSystemModuleTypeSelection.SelectedItem as string;
            // The as cast yields null when nothing is selected, which ends the handler.
            if (string.IsNullOrEmpty(type))
                return;

            foreach (Node node in systemTreeView1.AllNodes)
            {
                // Only nodes tagged with a nonzero ulong are touched; modules of the chosen type
                // are checked and all others unchecked.
                if (node.Tag is ulong uuid && uuid != 0)
                    node.Checked = m_XDevices.Device.EqualsModuleType(uuid, type);
            }
            bixSystemContext.ClosePopup();
        }

        private void bixReloadModuleSettings_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            ReloadModuleSettings(GetUuidsForRightClickExceptRoot());
        }

        private void bixModuleBlinkLeds_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            ulong uuid = GetTheRightClickedSystemUuid();
            // The second argument switches blinking on; the alert names the module through
            // SignalData.GetUuidInHex12.
            m_XDevices.Device.BlinkLed(uuid, true);
            m_XDevices.ShowAlert(frmMain_Resources.The_LEDs_of_module_0_are_now_blinking_orange, SignalData.GetUuidInHex12(uuid));
        }

        private void bixRename_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            ulong uuid = GetTheRightClickedSystemUuid();
            using (frmDialogEnterString dlg = new frmDialogEnterString())
            {
                dlg.Text = frmMain_Resources.Rename_module;
                dlg.InfoText = frmMain_Resources.Please_specify_the_new_module_name;
                // The dialog opens with the module's current name, and nothing changes unless it
                // closes with OK.
                dlg.EditString = m_XDevices.Device.GetModuleName(uuid);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                CUtil.SetWaitCursor(this);
                PauseThread();
                m_XDevices.Device.SetModuleName(uuid, dlg.EditString);
                RebuildTopologiesAndSelect(false);
                // After the rebuild, the node is looked up again by its key, the UUID written in
                // decimal, and selected.
                systemTreeView1.SelectedNode = FindNodeByKey(systemTreeView1.Nodes, uuid.ToString());
                ResumeThread();
                CUtil.SetDefaultCursor(this);
            }
        }
        #endregion

        #region scope
        private void biSaveDiagram_Click(object sender, EventArgs e)
        {
            // Each scope command does nothing while there is no graph container.
            if (!CUtil.IsOneParentDisabled(sender) && m_GraphContainer != null)
                m_GraphContainer.SaveDiagram();
        }

        private void biSaveScopeData_Click(object sender, EventArgs e)
        {
            if (!CUtil.IsOneParentDisabled(sender) && m_GraphContainer != null)
                m_GraphContainer.SaveData();
        }

        private void biPreviewDiagram_Click(object sender, EventArgs e)
        {
            if (!CUtil.IsOneParentDisabled(sender) && m_GraphContainer != null)
                m_GraphContainer.PrintPreviewDiagram();
        }

        private void biPrintDiagram_Click(object sender, EventArgs e)
        {
            if (!CUtil.IsOneParentDisabled(sender) && m_GraphContainer != null)
                m_GraphContainer.PrintDiagram();
        }
        #endregion

        #region preferences and help
        private void biCommon_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            using (frmDialogCommonPreferences dlg = new frmDialogCommonPreferences())
            {
                // The dialog gets the current access rights and colour, and its help requests go
                // to the main window's help handler.
                dlg.AccessRights = m_AccessRights;
                dlg.BackColor = BackColor;
                dlg.HelpRequested += frmMain_HelpRequested;
                dlg.HelpButton = true;
                dlg.ShowDialog(this);
                if (dlg.IsCanceled)
                    return;

                // The settings the constructor handed to the business tier are handed again.
                m_XDevices.IsShowModuleWarningBox = Settings.Default.ShowModuleWarningBox;
                m_XDevices.DisplayCanIdentifiersInHex = Settings.Default.DisplayCanIdentifiersInHex;
                SignalData.ShowEmptyNamesAsUnnamed = Settings.Default.ShowEmptyNamesAsUnnamed;
                SignalData.IgnoreTedsCalTableWarning = Settings.Default.IgnoreTedsCalTableWarning;
                if (m_SensorDBAddIn != null)
                    m_SensorDBAddIn.TedsLogging = Settings.Default.TedsLogging;
                // The system tree is processed again only if the dialog reports a pending refresh
                // and a device is connected.
                if (dlg.RefreshPending && m_XDevices.Device.IsConnected)
                    PerformSystemTreeAfterSelect();
            }
        }

        /// <summary> The language items carry their culture name in Tag; English has none, the system item stands for the installed one. </summary>
        private void biLanguage_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender) || !(sender is ButtonItem item))
                return;

            // The system item gives an empty name, an item tagged "de-DE" gives "de-DE", and an
            // item without a string Tag gives "en-US". With the empty name, InitControls below
            // gets CultureInfo.InstalledUICulture.Name while the stored setting stays empty.
            string cultureName = item == biSystem ? string.Empty : (item.Tag as string ?? "en-US");
            // Clicking the language already stored does nothing, so the controls are not rebuilt.
            if (Settings.Default.CultureInfoName == cultureName)
                return;

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, frmMain_Resources._0__Setting_CultureInfo_in_user_config_to_1, "biLanguage_Click()", cultureName);
            Settings.Default.CultureInfoName = cultureName;
            InitControls(cultureName.Length == 0 ? CultureInfo.InstalledUICulture.Name : cultureName);
            // The check marks follow the stored name: MarkCurrentLanguage marks the items, and the
            // system item is checked only for the empty name.
            CUtil.MarkCurrentLanguage(biLanguage.SubItems, cultureName);
            biSystem.Checked = cultureName.Length == 0;
            SetStatusText();
            // The new language is saved at once, not only when the window closes.
            SaveSettings();
        }

        private void biColorScheme_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            // Any sender other than the black or silver item selects blue.
            eColorScheme scheme = sender == biBlack ? eColorScheme.black : sender == biSilver ? eColorScheme.silver : eColorScheme.blue;
            SetColorScheme(scheme);
            biBlue.Checked = scheme == eColorScheme.blue;
            biBlack.Checked = scheme == eColorScheme.black;
            biSilver.Checked = scheme == eColorScheme.silver;
        }

        /// <summary> Resets the preferences (or only the docking layout) and starts the program again. </summary>
        private void biResetPrefs_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            // One handler serves both reset items; the sender decides whether only the docking
            // layout or all preferences are reset.
            bool isDocking = sender == biResetDockingPrefs;
            string question = isDocking ? frmMain_Resources.Do_you_really_want_to_reset_the_docking_settings : frmMain_Resources.Do_you_really_want_to_reset_the_preferences;
            if (CUtil.ShowMsgBox(question + Environment.NewLine + frmMain_Resources.The_application_will_be_restarted_automatically,
                isDocking ? frmMain_Resources.Reset_docking : frmMain_Resources.Reset_preferences, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // SaveSettings, called on closing, resets and releases the single instance.
            m_IsResetDockingPrefsAndRestart = isDocking;
            m_IsResetPrefsAndRestart = !isDocking;
            Close();
            // Close can be canceled, so the program restarts only when m_IsClosing is set after
            // Close returns.
            if (m_IsClosing)
                Application.Restart();
        }

        private void biHelpMenu_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            biFileMenu.ClosePopup();
            // Help opens through the tooltip's link handler with empty link arguments.
            superTooltip1_MarkupLinkClick(sender, new MarkupLinkClickEventArgs(string.Empty, string.Empty));
        }

        private void biShowLog_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            biFileMenu.ClosePopup();
            ShowLog(this);
        }

        private void biAbout_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            biFileMenu.ClosePopup();
            using (frmAbout dlg = new frmAbout())
                dlg.ShowDialog(this);
        }

        /// <summary> The web links: the address is the item's command parameter. </summary>
        private void cmdBrowse_Executed(object sender, EventArgs e)
        {
            // The address comes from the command source's CommandParameter; a sender without one,
            // or an empty address, does nothing.
            string url = (sender as ICommandSource)?.CommandParameter as string;
            if (string.IsNullOrEmpty(url))
                return;

            // Process.Start hands the address to the shell; failures are only logged.
            try { Process.Start(url); }
            catch (Exception ex) { CUtil.WriteLog(CUtil.eTraceType.Error, 0, "cmdBrowse_Executed() - {0}: {1}", url, ex.Message); }
        }
        #endregion

        #region add-ins and helpers
        /// <summary>
        /// Loads one add-in assembly: creates each class that implements IAppAddIn and joins it to
        /// the window (sensor database apart, the others keyed from eTabulators.AddIn).
        /// </summary>
        private void LoadAddIn(string path)
        {
            // Only existing files ending in .dll or .exe, in any letter case, are tried.
            if (!File.Exists(path) || !(path.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)))
                return;

            Type[] types;
            try
            {
                // GetTypes throws when some types of the assembly can't be loaded, so such an
                // assembly yields no add-in at all.
                types = Assembly.LoadFrom(path).GetTypes();
            }
            catch (Exception ex)
            {
                // Not an assembly, or one whose types can't be loaded: no add-in.
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, frmMain_Resources.Loading_addin_0_1, path, ex.Message);
                return;
            }

            // Only concrete classes that implement IAppAddIn and have a public parameterless
            // constructor qualify, since Activator.CreateInstance below needs that constructor.
            foreach (Type type in types.Where(t => t.IsClass && !t.IsAbstract && typeof(IAppAddIn).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null))
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, frmMain_Resources.Loading_addin_0_1, path, type.FullName);
                IAppAddIn addIn = (IAppAddIn)Activator.CreateInstance(type);
                // Tracing, alerts and the current colour scheme are set before the add-in injects
                // its container and ribbon tab.
                addIn.TraceSource = CUtil.TraceSource;
                addIn.DoShowAlert = text => m_XDevices.ShowAlert(text);
                addIn.SetColorScheme(GetColorScheme(StyleManager.Style));

                eTabulators key;
                if (addIn is IAppAddInSensorDB sensorDB)
                {
                    // Only the first sensor database add-in is used; a later one is skipped before
                    // it gets a name or a recent page.
                    if (m_SensorDBAddIn != null)
                        continue;

                    key = eTabulators.SensorDB;
                    m_SensorDBAddIn = sensorDB;
                    m_SensorDBAddIn.TedsLogging = Settings.Default.TedsLogging;
                    m_SensorDBOriginalTreeViewParent = sensorDB.SensorTreeView.Parent.Parent;
                    // From here on, unit conversions in XDevices go to the sensor database through
                    // this static delegate.
                    XDevices.GetUnitConversionParameters = sensorDB.GetUnitConversionParameters;
                    m_SensorDBContainer = addIn.InjectContainer(this);
                    // The container stays hidden until its tab is clicked; the tab carries the
                    // eTabulators key in Tag, and tabItem_Click passes it on to ShowContent.
                    m_SensorDBContainer.Visible = false;
                    m_SensorDBContainer.Dock = DockStyle.Fill;
                    m_SensorDBRibbonTab = addIn.InjectRibbonTab(menuBar);
                    m_SensorDBRibbonTab.Tag = key;
                    m_SensorDBRibbonTab.Click += tabItem_Click;
                }
                else
                {
                    // A measuring plan add-in gets the MeasPlan key; any other gets the key Count
                    // places after AddIn. With MeasPlan already registered, the next add-in gets
                    // AddIn + 1. A second measuring plan finds MeasPlan taken and, with one entry
                    // registered, gets AddIn + 2.
                    key = addIn is IAppAddInMeasPlan ? eTabulators.MeasPlan : eTabulators.AddIn + m_AddIns.Count;
                    if (m_AddIns.ContainsKey(key))
                        key = eTabulators.AddIn + m_AddIns.Count + 1;
                    m_AddIns.Add(key, addIn);

                    // An add-in without a container is registered with the shared
                    // m_NullAddInContainer, so every key has an entry; only a real container is
                    // hidden and docked.
                    Control container = addIn.InjectContainer(this) ?? m_NullAddInContainer;
                    if (container != m_NullAddInContainer)
                    {
                        container.Visible = false;
                        container.Dock = DockStyle.Fill;
                    }
                    m_AddInContainers.Add(key, container);

                    // The ribbon tab is optional; only a returned tab is tagged, wired and listed.
                    RibbonTabItem tab = addIn.InjectRibbonTab(menuBar);
                    if (tab != null)
                    {
                        tab.Tag = key;
                        tab.Click += tabItem_Click;
                        m_AddInTabs.Add(key, tab);
                    }

                    // The rigging add-in and its key are kept so that the measuring plan can be
                    // linked after the loop.
                    if (addIn is IAppAddInRigging rigging)
                    {
                        m_RiggingAddIn = rigging;
                        m_RiggingTabKey = key;
                    }
                }

                // Listed as "file,version,path" like the libraries (lstAddins).
                m_AddInNames[key] = string.Join(",", Path.GetFileName(path), type.Assembly.GetName().Version, path);

                // An add-in's recent page is inserted right after the main recent page and starts
                // hidden; tabItem_Click shows it when the add-in's tab is clicked.
                if (addIn.HasRecentItems)
                {
                    SuperTabItem sti = addIn.InsertRecentSuperTabItem(biFileMenu.BackstageTab, biFileMenu.BackstageTab.Tabs.IndexOf(stiRecent) + 1);
                    if (sti != null)
                    {
                        sti.Visible = false;
                        m_AddInRecentSuperTabItems[key] = sti;
                    }
                }
            }

            // The rigging add-in works on the measuring plan when both are there.
            if (m_RiggingAddIn != null && m_AddIns.ContainsKey(eTabulators.MeasPlan))
                m_RiggingAddIn.MeasPlanAddIn = m_AddIns[eTabulators.MeasPlan] as IAppAddInMeasPlan;
        }

        /// <summary> Stores the folder last used for the given path setting. </summary>
        private void SetActualPath(string propertyName, string dirName)
        {
            // The setting is written only when the folder differs; the static Equals also copes
            // with a null on either side.
            if (!Equals(Settings.Default[propertyName], dirName))
                Settings.Default[propertyName] = dirName;
        }

        /// <summary> Shows the progress bar at the share value/total. </summary>
        internal void InitProgress(int value, int total)
        {
            InitProgress();
            SetProgress(value, total);
        }

        internal void SetProgress(int value, int total)
        {
            // The progress is a whole percentage: value 3 of total 8 gives 300 / 8 = 37, and a
            // total of zero or less gives 0.
            SetProgress(total > 0 ? value * 100 / total : 0);
        }

        /// <summary>
        /// Parameterless wrappers around CUtil's cursor helpers for this window.
        /// </summary>
        private void SetWaitCursor()
        {
            CUtil.SetWaitCursor(this);
        }

        private void SetDefaultCursor()
        {
            CUtil.SetDefaultCursor(this);
        }
        #endregion
    }
}
