/*
 * Builds and tears down the main window's ribbon tabs and the containers behind them, loads
 * add-ins from the startup folder, saves settings and the docking layout, and enables or disables
 * the UI. Each Setup method creates its container once, gives it the shared device model, access
 * rights and thread pause/resume callbacks, injects its tab into menuBar and hooks the tab's Click
 * to tabItem_Click. UnloadAllAddIns reverses this by unhooking each Click and saving, rejecting
 * and disposing each container. DisableAll and EnableAll share a counter and a map of saved item
 * states, so nested calls restore the UI only once. HandleAutomaticTabSwitching checks the device
 * tree nodes for capabilities to choose which tab to show and which tabs to enable.
 */
namespace SELDAVIK.QuantumX_Assistant.GUI
{
    #region Used namespaces

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Rendering;
    using GUI.UserControls;
    using SELDAVIK.AddinLibrary;
    using SELDAVIK.AddinLibrary.QXA;
    using SELDAVIK.Modules;
    using QuantumX_Assistant.BusinessTier;
    using QXASettings = QuantumX_Assistant.Properties.Settings;

    #endregion

    /// <summary>
    /// Represents the main GUI.
    /// </summary>
    public partial class frmMain : Office2007RibbonForm
    {
        /// <summary>
        /// SetupSignalsContainer
        /// </summary>
        private void SetupSignalsContainer()
        {
            // Runs only once. The signals tab is a second view of the channels container, so
            // m_SignalsContainer is the same object as m_ChannelsContainer. m_ChannelsContainer
            // must already be set, or the inject call below fails on null.
            if (m_SignalsContainer == null)
            {
                m_SignalsContainer = m_ChannelsContainer;
                m_TabSignals = m_SignalsContainer.InjectSignalsRibbonTab(menuBar);
                m_TabSignals.Tag = eTabulators.Signals;
                // The signals tab is enabled at once, unlike the functions, outputs and digital IO
                // tabs, which start disabled until HandleAutomaticTabSwitching enables them.
                m_TabSignals.Enabled = true;
                m_TabSignals.Click += tabItem_Click;
            }
        }

        /// <summary>
        /// SetupFunctionsContainer
        /// </summary>
        [Conditional("FUNCTIONS_VISIBLE")]
        private void SetupFunctionsContainer()
        {
            // The Conditional attribute removes every call to this method unless FUNCTIONS_VISIBLE
            // is defined. m_FunctionsContainer and m_TabFunctions can therefore stay null, which
            // is why the rest of the class checks them before use.
            if (m_FunctionsContainer == null)
            {
                m_FunctionsContainer = new FunctionsContainer(this, m_XDevices);
                m_FunctionsContainer.AccessRights = m_AccessRights;
                m_FunctionsContainer.IsThreadPausedFunc = IsThreadPaused;
                m_FunctionsContainer.PauseThreadFunc = delegate { PauseThread(); };
                m_FunctionsContainer.ResumeThreadFunc = delegate { ResumeThread(); };
                m_FunctionsContainer.SystemTreeView = systemTreeView1;
                m_FunctionsContainer.ImageListRowStatus = imglRowStatus;
                m_FunctionsContainer.ImageListSystem = imglSystem;
                m_TabFunctions = m_FunctionsContainer.InjectRibbonTab(menuBar);
                m_TabFunctions.Tag = eTabulators.Functions;
                // The tab starts disabled. HandleAutomaticTabSwitching enables it later from the
                // math, peak and limit switch capabilities of the tree nodes.
                m_TabFunctions.Enabled = false;
                m_TabFunctions.Click += tabItem_Click;
            }
        }

        /// <summary>
        /// SetupOutputsContainer
        /// </summary>
        [Conditional("OUTPUTS_VISIBLE")]
        private void SetupOutputsContainer()
        {
            // Compiled in only when OUTPUTS_VISIBLE is defined; otherwise m_OutputsContainer and
            // m_TabOutputs stay null.
            if (m_OutputsContainer == null)
            {
                m_OutputsContainer = new OutputsContainer(this, m_XDevices);
                m_OutputsContainer.AccessRights = m_AccessRights;
                m_OutputsContainer.IsThreadPausedFunc = IsThreadPaused;
                m_OutputsContainer.PauseThreadFunc = PauseThread;
                m_OutputsContainer.ResumeThreadFunc = ResumeThread;
                m_OutputsContainer.SystemTreeView = systemTreeView1;
                m_OutputsContainer.ImageListRowStatus = imglRowStatus;
                m_OutputsContainer.ImageListSystem = imglSystem;
                m_TabOutputs = m_OutputsContainer.InjectRibbonTab(menuBar);
                m_TabOutputs.Tag = eTabulators.Outputs;
                // The tab stays disabled until HandleAutomaticTabSwitching finds an analog, CAN,
                // EtherCAT, Profinet or XCP output capability.
                m_TabOutputs.Enabled = false;
                m_TabOutputs.Click += tabItem_Click;
                m_OutputsContainer.SourcesImageList = imglSystem;
            }
        }

