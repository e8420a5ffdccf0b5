/*
 * Handles events of the main form: right-click and check/selection events on the system module
 * tree and the sensor tree, device and measuring-thread events, drag feedback, the settings and
 * XML-export dialogs, and the startup/culture rebuild of the form's controls. A change in the
 * system tree's checked modules clears every container grid and makes each one rebuild its signal
 * list from the checked module uuids, then picks and shows a tab. Sensor tree checks are kept
 * consistent between category nodes and their leaf sensors, and a double-clicked leaf sensor is
 * written into the selected channel rows. Grid rebuilds run between PauseThread and ResumeThread
 * so the measuring thread does not poll while rows change. The flags m_IsLoading and
 * m_IsSystemTreeView1_SelectionChangedRunning are shared across these handlers to stop reentrant
 * selection handling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using FarPoint.Win.Spread;
using SELDAVIK.AddinLibrary.QXA;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.FileXml;
using SELDAVIK.Graph.Interfaces;
using SELDAVIK.GUI.UserControls;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    partial class frmMain
    {
        #region frmMain.systemTreeView1 Events and event handler methods

        /// <summary>
        /// Fills the module context menu for the node under a right-click. It does this only while
        /// one of the five data tabs exists and is checked, so that the module items match the
        /// content being shown.
        /// </summary>
        private void systemTreeView1_MouseClick(object sender, MouseEventArgs e)
        {
            SELDAVIKCheckedAdvTreeSystem tree = sender as SELDAVIKCheckedAdvTreeSystem;

            if ((m_TabChannels == null || !m_TabChannels.Checked) &&
                (m_TabSignals == null || !m_TabSignals.Checked) &&
                (m_TabFunctions == null || !m_TabFunctions.Checked) &&
                (m_TabOutputs == null || !m_TabOutputs.Checked) &&
                (m_TabDigitalIOs == null || !m_TabDigitalIOs.Checked))
            {
                return;
            }

            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // Mouse position position is not equal with HoveredNode -> Than Datum must be switch to MouseLocation
            SELDAVIKAdvTreeNode node = tree.GetNodeAt(e.Location.Y) as SELDAVIKAdvTreeNode;
            // The node, or null when no row is under the cursor, is stored in the label's Tag, so
            // the menu always refers to the row that was clicked and never to the row that was
            // only hovered.
            lixSystemModuleName.Tag = node;

            if (node == null) { return; }

            // A node with no parent is the root entry, which stands for the set of marked modules.
            // It gets a green LED image and wider padding in place of a module name.
            if (node.Parent == null)
            {
                lixSystemModuleName.Text = frmMain_Resources.Marked_modules;
                lixSystemModuleName.Image = Properties.Resources.LED_green_14x14;
                lixSystemModuleName.PaddingLeft = 25;
                lixSystemModuleName.PaddingRight = 10;
            }
            else
            {
                lixSystemModuleName.Text = node.Text;
                lixSystemModuleName.Image = null;
                lixSystemModuleName.PaddingLeft = 0;
                lixSystemModuleName.PaddingRight = 2;
            }

            // The node's tooltip text holds the address shown here; "-" is shown when it is empty.
            bixIpAddress.Text = string.IsNullOrEmpty(node.ToolTipText) ? "-" : node.ToolTipText;

            // Tag must hold a boxed ulong module uuid, or the unboxing cast throws. A uuid of 0,
            // as on the root entry, marks a node that is not a single module.
            bool isModule = (ulong)node.Tag != 0;
            bool canEdit = m_AccessRights.EditModule;

            // For example, a module clicked by a user without the EditModule right gets blink,
            // system info and certificate enabled, while rename, address, load and factory
            // settings are disabled. Error status is always enabled.
            bixLoad.Enabled = canEdit;
            bixModuleBlinkLeds.Enabled = isModule;
            bixRename.Enabled = isModule && canEdit;
            bixIpAddress.Enabled = isModule && canEdit;
            bixFactorySettings.Enabled = canEdit;
            bixSystemInfo.Enabled = isModule;
            bixModuleErrorStatus.Enabled = true;

            bixShowCertificate.Enabled = isModule;

            SetSystemTreeNodeEnabling(node);
        }

        private void systemTreeView1_SelectionChanged(object sender, System.EventArgs e)
        {
            // ClearAllGrids sets this flag while it clears the channels grid, so any selection
            // change raised during that clear ends here and does not start a nested rebuild.
            if (m_IsSystemTreeView1_SelectionChangedRunning) { return; }

            SELDAVIKCheckedAdvTreeSystem tree = sender as SELDAVIKCheckedAdvTreeSystem;

            if (tree == null) { return; }

            if (m_IsLoading || m_IsClosing)
            {
                return;
            }

            // The measuring thread is paused while the grids are rebuilt; ResumeThread at the end
            // restarts it.
            PauseThread();

            IEnumerable<Node> nodes = tree.CheckedNodes;

            if (nodes == null) { return; }

            // The uuids of the checked modules are the only input each container uses to build its
            // signal list.
            ICollection<ulong> checkedModuleUuids = tree.GetCheckedTags<ulong>(ulong.MaxValue);

            // Grids are cleared before the connection check, so a missing or disconnected device
            // leaves all grids empty and not showing stale rows.
            ClearAllGrids();

            if (m_XDevices == null || !m_XDevices.Device.IsConnected) { return; }

            // Layout stays suspended until the rows are built and the first visible row is
            // selected, so the grid redraws once.
            m_ChannelsContainer.m_Grid.SuspendLayout();

            // The active sheet is captured here so one of its columns can be resized once layout
            // resumes.
            SheetView dummy = this.m_ChannelsContainer.m_Grid.ActiveSheet;

            if (m_ChannelsContainer != null)
            {
                m_ChannelsContainer.BuildActiveSignalList(checkedModuleUuids);
            }

            if (m_FunctionsContainer != null)
            {
                m_FunctionsContainer.BuildActiveSignalList(checkedModuleUuids);
            }

            if (m_OutputsContainer != null)
            {
                m_OutputsContainer.BuildActiveSignalList(checkedModuleUuids);
            }

            if (m_DigitalIOsContainer != null)
            {
                m_DigitalIOsContainer.BuildActiveSignalList(checkedModuleUuids);
            }

            // HandleAutomaticTabSwitching chooses the tab that fits the checked nodes.
            eTabulators eAutoTab = HandleAutomaticTabSwitching(tree, nodes);

            // When the chosen tab is already the stored one, its content is shown directly.
            // m_IsLoading is set to true for that call, so a selection change raised by
            // ShowContent returns early from this handler, and the old value is then restored. Any
            // other tab goes through SelectTab.
            if ((int)eAutoTab == Properties.Settings.Default.frmMainSelectedTabIndex)
            {
                bool isLoading = m_IsLoading;

                m_IsLoading = true;

                ShowContent(eAutoTab);

                m_IsLoading = isLoading;
            }
            else
            {
                SelectTab(this.menuBar, eAutoTab);
            }

            m_ChannelsContainer.SelectFirstVisibleRow();
            m_ChannelsContainer.m_Grid.ResumeLayout();

            // Column 2 is resized when it is visible; column 3 is resized only when column 2 is
            // hidden.
            if (m_ChannelsContainer.m_Grid.Visible)
            {
                if (dummy.Columns[2].Visible)
                {
                    dummy.SetColumnWidth(2,
                        (int)CUtil.GetAlignedColumnWidth(m_ChannelsContainer.m_Grid, dummy, 2, 20));
                }
                else if (dummy.Columns[3].Visible)
                {
                    dummy.SetColumnWidth(3,
                        (int)CUtil.GetAlignedColumnWidth(m_ChannelsContainer.m_Grid, dummy, 3, 20));
                }
            }

            this.EnableButtonsAfterTreeViewSelect();
            ResumeThread();
        }
        #endregion

        #region frmMain.SensorTreeView Events and event handler methods

        /// <summary>
        /// Occurs when a tree node is double-clicked
        /// </summary>
        private void SensorTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Writes the double-clicked sensor into the selected channel rows. This needs a device
            // object, the channels tab, a leaf node and a selection that
            // HasRowInSelectionNoEcuInUse accepts; a failed selection check plays the error sound.
            if (m_XDevices == null || !m_TabChannels.Checked) { return; }

            if (e.Node.Nodes.Count > 0) { return; }

            if (m_ChannelsContainer == null) { return; }

            if (!m_ChannelsContainer.SelectionStates.HasRowInSelectionNoEcuInUse)
            {
                SystemSounds.Hand.Play();
                return;
            }

            TreeView tv = sender as TreeView;

            if (tv == null) { return;}

            if (tv.CheckBoxes)
            {
                // this would overwrite all sensors in the list of sensors
                SystemSounds.Hand.Play();
                return;
            }

            // The node's Tag is resolved to a sensor reference. Null or a List<object>, which
            // marks a category, is rejected, so only a single sensor can be assigned.
            object o = m_XDevices.Sensor.GetSensorRefFromObject(tv.SelectedNode.Tag);

            if (o == null || o is List<object>) { return; }

            // Nothing is assigned unless column 6 of the active sheet is visible.
            if (!m_ChannelsContainer.m_Grid.ActiveSheet.Columns[6].Visible) { return; }

            // A negative active row index means no row is selected, so a tooltip explains this
            // instead of assigning.
            if (m_ChannelsContainer.m_Grid.ActiveSheet.ActiveRowIndex < 0)
            {
                CUtil.ShowSuperTooltip(superTooltip2, tv, frmMain_Resources.Sensor_database, frmMain_Resources.There_is_no_row_selected,
                    null, 300, Properties.Resources.Info);
            }
            else
            {
                m_ChannelsContainer.SetSensorsInSelection(m_ChannelsContainer.m_Grid.ActiveSheet, o);
            }

            // Focus goes back to the grid so the user can go on editing the rows.
            m_ChannelsContainer.m_Grid.Focus();
        }

        /// <summary>
        /// Occurs after the tree node selection changed
        /// </summary>
        private void SensorTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.SensorDbSelectionChanged();
        }

        private void SensorTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // A node with no Tag cannot be checked at all, so it never takes part in
            // multi-selection.
            if (e.Node.Tag == null)
            {
                // No entry for UNDEFINED '[sensor category]'
                e.Cancel = true;
            }
        }

        private void SensorTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // With Ctrl not held and no node left checked, multi-select mode is switched off.
            bool ctrlPressed = (ModifierKeys & Keys.Control) == Keys.Control;

            TreeView tv = sender as TreeView;

            if (!ctrlPressed && !CUtil.HasCheckedNodes(tv.Nodes))
            {
                bixSensorDBMultiSelect.Checked = false;
            }

            // Checks set in code raise AfterCheck with action Unknown. Skipping those cases means
            // the cascades below, which set Checked in code, are not propagated again and do not
            // recurse.
            if (e.Action != TreeViewAction.Unknown)
            {
                // Selecting a different node raises AfterSelect, which calls
                // SensorDbSelectionChanged. If the node is already selected no AfterSelect
                // follows, so the method is called directly.
                if (tv.SelectedNode != e.Node)
                {
                    tv.SelectedNode = e.Node;
                }
                else
                {
                    this.SensorDbSelectionChanged();

                }

                object o = m_XDevices.Sensor.GetSensorRefFromObject(e.Node.Tag);

                // A list reference marks a category node. An empty category has no sensors, so a
                // check on it is undone at once.
                if (o is List<object>)
                {
                    if ((o as List<object>).Count == 0)
                    {
                        // No entry for UNDEFINED '[sensor category]'
                        if (e.Node.Checked)
                        {
                            e.Node.Checked = false;
                            return;
                        }
                    }
                    else
                    {
                        // A checked or unchecked category pushes its state to its leaf children
                        // only; children that have sub-nodes of their own keep their state.
                        bool nodeChecked = e.Node.Checked;

                        foreach (TreeNode firstLevelNode in e.Node.Nodes)
                        {
                            if (firstLevelNode.Nodes.Count == 0 && firstLevelNode.Checked != nodeChecked)
                            {
                                firstLevelNode.Checked = nodeChecked;
                            }
                        }
                    }
                }
                else
                {
                    // For a leaf sensor, unchecking it also unchecks its parent category. Checking
                    // it checks the parent once all first-level siblings are checked: with three
                    // sensors under a category and two already checked, checking the third checks
                    // the category. Because that check is set in code, it does not cascade back
                    // down.
                    if (!e.Node.Checked)
                    {
                        if (e.Node.Parent.Checked)
                        {
                            e.Node.Parent.Checked = false;
                            return;
                        }
                    }
                    else if (CUtil.AreAllFirstLevelNodesChecked(e.Node.Parent.Nodes) && !e.Node.Parent.Checked)
                    {
                        e.Node.Parent.Checked = true;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Empties every container grid that exists. Only the channels grid clear is wrapped in the
        /// reentrancy flag; the finally block clears the flag even when ClearGrid throws.
        /// </summary>
        private void ClearAllGrids()
        {
            if (m_ChannelsContainer != null)
            {
                try
                {
                    m_IsSystemTreeView1_SelectionChangedRunning = true;
                    m_ChannelsContainer.ClearGrid();
                }
                finally
                {
                    m_IsSystemTreeView1_SelectionChangedRunning = false;
                }
            }

            if (m_FunctionsContainer != null)
            {
                m_FunctionsContainer.ClearGrid();
            }

            if (m_OutputsContainer != null)
            {
                m_OutputsContainer.ClearGrid(true);
            }

            if (m_DigitalIOsContainer != null)
            {
                m_DigitalIOsContainer.ClearGrid();
            }
        }

        #region frmMain.m_XDevices Events and event handler methods

        /// <summary>
        /// These handlers let the device layer drive the form's status text and progress bar
        /// without holding a reference to the form.
        /// </summary>
        private void m_XDevices_SetStatusText(object sender, SetStatusTextEventArgs e)
        {
            SetStatusText(e.Text);
        }

        private void m_XDevices_GetStatusText(object sender, GetStatusTextEventArgs e)
        {
            // The device layer reads the current status text through the event args.
            e.Text = statusLabel.Text;
        }

        private void m_XDevices_SetProgress(object sender, ProgressEventArgs e)
        {
            SetProgress(e.Value);
        }

        private void m_XDevices_IncrementProgress(object sender, ProgressEventArgs e)
        {
            IncrementProgress(e.Value);
        }

        private void m_XDevices_HideProgress(object sender, EventArgs e)
        {
            this.ExitProgress();
        }

        /// <summary>
        /// The connection state's enum name is the key of its status bar icon, so each state needs
        /// a matching image key. The state itself is kept in Tag, and disconnect is enabled only
        /// while the state is Connected.
        /// </summary>
        private void m_XDevices_ConnectionStateChanged(object sender, XDevices.ConnectionStateChangedEventArgs e)
        {
            ButtonItem statusButton = statusConnection;

            statusButton.ImageIndex = imglStatusBar.Images.IndexOfKey(e.ConnectionState.ToString());
            statusButton.Tooltip = e.ConnectionState.ToString();
            statusButton.Tag = e.ConnectionState;

            bool disconnectButtonState = e.ConnectionState == XDevices.eConnectionState.Connected;

            biDisconnect.Enabled = disconnectButtonState;
            statusBar.Refresh();
        }

        private void m_XDevices_DeviceLost(object sender, XDevices.DeviceLostEventArgs e)
        {
            this.DoDeviceLost();
        }

        /// <summary>
        /// The sync type column of the system tree is refreshed for the given module uuid.
        /// </summary>
        private void m_XDevices_SyncSourceChanged(object sender, ulong uuid)
        {
            m_XDevices.ListTree.UpdateSyncSource(systemTreeView1.Nodes, colSyncType.ColumnName, uuid);
        }

        /// <summary>
        /// The sync mode column of the system tree is refreshed for the given module uuid.
        /// </summary>
        private void m_XDevices_SyncModeChanged(object sender, ulong uuid)
        {
            m_XDevices.ListTree.UpdateSyncMode(systemTreeView1.Nodes, colSyncMode.ColumnName, uuid);
        }
        #endregion

        #region frmMain.m_MeasuringThread Event and event-handler methods

        /// <summary>
        /// The thread is paused before anything else so it raises no further errors while this one
        /// is handled.
        /// </summary>
        private void m_MeasuringThread_Error(object sender, CMeasuringThreadWorker.ErrorEventArgs e)
        {
            this.PauseThread();

            // While closing, the error is only logged, with the resource culture set to English
            // for the log text and then reset, and the thread is left paused.
            if (m_IsClosing)
            {
                frmMain_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Closing - MeasuringThread Error: " + e.Text);
                frmMain_Resources.Culture = null;
                return;
            }

            // Connection losses are only logged, with no message box, and are then
            // handled as device loss.
            if (e.ThreadError == CMeasuringThreadWorker.ErrorEventArgs.eThreadErrors.ConnectionLost)
            {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "MeasuringThread - " + e.Text);
            }
            else
            {
                CUtil.WriteLog(CUtil.eTraceType.Error, 3, "MeasuringThread Error - " + e.Text);

                CUtil.ShowMsgBox(e.Text, "MeasuringThread Error",
                    eMsgBoxButtons.OK, MessageBoxIcon.Error);
            }

            // A lost connection goes to device-loss handling and the thread is not resumed. Every
            // other error resumes the thread once the message box has been closed.
            if (e.ThreadError == CMeasuringThreadWorker.ErrorEventArgs.eThreadErrors.ConnectionLost)
            {
                this.DoDeviceLost();
                return;
            }

            this.ResumeThread();
        }
        #endregion

        #region frmMain.m_MeasuringThread Event and event-handler methods

        /// <summary>
        /// Forwards the request for real time values to the visible container
        /// </summary>
        private void m_MeasuringThread_GetSingleshotValues(object sender, CMeasuringThreadWorker.GetSingleshotValuesEventArgs e)
        {
            // Only the first visible container, checked in the order channels, functions, digital
            // IOs, receives the request; the other containers get no singleshot values.
            if (m_IsClosing) { return; }

            if (m_ChannelsContainer.Visible)
            {
                m_ChannelsContainer.m_MeasuringThread_GetSingleshotValues(sender, e);
                return;
            }

            if (m_FunctionsContainer.Visible)
            {
                m_FunctionsContainer.m_MeasuringThread_GetSingleshotValues(sender, e);
                return;
            }

            if (m_DigitalIOsContainer.Visible)
            {
                m_DigitalIOsContainer.m_MeasuringThread_GetSingleshotValues(sender, e);
                return;
            }
        }
        #endregion

        #region frmMain Drag and drop event/event-handler methods

        private void ctrl_DragEnter(object sender, DragEventArgs e)
        {
            // DragEventArgs gives screen coordinates, so they are converted to the form's client
            // coordinates for the drag image.
            Form form = (sender as Control).FindForm();
            System.Drawing.Point pt = form.PointToClient(new System.Drawing.Point(e.X, e.Y));
            DragDropAPI.ImageList_DragEnter(form.Handle, pt.X, pt.Y);
        }

        private void ctrl_DragOver(object sender, DragEventArgs e)
        {
            System.Drawing.Point pt = (sender as Control).FindForm().PointToClient(new System.Drawing.Point(e.X, e.Y));
            DragDropAPI.ImageList_DragMove(pt.X, pt.Y);
            // The effect is always None, so nothing can be dropped on these controls; the handlers
            // only move the drag image.
            e.Effect = DragDropEffects.None;
        }

        private void ctrl_DragLeave(object sender, EventArgs e)
        {
            DragDropAPI.ImageList_DragLeave((sender as Control).FindForm().Handle);
        }
        #endregion

        private void ViewSettings_Click(object sender, EventArgs e)
        {
            // The button's Tag holds the object whose settings are shown; without it the error
            // sound plays.
            ButtonX bi = sender as ButtonX;

            if (bi == null || bi.Tag == null)
            {
                SystemSounds.Hand.Play();
                return;
            }

            try
            {
                // The device layer is switched to read-only with the object's read-only and hidden
                // property names before the info dialog opens. The finally block undoes this even
                // if the dialog throws.
                m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                m_XDevices.SetReadOnly(true);
                m_XDevices.AddReadOnlyPropertyNames(bi.Tag);
                m_XDevices.AddHiddenPropertyNamesForInfo(bi.Tag);

                using (frmDialogObjectInfo frm = new frmDialogObjectInfo(m_XDevices, bi.Tag))
                {
                    frm.Image = this.imglMenu24.Images["Info2"];
                    frm.Text = frmMain_Resources.Module_settings;
                    frm.HideExpandCollapseAll = true;
                    frm.ShowDialog(this);
                }
            }
            finally
            {
                if (m_XDevices != null)
                {
                    m_XDevices.SetReadOnly(false);
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                }
            }
        }

        internal void ExportXml_Click(object sender, EventArgs e)
        {
            // The sender's form is either an object info dialog or a log dialog, and the object to
            // export comes from the matching property.
            Form f = ((sender as ButtonX).FindForm());

            // The log entry is written with the resource culture set to English, then the culture
            // is reset to the UI default.
            frmMain_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.User1, 0, frmMain_Resources.Export_data);
            frmMain_Resources.Culture = null;
            try
            {
                object o = null;

                if (f is frmDialogObjectInfo)
                {
                    o = (f as frmDialogObjectInfo).Object;
                }
                else
                {
                    o = (f as frmDialogShowLog).DisplayObject;
                }

                // The dialog title becomes the file name, with each character listed here replaced
                // by '_', then an underscore and a yyyyMMdd_HHmmss timestamp. For example, the
                // title "A.B" gives "A_B_" followed by the timestamp.
                string filename = CUtil.ReplaceAny(f.Text, @".»«/*+", '_');

                if (!filename.EndsWith("_")) { filename += "_"; }
                filename += DateTime.Now.ToString("yyyyMMdd_HHmmss");

                saveFileDialog2.InitialDirectory = Properties.Settings.Default.LastDataStoragePath;
                saveFileDialog2.FileName = filename;

                // Cancelling the save dialog ends the export without writing anything.
                if (saveFileDialog2.ShowDialog(f) != DialogResult.OK) { return; }

                m_XDevices.SaveObjectAsXml(o, saveFileDialog2.FileName);
            }
            catch (Exception ex)
            {
                frmMain_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, frmMain_Resources.Error_exporting_data_0, ex.Message);
                frmMain_Resources.Culture = null;

                CUtil.ShowMsgBox(string.Format(frmMain_Resources.Error_exporting_data_0, Environment.NewLine + ex.Message),
                    frmMain_Resources.Export_data, eMsgBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both ribbon buttons forward to the channels container, which owns the TEDS and sensor
        /// actions.
        /// </summary>
        private void biWriteTeds_Click(object sender, EventArgs e)
        {
            m_ChannelsContainer.biWriteTeds_Click(sender, e);
        }

        private void biSetSensor_Click(object sender, EventArgs e)
        {
            m_ChannelsContainer.biSetSensor_Click(sender, e);
        }

        /// <summary>
        /// Resolves the version information.
        /// </summary>
        private void SetVersionInformation()
        {
            // The label's current text is read on the UI thread before the background task starts.
            // FillVersionInformation then runs on the thread pool, and the label is updated
            // through a task on the captured UI context, so this method must be called from the UI
            // thread.
            string lblVersionOrgText = lblVersion.Text;
            var uiContext = TaskScheduler.FromCurrentSynchronizationContext();

            Task.Factory.StartNew(() => {
                string versionInfo = CUtil.FillVersionInformation(lblVersionOrgText);

                Task.Factory.StartNew(() => {
                    lblVersion.Text = versionInfo;
                    lblVersion.Refresh();
                }, CancellationToken.None, TaskCreationOptions.None, uiContext);
            }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
        }

        /// <summary>
        /// Sets the title text
        /// </summary>
        private void SetTitleText()
        {
            // The product version is appended to the form's caption, with a warning marker when
            // NoTableDAQ is given on the command line.
            TitleText = this.Text + " " + CUtil.GetProductVersionString();

            if (CUtil.CommandLineArgs.NoTableDAQ)
            {
                TitleText += "    !!! NoTableDAQ !!!";
            }
        }

        /// <summary>
        /// Initializes the controls and applies the given culture
        /// </summary>
        private void InitControls(string cultureInfoName)
        {
            // Rebuilds the form's controls, for example after a language change. The culture is
            // applied only when the form is already visible on entry; notifications are
            // unsubscribed during the rebuild and subscribed again at the end.
            bool mNoFormPreSetting = Visible;
            System.Drawing.Point tmp = Location;
            PauseThread();

            if (m_XDevices.Device.IsConnected)
            {
                m_XDevices.Device.UnsubscribeNotifications();
            }

            if (mNoFormPreSetting)
            {
                Visible = false;
            }

            UnloadAllAddIns();

            if (mNoFormPreSetting)
            {
                CUtil.ApplyCulture(new System.Globalization.CultureInfo(cultureInfoName), this);
                SetTitleText();
            }

            // The help file is looked up for the UI language first, then English; when neither
            // exists only an error is logged.
            m_HelpFile = string.Format(HELPFILE0, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);

            if (!File.Exists(m_HelpFile))
            {
                m_HelpFile = string.Format(HELPFILE0, "en");
            }

            if (!File.Exists(m_HelpFile))
            {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Re-installation required: Help file not found ('{0}' in '{1}')", m_HelpFile,
                    System.Environment.CurrentDirectory);
            }
            else
            {
                CUtil.WriteLog(CUtil.eTraceType.User1, 0, "Using the help file '{0}' in '{1}'", m_HelpFile, System.Environment.CurrentDirectory);
            }

            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
            // The English menu item shows the native name of en-US up to " (", so "English (United
            // States)" becomes "English".
            biEnglish.Text = ci.NativeName.Substring(0, ci.NativeName.IndexOf(" ("));
            ci = null;

            // Visible channel and signal tabs are hidden and removed from the menu bar before the
            // containers are set up.
            if (TabChannels.Visible)
            {
                TabChannels.Visible = false;
                menuBar.Items.Remove(TabChannels);
            }

            if (TabSignals.Visible)
            {
                TabSignals.Visible = false;
                menuBar.Items.Remove(TabSignals);
            }

            SetupChannelsContainer();
            SetupSignalsContainer();
            SetupFunctionsContainer();
            SetupOutputsContainer();
            SetupDigitalIOsContainer();
            SetupGraphContainer();

            // The component version list is rebuilt from scratch, and each value is split at its
            // commas into the list view columns.
            m_AddInNames.Clear();
            m_AddInNames.Add(eTabulators.SELDAVIKQuantumX_Dll, m_XDevices.GetSELDAVIKQuantumXDllVersion());
            m_AddInNames.Add(eTabulators.SELDAVIKDeviceComponents_Dll, m_XDevices.GetSELDAVIKDeviceComponentsDllVersion());
            m_AddInNames.Add(eTabulators.Framework_Dll, m_XDevices.GetFrameworkDllVersion());
            m_AddInNames.Add(eTabulators.SELDAVIKScan_Dll, m_XDevices.GetSELDAVIKScanDllVersion());
            m_AddInNames.Add(eTabulators.SELDAVIKStreaming_Dll, m_XDevices.GetSELDAVIKStreamingDllVersion());
            m_AddInNames.Add(eTabulators.SELDAVIKUpdate_Dll, m_XDevices.GetSELDAVIKUpdateDllVersion());
            m_AddInNames.Add(eTabulators.SELDAVIKJet_Dll, m_XDevices.GetSELDAVIKJetDllVersion());

            LoadAddIns();

            lstAddins.Items.Clear();

            foreach (string addInName in m_AddInNames.Values)
            {
                lstAddins.Items.Add(new ListViewItem(addInName.Split(',')));
            }

            lstAddins.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

            foreach (System.Windows.Forms.ColumnHeader ch in lstAddins.Columns)
            {
                // Each column gets 4 pixels added after auto-resizing to its content.
                ch.Width += 4;
            }

            m_ChannelsContainer.OversteerText = frmMain_Resources.Oversteer;
            m_ChannelsContainer.ErrorText = frmMain_Resources.Error;
            m_ChannelsContainer.NoSensorText = frmMain_Resources.No_Sensor;
            m_ChannelsContainer.NoSignalText = frmMain_Resources.No_Signal;

            // These keys are the image names the system tree refers to; sensor database images are
            // added by their own keys after them.
            imglSystem.AddImage("Folder", Properties.Resources.Open);
            imglSystem.AddImage("Unknown", Properties.Resources.Question);
            imglSystem.AddImage("CX", Properties.Resources.CX_16x16);
            imglSystem.AddImage("MX840", Properties.Resources.MX_16x16);
            imglSystem.AddImage("Computer", Properties.Resources.computer);
            imglSystem.AddImage("IN", Properties.Resources.IN);
            imglSystem.AddImage("AIn", Properties.Resources.AIn);
            imglSystem.AddImage("CANIn", Properties.Resources.CANIn);
            imglSystem.AddImage("Math", Properties.Resources.Fx);
            imglSystem.AddImage("Peak", Properties.Resources.Peak);
            imglSystem.AddImage("LimitSwitch", Properties.Resources.IO_LimitValues);
            imglSystem.AddImage("PRESSURE", Properties.Resources.Pressure);
            imglSystem.AddImage("EtherCAT", Properties.Resources.EtherCATArrows16);
            imglSystem.AddImage("Profinet", Properties.Resources.ProfinetLogo16);
            imglSystem.AddImage("DigitalIn", Properties.Resources.DigitalIn);
            imglSystem.AddImage("DigitalOut", Properties.Resources.DigitalOut);
            imglSystem.AddImage("XCP", Properties.Resources.XCP_16x16);

            if (m_SensorDBAddIn != null)
            {
                ImageList.ImageCollection imlSensorDb = m_SensorDBAddIn.SensorImageListSmall.Images;

                for (int j = 0; j < imlSensorDb.Count; j++)
                {
                    imglSystem.AddImage(imlSensorDb.Keys[j], imlSensorDb[j]);
                }
            }

            // Removing and re-adding each item moves it to the end of the menu bar.
            this.menuBar.Items.Remove(this.biShrinkRibbon);
            this.menuBar.Items.Add(this.biShrinkRibbon);

            this.menuBar.Items.Remove(this.biExpandRibbon);
            this.menuBar.Items.Add(this.biExpandRibbon);

            this.menuBar.Items.Remove(this.biShowLog);
            this.menuBar.Items.Add(this.biShowLog);

            SetColorScheme(Properties.Settings.Default.ColorScheme);

            // Sending the dock sites and then the menu bar to the back sets the docking z-order,
            // with the menu bar last and so furthest back.
            leftDockSite.SendToBack();
            rightDockSite.SendToBack();
            topDockSite.SendToBack();
            bottomDockSite.SendToBack();
            menuBar.SendToBack();

            // The form is made visible at a hidden location so selection and layout can run on a
            // shown form. The saved location is restored at the end, and a form that was not
            // visible on entry is hidden again.
            Location = HIDDEN_LOCATION;
            Visible = true;
            PerformSystemTreeAfterSelect();

            SelectTab(menuBar, (eTabulators)Properties.Settings.Default.frmMainSelectedTabIndex);

            // The panel of whichever of these two tabs is checked is made visible.
            if (m_TabChannels.Checked)
            {
                if (!m_TabChannels.Panel.Visible) { m_TabChannels.Panel.Visible = true; }
            }
            else if (m_TabSignals.Checked)
            {
                if (!m_TabSignals.Panel.Visible) { m_TabSignals.Panel.Visible = true; }
            }

            LoadBarsLayout();

            if (m_XDevices.Device.IsConnected)
            {
                m_XDevices.Device.SubscribeNotifications();
            }

            if (!mNoFormPreSetting)
            {
                Visible = false;
            }
            Location = tmp;
        }

        #region ChannelsContainer - Methods
        /// <summary>
        /// On first call this creates the channels container, gives it the thread pause and resume
        /// callbacks and image lists, and injects its ribbon tab with the click handler attached
        /// once. Later calls only refresh its image lists.
        /// </summary>
        private void SetupChannelsContainer()
        {
            if (m_ChannelsContainer == null)
            {
                m_ChannelsContainer = new ChannelsContainer(this, systemTreeView1, m_XDevices);
                m_ChannelsContainer.AccessRights = m_AccessRights;
                m_ChannelsContainer.IsThreadPausedFunc = IsThreadPaused;
                m_ChannelsContainer.PauseThreadFunc = PauseThread;
                m_ChannelsContainer.ResumeThreadFunc = ResumeThread;
                m_ChannelsContainer.ImageListRowStatus = imglRowStatus;
                m_ChannelsContainer.ImageListSystem = imglSystem;
                m_TabChannels = m_ChannelsContainer.InjectRibbonTab(this.menuBar);
                m_TabChannels.Tag = eTabulators.Channels;
                m_TabChannels.Enabled = true;
                m_TabChannels.Click += tabItem_Click;
            }
            else
            {
                m_ChannelsContainer.SetImageLists();
            }
        }
        #endregion
    }
}
