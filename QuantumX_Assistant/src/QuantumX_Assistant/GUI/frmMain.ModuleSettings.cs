/*
 * Ties the system tree of modules and the sensor database tree to the module-setting commands of
 * the main form. The sensor tree view, owned by the sensor database add-in, is moved into the
 * docked panel pnldcSensorDB with this form's handlers attached, and moved back with them
 * detached. Its selection becomes a sensor object or list that is passed to the rigging add-in and
 * the channels container. The commands that load, save or reset device definitions, or edit time
 * source, sample rate domain and speed mode, mostly pause the background thread, show
 * frmDialogEditObject, write the result through m_XDevices.Device and resume the thread. Several
 * of them then re-run the tree selection so the grids show the new values, or rebuild the topology
 * tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using FarPoint.Win.Spread;

using SELDAVIK.QuantumX_Assistant.Properties ;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls;
using SELDAVIK.QuantumX_Assistant.GUI.UserDialogs;
using System.Runtime.Remoting.Messaging;
using SELDAVIK.Modules;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.AddinLibrary.QXA;
using System.Diagnostics;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    public partial class frmMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region Helper function

        /// <summary>
        /// Returns the first of the nodes that Find returns for the key, or null when the result
        /// array is empty.
        /// </summary>
        private Node FindNodeByKey(NodeCollection nodes, string key)
        {
            Node[] findNodes = nodes.Find(key, true);
            if (findNodes.Length > 0)
            {
                return findNodes[0];
            }
            return null;
        }

        #endregion

        #region Add-Ins (Plugins)

        /// <summary>
        /// Refreshes the grids for the current system tree selection by calling the
        /// selection-changed handler directly. The wait cursor is set and reset here only if it was
        /// not already showing, so a caller that set it keeps it after this returns.
        /// </summary>
        internal void PerformSystemTreeAfterSelect()
        {
            // only select again if applicable... in the case there is only one node, this is called from the node's construction
            bool hadToSetWaitCursor = Cursor.Current != Cursors.WaitCursor ;
            // With at most one node the grids are cleared and the method returns before the cursor
            // is touched.
            if (systemTreeView1.NodeCount <= 1)
            {
                ClearAllGrids();
                return;
            }
            if (hadToSetWaitCursor)
            {
                CUtil.SetWaitCursor(this);
            }
            // A direct call to the handler, so the work runs synchronously on the calling thread
            // before the cursor is reset.
            systemTreeView1_SelectionChanged(systemTreeView1, EventArgs.Empty);
            if (hadToSetWaitCursor)
            {
                CUtil.SetDefaultCursor(this);
            }
        }

        /// <summary>
        /// For a node that has a parent, every other node in the tree is disabled, so only the
        /// clicked node stays enabled. For a root node, every unchecked node is disabled and
        /// checked nodes keep their current state.
        /// </summary>
        private void SetSystemTreeNodeEnabling(Node clickedNode)
        {
            if (null != clickedNode.Parent)
            {
                foreach (Node node in systemTreeView1.AllNodes)
                {
                    if (node != clickedNode)
                    {
                        node.Enabled = false;
                    }
                }
            }
            else
            {
                foreach (Node node in systemTreeView1.AllNodes)
                {
                    if (!node.Checked)
                    {
                        node.Enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// Enables every disabled node in the tree, whether or not SetSystemTreeNodeEnabling
        /// disabled it.
        /// </summary>
        private void RestoreSystemTreeNodeEnabling()
        {
            foreach (Node node in systemTreeView1.AllNodes)
            {
                if (!node.Enabled)
                {
                    node.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Updates the sync column of the tree for each listed module.
        /// </summary>
        private void RefreshSyncTimeSourcesInTree(IList<ulong> uuids)
        {
            foreach (ulong uuid in uuids)
            {
                // A zero UUID is skipped, and so is any module for which IsWithNotifications
                // returns true.
                if (0 != uuid && !m_XDevices.Device.IsWithNotifications(uuid))
                {
                    m_XDevices.ListTree.UpdateSyncSource(systemTreeView1.Nodes, colSyncType.ColumnName, uuid);
                }
            }
        }

        #endregion

        /// <summary>
        /// An empty list only unchecks the multi-select ribbon button and leaves the sensor tree as
        /// it is. Otherwise UnCheckNodes is called with the list's count while the tree's layout is
        /// suspended.
        /// </summary>
        internal void EndSensorDBMultiSelect(List<object> sensorList)
        {
            if (0 == sensorList.Count)
            {   // no multi-select => don't apply…
                bixSensorDBMultiSelect.Checked = false;
                return;
            }

            m_SensorDBAddIn.SensorTreeView.SuspendLayout();
            CUtil.UnCheckNodes(m_SensorDBAddIn.SensorTreeView.Nodes, (uint)sensorList.Count);
            m_SensorDBAddIn.SensorTreeView.ResumeLayout();
        }

        /// <summary>
        /// Switches check boxes on or off in the sensor tree, but only while the tree is docked in
        /// this form. Nothing happens if the add-in is not loaded.
        /// </summary>
        internal void SetSensorTreeViewCheckBoxesVisibility(bool isCheckBoxes)
        {
            if (null != m_SensorDBAddIn)
            {
                TreeView tv = m_SensorDBAddIn.SensorTreeView;
                // The tree sits inside a panel. When that panel's parent is still the add-in's
                // original container, the tree has not been injected.
                if (tv.Parent.Parent == m_SensorDBOriginalTreeViewParent)
                {   // dock window tab not active
                    return;
                }
                // The property is set, inside BeginUpdate and EndUpdate, only when the requested
                // state differs from the current one.
                if (tv.CheckBoxes != isCheckBoxes)
                {
                    tv.BeginUpdate();
                    tv.CheckBoxes = isCheckBoxes;
                    tv.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Rebuilds the topology tree from m_XDevices and then lets the function, output and
        /// digital I/O containers, where they exist, rebuild their source topology from the new
        /// tree.
        /// </summary>
        private void RebuildTopologiesAndSelect(bool isWithSelect = true)
        {
            // Notifications are unsubscribed before the rebuild and subscribed again after it, so
            // none are handled while BuildTopologyTree runs.
            m_XDevices.Device.UnsubscribeNotifications();
            systemTreeView1.BeginUpdate();
            m_XDevices.ListTree.BuildTopologyTree(systemTreeView1.Nodes);
            systemTreeView1.EndUpdate();
            m_XDevices.Device.SubscribeNotifications();
            // When isWithSelect is true, the first node is selected and the grids are refreshed
            // before the containers rebuild their topologies.
            if (isWithSelect)
            {
                SelectFirstNode();
                PerformSystemTreeAfterSelect();
            }
            if (m_FunctionsContainer != null)
            {
                m_FunctionsContainer.BuildSourceTopology(systemTreeView1.Nodes);
            }
            if (m_OutputsContainer != null)
            {
                m_OutputsContainer.BuildSourceTopology();
            }
            if (m_DigitalIOsContainer != null)
            {
                m_DigitalIOsContainer.BuildSourceTopology();
            }
        }

        /// <summary>
        /// Moves the sensor database panels from the add-in's own container into pnldcSensorDB and
        /// hooks this form's handlers and context menu onto the tree. It returns early when the
        /// add-in is not loaded or the tree is already docked here. RejectSensorDBTreeView undoes
        /// each step.
        /// </summary>
        private void InjectSensorDBTreeView()
        {
            if (null == m_SensorDBAddIn)
            {   // currently not loaded…
                return;
            }
            TreeView tv = m_SensorDBAddIn.SensorTreeView;
            if (tv.Parent.Parent != m_SensorDBOriginalTreeViewParent)
            {   // already moved
                return;
            }

            // move
            Control[] originalCtrls = new Control[m_SensorDBOriginalTreeViewParent.Controls.Count];
            // The children are copied to an array first, because adding a control to another
            // container removes it from its old Controls collection and would change the
            // collection during the loop.
            m_SensorDBOriginalTreeViewParent.Controls.CopyTo(originalCtrls, 0);
            foreach (Control ctrl in originalCtrls)
            {
                // Only Panel children are moved, and any hidden one is made visible. Other
                // controls stay in the original container.
                if (ctrl is Panel)
                {
                    pnldcSensorDB.Controls.Add(ctrl);
                    if (!ctrl.Visible)
                    {
                        ctrl.Visible = true;
                    }
                }
            }

            // add our event delegates and others
            tv.NodeMouseDoubleClick -= new TreeNodeMouseClickEventHandler(SensorTreeView_NodeMouseDoubleClick);
            // Each handler is removed before it is added. Removing a delegate that is not
            // subscribed does nothing, so repeated injection leaves exactly one subscription of
            // each handler.
            tv.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(SensorTreeView_NodeMouseDoubleClick);
            contextMenuBar1.SetContextMenuEx(tv, bixSensorDBContext);
            tv.BeforeCheck -= new TreeViewCancelEventHandler(SensorTreeView_BeforeCheck);
            tv.BeforeCheck += new TreeViewCancelEventHandler(SensorTreeView_BeforeCheck);
            tv.AfterCheck -= new TreeViewEventHandler(SensorTreeView_AfterCheck);
            tv.AfterCheck += new TreeViewEventHandler(SensorTreeView_AfterCheck);
            tv.AfterSelect -= new TreeViewEventHandler(SensorTreeView_AfterSelect);
            tv.AfterSelect += new TreeViewEventHandler(SensorTreeView_AfterSelect);
            // The separate sensor database container is hidden while the tree is shown in the
            // docked panel.
            if (m_SensorDBContainer.Visible)
            {
                m_SensorDBContainer.Visible = false;
            }
            // Label editing is switched off while docked, and RejectSensorDBTreeView switches it
            // back on.
            tv.LabelEdit = false;
            CUtil.EnsureNodeVisibleOrCentered(tv);
        }

        /// <summary>
        /// Returns the sensor tree to the add-in's own container. It returns early when the add-in
        /// is not loaded or the tree is already back.
        /// </summary>
        private void RejectSensorDBTreeView()
        {
            if (null == m_SensorDBAddIn)
            {   // currently not loaded…
                return;
            }
            TreeView tv = m_SensorDBAddIn.SensorTreeView;
            if (tv.Parent.Parent == m_SensorDBOriginalTreeViewParent)
            {   // already moved back
                return;
            }

            // remove our event delegates and others
            tv.BeforeCheck -= new TreeViewCancelEventHandler(SensorTreeView_BeforeCheck);
            tv.AfterCheck -= new TreeViewEventHandler(SensorTreeView_AfterCheck);
            tv.AfterSelect -= new TreeViewEventHandler(SensorTreeView_AfterSelect);
            // Check boxes are turned off before the tree leaves the docked panel, so a
            // multi-select does not carry over to the add-in's own view.
            tv.CheckBoxes = false;
            tv.NodeMouseDoubleClick -= new TreeNodeMouseClickEventHandler(SensorTreeView_NodeMouseDoubleClick);
            contextMenuBar1.SetContextMenuEx(tv, null);

            // move back
            Control[] dockedCtrls = new Control[pnldcSensorDB.Controls.Count];
            // All children of the docked panel are moved back, not only panels. Copying to an
            // array first keeps the loop stable while controls leave the collection.
            pnldcSensorDB.Controls.CopyTo(dockedCtrls, 0);
            foreach (Control ctrl in dockedCtrls)
            {
                m_SensorDBOriginalTreeViewParent.Controls.Add(ctrl);
                if (!ctrl.Visible)
                {
                    ctrl.Visible = true;
                }
            } 

            tv.LabelEdit = true;
        }

        /// <summary>
        /// Returns null, a single sensor reference, or a List&lt;object&gt; of sensors taken from
        /// the sensor tree. In both modes a selected node is required. In every case the result,
        /// even null, is passed to SetDefaultDriftCompensationInSensor whenever m_XDevices exists.
        /// </summary>
        internal object GetSensorObjectFromDB()
        {
            object oSensor = null;
            if (null != m_XDevices && null != m_SensorDBAddIn)
            {
                if (null != m_SensorDBAddIn.SensorTreeView.SelectedNode)
                {
                    // Without check boxes, only the selected node's Tag is turned into a sensor
                    // reference.
                    if (false == m_SensorDBAddIn.SensorTreeView.CheckBoxes)
                    {
                        oSensor = m_XDevices.Sensor.GetSensorRefFromObject (m_SensorDBAddIn.SensorTreeView.SelectedNode.Tag);
                    }
                    else
                    {   // multi-select
                        // With check boxes, every checked node is examined.
                        List<TreeNode> nodes = CUtil.GetAllCheckedNodes(m_SensorDBAddIn.SensorTreeView.Nodes);
                        if (0 < nodes.Count)
                        {
                            List<object> sensors = new List<object> (nodes.Count);
                            foreach (TreeNode node in nodes)
                            {
                                // A checked node is collected if it has children, or if its parent
                                // is unchecked. Example: a checked sensor node with two checked
                                // child copies adds the sensor once through its own Tag, and both
                                // children are skipped because their parent is checked.
                                if (0 != node.Nodes.Count || false == node.Parent.Checked)
                                {   // is sensor node => collect it and its copies
                                    object oRes = m_XDevices.Sensor.GetSensorRefFromObject(node.Tag);
                                    // GetSensorRefFromObject may itself return a list, for a
                                    // sensor together with its copies. That list is flattened into
                                    // the result.
                                    if (oRes is List<object >)
                                    {
                                        sensors.AddRange(oRes as List<object>);
                                    }
                                    else
                                    {
                                        sensors.Add (oRes);
                                    }
                                }
                            }
                            if (0 < sensors.Count)
                            {   // otherwise null ref!
                                oSensor = sensors;
                            }
                            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} sensors selected ({1} nodes checked)", sensors.Count, nodes.Count);
                        }
                    }
                }
            }
            // This call also runs when no sensor was found.
            if (m_XDevices != null)
            {
                m_XDevices.Sensor.SetDefaultDriftCompensationInSensor (oSensor);
            }
            return oSensor;
        }

        /// <summary>
        /// Sends the current sensor database selection to the rigging add-in. When the channels tab
        /// is active, it also lets the channels container decide whether the Set and Write TEDS
        /// buttons are enabled.
        /// </summary>
        private void SensorDbSelectionChanged()
        {
            object oSensor = GetSensorObjectFromDB();
            if (null != m_RiggingAddIn)
            {
                m_RiggingAddIn.Sensor = oSensor;
            }

            // If the channels tab is checked but its container was never created, the method
            // returns and the two buttons keep their state.
            if (m_TabChannels.Checked)
            {
                if (m_ChannelsContainer == null)
                {
                    return;
                }
                bool isSet, isTeds;
                m_ChannelsContainer.SelectedSensorChanged(oSensor, out isSet, out isTeds);
                bixSensorDBSet.Enabled = isSet;
                bixSensorDBWriteTeds.Enabled = isTeds;
            }
        }

        /// <summary>
        /// True only when the selected sensor node lies at least two levels below the node named
        /// "UserSensorDatabaseRootNode". The result is always false while the rigging add-in's tab
        /// is checked, when the add-in is not loaded, or when no node is selected.
        /// </summary>
        internal bool IsSensorDBWritable()
        {
            if (null != m_RiggingAddIn && m_AddInTabs[m_RiggingTabKey].Checked)
            {
                return false;
            }
            if (null == m_SensorDBAddIn)
            {
                return false;
            }
            TreeNode node = m_SensorDBAddIn.SensorTreeView.SelectedNode;
            if (null == node)
            {
                return false;
            }
            // Walks up the tree, testing each node's grandparent. Example: for root, then
            // category, then sensor, selecting the sensor finds the root as its grandparent and
            // returns true. Selecting the category stops because the root has no parent, and
            // returns false.
            while (null != node.Parent && null != node.Parent.Parent)
            {
                if (node.Parent.Parent.Name == "UserSensorDatabaseRootNode")
                {
                    return true;
                }
                node = node.Parent;
            }
            return false;
        }

        /// <summary>
        /// Opens the sensor database by raising a click on its ribbon tab, which runs the same path
        /// as a user click. Nothing happens when the tab does not exist.
        /// </summary>
        internal void ShowSensorDB ()
        {
            if (null != m_SensorDBRibbonTab)
            {
                m_SensorDBRibbonTab.RaiseClick();
            }
        }

        /// <summary>
        /// Fills the graph grid with signals, but only when the graph container exists and is
        /// visible.
        /// </summary>
        private void SetGraphSignals()
        {
            if (m_GraphContainer == null)
            {   // not instantiated
                return;
            }
            if (!m_GraphContainer.Visible)
            {   // tab not active
                return;
            }
            bool isShowOnlyActiveSignals = Settings.Default.ShowOnlyActiveSignalsInScope;
            // The image collection is null when the sensor database add-in is not loaded, and that
            // null is passed on.
            ImageList.ImageCollection imgs = m_SensorDBAddIn?.SensorImageListSmall.Images;

            // Active signals always come first. Functional and digital I/O signals follow only
            // when their containers have been created.
            List<List<SignalData>> sigLists = new List<List<SignalData>>();
            sigLists.Add (m_XDevices.ActiveSignalDatas);
            if (m_FunctionsContainer != null)
            {
                sigLists.Add (m_XDevices.ActiveFunctionalSignalDatas);
            }
            if (m_DigitalIOsContainer != null )
            {
                sigLists.Add(m_XDevices.ActiveDigitalIOSignalDatas);
            }
            m_GraphContainer.SetSignalsInGrid(isShowOnlyActiveSignals, m_SignalsContainer.IsSecondarySignalVisible, imgs, sigLists.ToArray());
        }

        /// <summary>
        /// Reloads the settings of the given modules from the devices and refreshes the tree's sync
        /// column and the grids.
        /// </summary>
        private void ReloadModuleSettings(IList<ulong> uuids)
        {
            CUtil.SetWaitCursor(this);
            SetStatusText(frmMain_Resources.Reload_module_settings);
            // The background thread is paused only while a device is connected, before the reload.
            if (m_XDevices.Device.IsConnected)
            {   // expensive operation - better stop thread...
                PauseThread();
            }
            m_XDevices.Device.ReloadModuleSettings(uuids);
            RefreshSyncTimeSourcesInTree(uuids);
            // The channel grid's active row is read before PerformSystemTreeAfterSelect refreshes
            // the grids, then restored in column 0.
            int activeRow = m_ChannelsContainer.m_Grid.ActiveSheet.ActiveRowIndex;
            PerformSystemTreeAfterSelect();
            m_ChannelsContainer.SetActiveCell(m_ChannelsContainer.m_Grid, activeRow, 0, true);
            ResumeThread();
            SetStatusText(null);
            CUtil.SetDefaultCursor(this);
        }

        /// <summary>
        /// Shows the load dialog for the file and the selected nodes. On OK, it imports the device
        /// XML for the UUIDs chosen in the dialog. Throws ArgumentException for a null or empty
        /// file name before any UI state changes.
        /// </summary>
        private void LoadDeviceDefinition(ICollection<Node> selectedNodes, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException("LoadDeviceDefinition()" + frmMain_Resources.__Filename_must_not_be_empty, "fileName");
            }

            CUtil.SetWaitCursor(this);
            SetStatusText(frmMain_Resources.Loading_device_definitions);
            InitProgress();

            PauseThread();
            // The background thread stays paused while the dialog is open and the import runs. The
            // dialog is disposed at the end of the using block.
            using (frmDialogLoadSettings dlg = new frmDialogLoadSettings(m_XDevices, fileName, selectedNodes))
            {
                dlg.MiscButton.Text = frmMain_Resources.View_settings;
                dlg.MiscButton.Visible = true;
                // The dialog's extra button is labelled with the View settings text and handled by
                // ViewSettings_Click.
                dlg.MiscButton.Click += new EventHandler(ViewSettings_Click);
                if (DialogResult.OK == dlg.ShowDialog(this))
                {
                    CUtil.SetWaitCursor(this);
                    // Only when ImportDeviceXML returns true are the grids refreshed, the active
                    // channel row restored, and the dialog's file name added to the recent list.
                    if (m_XDevices.ImportDeviceXML(fileName, dlg.UUIDs))
                    {   // new topology
                        int activeRow = m_ChannelsContainer.m_Grid.ActiveSheet.ActiveRowIndex;
                        PerformSystemTreeAfterSelect();
                        m_ChannelsContainer.SetActiveCell(m_ChannelsContainer.m_Grid, activeRow, 0, true);
                        if (null != m_RecentHelper)
                        {
                            m_RecentHelper.AddRecentItem(dlg.FileName);
                        }
                    }
                }
            }
            // This refresh and the following cleanup run whether the dialog was accepted or
            // cancelled.
            Refresh();

            SetProgress(100);
            ResumeThread();
            SetStatusText(null);
            CUtil.SetDefaultCursor(this);
            ExitProgress();
        }

        /// <summary>
        /// Writes the device definition of the given modules to fileName, replacing any existing
        /// file.
        /// </summary>
        private void SaveDeviceDefinition(IList<ulong> uuids, string fileName)
        {
            // -- delete existing file --
            if (File.Exists(fileName))
            {
                // A read-only file is overwritten only after the user answers Yes. Any other
                // answer returns before the cursor or status text change.
                FileAttributes attr = File.GetAttributes(fileName);
                if ((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    if (DialogResult.Yes != CUtil.ShowMsgBox(frmMain_Resources.The_file_is_write_protectednDo_you_want_to_overwrite_it,
                        frmMain_Resources.Save,
                        eMsgBoxButtons.YesNo,
                        MessageBoxIcon.Question))
                    {
                        return;
                    }
                    // Only the ReadOnly bit is cleared, and the file's other attributes are kept.
                    File.SetAttributes(fileName, attr & ~(FileAttributes.ReadOnly));
                }
                File.Delete(fileName);
            }

            // -- save it
            CUtil.SetWaitCursor(this);
            SetStatusText(frmMain_Resources.Saving_device_definition);
            m_XDevices.ExportDeviceXML(uuids, fileName);
            // The file is not added to the recent list while the form is closing.
            if (!m_IsClosing)
            {
                if (null != m_RecentHelper)
                {
                    m_RecentHelper.AddRecentItem(fileName);
                }
            }
            SetStatusText(null);
            CUtil.SetDefaultCursor(this);
        }

        /// <summary>
        /// Resets one module to its defaults and updates its node in the system tree. A zero UUID
        /// does nothing.
        /// </summary>
        private void SetFactorySettings(ulong uuid)
        {
            if (0 != uuid)
            {
                m_XDevices.ShowAlert(null);
                try
                {
                    string smuid = BusinessTier.SignalData.GetUuidInHex6 (uuid);
                    // The log entry is formatted with the English resources. Setting Culture back
                    // to null makes the next lookup use the current UI culture for the status
                    // text.
                    frmMain_Resources.Culture = CUtil.English;
                    CUtil.WriteLog(CUtil.eTraceType.Trace, 0,
                        frmMain_Resources.Set_factory_settings_of_module_0, smuid);
                    frmMain_Resources.Culture = null;
                    string sStatus = string.Format(frmMain_Resources.Set_factory_settings_of_module_0, smuid);
                    SetStatusText(sStatus);
                    // Lets pending window messages be processed so the status text can paint
                    // before AssignDeviceDefaults runs.
                    Application.DoEvents();
                    m_XDevices.Device.AssignDeviceDefaults(uuid);
                    m_XDevices.ListTree.AddOrSetModuleTreeNode(systemTreeView1.Nodes, uuid);
                }
                catch (Exception exc)
                {
                    // Errors are logged and not rethrown, so the loop in the collection overload
                    // goes on with the next module.
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, CUtil.BuildExceptionString (exc));
                }
            }
        }

        /// <summary>
        /// Resets the module of each given tree node while the UI is disabled.
        /// </summary>
        private void SetFactorySettings(ICollection<Node> treeNodes)
        {
            try
            {
                DisableAll();
                foreach (Node node in treeNodes)
                {
                    // Each node's Tag must hold a boxed ulong UUID. A different type throws
                    // InvalidCastException, and the finally block still runs.
                    SetFactorySettings((ulong)node.Tag);
                }
            }
            finally
            {
                // After the loop, or after an exception, the method waits four seconds on the UI
                // thread and then re-enables and repaints the form.
                Thread.Sleep(4000);
                EnableAll(true);
                Refresh();
            }
        }

        /// <summary>
        /// Edits the time source of one or more modules in a single dialog and applies the result
        /// to every listed UUID.
        /// </summary>
        private void EditSyncTimeSource(IList<ulong> uuids)
        {
            m_XDevices.ShowAlert(null);
            if (0 == uuids.Count) { return; }
            // A list holding only UUID 0 has no module to edit. With two or more entries, the
            // header uses uuids[1] when uuids[0] is zero. Example: {0, 0x1A2B} uses 0x1A2B for the
            // title and the template.
            if (1 == uuids.Count && 0 == uuids[0]) { return; }

            // Use just some valid UUID for dialog's header
            ulong uuidHeader = (0 != uuids[0]) ? uuids[0] : uuids[1];

            SetStatusText(frmMain_Resources.Edit_time_source);
            PauseThread();
            try
            {
                // Dialog for one object even if "all" objects are selected. The reason is that all objects can have different time source objects.
                // To edit all at once would be difficult...
                using (frmDialogEditObject dlg = new frmDialogEditObject(m_XDevices, 1 == uuids.Count ? uuidHeader: 0, new frmDialogEditObject.PropertyValueChangedDelegate(m_XDevices.HandleMainPropertyValueChangedEvent)))
                {
                    // Title and info text name the module when exactly one UUID is given, and use
                    // the generic text otherwise.
                    dlg.HelpRequested += new HelpEventHandler(frmMain_HelpRequested);
                    dlg.HelpButton = true;
                    dlg.BackColor = BackColor;
                    dlg.Text = 1 == uuids.Count
                             ? string.Format(frmMain_Resources.Edit_time_source_0X12, uuidHeader)
                             : frmMain_Resources.Edit_time_source;
                    dlg.InfoText = 1 == uuids.Count
                                 ? string.Format(frmMain_Resources.Edit_time_source_of_module_0_1X12, m_XDevices.Device.GetModuleName(uuidHeader), uuidHeader)
                                 : frmMain_Resources.Edit_time_source_of_all_marked_modules;
                    dlg.Image = Properties.Resources.ClockEdit;
                    // The time source object from the header module is the starting value for the
                    // dialog, even when several modules are edited. Its hidden property names are
                    // registered before it is assigned to the dialog.
                    object timeSource = m_XDevices.Device.CloneTimeSourceObject(uuidHeader);
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.SetReadOnly(false);
                    m_XDevices.AddHiddenPropertyNamesForEdit(timeSource);
                    dlg.Object = timeSource;
                    dlg.ExpandAll = true;
                    dlg.ShowDialog(this);
                    // A cancelled dialog, or a null result, leaves the modules unchanged.
                    if (!dlg.IsCanceled && null != dlg.Object)
                    {
                        m_XDevices.Device.SetTimeSource(uuids, dlg.Object);
                        RefreshSyncTimeSourcesInTree(uuids);
                    }
                    // The edited object is detached from the dialog before disposal.
                    dlg.Object = null;
                    dlg.ExpandAll = false;
                }
            }
            finally
            {
                // The read-only and hidden property lists are cleared even if the dialog throws.
                // ResumeThread is reached only on normal exit.
                if (null != m_XDevices)
                {
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                }
            }
            ResumeThread();
        }

        /// <summary>
        /// Reads the NTP quality of one module and shows it in a read-only dialog. When
        /// ReadNtpQuality returns null, no dialog is shown and the thread is resumed.
        /// </summary>
        private void ShowNtpQuality(ulong uuid)
        {
            m_XDevices.ShowAlert(null);
            if (0 == uuid) { return; }

            PauseThread();
            object ntpQuality = m_XDevices.Device.ReadNtpQuality(uuid);
            if (null != ntpQuality)
            {
                try
                {
                    using (frmDialogEditObject dlg = new frmDialogEditObject(m_XDevices, 0))
                    {
                        dlg.HelpRequested += new HelpEventHandler(frmMain_HelpRequested);
                        dlg.HelpButton = true;
                        dlg.BackColor = BackColor;
                        dlg.Text = frmMain_Resources.NTP_quality;
                        dlg.InfoText = frmMain_Resources.Displays_the_NTP_quality_parameters_of_the_selected_module;
                        dlg.Image = null;
                        m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                        // Read-only mode is set after the lists are cleared, so the dialog shows
                        // the quality values without editing.
                        m_XDevices.SetReadOnly(true);
                        dlg.Object = ntpQuality;
                        dlg.ExpandAll = true;
                        dlg.ShowDialog(this);
                        dlg.Object = null;
                        dlg.ExpandAll = false;
                    }
                }
                finally
                {
                    if (null != m_XDevices)
                    {
                        m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    }
                }
            }
            ResumeThread();
        }

        /// <summary>
        /// Reads the PTP quality of one module and shows it in a read-only dialog. A zero UUID
        /// returns before the thread is paused.
        /// </summary>
        private void ShowPtpQuality(ulong uuid)
        {
            m_XDevices.ShowAlert (null);
            if (0 == uuid) { return; }

            PauseThread();
            object ptpQuality = m_XDevices.Device.ReadPtpQuality(uuid);
            if (null != ptpQuality)
            {
                try
                {
                    using (frmDialogEditObject dlg = new frmDialogEditObject(m_XDevices, 0))
                    {
                        dlg.HelpRequested += new HelpEventHandler(frmMain_HelpRequested);
                        dlg.HelpButton = true;
                        dlg.BackColor = BackColor;
                        dlg.Text = frmMain_Resources.PTP_quality;
                        dlg.InfoText = frmMain_Resources.Displays_the_PTP_quality_parameters_of_the_selected_module;
                        dlg.Image = null;
                        m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                        m_XDevices.SetReadOnly(true);
                        dlg.Object = ptpQuality;
                        dlg.ExpandAll = true;
                        dlg.ShowDialog(this);
                        dlg.Object = null;
                        dlg.ExpandAll = false;
                    }
                }
                finally
                {
                    // Besides clearing the property lists, this also switches read-only mode back
                    // off for later edit dialogs.
                    if (null != m_XDevices)
                    {
                        m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                        m_XDevices.SetReadOnly(false);
                    }
                }
            }
            ResumeThread();
        }

        /// <summary>
        /// Edits the sample rate domain of the given modules with one dialog and applies the result
        /// to each of them. It rebuilds the topology when the consistency check reports a problem.
        /// </summary>
        private void EditSampleRateDomain(IList<ulong> uuids)
        {
            if (0 == uuids.Count) { return; }
            if (1 == uuids.Count && 0 == uuids[0]) { return; }

            // Use just some valid UUID for dialog's header
            ulong uuidHeader = (0 != uuids[0]) ? uuids[0] : uuids[1];

            SetStatusText(frmMain_Resources.Edit_sample_rate_domain);
            PauseThread();

            CUtil.SetWaitCursor(this);
            // With exactly one device, or when all devices report multiple sample rate domains,
            // the dialog opens without asking. Otherwise the user must confirm. A No skips the
            // dialog, but the thread, status text and cursor are still restored.
            bool isAnyCanMulti = m_XDevices.Device.Count == 1 || m_XDevices.CheckForAllHaveMultipleSampleRateDomainsAvailable();
            if (false == isAnyCanMulti)
            {
                if (DialogResult.Yes == CUtil.ShowMsgBox(frmMain_Resources.There_is_at_least_one_module_whose_sample_rate_domain_can_not_be_changedbrbrDo_you_want_to_proceed,
                    frmMain_Resources.Edit_sample_rate_domain,
                    eMsgBoxButtons.YesNo,
                    MessageBoxIcon.Question))
                {
                    isAnyCanMulti = true;
                }
            }

            if (isAnyCanMulti)
            {
                try
                {
                    // Dialog for one object even if "all" objects are selected. The reason is that all objects can have different info.
                    // To edit all at once would be difficult...
                    using (frmDialogEditObject dlg = new frmDialogEditObject(m_XDevices, 1 == uuids.Count ? uuidHeader : 0, new frmDialogEditObject.PropertyValueChangedDelegate(m_XDevices.HandleMainPropertyValueChangedEvent)))
                    {
                        dlg.BackColor = BackColor;
                        dlg.Text = 1 == uuids.Count
                                 ? string.Format(frmMain_Resources.Edit_sample_rate_domain_0X12, uuidHeader)
                                 : frmMain_Resources.Edit_sample_rate_domain;
                        dlg.InfoText = 1 == uuids.Count
                                     ? string.Format(frmMain_Resources.Edit_sample_rate_domain_of_module_0_1X12, m_XDevices.Device.GetModuleName(uuidHeader), uuidHeader)
                                     : frmMain_Resources.Edit_sample_rate_domain_of_all_marked_modules;
                        m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                        m_XDevices.SetReadOnly(false);
                        // With one UUID the header module's domain is loaded. With several, 0 is
                        // passed to GetSampleRateDomain. A null result means no dialog, and a
                        // warning is logged in English and shown in the UI language.
                        dlg.Object = m_XDevices.Device.GetSampleRateDomain(1 == uuids.Count ? uuidHeader : 0);
                        dlg.ExpandAll = true;
                        if (null != dlg.Object)
                        {
                            dlg.ShowDialog(this);
                            // The wait cursor is set again for the apply phase after the modal
                            // dialog closes.
                            CUtil.SetWaitCursor(this);
                            if (!dlg.IsCanceled)
                            {   // set edited object.
                                Refresh();
                                SetStatusText(frmMain_Resources.Edit_sample_rate_domain + " - " + frmMain_Resources.Setting_parameters);
                                List<ulong> changedUuids = new List<ulong>();
                                foreach (ulong uuid in uuids)
                                {
                                    // UUIDs for which SetSampleRateDomain returns true are
                                    // collected in changedUuids.
                                    if (m_XDevices.Device.SetSampleRateDomain(uuid, dlg.Object))
                                    {
                                        changedUuids.Add(uuid);
                                    }
                                }

                                // a small consistency check
                                bool isSetSampleRateDomainProblem;
                                // Passing true to the check lets it show its own alert. A reported
                                // problem leads to a full rebuild of the topology tree and a new
                                // selection.
                                m_XDevices.CheckForSampleRateDomainRequestProblemAndAlert(true, out isSetSampleRateDomainProblem);
                                if (isSetSampleRateDomainProblem)
                                {
                                    // we must both reconstruct the tree and select the first node because the tree changed after the reading here.
                                    // However, the assumption that in SI,FAST the Ethernet group synchronization rate and max. sample rate are correctly limited
                                    // has proven wrong. So we just have to rebuild the systemTreeView here…
                                    RebuildTopologiesAndSelect();
                                }
                            }
                        }
                        else
                        {
                            frmMain_Resources.Culture = CUtil.English;
                            CUtil.WriteLog(CUtil.eTraceType.Warning, 0,
                                frmMain_Resources.The_module_0X12_does_not_support_a_sample_rate_domain_setting, uuidHeader);
                            frmMain_Resources.Culture = null;
                            CUtil.ShowMsgBox(string.Format(frmMain_Resources.The_module_0X12_does_not_support_a_sample_rate_domain_setting, uuidHeader),
                                frmMain_Resources.Edit_sample_rate_domain,
                                eMsgBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                }
                finally
                {
                    // ExitProgress and the property list reset run even when the dialog or the
                    // apply loop throws.
                    ExitProgress();
                    if (null != m_XDevices)
                    {
                        m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                        m_XDevices.SetReadOnly(false);
                    }
                }
            }
            ResumeThread();
            SetStatusText(null);
            CUtil.SetDefaultCursor(this);
        }

        /// <summary>
        /// Edits the sample rate speed mode of the given modules. It follows the same path as
        /// EditSampleRateDomain, but the user is not asked to confirm first.
        /// </summary>
        private void EditSampleRateSpeedMode(IList<ulong> uuids)
        {
            if (0 == uuids.Count) { return; }
            if (1 == uuids.Count && 0 == uuids[0]) { return; }

            // Use just some valid UUID for dialog's header
            ulong uuidHeader = (0 != uuids[0]) ? uuids[0] : uuids[1];

            SetStatusText(frmMain_Resources.Edit_sample_rate_speed_mode);
            PauseThread();
            CUtil.SetWaitCursor(this);

            try
            {
                // Dialog for one object even if "all" objects are selected. The reason is that all objects can have different info.
                // To edit all at once would be difficult...
                using (frmDialogEditObject dlg = new frmDialogEditObject(m_XDevices, 1 == uuids.Count ? uuidHeader: 0, new frmDialogEditObject.PropertyValueChangedDelegate(m_XDevices.HandleMainPropertyValueChangedEvent)))
                {
                    dlg.BackColor = BackColor;
                    dlg.Text = 1 == uuids.Count
                             ? string.Format(frmMain_Resources.Edit_sample_rate_speed_mode_0X12, uuidHeader)
                             : frmMain_Resources.Edit_sample_rate_speed_mode;
                    dlg.InfoText = 1 == uuids.Count
                                 ? string.Format(frmMain_Resources.Edit_sample_rate_speed_mode_of_module_0_1X12, m_XDevices.Device.GetModuleName(uuidHeader), uuidHeader)
                                 : frmMain_Resources.Edit_sample_rate_speed_mode_of_all_marked_modules;
                    // The header module's speed mode is the starting value even when several
                    // modules are selected.
                    object speedMode = m_XDevices.Device.GetSampleRateSpeedMode (uuidHeader);
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.SetReadOnly(false);
                    dlg.Object = speedMode;
                    dlg.ExpandAll = true;
                    if (null != dlg.Object)
                    {
                        dlg.ShowDialog(this);
                        CUtil.SetWaitCursor(this);
                        if (!dlg.IsCanceled)
                        {   // set edited object.
                            Refresh();
                            SetStatusText(frmMain_Resources.Edit_sample_rate_speed_mode + " - " + frmMain_Resources.Setting_parameters);
                            // The edited speed mode is written to every listed UUID, and
                            // SetSampleRateSpeedMode's return value is not checked here.
                            foreach (ulong uuid in uuids)
                            {
                                m_XDevices.Device.SetSampleRateSpeedMode(uuid, dlg.Object);
                            }

                            // a small consistency check
                            bool isSetSampleRateSpeedModeProblem;
                            // A problem reported by this check rebuilds the topology tree and
                            // selects its first node.
                            m_XDevices.CheckForSampleRateSpeedModeProblem(true, out isSetSampleRateSpeedModeProblem);
                            if (isSetSampleRateSpeedModeProblem)
                            {
                                // we must both reconstruct the tree and select the first node because the tree changed after the reading here.
                                // However, the assumption that in SI,FAST the Ethernet group synchronization rate and max. sample rate are correctly limited
                                // has proven wrong. So we just have to rebuild the systemTreeView here…
                                RebuildTopologiesAndSelect();
                            }
                        }
                    }
                    else
                    {
                        frmMain_Resources.Culture = CUtil.English;
                        CUtil.WriteLog(CUtil.eTraceType.Warning, 0,
                            frmMain_Resources.The_module_0X12_does_not_support_a_sample_rate_speed_mode_setting, uuidHeader);
                        frmMain_Resources.Culture = null;
                        CUtil.ShowMsgBox(string.Format(frmMain_Resources.The_module_0X12_does_not_support_a_sample_rate_speed_mode_setting, uuidHeader),
                            frmMain_Resources.Edit_sample_rate_speed_mode,
                            eMsgBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
            }
            finally
            {
                // Runs even if the dialog or the apply loop throws, resetting progress and
                // read-only state for the next dialog.
                ExitProgress();
                if (null != m_XDevices)
                {
                    m_XDevices.ClearReadOnlyAndHiddenPropertyNames();
                    m_XDevices.SetReadOnly(false);
                }
            }
            ResumeThread();
            SetStatusText(null);
            CUtil.SetDefaultCursor(this);
        }
    }
}