        /// <summary>
        /// SetupDigitalIOsContainer
        /// </summary>
        [Conditional("DIGITALIOS_VISIBLE")]
        private void SetupDigitalIOsContainer()
        {
            // Compiled in only when DIGITALIOS_VISIBLE is defined; otherwise both digital IO
            // fields stay null.
            if (m_DigitalIOsContainer == null)
            {
                m_DigitalIOsContainer = new DigitalIOsContainer(this, m_XDevices);
                m_DigitalIOsContainer.AccessRights = m_AccessRights;
                m_DigitalIOsContainer.IsThreadPausedFunc = IsThreadPaused;
                m_DigitalIOsContainer.PauseThreadFunc = PauseThread;
                m_DigitalIOsContainer.ResumeThreadFunc = ResumeThread;
                m_DigitalIOsContainer.SystemTreeView = systemTreeView1;
                m_DigitalIOsContainer.ImageListRowStatus = imglRowStatus;
                m_DigitalIOsContainer.ImageListSystem = imglSystem;
                m_TabDigitalIOs = m_DigitalIOsContainer.InjectRibbonTab(menuBar);
                m_TabDigitalIOs.Tag = eTabulators.DigitalIOs;
                // The tab stays disabled until HandleAutomaticTabSwitching finds a digital IO
                // capability.
                m_TabDigitalIOs.Enabled = false;
                m_TabDigitalIOs.Click += tabItem_Click;
                m_DigitalIOsContainer.SourcesImageList = imglSystem;
            }
        }

        /// <summary>
        /// SetupGraphContainer
        /// </summary>
        private void SetupGraphContainer()
        {
            // The graph container gets only the pause and resume callbacks, with no access rights
            // or tree view. Its tab keeps whatever Enabled state the container gives it, and
            // HandleAutomaticTabSwitching never changes it.
            if (m_GraphContainer == null)
            {
                m_GraphContainer = new GraphContainer(this, m_XDevices);
                m_GraphContainer.PauseThreadFunc = PauseThread;
                m_GraphContainer.ResumeThreadFunc = ResumeThread;
                m_TabGraph = m_GraphContainer.InjectRibbonTab(menuBar);
                m_TabGraph.Tag = eTabulators.Graph;
                m_TabGraph.Click += tabItem_Click;
            }
        }

