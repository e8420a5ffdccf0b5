/*
 * Runs the main form's life cycle and its top-level window, keyboard, help and scan events.
 * Loading keeps the form hidden while it restores window geometry from the settings, builds the
 * controls and subscribes to the device object's events. It then shows the form, starts the
 * measuring thread and runs the scan path, which may connect a device and load a definition file.
 * Closing reverses this: it checks for duplicate signal names, offers to save, closes child forms,
 * unsubscribes the events, and disposes the thread and the devices in that order. The handlers
 * share flags: m_IsLoading blocks closing until loading ends, KeyDown sets
 * m_IsShrinkExpandRibbonNotHelp for HelpRequested to consume, and the ribbon button sets
 * m_IsShrinkExpandRibbonInCode for ExpandedChanged to consume.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Security.Principal;
using Microsoft.Win32;
using DevComponents.DotNetBar;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;
using System.Collections.Concurrent;
using FarPoint.Win;
using DevComponents.AdvTree;
using DevComponents.Editors;
using DevComponents.DotNetBar.Rendering;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.QXA;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls;
using SELDAVIK.QuantumX_Assistant.Properties;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    public partial class frmMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary> Load main form and all its controls. </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // The form stays hidden while size, location, controls and event handlers are set up,
            // and is only shown further down once the device events are wired.
            Visible = false;

            // Set access rights, so not authorized users can watch how measuring is running but can't change anything
            SetAccessRights();

            // Create all language entries
            CUtil.CreateAdditionalLanguageEntries(biEnglish, Settings.Default.KnownSpecificCultures.Split(';'));
            // The current language can only be marked after the extra culture entries exist, so
            // these two calls must stay in this order.
            CUtil.MarkCurrentLanguage(biLanguage.SubItems, Settings.Default.CultureInfoName);
            // Any stored scheme other than black or silver, including an empty or unknown value,
            // falls back to blue.
            if (Settings.Default.ColorScheme == eColorScheme.black.ToString())
                biBlack.Checked = true;
            else if (Settings.Default.ColorScheme == eColorScheme.silver.ToString())
                biSilver.Checked = true;
            else
                biBlue.Checked = true;

            // Handle click on the bottom orange bar
            this.statusBar.MouseDown += new MouseEventHandler(statusBar_MouseDown);
            this.statusBar.MouseUp += new MouseEventHandler(statusBar_MouseUp);

            // Maximize
            FormWindowState state = Settings.Default.frmMainWindowState;
            // An X of short.MinValue in the stored location means no geometry was ever saved. In
            // that case a working area 1280 wide gives 1024 x 768, while a working area exactly
            // 1024 wide (not greater) takes the whole working area size.
            if (Settings.Default.frmMainLocation.X != short.MinValue)
            {
                // Restore last or given size
                Size = Settings.Default.frmMainSize; // if maximized, this size is used by RestoreBounds
            }
            else
            {
                // Set size and location defaults for one screen.
                // Use at least 1024 x 768, but not more than the screen size.
                if (Screen.PrimaryScreen.WorkingArea.Width > 1024)
                    Size = new Size(1024, 768);
                else
                    Size = Screen.PrimaryScreen.WorkingArea.Size;
            }
            // When the stored X is still short.MinValue, frmMain_LocationChanged moves the form to
            // the screen centre, unless the point equals HIDDEN_LOCATION.
            Location = Settings.Default.frmMainLocation;
            // The window state is applied here and again after the form becomes visible.
            // Exceptions from setting it are swallowed, so a state that cannot be applied leaves
            // the form in its current state.
            if (WindowState != state)
                try { WindowState = state; }
                catch { }

            // Setup all possible grids and controls
            InitControls(Settings.Default.CultureInfoName);

            // register events
            m_XDevices.SetStatusText += new EventHandler<SetStatusTextEventArgs>(m_XDevices_SetStatusText);
            m_XDevices.GetStatusText += new EventHandler<GetStatusTextEventArgs>(m_XDevices_GetStatusText);
            m_XDevices.SetProgress += new EventHandler<ProgressEventArgs>(m_XDevices_SetProgress);
            m_XDevices.IncrementProgress += new EventHandler<ProgressEventArgs>(m_XDevices_IncrementProgress);
            m_XDevices.HideProgress += new EventHandler<EventArgs>(m_XDevices_HideProgress);
            m_XDevices.ConnectionStateChanged += new EventHandler<SELDAVIK.QuantumX_Assistant.BusinessTier.XDevices.ConnectionStateChangedEventArgs>(m_XDevices_ConnectionStateChanged);
            m_XDevices.DeviceLost += new EventHandler<SELDAVIK.QuantumX_Assistant.BusinessTier.XDevices.DeviceLostEventArgs>(m_XDevices_DeviceLost);
            m_XDevices.SyncSourceChanged += new EventHandler<ulong>(m_XDevices_SyncSourceChanged);
            m_XDevices.SyncModeChanged += new EventHandler<ulong>(m_XDevices_SyncModeChanged);

            // The handlers are attached first, so any connection-state or device events raised
            // while disconnecting already reach this form. A connection is only made later,
            // through the scan path.
            m_XDevices.Device.Disconnect();

            Visible = true;
            // This wait cursor stays up through the scan and the loading of a definition file. It
            // is cleared at the end of this method.
            CUtil.SetWaitCursor(this);

            // Maximize for handles
            if (WindowState != state)
                try { WindowState = state; }
                catch { }

            // Now we can show the main form
            Refresh(); BringToFront(); Activate(); Application.DoEvents();

            // Dock windows are only forced visible when a saved bar layout exists, and never when
            // the user set them to auto-hide. The Channels tab opens both the system and the
            // sensor database windows; the Signals tab opens only the system window.
            if (!string.IsNullOrEmpty(Settings.Default.frmMainBarsDefinition))
            {
                if (m_TabChannels.Visible)
                {
                    // Show all possible windows by default
                    if (!dockSystem.Visible && !dockSystem.AutoHide)
                        dockSystem.Visible = true;
                    if (!dockSensorDB.Visible && !dockSensorDB.AutoHide)
                        dockSensorDB.Visible = true;
                }
                else if (m_TabSignals.Visible)
                {
                    if (!dockSystem.Visible && !dockSystem.AutoHide)
                        dockSystem.Visible = true;
                }
            }

            // get single values thread copying available set
            m_MeasuringThread.Devices = m_XDevices;
            // The thread needs the devices object before it starts, because it reads the single
            // values through it.
            m_MeasuringThread.StartThread(true);

            // Called with no text, which is also how biScan_Click resets the status bar once a
            // scan ends.
            SetStatusText();

            // With a null sender, biScan_Click shows the scan dialog only when LastScanMode is
            // "none" and no UUIDs came from the command line. Otherwise it calls
            // ConnectAndLoad(null) directly.
            if (!CUtil.CommandLineArgs.DontScan)
            {
                biScan_Click(null, EventArgs.Empty);
            }

            // Create recent places and documents list
            m_RecentHelper = new RecentHelper(recentFilesItemPanel, recentPlacesItemPanel, recentFile_Click, recentPlace_Click,
                () => Settings.Default.frmMain_RecentFiles, s => Settings.Default.frmMain_RecentFiles = s);
            // When the caller is Matrix, the recent list starts empty instead of being loaded from
            // the settings.
            if (CUtil.CommandLineArgs.Caller != CUtil.eCaller.Matrix)
                m_RecentHelper.LoadRecentItemsListFromSettings();
            string storeOnClose = CUtil.CommandLineArgs.StoreOnCloseName;
            // The file named to be stored on close is also loaded at start-up, into the checked
            // system nodes, but only if the scan above actually connected a device.
            // frmMain_FormClosing offers to save back to the same file.
            if (!string.IsNullOrEmpty(storeOnClose) && File.Exists(storeOnClose))
            {
                m_RecentHelper.AddRecentItem(storeOnClose);
                if (m_XDevices.Device.IsConnected)
                {
                    LoadDeviceDefinition(systemTreeView1.CheckedNodes, storeOnClose);
                }
            }
            CUtil.SetDefaultCursor(this);

            // Cleared last. frmMain_FormClosing cancels every close request while this flag is
            // still set.
            m_IsLoading = false;
        }

        /// <summary>
        /// Closing runs in stages. The prompts and event unhooking run only on the first pass,
        /// guarded by m_IsClosing; disabling the form, saving settings, unloading add-ins and
        /// disposal run on every pass.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while loading is still in progress or while any add-in vetoes it.
            if (m_IsLoading || !GetAddInsClosingAllowed())
            {
                e.Cancel = true;
                return;
            }

            // m_IsClosing is only set after the duplicate-name check has passed. A close cancelled
            // by that check therefore repeats the check on the next attempt.
            if (!m_IsClosing)
            {
                // Ask for save
                if (m_XDevices.Device.IsConnected)
                {
                    // The check is forced when the caller is Matrix. Secondary signal names are
                    // only checked when secondary signals are not hidden.
                    if (Settings.Default.CheckForDoubleSignalNamesOnExit || CUtil.CommandLineArgs.Caller == CUtil.eCaller.Matrix)
                    {
                        bool signal1 = Settings.Default.CheckForDoubleSignal1Names;
                        bool signal2 = Settings.Default.CheckForDoubleSignal2Names && !Settings.Default.HideSecondarySignals;
                        // MoveNext only tests whether at least one duplicate exists, without
                        // walking through all of them.
                        bool hasDoubleSignal1Names = signal1 && m_XDevices.Signal.FindAllDoubleSignalNames(true).GetEnumerator().MoveNext();
                        bool hasDoubleSignal2Names = signal2 && m_XDevices.Signal.FindAllDoubleSignalNames(false).GetEnumerator().MoveNext();
                        if (hasDoubleSignal1Names || hasDoubleSignal2Names)
                        {
                            // Yes continues closing despite duplicates. Any other answer cancels
                            // the close and calls CheckForDoubleNames instead.
                            if (CUtil.ShowMsgBox(frmMain_Resources.There_are_double_signal_names_available,
                                frmMain_Resources.Save, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            {
                                e.Cancel = true;
                                CheckForDoubleNames();
                                return;
                            }
                        }
                    }
                }

                // Register main form close event
                m_IsClosing = true;

                // Offered only when a device is connected and a store-on-close file was given on
                // the command line. An empty id list is passed to SaveDeviceDefinition.
                if (m_XDevices.Device.IsConnected && !string.IsNullOrEmpty(CUtil.CommandLineArgs.StoreOnCloseName))
                    if (CUtil.ShowMsgBox(string.Format(frmMain_Resources.Do_you_want_to_save_the_module_settings_in_the_file_0, CUtil.CommandLineArgs.StoreOnCloseName), frmMain_Resources.Save, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        SaveDeviceDefinition(new List<ulong>(), CUtil.CommandLineArgs.StoreOnCloseName);

                // Close all child windows
                if (Application.OpenForms.Count > 1)
                {
                    // The loop counts down because a closed form leaves Application.OpenForms,
                    // which shifts the indices of the forms after it.
                    for (int iIndex = Application.OpenForms.Count - 1; iIndex >= 0; iIndex--)
                    {
                        // The main form itself is skipped, since it is already in the middle of
                        // closing.
                        if (!Application.OpenForms[iIndex].Equals(this))
                        {
                            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Closing Form {0} ({1})",
                                Application.OpenForms[iIndex].Name, Application.OpenForms[iIndex].Text);
                            try { Application.OpenForms[iIndex].Close(); }
                            catch { /* ignore exceptions thrown while closing; no harm here */ }
                        }
                    }
                    // Lets the closing child forms process their pending messages before the
                    // device events are unsubscribed.
                    Application.DoEvents();
                }

                // Unregister events
                m_XDevices.SetStatusText -= new EventHandler<SetStatusTextEventArgs>(m_XDevices_SetStatusText);
                m_XDevices.GetStatusText -= new EventHandler<GetStatusTextEventArgs>(m_XDevices_GetStatusText);
                m_XDevices.SetProgress -= new EventHandler<ProgressEventArgs>(m_XDevices_SetProgress);
                m_XDevices.IncrementProgress -= new EventHandler<ProgressEventArgs>(m_XDevices_IncrementProgress);
                m_XDevices.HideProgress -= new EventHandler<EventArgs>(m_XDevices_HideProgress);
                m_XDevices.ConnectionStateChanged -= new EventHandler<SELDAVIK.QuantumX_Assistant.BusinessTier.XDevices.ConnectionStateChangedEventArgs>(m_XDevices_ConnectionStateChanged);
                m_XDevices.DeviceLost -= new EventHandler<SELDAVIK.QuantumX_Assistant.BusinessTier.XDevices.DeviceLostEventArgs>(m_XDevices_DeviceLost);
                m_XDevices.SyncSourceChanged -= new EventHandler<ulong>(m_XDevices_SyncSourceChanged);
                m_XDevices.SyncModeChanged -= new EventHandler<ulong>(m_XDevices_SyncModeChanged);
            }

            // Disabling the form blocks user input during teardown. The thread is paused before
            // its event handlers are removed.
            Enabled = false;
            PauseThread();
            // The null checks matter on a repeated pass, because disposal below sets this field to
            // null.
            if (m_MeasuringThread != null)
            {
                m_MeasuringThread.Error -= new EventHandler<CMeasuringThreadWorker.ErrorEventArgs>(m_MeasuringThread_Error);
                m_MeasuringThread.GetSingleshotValues -= new EventHandler<CMeasuringThreadWorker.GetSingleshotValuesEventArgs>(m_MeasuringThread_GetSingleshotValues);
            }

            // This is saved to the main form settings
            if (!m_TabChannels.Checked)
                SelectTab(this.menuBar, eTabulators.Channels);

            // Runs after the Channels tab has been selected, so Channels is the active tab that
            // ends up in the stored settings.
            SaveSettings();

            UnloadAllAddIns();

            // The thread is disposed before the devices object it was given at load time. Errors
            // are only logged, so the form still closes.
            try
            {
                if (m_MeasuringThread != null)
                {
                    m_MeasuringThread.Dispose();
                    m_MeasuringThread = null;
                }
                if (m_XDevices != null)
                {
                    m_XDevices.Dispose();
                    m_XDevices = null;
                }
                Application.DoEvents();
            }
            catch (Exception exc)
            {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, @"### Error while closing - " + CUtil.BuildExceptionString(exc));
            }
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, @"Main Form closed.");
        }

        /// <summary> Called when the main form is moved by the user or by the system. </summary>
        private void frmMain_LocationChanged(object sender, EventArgs e)
        {
            // Moving the form to HIDDEN_LOCATION is never persisted and skips the screen check.
            if (Location.Equals(HIDDEN_LOCATION))
                return;

            // short.MinValue is the same "no saved location" marker that frmMain_Load applies, so
            // such a position is replaced by the screen centre.
            if (Location.X <= short.MinValue)
                // Form was minimized to taskbar => put window in the middle of the screen
                CenterToScreen();

            // Ignore the maximized or minimized state because we want point to the normal window position
            if (WindowState == FormWindowState.Normal)
            {
                // Only the normal-state location is stored. A maximized form therefore reopens
                // maximized but restores to its last normal place.
                if (!Settings.Default.frmMainLocation.Equals(Location))
                    Settings.Default.frmMainLocation = Location;
            }
            // A minimized state is never stored, so the next start never opens minimized.
            if (Settings.Default.frmMainWindowState != WindowState)
            {
                if (WindowState != FormWindowState.Minimized)
                    // Save new WindowState
                    Settings.Default.frmMainWindowState = WindowState;
            }

            // An empty point from GetSafeLocationInScreen means the rectangle needs no correction.
            // Any other point becomes the corrected location.
            if (WindowState == FormWindowState.Normal)
            {
                // Keep the desktop area clear of unused space
                Point adjustment = CUtil.GetSafeLocationInScreen(new Rectangle(Location, Size));
                if (!adjustment.IsEmpty)
                    Location = adjustment;
            }
        }

        /// <summary> Called when the main form resize ended by the user. </summary>
        private void frmMain_ResizeEnd(object sender, EventArgs e)
        {
            // Resizing while parked at HIDDEN_LOCATION is not persisted.
            if (Location.Equals(HIDDEN_LOCATION))
                return;

            // Ignore the maximized or minimized state because we want point to the normal window size
            if (WindowState == FormWindowState.Normal)
            {
                // Only the normal-state size is stored. frmMain_Load assigns it to Size, which a
                // maximized form uses as its restore bounds.
                if (!Settings.Default.frmMainSize.Equals(Size))
                    Settings.Default.frmMainSize = Size;
            }

            // The same screen correction as in frmMain_LocationChanged, applied after a resize
            // made with the mouse.
            if (WindowState == FormWindowState.Normal)
            {
                // Keep the desktop area clear of unused space
                Point adjustment = CUtil.GetSafeLocationInScreen(new Rectangle(Location, Size));
                if (!adjustment.IsEmpty)
                    Location = adjustment;
            }
        }

        /// <summary> Ctrl-F1 is used for shrink and expand the ribbon control. </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Set on every key press and true only for Ctrl+F1. frmMain_HelpRequested consumes it
            // and then skips help once; any later key press clears it again.
            m_IsShrinkExpandRibbonNotHelp = e.KeyCode == Keys.F1 && e.Control;

            // Activate multiselect for some trees
            // Is done here because trees with CheckBoxes uses always Ctrl_Click to check a node
            if (e.KeyCode == Keys.ControlKey)
            {
                // Pressing Ctrl while the cursor is over the sensor tree (Channels tab) or the
                // sources tree (Outputs tab) turns on multiselect for that tree.
                if (m_TabChannels.Checked)
                {
                    // SensorDB's sensor tree
                    if (m_SensorDBAddIn != null)
                    {
                        TreeView SensorTreeView = m_SensorDBAddIn.SensorTreeView;
                        // Bounds are in the parent's coordinates, so the screen cursor position is
                        // converted into the parent's client space first.
                        if (SensorTreeView.Bounds.Contains(SensorTreeView.Parent.PointToClient(Cursor.Position)))
                            bixSensorDBMultiSelect.Checked = true;
                    }
                }
                else if (m_TabOutputs != null && m_TabOutputs.Checked)
                    // Sources tree
                    if (m_OutputsContainer != null && m_OutputsContainer.IsCursorOverSourcesTree(Cursor.Position))
                        m_OutputsContainer.IsSourcesMultiSelect = true;
            }
        }

        /// <summary> Normally F1 starts help, but Ctrl-F1 starts ribbon showing/hiding for some users. </summary>
        private void frmMain_KeyUp(object sender, KeyEventArgs e)
        {
            // On releasing Ctrl, sources multiselect always turns off. Sensor multiselect turns
            // off only if the tree shows check boxes and none are checked, so a selection made
            // with Ctrl stays in multiselect mode.
            if (e.KeyCode == Keys.ControlKey)
            {
                if (m_TabChannels.Checked)
                {
                    // SensorDB's sensor tree
                    if (m_SensorDBAddIn != null)
                    {
                        TreeView tree = m_SensorDBAddIn.SensorTreeView;
                        if (tree.CheckBoxes && !CUtil.HasCheckedNodes(tree.Nodes))
                            bixSensorDBMultiSelect.Checked = false;
                    }
                }
                else if (m_TabOutputs != null && m_TabOutputs.Checked)
                    // Sources tree
                    if (m_OutputsContainer != null)
                        m_OutputsContainer.IsSourcesMultiSelect = false;
            }
        }

        /// <summary> Context help for controls and forms. </summary>
        internal void frmMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // A pending Ctrl+F1 means the key was meant for the ribbon, so this help request is
            // dropped and the flag reset.
            if (m_IsShrinkExpandRibbonNotHelp)
            {
                // m_IsShrinkExpandRibbonNotHelp is normally false. But sometimes it happens that KeyUp wasn't called by windows.
                m_IsShrinkExpandRibbonNotHelp = false;
                return;
            }

            // obj and tag become the name and tag passed on to superTooltip1_MarkupLinkClick. An
            // empty obj makes that method fall back to the active tab.
            string obj = string.Empty;
            string tag = string.Empty;
            Form form = sender as Form;
            // For a visible tooltip, the footer is split on quote characters, and the first two
            // quoted values become name and tag. For example, a footer reading a href="biScan"
            // tag="x" splits into five parts, giving obj biScan and tag x. Fewer than four parts
            // leaves both empty.
            if (superTooltip1.IsTooltipVisible && superTooltip1.SuperTooltipControl != null)
            {
                // markupLink_MarkupLinkClick will call ShowHelp
                var tagParts = superTooltip1.SuperTooltipControl.FooterText.Split('"');
                if (tagParts.Length > 3)
                {
                    obj = tagParts[1];
                    tag = tagParts[3];
                }
            }
            else if (sender is frmDialogScan)
                obj = biScan.Name;
            else if (sender is frmDialogNetworkSettings)
                obj = bixIpAddress.Name;
            else if (sender is frmDialogFirmwareUpdate)
                obj = bixUpdateFirmware.Name;
            else if (sender is frmDialogCanBusSettings)
                obj = "biCanBus";
            else if (sender is frmDialogCommonPreferences)
                obj = biPreferencesMenu.Name;
            else if (sender is frmDialogEditFunction)
            {
                // The help id follows the selected functions sub-tab. When the functions tab does
                // not exist, obj stays empty.
                if (m_TabFunctions != null)
                {
                    switch (m_FunctionsContainer.SelectedTab)
                    {
                        case FunctionsContainer.eFunctionsTabs.Math:
                            obj = eHelpIDs.MathFunctions.ToString();
                            break;
                        case FunctionsContainer.eFunctionsTabs.Peak:
                            obj = eHelpIDs.PeakFunctions.ToString();
                            break;
                        case FunctionsContainer.eFunctionsTabs.LimitSwitch:
                            obj = eHelpIDs.LimitSwitchFunctions.ToString();
                            break;
                        default:
                            obj = eHelpIDs.Functions.ToString();
                            break;
                    }
                }
            }
            else if (sender is frmDialogEditEtherCat)
                obj = eHelpIDs.EtherCatOut.ToString();
            else if (sender is frmDialogEditObject)
            {
                // Special handling for Offset because the string is changed for peak functions
                if (form.Text.StartsWith(frmMain_Resources.Sensor_adaptation_0.Substring(0, frmMain_Resources.Sensor_adaptation_0.IndexOf('{'))))
                    obj = "biEditSensorAdaptation";
                else if (form.Text.StartsWith(frmMain_Resources.Edit_zero_offset_0.Substring(0, frmMain_Resources.Edit_zero_offset_0.IndexOf('{'))))
                    obj = "biEditZeroing";
                else if (form.Text.StartsWith(frmMain_Resources.Signal_adaptation_0.Substring(0, frmMain_Resources.Signal_adaptation_0.IndexOf('{'))))
                    obj = "biEditSignal";
                else if (form.Text.StartsWith(frmMain_Resources.Edit_drift_compensation_parameters_0.Substring(0, frmMain_Resources.Edit_drift_compensation_parameters_0.IndexOf('{'))))
                    obj = "bixEditDriftCompensationParameters";
                else if (form.Text.StartsWith(frmMain_Resources.Edit_time_source_0X12.Substring(0, frmMain_Resources.Edit_time_source_0X12.IndexOf('{')))
                    || form.Text.Equals(frmMain_Resources.Edit_time_source) || form.Text.Equals(frmMain_Resources.NTP_quality) || form.Text.Equals(frmMain_Resources.PTP_quality))
                    obj = bixTimeSource.Name;
                else
                {
                    // A temporary dialog with id 0 is built only to read its default title, which
                    // identifies a generic object dialog. The help id then follows the active tab
                    // and sub-tab; the using block disposes it.
                    using (frmDialogEditObject dlg = new frmDialogEditObject(m_XDevices, 0))
                    {
                        if (form.Text == dlg.Text)
                        {
                            if (m_TabFunctions != null && m_TabFunctions.Checked)
                            {
                                switch (m_FunctionsContainer.SelectedTab)
                                {
                                    case FunctionsContainer.eFunctionsTabs.Math:
                                        obj = eHelpIDs.MathFunctions.ToString();
                                        break;
                                    case FunctionsContainer.eFunctionsTabs.Peak:
                                        obj = eHelpIDs.PeakFunctions.ToString();
                                        break;
                                    case FunctionsContainer.eFunctionsTabs.LimitSwitch:
                                        obj = eHelpIDs.LimitSwitchFunctions.ToString();
                                        break;
                                    default:
                                        obj = eHelpIDs.Functions.ToString();
                                        break;
                                }
                            }
                            else if (m_TabOutputs != null && m_TabOutputs.Checked)
                            {
                                switch (m_OutputsContainer.SelectedTab)
                                {
                                    case UserControls.OutputsContainer.eOutputsTabs.Analog:
                                        obj = eHelpIDs.AnalogDatOut.ToString();
                                        break;
                                    case UserControls.OutputsContainer.eOutputsTabs.CAN:
                                        obj = eHelpIDs.CANOut.ToString();
                                        break;
                                    case UserControls.OutputsContainer.eOutputsTabs.EtherCAT:
                                        obj = eHelpIDs.EtherCatOut.ToString();
                                        break;
                                    default:
                                        obj = eHelpIDs.DatOutput.ToString();
                                        break;
                                }
                            }
                            else if (m_TabDigitalIOs != null && m_TabDigitalIOs.Checked)
                                obj = eHelpIDs.DigitalInputs.ToString();
                        }
                        else if (m_TabDigitalIOs != null && m_TabDigitalIOs.Checked)
                            obj = eHelpIDs.DigitalInputs.ToString();
                    }
                }
            }

            // Every branch ends here. Handled stops the default help processing.
            superTooltip1_MarkupLinkClick(sender, new DevComponents.DotNetBar.MarkupLinkClickEventArgs(obj, tag));
            hlpevent.Handled = true;
        }

        /// <summary> Reset the system power idle timer so there is no decay if measurement is running. </summary>
        private void m_PowerStateTimer_Tick(object sender, EventArgs e)
        {
            // Nothing is reset while no devices object exists or no device is connected.
            if (m_XDevices == null)
                return;
            if (!m_XDevices.Device.IsConnected)
                return;

            // True is passed only while a graph measurement is actually running.
            CUtil.ResetPowerManagementIdleTimer(m_XDevices.IsGraphMeasurement && m_XDevices.IsMeasurementRunning);
        }

        /// <summary> Called right before the tooltip is shown. </summary>
        private void superTooltip1_BeforeTooltipDisplay(object sender, DevComponents.DotNetBar.SuperTooltipEventArgs e)
        {
        }

        /// <summary> Help link or help request: shows the matching help topic. </summary>
        internal void superTooltip1_MarkupLinkClick(object sender, DevComponents.DotNetBar.MarkupLinkClickEventArgs e)
        {
            // frmDialogSensorEditor changes it
            if (!Environment.CurrentDirectory.Equals(Application.StartupPath))
                Environment.CurrentDirectory = Application.StartupPath;
            // A missing help file is logged in English, because the resource culture is switched
            // for the log and then reset to null, so the message box uses the UI language again.
            if (!File.Exists(m_HelpFile))
            {
                frmMain_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, frmMain_Resources.Help_file_not_found);
                frmMain_Resources.Culture = null;
                CUtil.ShowMsgBox(frmMain_Resources.Help_file_not_found,
                    frmMain_Resources.Help, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string name = e.Name; // Name of the focused control at the time the help button or function key was pressed
            // An empty name falls back to the active tab. The Channels and Signals tabs share the
            // "tabChannels" topic.
            if (string.IsNullOrEmpty(name))
            {
                // On HelpRequested or markupLink_MarkupLinkClick the name is not always set
                if (m_TabChannels.Checked)
                    name = "tabChannels";
                else if (m_TabSignals.Checked)
                    name = "tabChannels";
                else if (m_TabGraph != null && m_TabGraph.Checked)
                    name = "tabScope";
                else if (m_TabFunctions != null && m_TabFunctions.Checked)
                    name = "tabFunctions";
                else if (m_TabOutputs != null && m_TabOutputs.Checked)
                    name = "tabOutputs";
                else if (m_TabDigitalIOs != null && m_TabDigitalIOs.Checked)
                    name = "tabDigitalIOs";
                else if (m_SensorDBRibbonTab != null && m_SensorDBRibbonTab.Checked)
                    name = "tabSensorDB";
            }

            // The explicit topic table takes precedence over eHelpIDs names. For example, obj
            // "MathFunctions" resolves through Enum.Parse to that member's numeric value, which is
            // passed as the topic id. A name found in neither, such as an empty one, shows the
            // table of contents.
            int number = -1;
            if (m_HelpTopics.ContainsKey(name))
                number = (int)m_HelpTopics[name];
            else if (Enum.IsDefined(typeof(eHelpIDs), name))
                number = (int)Enum.Parse(typeof(eHelpIDs), name);
            if (number == -1)
                // If a control has no help id just show the table of contents
                Help.ShowHelp(this, m_HelpFile, HelpNavigator.TableOfContents);
            else
                Help.ShowHelp(this, m_HelpFile, HelpNavigator.TopicId, number.ToString());
        }

        /// <summary> The GridMsgBox doesnt have other constructors than with a QXDevice in the parameter list, so we must use this event. </summary>
        private void superTooltip2_BeforeTooltipDisplay(object sender, DevComponents.DotNetBar.SuperTooltipEventArgs e)
        {
            // get rid of warning icon/image
            e.TooltipInfo.BodyImage = null;
        }

        /// <summary> Update the shrink and expand buttons after the ribbon control was expanded or collapsed. </summary>
        private void menuBar_ExpandedChanged(object sender, EventArgs e)
        {
            // The flag is copied and cleared before the early return, so a button-driven change
            // never leaks into the next expand or collapse.
            bool bSaveIsShrinkExpandRibbonInCode = m_IsShrinkExpandRibbonInCode;
            m_IsShrinkExpandRibbonInCode = false;

            // Any open device alert is cleared before the layout changes. Only one of the shrink
            // and expand buttons is visible at a time, and that one follows the ribbon's current
            // state.
            if (CUtil.IsOneParentDisabled(sender))
                return;

            // RTC=197056: If a devices alert window is visible and the user shrinks/expands the ribbon, there are glitches (distorted areas and
            //             buttons)
            m_XDevices.ShowAlert(null);

            biShrinkRibbon.Visible = ((RibbonControl)sender).Expanded;
            biExpandRibbon.Visible = !biShrinkRibbon.Visible;
            ((Control)sender).Refresh();

            // Display some information to the user
            if (!bSaveIsShrinkExpandRibbonInCode && !((RibbonControl)sender).Expanded)
                m_XDevices.ShowAlert(frmMain_Resources.The_ribbon_has_been_minimized_by_a_double_click);
        }

        /// <summary> Hide and show ribbon control via button in caption bar. </summary>
        private void biShrinkExpandRibbon_Click(object sender, EventArgs e)
        {
            // Must be set before toggling, because changing Expanded raises
            // menuBar_ExpandedChanged, which reads and clears this flag.
            m_IsShrinkExpandRibbonInCode = true;

            menuBar.Expanded = !menuBar.Expanded;
        }

        /// <summary> Scan via double-click on file menu. </summary>
        private void biFileMenu_DoubleClick(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;
            if (!(sender is DevComponents.DotNetBar.BaseItem item))
                return;

            // A double click on the file menu performs the click of its bold sub-item.
            RaiseClickOnBoldItem(item);
        }

        /// <summary> Called by scan ribbon button or on startup without device. </summary>
        private void biScan_Click(object sender, EventArgs e)
        {
            if (CUtil.IsOneParentDisabled(sender))
                return;

            // The file menu popup is closed first, so it does not stay open over the scan dialog.
            if (biFileMenu.Expanded)
                biFileMenu.ClosePopup();

            frmDialogScan dlg = null;
            CUtil.SetWaitCursor(this);
            SetStatusText(frmMain_Resources.Scan_for_devices);
            // The measuring thread is paused only while connected. It is resumed further down only
            // when the dialog was cancelled.
            if (m_XDevices.Device.IsConnected)
                PauseThread();

            // A real sender always opens the dialog. The start-up call with a null sender opens it
            // only when the last scan mode is "none" and no UUIDs came from the command line;
            // otherwise dlg stays null.
            if((sender!= null) ||(Settings.Default.LastScanMode == "none" && string.IsNullOrEmpty(CUtil.CommandLineArgs.UUIDs)))
            {
                dlg = new frmDialogScan(m_XDevices, Settings.Default.LastScanMode,
                    Settings.Default.LastUsedMacAddresses,
                    Settings.Default.IPRegEx, Settings.Default.UUIDs, Settings.Default.UUIDList,
                    Settings.Default.StoredUUIDList,
                    Settings.Default.FileIPList,
                    Settings.Default.ScanReplyWaitTime,
                    Settings.Default.DontScan, Settings.Default.AutoScanOnOpenScanDialog);
                dlg.BackColor = BackColor;
                dlg.HelpRequested += new HelpEventHandler(frmMain_HelpRequested);
                dlg.HelpButton = true;
                // The dialog gets its own copy of the ribbon image, which is disposed together
                // with the dialog.
                dlg.Image = biScanMenu.Image.Clone() as Image;
                dlg.ShowDialog(this);
                // The wait cursor is set again after the modal dialog. Timeout, auto-scan and MAC
                // addresses are written back to the settings even when the dialog was cancelled.
                CUtil.SetWaitCursor(this);
                Settings.Default.ScanReplyWaitTime = dlg.ScanReplyWaitTime;
                Settings.Default.AutoScanOnOpenScanDialog = dlg.IsAutoScanOnOpenEnabled;
                Settings.Default.LastUsedMacAddresses = dlg.MacAddresses;
            }
            // With no dialog, or a dialog that was not cancelled, ConnectAndLoad runs. It receives
            // null in the start-up case.
            if (dlg == null || !dlg.IsCanceled)
                ConnectAndLoad(dlg);
            if (dlg != null)
            {
                // If only the network settings were changed after the dialog was opened and if
                // the dialog was closed with the cancel button and if not scan for devices
                // is started then the selected item should be the node with last selected system.
                if (dlg.IsNetworkSettingChanged && dlg.IsCanceled)
                {
                    // After a network change that was then cancelled, the topology is rebuilt
                    // without automatic selection. The previously selected system is found again
                    // by its UUID, falling back to the first node if it no longer exists.
                    ulong uuid = GetTheSelectedSystemUuid();
                    systemTreeView1.SelectedNode = null;
                    RebuildTopologiesAndSelect(isWithSelect: false);
                    systemTreeView1.SelectedNode = FindNodeByKey(systemTreeView1.Nodes, uuid.ToString());
                    if (systemTreeView1.SelectedNode == null) SelectFirstNode();
                }

                if (dlg.IsCanceled)
                    // didn't scan for devices
                    ResumeThread();
                // The cloned image is disposed separately before the dialog itself.
                if (dlg.Image != null) dlg.Image.Dispose();
                dlg.Dispose();
                dlg = null;
            }

            // The scan status text set at the start is replaced by the default status text.
            SetStatusText();
            CUtil.SetDefaultCursor(this);
        }

    } // class frmMain : Office2007RibbonForm
} // namespace SELDAVIK.QuantumX_Assistant.GUI