        /// <summary>
        /// LoadBarsLayout
        /// </summary>
        private void LoadBarsLayout()
        {
            // The stored layout is applied only when one exists and it differs from the current
            // layout. A stored layout with a zero-size dock container is discarded instead of
            // applied.
            if (string.IsNullOrEmpty(QXASettings.Default.frmMainBarsDefinition) == false)
            {
                if (QXASettings.Default.frmMainBarsDefinition.Equals(dotNetBarManager1.LayoutDefinition) == false)
                {
                    if (HasZeroSizeDockContainer(QXASettings.Default.frmMainBarsDefinition) == false)
                    {
                        try
                        {
                            // The zorder attribute is stripped before applying. A failure is only
                            // logged, so the form keeps its current docking.
                            dotNetBarManager1.LayoutDefinition = RemoveZOrderAttribute(QXASettings.Default.frmMainBarsDefinition);
                        }
                        catch (Exception ex)
                        {
                            CUtil.WriteLog(CUtil.eTraceType.eError, 0, "Error setting LayoutDefinition - " + ex.Message);
                        }
                    }
                    else
                    {
                        CUtil.WriteLog(CUtil.eTraceType.eWarning, 0, "Docking reset to default due to incorrect layout");
                        // After the setting is cleared, SaveSettings sees a difference from the
                        // live layout and stores the current one, provided that layout is valid.
                        QXASettings.Default.frmMainBarsDefinition = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// LoadAddIns
        /// </summary>
        private void LoadAddIns()
        {
            CUtil.WriteLog(CUtil.eTraceType.eFunctionIn, 0, "LoadAddIns()");
            // Indents the trace output for everything logged while add-ins load. It is undone at
            // the end of the method.
            Trace.IndentLevel++;

            // The handler is unsubscribed while loading and resubscribed at the end, so trace
            // source changes raised during add-in loading don't reach AddIn_TraceSourceChanged.
            // Removing it first also keeps repeated calls from subscribing it twice.
            CUtil.TraceSourceChanged -= AddIn_TraceSourceChanged;

            string addInFolder = Path.Combine(Application.StartupPath, "Add-ins");

            // The sensor database is loaded from the startup folder before anything in the Add-ins
            // folder.
            LoadAddIn(Path.Combine(Application.StartupPath, "SELDAVIK.SensorDatabase.exe"));

            // If that load leaves m_SensorDBAddIn set, the two TEDS library versions it reports
            // are recorded in m_AddInNames under their own tab keys. UnloadAddIns clears them
            // again.
            if (m_SensorDBAddIn != null)
            {
                m_AddInNames.Add(eTabulators.SELDAVIKTeds_Dll, m_SensorDBAddIn.TedsDllVersion);
                m_AddInNames.Add(eTabulators.SELDAVIKTedsDll_Dll, m_SensorDBAddIn.TedsDllDllVersion);
            }

            // The UI culture is saved so that any culture change made while loading add-ins is
            // undone. Both CurrentUICulture and CurrentCulture are restored from this single saved
            // value.
            CultureInfo cultureInfoBak = Thread.CurrentThread.CurrentUICulture;

            if (Directory.Exists(addInFolder))
            {
                try
                {
                    // Every file in the folder goes to LoadAddIn, whatever its extension. An
                    // exception escaping LoadAddIn ends the loop, so files listed after it are not
                    // loaded.
                    foreach (string file in Directory.GetFiles(addInFolder))
                    {
                        LoadAddIn(file);
                    }
                }
                catch (Exception ex)
                {
                    // The resource culture is forced to English so the log entry is English.
                    // Setting it back to null lets the resources follow the thread's UI culture
                    // again.
                    frmMain_Resources.Culture = CUtil.English;
                    CUtil.WriteLog(CUtil.eTraceType.eError, 0, frmMain_Resources.Error_loading_addins_ + ex.Message);
                    frmMain_Resources.Culture = null;
                }
            }

            Thread.CurrentThread.CurrentUICulture = cultureInfoBak;
            Thread.CurrentThread.CurrentCulture = cultureInfoBak;

            if (m_ChannelsContainer != null)
            {
                // Hands the sensor database add-in to the channels container, which may be null
                // when the add-in did not load.
                m_ChannelsContainer.SensorDBAddIn = m_SensorDBAddIn;
            }

            CUtil.TraceSourceChanged += AddIn_TraceSourceChanged;

            Trace.IndentLevel--;
        }

        /// <summary>
        /// UnloadAllAddIns
        /// </summary>
        private void UnloadAllAddIns()
        {
            // Add-ins are unloaded before the built-in containers. This lets UnloadAddIns detach
            // the sensor database from m_ChannelsContainer and fall back to the Channels tab while
            // that container still exists.
            if (m_AddIns.Count > 0 || (m_SensorDBAddIn != null))
            {
                UnloadAddIns();
            }

            if (m_TabChannels != null)
            {
                // Each tab's Click handler is removed and its field cleared before its container
                // rejects the tab from menuBar.
                m_TabChannels.Click -= tabItem_Click;
                m_TabChannels = null;
            }

            if (m_TabSignals != null)
            {
                m_TabSignals.Click -= tabItem_Click;
                m_TabSignals = null;
            }

            if (m_ChannelsContainer != null)
            {
                m_ChannelsContainer.SaveSettings();
                m_ChannelsContainer.RejectRibbonTab(menuBar);
                m_ChannelsContainer = null;
            }

            if (m_SignalsContainer != null)
            {
                // m_SignalsContainer is the same object as m_ChannelsContainer. The channels block
                // above saves it and removes the channels tab, and this block removes the signals
                // tab and disposes the shared object once.
                m_SignalsContainer.RejectSignalsRibbonTab(menuBar);
                m_SignalsContainer.Dispose();
                m_SignalsContainer = null;
            }

            if (m_TabFunctions != null)
            {
                m_TabFunctions.Click -= tabItem_Click;
                m_TabFunctions = null;
            }

            if (m_FunctionsContainer != null)
            {
                m_FunctionsContainer.SaveSettings();
                m_FunctionsContainer.RejectRibbonTab(menuBar);
                m_FunctionsContainer.Dispose();
                m_FunctionsContainer = null;
            }

            if (m_TabOutputs != null)
            {
                m_TabOutputs.Click -= tabItem_Click;
                m_TabOutputs = null;
            }

            if (m_OutputsContainer != null)
            {
                m_OutputsContainer.SaveSettings();
                m_OutputsContainer.RejectRibbonTab(menuBar);
                m_OutputsContainer.Dispose();
                m_OutputsContainer = null;
            }

            if (m_TabDigitalIOs != null)
            {
                m_TabDigitalIOs.Click -= tabItem_Click;
                m_TabDigitalIOs = null;
            }

            if (m_DigitalIOsContainer != null)
            {
                m_DigitalIOsContainer.SaveSettings();
                m_DigitalIOsContainer.RejectRibbonTab(menuBar);
                m_DigitalIOsContainer.Dispose();
                m_DigitalIOsContainer = null;
            }

            if (m_TabGraph != null)
            {
                m_TabGraph.Click -= tabItem_Click;
                m_TabGraph = null;
            }

            if (m_GraphContainer != null)
            {
                // The graph container has no SaveSettings step; it is only rejected from the
                // ribbon and disposed.
                m_GraphContainer.RejectRibbonTab(menuBar);
                m_GraphContainer.Dispose();
                m_GraphContainer = null;
            }
        }

        /// <summary>
        /// UnloadAddIns
        /// </summary>
        private void UnloadAddIns()
        {
            CUtil.WriteLog(CUtil.eTraceType.eFunctionIn, 0, "UnloadAddIns()");

            // The unit conversion hook on XDevices is cleared before any add-in is disposed.
            XDevices.GetUnitConversionParameters = null;

            if (m_ChannelsContainer != null)
            {
                m_ChannelsContainer.SensorDBAddIn = null;
            }

            // The sensor database is unloaded even when m_AddIns is empty. In that case the early
            // return below only clears m_AddInNames, including the two TEDS version entries.
            UnloadSensorDatabaseAddIn();

            if (m_AddIns.Count == 0)
            {
                m_AddInNames.Clear();
                return;
            }

            // Cuts the rigging add-in's link to the measurement plan add-in and resets
            // m_RiggingTabKey to MeasPlan.
            if (m_RiggingAddIn != null)
            {
                m_RiggingAddIn.MeasPlanAddIn = null;
                m_RiggingAddIn = null;
                m_RiggingTabKey = eTabulators.MeasPlan;
            }

            // Visible add-in containers are hidden before the map of containers is cleared.
            foreach (Control control in m_AddInContainers.Values)
            {
                if (control.Visible)
                {
                    control.Visible = false;
                }
            }

            m_AddInContainers.Clear();

            foreach (RibbonTabItem item in m_AddInTabs.Values)
            {
                // If the tab being removed is the selected one, the selection moves to the
                // Channels tab first, so no removed tab stays selected.
                if (item.Checked)
                {
                    SelectTab(menuBar, eTabulators.Channels);
                }

                item.Click -= tabItem_Click;
                // Each add-in tab's Tag must hold its eTabulators key; that key also keys its
                // recent item entry.
                m_AddInRecentSuperTabItems.Remove((eTabulators)item.Tag);
            }

            m_AddInTabs.Clear();

            // For each add-in the order is: save settings, remove its recent item, reject its
            // container, reject its tab, clear the alert callback, then dispose. The cast requires
            // every add-in to implement IDisposable; otherwise it throws InvalidCastException.
            foreach (IAppAddIn addIn in m_AddIns.Values)
            {
                addIn.SaveSettings();

                if (addIn.HasRecentItems)
                {
                    addIn.RemoveRecentSuperTabItem();
                }

                addIn.RejectContainer();
                addIn.RejectRibbonTab(menuBar);
                addIn.DoShowAlert = null;
                ((IDisposable)addIn).Dispose();
            }

            m_AddIns.Clear();
            m_AddInNames.Clear();
        }

        /// <summary>
        /// SetAccessRights
        /// </summary>
        private void SetAccessRights()
        {
            // Grants all three rights unconditionally.
            m_AccessRights.EditModule = true;
            m_AccessRights.EditTeds = true;
            m_AccessRights.WriteToDB = true;
        }

        /// <summary>
        /// UnloadSensorDatabaseAddIn
        /// </summary>
        private void UnloadSensorDatabaseAddIn()
        {
            // Does nothing when the sensor database add-in isn't loaded.
            if (m_SensorDBAddIn == null)
            {
                return;
            }

            m_SensorDBAddIn.SaveSettings();

            if (m_SensorDBRibbonTab != null)
            {
                // If the sensor database tab is the selected one, the selection moves to the
                // Channels tab before the tab is removed.
                if (m_SensorDBRibbonTab.Checked)
                {
                    SelectTab(menuBar, eTabulators.Channels);
                }

                // The sensor tree view is rejected in both branches, whether or not a ribbon tab
                // was created.
                RejectSensorDBTreeView();
                m_SensorDBRibbonTab.Click -= tabItem_Click;
                m_SensorDBAddIn.RejectRibbonTab(menuBar);
                m_SensorDBRibbonTab = null;
            }
            else
            {
                RejectSensorDBTreeView();
            }

            // The container is rejected only if one was attached.
            if (m_SensorDBContainer != null)
            {
                m_SensorDBAddIn.RejectContainer();
                m_SensorDBContainer = null;
            }

            if (m_SensorDBAddIn.HasRecentItems)
            {
                m_SensorDBAddIn.RemoveRecentSuperTabItem();
            }

            m_AddInRecentSuperTabItems.Remove(eTabulators.SensorDB);
            m_SensorDBOriginalTreeViewParent = null;
            m_SensorDBAddIn.DoShowAlert = null;
            ((object)m_SensorDBAddIn as Form).Dispose();
            m_SensorDBAddIn = null;
        }

        /// <summary>
        /// GetAddInsClosingAllowed
        /// </summary>
        private bool GetAddInsClosingAllowed()
        {
            bool allowed = true;
            string addInNames = string.Empty;

            // The sensor database is checked first. If it blocks closing, the other add-ins are
            // not asked. Otherwise the loop stops at the first add-in that blocks, so the message
            // names only one add-in.
            if (m_SensorDBAddIn != null && m_SensorDBAddIn.IsClosingAllowed == false)
            {
                allowed = false;
                addInNames = m_SensorDBRibbonTab.Text;
            }
            else
            {
                foreach (eTabulators key in m_AddIns.Keys)
                {
                    if (m_AddIns[key].IsClosingAllowed == false)
                    {
                        allowed = false;

                        // An add-in's name comes from its ribbon tab text. If the add-in has no
                        // tab, the name comes from m_AddInNames.
                        if (m_AddInTabs.ContainsKey(key))
                        {
                            addInNames = m_AddInTabs[key].Text;
                        }
                        else
                        {
                            addInNames = m_AddInNames[key];
                        }

                        break;
                    }
                }
            }

            if (allowed == false)
            {
                // The warning is logged in English. The message box that follows uses the user's
                // culture, because the resource culture is reset to null first.
                frmMain_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.eWarning, 0, frmMain_Resources.At_least_the_addin_0_has_blocked_the_application_from_exiting, addInNames);
                frmMain_Resources.Culture = null;
                CUtil.ShowMsgBox(string.Format(frmMain_Resources.At_least_the_addin_0_has_blocked_the_application_from_exiting, addInNames), frmMain_Resources.Exit, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // The result is true only when no loaded add-in refuses to close.
            return allowed;
        }

        /// <summary>
        /// ShowLog
        /// </summary>
        private void ShowLog(IWin32Window owner)
        {
            // The using block disposes the dialog once the modal dialog returns.
            using (frmDialogShowLog dlg = new frmDialogShowLog())
            {
                dlg.Image = Properties.Resources.Info;
                dlg.ShowDialog(owner);
            }
        }

        /// <summary>
        /// SaveSettings
        /// </summary>
        private void SaveSettings()
        {
            // On a reset-and-restart, every setting goes back to its default and CallUpgrade is
            // stored as false. Nothing else is saved, the single-instance controller is cleaned
            // up, and the method returns.
            if (m_IsResetPrefsAndRestart)
            {
                QXASettings.Default.Reset();
                QXASettings.Default.CallUpgrade = false;
                QXASettings.Default.Save();
                SingleAppInstanceController.Cleanup();
                return;
            }

            // The selected tab index is stored as 0 and then restored in memory only. For example,
            // an index of 3 on entry is saved to disk as 0 and is back to 3 after this method. The
            // return on a docking reset skips that restore and leaves it at 0.
            int selectedTabIndexBak = QXASettings.Default.frmMainSelectedTabIndex;
            QXASettings.Default.frmMainSelectedTabIndex = 0;

            try
            {
                // The recent items list is not saved when the application was started by SensEdit.
                if (m_RecentHelper != null && CUtil.CommandLineArgs.Caller != CUtil.eCaller.eSensEdit)
                {
                    m_RecentHelper.SaveRecentItemsList();
                }

            // A docking reset clears the stored layout. Otherwise the layout is stored only while
            // the Channels tab is selected, the layout differs from the stored one, and it has no
            // zero-size dock container.
            if (m_IsResetDockingPrefsAndRestart == true)
            {
                QXASettings.Default.frmMainBarsDefinition = string.Empty;
            }
            else if (m_TabChannels.Checked)
            {
                try
                {
                    if (QXASettings.Default.frmMainBarsDefinition.Equals(dotNetBarManager1.LayoutDefinition) == false)
                    {
                        if (HasZeroSizeDockContainer(dotNetBarManager1.LayoutDefinition) == false)
                        {
                            QXASettings.Default.frmMainBarsDefinition = dotNetBarManager1.LayoutDefinition;
                        }
                        else 
                        {
                            CUtil.WriteLog(CUtil.eTraceType.eWarning, 0, "Docking not saved due to incorrect layout");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A layout error is only logged; the container settings and the Save below
                    // still run.
                    CUtil.WriteLog(CUtil.eTraceType.eError, 0, "Error saving LayoutDefinition - {0}", ex.Message);
                }
            }

            if (m_ChannelsContainer != null)
            {
                m_ChannelsContainer.SaveSettings();                
            }

            if (m_FunctionsContainer != null)
            {
                m_FunctionsContainer.SaveSettings();
            }

            if (m_OutputsContainer != null)
            {
                m_OutputsContainer.SaveSettings();                
            }

            if (m_DigitalIOsContainer != null)
            {
                m_DigitalIOsContainer.SaveSettings();             
            }

            // A single Save writes the layout and every container's settings together.
            QXASettings.Default.Save();

            if (m_IsResetDockingPrefsAndRestart == true)
            {
                SingleAppInstanceController.Cleanup();
                return;
            }
        }
            catch (Exception ex)
            {
                // Any exception skips the rest of the try block, including the Save if it had not
                // run yet.
                CUtil.WriteLog(CUtil.eTraceType.eError, 0, "Error saving the settings - " + ex.Message);
            }

            QXASettings.Default.frmMainSelectedTabIndex = selectedTabIndexBak;
        }

        /// <summary>
        /// EnableButtons
        /// </summary>
        private void EnableButtons(object sensorObj = null)
        {
            // Forwards to the channels container; does nothing if that container doesn't exist.
            if (m_ChannelsContainer != null)
            {
                m_ChannelsContainer.EnableButtons(sensorObj);
            }                        
        }

        /// <summary>
        /// DisableAll
        /// </summary>
        private void DisableAll()
        {
            // Calls nest through a counter. For example, two DisableAll calls leave the counter at
            // 2; the first EnableAll lowers it to 1 and returns, and the second lowers it to 0 and
            // restores the UI. Only the first call records the item states.
            if (++m_DisableAllCounter > 1)
            {
                // already disabled
                return;
            }

            m_OldControlStates.Clear();
            // Requires a selected ribbon tab with a panel.
            menuBar.SelectedRibbonTabItem.Panel.Enabled = false;

            foreach (BaseItem item in menuBar.Items)
            {
                // States are keyed by item Name. Quick toolbar items without a name are skipped,
                // because they could not be matched when restoring.
                m_OldControlStates.Add(item.Name, item.Enabled);
                item.Enabled = false;
            }

            foreach (BaseItem item in menuBar.QuickToolbarItems)
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    m_OldControlStates.Add(item.Name, item.Enabled);
                    item.Enabled = false;
                }
            }

            // Requires m_ChannelsContainer to be set.
            m_ChannelsContainer.m_Grid.Enabled = false;
            systemTreeView1.Enabled = false;

            if (m_SensorDBAddIn != null)
            {
                m_SensorDBAddIn.SensorTreeView.Enabled = false;
            }
        }

        /// <summary>
        /// EnableAll
        /// </summary>
        private void EnableAll(bool isWithTabs = true)
        {
            // An extra EnableAll with the counter already at 0 lowers it to -1, which still runs
            // the restore. The line below then clamps the counter back to 0.
            if (--m_DisableAllCounter > 0)
            {
                // still disabled by another caller
                return;
            }
            m_DisableAllCounter = 0;

            if (m_SensorDBAddIn != null)
            {
                m_SensorDBAddIn.SensorTreeView.Enabled = true;
            }

            systemTreeView1.Enabled = true;
            m_ChannelsContainer.m_Grid.Enabled = true;

            foreach (BaseItem item in menuBar.Items)
            {
                // With isWithTabs false, built-in tabs whose key lies between MinBuiltIn and
                // MaxBuiltIn keep their disabled state. Items that are not ribbon tabs use
                // eTabulators.Null as their key.
                if (isWithTabs == false)
                {
                    eTabulators key = item is RibbonTabItem ? (eTabulators)(item as RibbonTabItem).Tag : eTabulators.Null;

                    if (key >= eTabulators.MinBuiltIn && key <= eTabulators.MaxBuiltIn)
                    {
                        continue;
                    }
                }

                // Items with no saved state, such as ones added after DisableAll, are enabled.
                item.Enabled = m_OldControlStates.ContainsKey(item.Name) ? m_OldControlStates[item.Name] : true;
            }

            foreach (BaseItem item in menuBar.QuickToolbarItems)
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    item.Enabled = m_OldControlStates.ContainsKey(item.Name) ? m_OldControlStates[item.Name] : true;
                }
            }

            menuBar.SelectedRibbonTabItem.Panel.Enabled = true;
            m_ChannelsContainer.m_Grid.Focus();
            // The saved map is emptied, and EnableButtons(null) recomputes the channel buttons
            // with no sensor object.
            m_OldControlStates.Clear();
            EnableButtons(null);
        }


        /// <summary>
        /// EnableButtonsAfterTreeViewSelect
        /// </summary>
        private void EnableButtonsAfterTreeViewSelect()
        {
            // Requires m_ChannelsContainer to be set.
            m_ChannelsContainer.EnableButtonsAfterTreeViewSelect();
        }

        /// <summary>
        /// HandleAutomaticTabSwitching
        /// </summary>
        private eTabulators HandleAutomaticTabSwitching(SELDAVIKCheckedAdvTreeSystem treeView, IEnumerable<Node> nodes)
        {
            // Starts from the stored tab index, which may be replaced below. The caller receives
            // the chosen tab; this method does not select it.
            eTabulators selectedTab = (eTabulators)QXASettings.Default.frmMainSelectedTabIndex;

            bool IsChannelCapableInTree = false;
            bool IsMathCapableInTree = false;
            bool IsPeakCapableInTree = false;
            bool IsLimitSwitchCapableInTree = false;
            bool IsAOutCapableInTree = false;
            bool IsCanOutCapableInTree = false;
            bool IsEtherCatCapableInTree = false;
            bool IsProfinetCapableInTree = false;
            bool IsXcpOnEthernetCapableInTree = false;
            bool IsDigitalIOCapableInTree = false;

            if (QXASettings.Default.AutomaticTabSwitching)
            {
                foreach (Node node in nodes)
                {
                    // Nodes with a null Tag or a Tag whose text is "0" are skipped.
                    if (node.Tag != null && node.Tag.ToString() != "0")
                    {
                        // Once a capability flag is true, the device is not queried for it again
                        // on later nodes.
                        if (IsChannelCapableInTree == false)
                        {
                            IsChannelCapableInTree |= m_XDevices.Device.IsChannelCapable(node, false);
                        }

                        if (IsMathCapableInTree == false)
                        {
                            IsMathCapableInTree |= m_XDevices.Device.IsMathCapable(node, false);
                        }

                        if (IsPeakCapableInTree == false)
                        {
                            IsPeakCapableInTree |= m_XDevices.Device.IsPeakCapable(node, false);
                        }

                        if (IsLimitSwitchCapableInTree == false)
                        {
                            IsLimitSwitchCapableInTree |= m_XDevices.Device.IsLimitSwitchCapable(node, false);
                        }

                        if (IsAOutCapableInTree == false)
                        {
                            IsAOutCapableInTree |= m_XDevices.Device.IsAOutCapable(node, false);
                        }

                        if (IsCanOutCapableInTree == false)
                        {
                            IsCanOutCapableInTree |= m_XDevices.Device.IsCanOutCapable(node, false);
                        }

                        if (IsEtherCatCapableInTree == false)
                        {
                            IsEtherCatCapableInTree |= m_XDevices.Device.IsEtherCatCapable(node, false);
                        }

                        if (IsProfinetCapableInTree == false)
                        {
                            IsProfinetCapableInTree |= m_XDevices.Device.IsProfinetCapable(node, false);
                        }

                        if (IsXcpOnEthernetCapableInTree == false)
                        {
                            IsXcpOnEthernetCapableInTree |= m_XDevices.Device.IsXcpOnEthernetCapable(node, false);
                        }

                        if (IsDigitalIOCapableInTree == false)
                        {
                            IsDigitalIOCapableInTree |= m_XDevices.Device.IsDigitalIOCapable(node, false);
                        }

                        // The loop stops early once all of these nine capabilities are found. The
                        // digital IO flag is not part of this check.
                        if (IsChannelCapableInTree && IsMathCapableInTree && IsPeakCapableInTree && IsLimitSwitchCapableInTree && IsAOutCapableInTree && IsCanOutCapableInTree && IsEtherCatCapableInTree && IsProfinetCapableInTree && IsXcpOnEthernetCapableInTree)
                        {
                            break;
                        }
                    }
                }

                // If none of the nine capabilities was found, channels are treated as available,
                // so the Channels and Signals tabs stay enabled. This holds even when the nodes
                // offer only digital IO.
                if (IsChannelCapableInTree == false && IsMathCapableInTree == false && IsPeakCapableInTree == false && IsLimitSwitchCapableInTree == false && IsAOutCapableInTree == false && IsCanOutCapableInTree == false && IsEtherCatCapableInTree == false && IsProfinetCapableInTree == false && IsXcpOnEthernetCapableInTree == false)
                {
                    IsChannelCapableInTree = true;
                }

                // When SelectedTabOK rejects the current output subtab, the first capable subtab
                // is chosen in this order: analog out, CAN, EtherCAT, Profinet, XCP.
                if (m_OutputsContainer != null && m_OutputsContainer.SelectedTabOK(IsAOutCapableInTree, IsCanOutCapableInTree, IsEtherCatCapableInTree, IsProfinetCapableInTree, IsXcpOnEthernetCapableInTree) == false)
                {
                    if (IsAOutCapableInTree)
                    {
                        m_OutputsContainer.SelectAOutTab();
                    }
                    else if (IsCanOutCapableInTree)
                    {
                        m_OutputsContainer.SelectCanOutTab();
                    }
                    else if (IsEtherCatCapableInTree)
                    {
                        m_OutputsContainer.SelectEtherCatTab();
                    }
                    else if (IsProfinetCapableInTree)
                    {
                        m_OutputsContainer.SelectProfinetTab();
                    }
                    else if (IsXcpOnEthernetCapableInTree)
                    {
                        m_OutputsContainer.SelectXcpOnEthernetTab();
                    }
                }

                // Works the same way for the function subtabs, in the order math, peak, limit
                // switch.
                if (m_FunctionsContainer != null && m_FunctionsContainer.SelectedTabOK(IsMathCapableInTree, IsPeakCapableInTree, IsLimitSwitchCapableInTree) == false)
                {
                    if (IsMathCapableInTree)
                    {
                        m_FunctionsContainer.SelectMathTab();
                    }
                    else if (IsPeakCapableInTree)
                    {
                        m_FunctionsContainer.SelectPeakTab();
                    }
                    else if (IsLimitSwitchCapableInTree)
                    {
                        m_FunctionsContainer.SelectLimitSwitchTab();
                    }
                }

                // If the current tab has nothing capable in the tree, the first capable
                // alternative among the existing containers is chosen. For example, Outputs with
                // only channel-capable nodes becomes Channels. If no alternative fits, the current
                // tab is kept.
                switch (selectedTab)
                {
                    case eTabulators.Channels:
                    case eTabulators.Signals:
                        if (IsChannelCapableInTree == false)
                        {
                            if (m_DigitalIOsContainer != null && IsDigitalIOCapableInTree)
                            {
                                selectedTab = eTabulators.DigitalIOs;
                            }
                            else if (m_OutputsContainer != null && (IsAOutCapableInTree || IsCanOutCapableInTree || IsEtherCatCapableInTree || IsProfinetCapableInTree || IsXcpOnEthernetCapableInTree))
                            {
                                selectedTab = eTabulators.Outputs;
                            }
                            else if (m_FunctionsContainer != null && (IsMathCapableInTree || IsPeakCapableInTree || IsLimitSwitchCapableInTree))
                            {
                                selectedTab = eTabulators.Functions;
                            }
                        }
                        break;

                    case eTabulators.Functions:
                        if (IsMathCapableInTree == false && IsPeakCapableInTree == false && IsLimitSwitchCapableInTree == false)
                        {
                            if (IsChannelCapableInTree)
                            {
                                selectedTab = eTabulators.Channels;
                            }
                            else if (m_DigitalIOsContainer != null && IsDigitalIOCapableInTree)
                            {
                                selectedTab = eTabulators.DigitalIOs;
                            }
                            else if (m_OutputsContainer != null && (IsAOutCapableInTree || IsCanOutCapableInTree || IsEtherCatCapableInTree || IsProfinetCapableInTree || IsXcpOnEthernetCapableInTree))
                            {
                                selectedTab = eTabulators.Outputs;
                            }
                        }
                        break;

                    case eTabulators.Outputs:
                        if ((IsAOutCapableInTree == false && IsCanOutCapableInTree == false && IsEtherCatCapableInTree == false && IsProfinetCapableInTree == false && IsXcpOnEthernetCapableInTree == false))
                        {
                            if (IsChannelCapableInTree)
                            {
                                selectedTab = eTabulators.Channels;
                            }
                            else if (m_DigitalIOsContainer != null && IsDigitalIOCapableInTree)
                            {
                                selectedTab = eTabulators.DigitalIOs;
                            }
                            else if (m_FunctionsContainer != null && (IsMathCapableInTree || IsPeakCapableInTree || IsLimitSwitchCapableInTree))
                            {
                                selectedTab = eTabulators.Functions;
                            }
                        }
                        break;

                    case eTabulators.DigitalIOs:
                        if (IsDigitalIOCapableInTree == false)
                        {
                            if (IsChannelCapableInTree)
                            {
                                selectedTab = eTabulators.Channels;
                            }
                            else if (m_OutputsContainer != null && (IsAOutCapableInTree || IsCanOutCapableInTree || IsEtherCatCapableInTree || IsProfinetCapableInTree || IsXcpOnEthernetCapableInTree))
                            {
                                selectedTab = eTabulators.Outputs;
                            }
                            else if (m_FunctionsContainer != null && (IsMathCapableInTree || IsPeakCapableInTree || IsLimitSwitchCapableInTree))
                            {
                                selectedTab = eTabulators.Functions;
                            }
                        }
                        break;
                }

            }
            else
            {
                // With automatic switching off, every tab is enabled except digital IO, which is
                // decided from the root node alone.
                IsChannelCapableInTree = true;
                IsMathCapableInTree = true;
                IsPeakCapableInTree = true;
                IsLimitSwitchCapableInTree = true;
                IsAOutCapableInTree = true;
                IsCanOutCapableInTree = true;
                IsEtherCatCapableInTree = true;
                IsProfinetCapableInTree = true;
                IsXcpOnEthernetCapableInTree = true;
                IsDigitalIOCapableInTree = m_XDevices.Device.IsDigitalIOCapable(treeView.Nodes[0], true);
            }

            // Tabs that exist are enabled from the flags. The functions, outputs and digital IO
            // tabs start disabled in their Setup methods, so they are enabled only from here.
            if (m_TabChannels != null)
            {
                m_TabChannels.Enabled = IsChannelCapableInTree;
            }

            if (m_TabSignals != null)
            {
                m_TabSignals.Enabled = IsChannelCapableInTree;
            }

            if (m_TabFunctions != null)
            {
                m_TabFunctions.Enabled = IsMathCapableInTree | IsPeakCapableInTree | IsLimitSwitchCapableInTree;
            }

            if (m_TabOutputs != null)
            {
                m_TabOutputs.Enabled = IsAOutCapableInTree | IsCanOutCapableInTree | IsEtherCatCapableInTree | IsProfinetCapableInTree | IsXcpOnEthernetCapableInTree;
            }

            if (m_TabDigitalIOs != null)
            {
                m_TabDigitalIOs.Enabled = IsDigitalIOCapableInTree;
            }

            return selectedTab;
        }
    }
}
