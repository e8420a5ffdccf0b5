/*
 * Exposes the sensor database editor to a host application through the add-in interfaces, and also
 * runs it as a standalone form. When the editor is embedded, the host takes the form's split
 * container, its ribbon tab with panel and its recent-items tab into its own controls, and the
 * matching Reject/Remove calls hand them back. Sensor lookup, retrieval and write-back all work by
 * selecting nodes in tvSensors. EditSensor's selection is the state that GetSensor and SetSensor
 * read right after it. TEDS image, unit and manufacturer calls are forwarded to m_TedsConverter.
 * The form's own handlers save window geometry to Settings and track the ribbon's shrink/expand
 * state, and the helpers enable buttons from where the selected node sits under the named root
 * nodes.
 */
using DevComponents.DotNetBar;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.DeviceComponents;
using SELDAVIK.Modules;
using SELDAVIK.SensorDatabase.Properties;
using SELDAVIK.TEDS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CUtil = SELDAVIK.Modules.CUtil;

namespace SELDAVIK.SensorDatabase
{
    public partial class frmSensorDatabase : Office2007RibbonForm, IAppAddInSensorDB, IAppAddIn
    {
        #region Event handlers

        /// <summary>
        /// Begins a manual resize from the status bar. The cursor shape is the only sign that the
        /// press is on the sizing grip, so any other cursor leaves m_IsStatusBarResizing false and
        /// MouseUp does nothing.
        /// </summary>
        private void statusBar_MouseDown(object sender, MouseEventArgs e)
        {
            Control c = sender as Control;
            if (sender == null)
            {
                return;
            }

            if (c.Cursor != Cursors.SizeNWSE)
            {
                return;
            }

            m_IsStatusBarResizing = true;

            // Raising ResizeBegin here pairs with the OnResizeEnd call in statusBar_MouseUp, so
            // fSensorDatabase_ResizeEnd stores the new size once per grip drag.
            OnResizeBegin(new EventArgs());
        }

        private void statusBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Only ends a resize that MouseDown started, so a plain click on the status bar never
            // raises ResizeEnd.
            if (!m_IsStatusBarResizing)
            {
                return;
            }

            m_IsStatusBarResizing = false;
            OnResizeEnd(new EventArgs());
        }

        private void fSensorDatabase_Load(object sender, EventArgs e)
        {
            // BeginUpdate and the EndUpdate at the end stop the tree from repainting while
            // settings, colours and selection are restored.
            tvSensors.BeginUpdate();

            SetVersionInformation();
            SetColorScheme(Settings.Default.ColorScheme);

            // Location and Size are assigned before WindowState, so the stored normal-state bounds
            // are in place even when the window then opens maximized. If assigning the stored
            // state throws, the exception is swallowed and the form keeps its current state.
            FormWindowState windowState = Settings.Default.frmMainWindowState;
            Location = Settings.Default.frmMainLocation;
            Size = Settings.Default.frmMainSize;

            try
            {
                WindowState = windowState;
            }
            catch
            {
                // ignore
            }

            // show/hide shrink/expand ribbon buttons
            biShrinkRibbon.Visible = menuBar.Expanded;
            // Exactly one of the two ribbon buttons is visible at a time, and it matches whether
            // the ribbon is expanded.
            biExpandRibbon.Visible = !biShrinkRibbon.Visible;

            //force an update on the datagrid...
            TreeNode saveNode = tvSensors.SelectedNode;
            // Assigning the node that is already selected raises no AfterSelect. Setting null
            // first makes the reassignment fire the handler again, and a null selection stays
            // null.
            tvSensors.SelectedNode = null;
            tvSensors.SelectedNode = saveNode;

            tvSensors.EndUpdate();
        }

        private void fSensorDatabase_ResizeEnd(object sender, EventArgs e)
        {
            // Only the Normal-state size is stored. A maximized or minimized size therefore never
            // replaces the restore size that Load applies next time.
            if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.frmMainSize = Size;
            }
        }

        private void fSensorDatabase_LocationChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                // The location is kept only in Normal state, for the same reason as the size. The
                // window state is stored on every location change, so maximize or minimize is
                // remembered for the next Load.
                Settings.Default.frmMainLocation = Location;
            }

            if (Settings.Default.frmMainWindowState != WindowState)
            {
                Settings.Default.frmMainWindowState = WindowState;
            }
        }

        private void fSensorDatabase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are written while the form still holds them, and only then is the
            // recent-items helper released.
            SaveSettings();
            m_RecentHelper = null;
        }

        private void frmSensorDatabase_KeyDown(object sender, KeyEventArgs e)
        {
            // True only for Ctrl+F1. Every other key press resets the flag to false.
            m_IsShrinkExpandRibbonNotHelp = e.KeyCode == Keys.F1 && e.Control;
        }

        private void menuBar_ExpandedChanged(object sender, EventArgs e)
        {
            // Setting Expanded in biShrinkExpandRibbon_Click raises this event, which clears the
            // flag again. So m_IsShrinkExpandRibbonInCode is true only between the button's toggle
            // and this handler.
            m_IsShrinkExpandRibbonInCode = false;

            // show/hide shrink/expand ribbon buttons
            biShrinkRibbon.Visible = (sender as RibbonControl).Expanded;
            biExpandRibbon.Visible = !biShrinkRibbon.Visible;

            (sender as RibbonControl).Refresh();
        }

        private void biShrinkExpandRibbon_Click(object sender, EventArgs e)
        {
            // The flag is set before the toggle so that code reacting to the change can tell it
            // came from the button rather than from the ribbon itself.
            m_IsShrinkExpandRibbonInCode = true;
            menuBar.Expanded = !menuBar.Expanded;
        }

        #endregion

        #region Standalone callbacks implementation

        bool IAppAddIn.IsClosingAllowed
        {
            get
            {
                // The editor never vetoes the host closing it.
                return true;
            }
        }

        bool IAppAddIn.HasRecentItems
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The host supplies this alert callback. It is only stored here.
        /// </summary>
        Action<string> IAppAddIn.DoShowAlert { get; set; }

        TraceSource IAppAddIn.TraceSource
        {
            get
            {
                return CUtil.TraceSource;
            }
            
            // One trace source is shared. The setter also hands it to the TEDS converter, so the
            // editor's logging and the converter's logging reach the same listener.
            set
            {
                CUtil.TraceSource = value;
                m_TedsConverter.TraceSource = value;
            }
        }

        Control IAppAddIn.InjectContainer(Control parentControl)
        {
            // Reparents the editor's whole content into the host control, which leaves this form
            // without it. RejectContainer moves it back.
            splitContainer1.Parent = parentControl;

            //force an update on the datagrid...
            TreeNode saveNode = tvSensors.SelectedNode;
            // Re-selects the current node so AfterSelect refreshes the grid in its new parent.
            tvSensors.SelectedNode = null;
            tvSensors.SelectedNode = saveNode;

            return splitContainer1;
        }

        void IAppAddIn.RejectContainer()
        {
            // Returns the container to this form and makes it visible again if the host hid it
            // while it was embedded.
            splitContainer1.Parent = this;
            if (!splitContainer1.Visible)
            {
                splitContainer1.Visible = true;
            }
        }

        RibbonTabItem IAppAddIn.InjectRibbonTab(RibbonControl ribbon)
        {
            // ribbon tabs of embedded sensor database editor
            rbDatabaseEdit.Visible = true;
            // The edit tab's ribbon bars are hidden while standalone and shown only when the tab
            // is embedded. RejectRibbonTab reverses this.
            rbAbout.Visible = true;
            rbHelp.Visible = true;

            // add panel containing the ribbon bar of the sensor database editor
            ribbon.Items.Add(rtEditDatabase);
            // The tab item goes into the host ribbon's Items and its panel into the ribbon's
            // Controls. Both are needed, and RejectRibbonTab removes both again.
            ribbon.Controls.Add(rtEditDatabase.Panel);
            // The injected tab starts unchecked, so it is not the selected tab in the host ribbon.
            rtEditDatabase.Checked = false;

            return rtEditDatabase;
        }

        void IAppAddIn.RejectRibbonTab(RibbonControl ribbon)
        {
            // ribbon tabs of embedded sensor database editor
            rbDatabaseEdit.Visible = false;
            rbHelp.Visible = false;
            rbAbout.Visible = false;

            // remove panel containing the ribbon bar of the sensor database editor from ribbon
            ribbon.Controls.Remove(rtEditDatabase.Panel);
            ribbon.Items.Remove(rtEditDatabase);
            // The tab is checked again once it is back in this form.
            rtEditDatabase.Checked = true;
        }

        SuperTabItem IAppAddIn.InsertRecentSuperTabItem(SuperTabControl superTabControl, int tabIndex)
        {
            // Moves the recent-items panel and its tab into the host's tab control, with the tab
            // inserted at tabIndex.
            superTabControl.Controls.Add(superTabControlPanel1);
            superTabControl.Tabs.Insert(tabIndex, stiRecent);

            return stiRecent;
        }

        void IAppAddIn.RemoveRecentSuperTabItem()
        {
            // Each part is re-added only if it is missing, so repeated calls never add the panel
            // or tab twice.
            if (!superTabControl1.Controls.Contains(superTabControlPanel1))
            {
                superTabControl1.Controls.Add(superTabControlPanel1);
            }

            if (!superTabControl1.Tabs.Contains(stiRecent))
            {
                superTabControl1.Tabs.Add(stiRecent);
            }

            SaveSettings();
        }

        void IAppAddIn.SetColorScheme(DevComponents.DotNetBar.Rendering.eOffice2010ColorScheme colorScheme)
        {
            // Maps the host's Office 2010 scheme onto the names that SetColorScheme(string)
            // accepts. Any value other than Black or Silver becomes "blue".
            if (colorScheme == DevComponents.DotNetBar.Rendering.eOffice2010ColorScheme.Black)
            {
                SetColorScheme("black");
            }
            else if (colorScheme == DevComponents.DotNetBar.Rendering.eOffice2010ColorScheme.Silver)
            {
                SetColorScheme("silver");
            }
            else
            {
                SetColorScheme("blue");
            }
        }

        void IAppAddIn.SaveSettings()
        {
            // Lets the host trigger the same save that runs when the form closes.
            SaveSettings();
        }

        #endregion

        #region DBEditor API

        /// <summary>
        /// Gets the image list (large icons) that should be used by host to visualize sensors.
        /// </summary>
        ImageList IAppAddInSensorDB.SensorImageListLarge
        {
            // The large and small getters both return the tree view's single image list, so the
            // host gets the same icons for both sizes.
            get { return tvSensors.ImageList; }
        }

        /// <summary>
        /// Gets the image list (small icons) that should be used by host to visualize sensors.
        /// </summary>
        ImageList IAppAddInSensorDB.SensorImageListSmall
        {
            get { return tvSensors.ImageList; }
        }

        TreeView IAppAddInSensorDB.SensorTreeView
        {
            get
            {
                // Returns the live tree view, not a copy, so host changes to it affect the editor
                // directly.
                return tvSensors;
            }
        }

        string IAppAddInSensorDB.TedsDllVersion
        {
            get
            {
                // The version comes from the assembly that defines Teds.
                return CUtil.GetAssemblyVersion("SELDAVIK.TEDS.dll", typeof(Teds));
            }
        }

        string IAppAddInSensorDB.TedsDllDllVersion
        {
            get
            {
                // This version is read from the file by name rather than through a loaded type.
                return CUtil.GetFileVersion("SELDAVIKTedsDll.dll");
            }
        }

        bool IAppAddInSensorDB.TedsLogging
        {
            get
            {
                // Passes straight through to the converter's logging switch.
                return m_TedsConverter.LoggingEnabled;
            }

            set
            {
                m_TedsConverter.LoggingEnabled = value;
            }
        }

        void IAppAddInSensorDB.EditSensor(string sensorID)
        {
            // for host sensor IDs are stored in the sensor database files
            if (string.IsNullOrEmpty(sensorID))
            {
                throw new KeyNotFoundException(Resources.SensorForGivenSensorIDWasNotFoundMessage);
            }

            // search in currently active sensor database first, as it probably does contain the sensor already
            if (SearchForSensorAndShowIt(sensorID, tvSensors.SelectedNode))
            {
                // A hit under m_SearchResults is a search-list entry rather than the sensor's own
                // database node. In that case the full search continues so the selection moves to
                // the database copy.
                if (!tvSensors.SelectedNode.Parent.Equals(m_SearchResults))
                {
                    // sensor was found in current database (parent of selected one is not "search results")
                    return;
                }
            }

            // search in all databases that are loaded
            for (int i = m_TreeviewRoot.Nodes.Count - 1; i >= 0; i--)
            {
                // Roots are scanned from last to first, and the search-results root is skipped.
                // For example, with roots [A, B, SearchResults], B is searched before A, and the
                // first match ends the search.
                TreeNode root = m_TreeviewRoot.Nodes[i];
                if (!root.Equals(m_SearchResults) && SearchForSensorAndShowIt(sensorID, root))
                {
                    return;
                }
            }

            throw new KeyNotFoundException(Resources.SensorForGivenSensorIDWasNotFoundMessage);
        }

        object IAppAddInSensorDB.GetSensor(string sensorID)
        {
            // select node with given sensor ID (throws exception if not found)
            ((IAppAddInSensorDB)this).EditSensor(sensorID);
            if (tvSensors.SelectedNode == null)
            {
                return null;
            }

            DatabaseUtils.InfoTag infoTag = tvSensors.SelectedNode.Tag as DatabaseUtils.InfoTag;
            if (infoTag == null)
            {
                return null;
            }

            // A null is returned when the selected node carries no InfoTag or is not a sensor
            // entry.
            if (infoTag.NodeType != DatabaseUtils.InfoTag.NodeTypes.SensorEntry)
            {
                return null;
            }

            // CAN entries yield their CanSensor and all others their Sensor. The cast to object
            // gives both branches of the ternary one type.
            return infoTag.SensorType == DatabaseUtils.InfoTag.SensorTypes.CAN ? (object)infoTag.CanSensor : infoTag.Sensor;
        }

        void IAppAddInSensorDB.SetSensor(object sensor)
        {
            // ignore null parameter
            string sensorID = string.Empty;

            Sensor roSensor = sensor as Sensor;
            CanSensor roCanSensor = sensor as CanSensor;
            bool isCanSensor = roCanSensor != null;

            if (roSensor != null)
            {
                sensorID = roSensor.Identification.SensorID;
            }
            else if (roCanSensor != null)
            {
                // CAN sensors are matched by the text of their Identifier, as in
                // SearchForSensorAndShowIt.
                sensorID = roCanSensor.Identifier.ToString();
            }

            // select node with given sensor ID (throws exception if not found)
            try
            {
                ((IAppAddInSensorDB)this).EditSensor(sensorID);
            }
            catch (KeyNotFoundException)
            {
                // consider special case where the writable database used by sensor configurator has not been loaded
                if (!btnAddVoltageSensor.Enabled || !btnAddVoltageSensor.Parent.Enabled)
                {
                    throw;
                }

                // Runs the button's click handler as if the user had clicked it.
                btnAddVoltageSensor.RaiseClick();

                // this is currently needed to ensure that the event handler which adds the sensor has been called
                Application.DoEvents();

                // end editing of sensor name and update the selection to highlight the name of the new sensor
                if (tvSensors.SelectedNode.IsEditing)
                {
                    // EndEdit(false) commits the pending label edit rather than cancelling it.
                    tvSensors.SelectedNode.EndEdit(false);
                }
            }

            // The selected node is now either the found sensor or the one just added.
            TreeNode node = tvSensors.SelectedNode;
            DatabaseUtils.InfoTag info = node.Tag as DatabaseUtils.InfoTag;

            // check source database (sensor type must fit)
            if ((!isCanSensor && info.SensorType == DatabaseUtils.InfoTag.SensorTypes.CAN)
                || (isCanSensor && info.SensorType != DatabaseUtils.InfoTag.SensorTypes.CAN))
            {
                // A plain Sensor may not overwrite a CAN entry, nor a CanSensor a non-CAN entry.
                // Such a mismatch is reported as not found.
                throw new KeyNotFoundException(Resources.SensorForGivenSensorIDWasNotFoundMessage);
            }

            // check source database (only writable databases can be changed)
            if (string.IsNullOrEmpty(info.ConnectionString))
            {
                // An empty connection string marks the entry's database as read-only, which gets
                // its own not-found message.
                throw new KeyNotFoundException(Resources.WritableSensorForGivenSensorIDWasNotFoundMessage);
            }

            // apply changes to (cloned) sensor
            if (!isCanSensor)
            {
                info.Sensor = roSensor;
            }
            else
            {
                info.CanSensor = roCanSensor;
            }

            // save sensor changes
            DatabaseUtils.ModifySensor(node);

            // update display as the name of the sensor may have changed
            tvSensors_AfterSelect(tvSensors, new TreeViewEventArgs(node));
        }

        IList<object> IAppAddInSensorDB.GetAllCanSignalsFromDbcFile(string dbcFileName)
        {
            // extract signals from DBC file ("Step 1" only not adding to databaseNode)
            List<object> canSignalList = new List<object>();
            // Both nodes are throwaway containers. The DBC file is parsed into databaseNode, the
            // found signals are gathered under node, and neither tree is attached to tvSensors.
            TreeNode node = new TreeNode();
            TreeNode databaseNode = new TreeNode();
            bool valueHasChanged = false;
            string content;
            // When parsing fails, the list is returned empty and no search runs.
            if (CanDatabaseUtils.ParseDbcFileToTreeCollection(dbcFileName, databaseNode, null, 0, 0, out content))
            {
                // get found signals with their corresponding database and group
                CanDatabaseUtils.SearchForSensorsWithinCANDB(node, databaseNode, string.Empty, ref valueHasChanged);

                // copy found signals to list
                foreach (TreeNode infoNode in node.Nodes)
                {
                    if (infoNode.Tag != null)
                    {
                        // Tags are cast directly to InfoTag. Untagged signal nodes are logged and
                        // skipped instead of being added as nulls.
                        canSignalList.Add(((DatabaseUtils.InfoTag)infoNode.Tag).CanSensor);
                    }
                    else
                    {
                        Trace.TraceError("Node.Tag is null ({0})", infoNode.Text);
                    }
                }
            }
            return canSignalList;
        }

        /// <summary>
        /// Gets the TEDS image of a given sensor (ID).
        /// </summary>
        byte[] IAppAddInSensorDB.GetBinaryTedsImage(string chipTID, string sensorID, bool isWithUserDefinedId, string channelName)
        {
            // Resolves the sensor through GetSensor, which selects it and throws
            // KeyNotFoundException for an unknown ID. A CAN entry becomes null through the 'as'
            // cast and is passed on as such.
            if (m_TedsConverter == null)
            {
                throw new InvalidOperationException("TEDS converter not available.");
            }

            Sensor sensor = ((IAppAddInSensorDB)this).GetSensor(sensorID) as Sensor;
            return m_TedsConverter.GetBinaryTedsImage(chipTID, sensorID, sensor, isWithUserDefinedId, channelName);
        }

        /// <summary>
        /// Gets the TEDS image of a given sensor.
        /// </summary>
        /// <param name="chipTID">OW-Chip TID (hex string)</param>
        /// <param name="sensorObj">sensor object (previously retrieved from sensor database)</param>
        /// <param name="channelName">channel identifier</param>
        byte[] IAppAddInSensorDB.GetBinaryTedsImage(string chipTID, object sensorObj, string channelName)
        {
            if (m_TedsConverter == null)
            {
                throw new InvalidOperationException("TEDS converter not available.");
            }

            // The direct cast means a CanSensor argument throws InvalidCastException.
            Sensor sensor = (Sensor)sensorObj;
            // Sensor.Tag may carry the binary image from the source database. When it does, that
            // image is returned unchanged, and chipTID and channelName are not used.
            byte[] binTeds = sensor.Tag as byte[];

            // if the source database does not provide a binary TEDS we create one
            // parameter "useUserDefinedId" must be false as otherwise a new ID would be created
            if (binTeds == null)
            {
                binTeds = m_TedsConverter.GetBinaryTedsImage(chipTID, sensor.Identification.SensorID, sensor, false, channelName);
            }

            return binTeds;
        }

        /// <summary>
        /// Gets the binary TEDS image that has been updated with the given sensor object.
        /// </summary>
        /// <param name="chipTID">OW-Chip TID (hex string)</param>
        /// <param name="binTeds">source binary image</param>
        /// <param name="obj">sensor object or scaling object</param>
        byte[] IAppAddInSensorDB.UpdateBinaryTedsImage(string chipTID, byte[] binTeds, object obj)
        {
            if (m_TedsConverter == null)
            {
                throw new InvalidOperationException("TEDS converter not available.");
            }

            // A ScalingType argument is used as it is. A Sensor contributes its ScalingType. Any
            // other object, including null, returns null without calling the converter.
            ScalingType scaling = obj as ScalingType;
            if (scaling != null)
            {
                return m_TedsConverter.UpdateBinaryTedsImage(chipTID, binTeds, scaling);
            }

            Sensor sensor = obj as Sensor;
            if (sensor != null)
            {
                return m_TedsConverter.UpdateBinaryTedsImage(chipTID, binTeds, sensor.ScalingType);
            }

            return null;
        }

        /// <summary>
        /// Gets the sensor object from a binary TEDS image.
        /// </summary>
        /// <param name="binTeds">source binary image</param>
        /// <param name="tid">OW-Chip TID (hex string)</param>
        /// <returns>sensor object</returns>
        object IAppAddInSensorDB.GetSensorFromBinaryTedsImage(byte[] binTeds, string tid)
        {
            if (m_TedsConverter == null)
            {
                throw new InvalidOperationException("TEDS converter not available.");
            }

            // Decodes the image into a sensor object. The guard above is the only check made here.
            return m_TedsConverter.GetSensor(binTeds, tid);
        }

        string[] IAppAddInSensorDB.GetCompatibleUnits(int unitId)
        {
            // Both unit members forward straight to the converter. The offset and factor are
            // filled through the ref arguments.
            return m_TedsConverter.GetCompatibleUnits(unitId);
        }

        void IAppAddInSensorDB.GetUnitConversionParameters(int unitIdFrom, int unitIdTo, ref double offset, ref double factor)
        {
            m_TedsConverter.GetUnitConversionParameters(unitIdFrom, unitIdTo, ref offset, ref factor);
        }

        /// <summary>
        /// Checks the manufacturer and model of a given sensor.
        /// </summary>
        bool IAppAddInSensorDB.CheckManufacturerAndModel(object sensorObj)
        {
            if (m_TedsConverter == null)
            {
                throw new InvalidOperationException("TEDS converter not available.");
            }

            // The check runs in this order. A non-empty but unknown manufacturer is reported
            // first, and the model is then not checked. Otherwise a non-empty model that is
            // unknown is reported. A known model without a manufacturer is reported last. For
            // example, an empty manufacturer with a known model prompts; both fields empty returns
            // true with no prompt.
            Sensor sensor = sensorObj as Sensor;
            if (sensor == null)
            {
                // The same exception is thrown both for null and for an object that is not a
                // Sensor.
                throw new ArgumentNullException("sensorObj", string.Format("{0} - Parameter is either null or not of type {1}!", "CheckManufacturerAndModel()", "Sensor"));
            }
            string manufName = sensor.Identification.ManufacturerName;
            string modelName = sensor.Identification.TypeName;
            string checkText = null;
            if (!string.IsNullOrEmpty(manufName) && !m_TedsConverter.IsManufacturerDefined(manufName))
            {
                checkText = string.Format(Resources.The_given_manufacturer_0_is_not_defined_in_the_TEDS_definition, manufName);
            }
            else if (!string.IsNullOrEmpty(modelName))
            {
                if (!m_TedsConverter.IsModelDefined(modelName))
                {
                    checkText = string.Format(Resources.The_given_model_0_is_not_defined_in_the_TEDS_definition, modelName);
                }
                else if (string.IsNullOrEmpty(manufName))
                {
                    checkText = string.Format(Resources.The_model_is_specified_but_the_manufacturer_is_not);
                }
            }
            // Short-circuit evaluation means the dialog appears only when checkText is set. The
            // result is true only when nothing was found or the user answers Yes.
            return string.IsNullOrEmpty(checkText) ||
                MessageBoxEx.Show(checkText + "<br/><br/>" + Resources.Do_you_want_to_proceed_writing_the_TEDS, Resources.Check, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Determines if this application is running standalone
        /// </summary>
        bool IsStandalone()
        {
            // Standalone means the edit tab still sits in this form's own ribbon strip. After
            // InjectRibbonTab its container is the host's ribbon instead.
            return rtEditDatabase.ContainerControl == RibbonControl.RibbonStrip;
        }

        void SetWaitCursor()
        {
            // Cursor.Current changes the cursor at once, and UseWaitCursor holds it over the form
            // and its child controls. SetDefaultCursor undoes both in reverse order.
            Cursor.Current = Cursors.WaitCursor;
            UseWaitCursor = true;
        }

        void SetDefaultCursor()
        {
            UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
        }

        TreeNode CreateTreeNode(string text, string name, int imageIndex)
        {
            // The same index is used for the selected image, so a node's icon does not change when
            // it is selected.
            return new TreeNode
            {
                Text = text,
                Name = name,
                ImageIndex = imageIndex,
                SelectedImageIndex = imageIndex
            };
        }

        /// <summary>
        /// Search for a sensor with the given id and select it
        /// </summary>
        bool SearchForSensorAndShowIt(string ID, TreeNode StartNode)
        {
            //sanity test...
            if (StartNode == null)
            {
                return false;
            }

            //see, if it is a sensor
            if (StartNode.Tag != null)
            {
                // Depth-first and in child order. A sensor entry matches by Key or, when it has a
                // CanSensor, by the Identifier text. A sensor entry is treated as a leaf, so a
                // miss returns false without visiting children. Untagged and group nodes are
                // descended. The direct InfoTag casts assume every tag is an InfoTag.
                if (((DatabaseUtils.InfoTag)StartNode.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.SensorEntry)
                {
                    if (((DatabaseUtils.InfoTag)StartNode.Tag).Key == ID)
                    {
                        // Selecting the match raises AfterSelect, which updates the editor view.
                        tvSensors.SelectedNode = StartNode;
                        return true;
                    }

                    if (((DatabaseUtils.InfoTag)StartNode.Tag).CanSensor != null)
                    {
                        if (((DatabaseUtils.InfoTag)StartNode.Tag).CanSensor.Identifier.ToString() == ID)
                        {
                            tvSensors.SelectedNode = StartNode;
                            return true;
                        }
                    }

                    return false;
                }
            }

            //traverse tree
            foreach (TreeNode node in StartNode.Nodes)
            {
                // The first match stops the walk, so the earliest node in tree order wins.
                if (SearchForSensorAndShowIt(ID, node))
                {
                    return true;
                }
            }

            return false;
        }

        void EnableButtons(TreeNode node)
        {
            // Derives every edit command's state from where the node sits. The root flags test the
            // node's own name, and the subnode flags test its ancestors. The negations give
            // precedence to user over CAN over search results, so a node counts under only one of
            // those three, while the SELDAVIK flag is independent.
            DatabaseUtils.InfoTag nodeInfo = node.Tag as DatabaseUtils.InfoTag;
            DatabaseUtils.InfoTag copyInfo = m_CopyNode == null ? null : m_CopyNode.Tag as DatabaseUtils.InfoTag;

            bool rootIsSELDAVIKDatabase = node.Name == c_SELDAVIKSensorDatabaseRootNodeName;
            bool rootIsUserDatabase = node.Name == c_UserSensorDatabaseRootNodeName;
            bool rootIsCanDatabase = !rootIsUserDatabase && node.Name == c_CANSensorDatabaseRootNodeName;
            bool rootIsSearchResult = !(rootIsUserDatabase || rootIsCanDatabase) && node.Name == c_SearchResultsName;

            // root nodes are their own parents by default
            bool isSubnodeOfSELDAVIKDatabase = IsNodeChildOfNamedNode(node, c_SELDAVIKSensorDatabaseRootNodeName) || rootIsSELDAVIKDatabase;
            bool isSubnodeOfUserDatabase = IsNodeChildOfNamedNode(node, c_UserSensorDatabasesRootNodeName) || rootIsUserDatabase;
            bool isSubnodeOfCanDatabase = !isSubnodeOfUserDatabase && (IsNodeChildOfNamedNode(node, c_CANSensorDatabasesRootNodeName) || rootIsCanDatabase);
            bool isSubnodeOfSearchResult = !isSubnodeOfUserDatabase && !isSubnodeOfCanDatabase && (IsNodeChildOfNamedNode(node, c_SearchResultsName) || rootIsSearchResult);

            // Writability comes only from the node's InfoTag. An untagged node disables every
            // command that needs it.
            bool nodeIsWritable = nodeInfo != null && nodeInfo.IsEditable;
            bool nodeIsSensor = nodeInfo != null && nodeInfo.NodeType == DatabaseUtils.InfoTag.NodeTypes.SensorEntry;
            // Database root nodes are group entries too, but they are excluded here. A "group"
            // means a group inside a database, not a database under a databases root or the
            // SELDAVIK root.
            bool nodeIsGroup = nodeInfo != null
                               && nodeInfo.NodeType == DatabaseUtils.InfoTag.NodeTypes.GroupEntry
                               && node.Parent.Name != c_UserSensorDatabasesRootNodeName
                               && node.Name != c_SELDAVIKSensorDatabaseRootNodeName
                               && node.Parent.Name != c_CANSensorDatabasesRootNodeName;
            // An editable group is a group directly under a node named
            // c_UserSensorDatabaseRootNodeName. Every other group counts as none-editable.
            bool nodeIsEditableGroup = nodeIsGroup && node.Parent.Name == c_UserSensorDatabaseRootNodeName;
            bool nodeIsNoneEditableGroup = nodeIsGroup && !nodeIsEditableGroup;

            // Despite its name, this flag drives only the search controls below.
            bool deleteDatabasePossible = isSubnodeOfCanDatabase || isSubnodeOfSELDAVIKDatabase || isSubnodeOfUserDatabase;
            bool copyPossible = nodeIsNoneEditableGroup || nodeIsSensor;
            // Cut needs everything copy needs, plus a writable node outside the search results.
            bool cutPossible = nodeIsWritable && !isSubnodeOfSearchResult && copyPossible;
            // Paste is allowed in two cases. One is an editable group receiving a copied group.
            // The other is any group or sensor when a copy or cut source exists. For example, a
            // writable sensor in a user database with m_CutNode set gives true.
            bool pastePossible = nodeIsWritable && !isSubnodeOfSearchResult && 
                ((nodeIsEditableGroup && copyInfo != null && copyInfo.NodeType == DatabaseUtils.InfoTag.NodeTypes.GroupEntry)
                 || ((nodeIsGroup || nodeIsSensor) && (m_CopyNode != null || m_CutNode != null)));

            // enable/disable buttons
            btnRemoveDatabase.Enabled = isSubnodeOfUserDatabase;
            btnSaveDatabase.Enabled = isSubnodeOfUserDatabase;
            btnRemoveCanDatabase.Enabled = isSubnodeOfCanDatabase;
            // Every structural edit requires a writable node inside a user database.
            btnAddGroup.Enabled = nodeIsWritable && isSubnodeOfUserDatabase && nodeIsGroup;
            btnDeleteGroup.Enabled = nodeIsWritable && isSubnodeOfUserDatabase && nodeIsNoneEditableGroup;
            btnAddSensor.Enabled = nodeIsWritable && isSubnodeOfUserDatabase && (nodeIsNoneEditableGroup || nodeIsSensor);
            btnDeleteSensor.Enabled = nodeIsWritable && isSubnodeOfUserDatabase && nodeIsSensor;
            btnCopy.Enabled = copyPossible;
            btnCut.Enabled = cutPossible;
            btnPaste.Enabled = pastePossible;
            btnSearch.Enabled = deleteDatabasePossible;
            txtSearch.Enabled = deleteDatabasePossible;

            //enable menu points
            cmbtnAddGroup.Enabled = btnAddGroup.Enabled;
            // The context-menu items copy the button states, so they must be assigned after the
            // buttons.
            cmbtnDeleteGroup.Enabled = btnDeleteGroup.Enabled;
            cmbtnAddSensor.Enabled = btnAddSensor.Enabled;
            cmbtnDeleteSensor.Enabled = btnDeleteSensor.Enabled;
            cmbtnCopy.Enabled = btnCopy.Enabled;
            cmbtnCut.Enabled = btnCut.Enabled;
            cmbtnPaste.Enabled = btnPaste.Enabled;

            // The backstage items mirror the database buttons in the same way.
            biRemoveUserDB.Enabled = btnRemoveDatabase.Enabled;
            biSaveUserDB.Enabled = btnSaveDatabase.Enabled;
            biRemoveCanDB.Enabled = btnRemoveCanDatabase.Enabled;
        }

        /// <summary>
        /// Walks up from the node's parent, so the node's own name never counts. Any ancestor with
        /// that name gives true, and a top-level node gives false.
        /// </summary>
        static bool IsNodeChildOfNamedNode(TreeNode node, string nodeName)
        {
            while (node.Parent != null)
            {
                if (node.Parent.Name == nodeName)
                {
                    return true;
                }

                node = node.Parent;
            }

            return false;
        }

        /// <summary>
        /// Selects a treeview root node.
        /// Seek toward parents of selected node until the parent name is "CSensorDatabaseRootName" node is selected
        /// </summary>
        void SelectDBRootNode()
        {
            //sanity test
            TreeNode node = tvSensors.SelectedNode;
            // Example: sensor S in group G in database D under the user-databases root R. S's
            // parent is G, so the walk moves to G; G's parent is D, so it moves to D; D's parent
            // is R, so it stops and D becomes the selection.
            if (node == null) return;
            //search root node
            while (node.Parent != null)
            {
                // The walk stops at a node whose parent is a user or CAN databases root, or at the
                // SELDAVIK root itself. If none is met it ends at the top-level node.
                if ((node.Parent.Name == c_UserSensorDatabasesRootNodeName) ||
                    (node.Parent.Name == c_CANSensorDatabasesRootNodeName) ||
                    (node.Name == c_SELDAVIKSensorDatabaseRootNodeName))
                {
                    break;
                }
                else
                {
                    node = node.Parent;
                }

            }
            //change selection
            if (tvSensors.SelectedNode != node)
            {
                // Selection is reassigned only when it changes, which avoids a second AfterSelect
                // on the same node.
                tvSensors.SelectedNode = node;    //this updates the datagrid arrording to the selected root node...
            }
        }

        void SetColorScheme(string schemeName)
        {
            // The renderer object is fetched before the style change, and its ColorTable is read
            // afterwards for the property grid.
            DevComponents.DotNetBar.Rendering.Office2007Renderer office2007Renderer = DevComponents.DotNetBar.Rendering.GlobalManager.Renderer as DevComponents.DotNetBar.Rendering.Office2007Renderer;

            // Names are compared in lower case, and any unknown name falls back to black. For
            // example, "Silver" becomes "silver" and "green" becomes "black".
            schemeName = schemeName.ToLower();
            if (schemeName != "blue" && schemeName != "black" && schemeName != "silver")
            {
                schemeName = "black";
            }

            // Settings are written only when the name differs, so reapplying the current scheme
            // leaves them untouched.
            if (!Settings.Default.ColorScheme.Equals(schemeName))
            {
                Settings.Default.ColorScheme = schemeName;
            }

            if (schemeName == "black")
            {
                StyleManager.ChangeStyle(eStyle.Office2010Black, Color.Empty);
            }
            else if (schemeName == "silver")
            {
                StyleManager.ChangeStyle(eStyle.Office2010Silver, Color.Empty);
            }
            else if (schemeName == "blue")
            {
                // Only blue passes a tint colour. Black and silver use Color.Empty.
                StyleManager.ChangeStyle(eStyle.Office2010Blue, Color.FromArgb(200, 220, 255));
            }

            // The grid colours are copied from the renderer after the style change, so the grid
            // matches the new scheme.
            pgSensorSettings.BackColor = office2007Renderer.ColorTable.Form.BackColor;
            pgSensorSettings.HelpBackColor = SystemColors.Info;
            pgSensorSettings.ViewBackColor = office2007Renderer.ColorTable.Menu.FileColumnTwoBackground;
            pgSensorSettings.LineColor = office2007Renderer.ColorTable.ListViewEx.ColumnBackground.End;

            cbShowAllProperies.BackColor = pgSensorSettings.BackColor;
            Refresh();
        }

        void SetOrResetReadOnlyCondition(object sender, EventArgs e)
        {
            // The flag is reset first so a read-only state from an earlier selection never carries
            // over. An untagged node stays editable.
            SELDAVIKExpandableObjectConverterAttributes.IsReadOnly = false;
            if (tvSensors.SelectedNode.Tag != null && !((DatabaseUtils.InfoTag)tvSensors.SelectedNode.Tag).IsEditable)
            {
                SELDAVIKExpandableObjectConverterAttributes.IsReadOnly = true;
            }
        }

        void PasteGroup()
        {
            //sanity test
            TreeNode node = m_CutNode;
            if (node == null)
            {
                node = m_CopyNode;
            }

            if (node == null)
            {
                return;
            }

            if (((DatabaseUtils.InfoTag)node.Tag).NodeType != DatabaseUtils.InfoTag.NodeTypes.GroupEntry)
            {
                return;
            }

            if (((DatabaseUtils.InfoTag)node.Tag).InfoTags == null || ((DatabaseUtils.InfoTag)node.Tag).InfoTags.Count == 0)
            {
                return;
            }

            //if selected node is a sensor, use the parent...
            if (((DatabaseUtils.InfoTag)tvSensors.SelectedNode.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.SensorEntry)
            {
                // Pasting onto a sensor targets its parent group, which must itself be a group
                // entry or the paste is abandoned.
                TreeNode tmp = tvSensors.SelectedNode.Parent;
                if (((DatabaseUtils.InfoTag)tmp.Tag).NodeType != DatabaseUtils.InfoTag.NodeTypes.GroupEntry)
                {
                    Trace.TraceError(@"Paste - parent of group node is not a group entry");
                    return;
                }

                tvSensors.SelectedNode = tmp;
            }

            SetWaitCursor();
            try
            {
                tvSensors.BeginUpdate();

                //create a new group with the same name as the copied one...
                bool saveName = TextExistsTopLevel(tvSensors.SelectedNode.Nodes, node.Text);  //if nmew group already exists, add the extension "Copy of"...
                TreeNode newNode =
                    new TreeNode
                    {
                        Text = node.Text,
                        ImageIndex = node.ImageIndex,
                        SelectedImageIndex = node.ImageIndex
                    };
                if (saveName && m_CutNode == null)
                {
                    newNode.Text = Resources.CopiedNameExtension + newNode.Text;
                }

                //insert group after all other groups of the selected one (sensors are always handled in order, they must not been searched diversly...)
                int i = 0;
                // The insertion point is the first sensor child, which keeps groups ahead of
                // sensors. For example, target children [G1, G2, S1] give index 2. A target with
                // no children gives index 0.
                foreach (TreeNode subNode in tvSensors.SelectedNode.Nodes)
                {
                    if (((DatabaseUtils.InfoTag)subNode.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.SensorEntry)
                    {
                        break;
                    }
                    i++;
                }
                tvSensors.SelectedNode.Nodes.Insert(i, newNode);

                // The group is persisted, and then selected so the replayed sensor pastes land
                // inside it.
                DatabaseUtils.AddGroup(newNode);
                DatabaseUtils.FormatGroupNode(newNode);

                //update the selected node, as AddGroup(...) could have changed the group's name in the database...
                tvSensors.SelectedNode = newNode;

                //add sensor elements...
                TreeNode saveCopyNode = m_CopyNode;
                TreeNode saveCutNode = m_CutNode;
                // Each sensor child is replayed through btnPaste_Click with m_CutNode cleared and
                // m_CopyNode set to that one sensor. Only direct sensor-entry children are pasted
                // this way. Both clipboard fields are restored afterwards.
                m_CutNode = null;
                for (i = 0; i < node.Nodes.Count; i++)
                {
                    if (((DatabaseUtils.InfoTag)node.Nodes[i].Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.SensorEntry)
                    {
                        m_CopyNode = node.Nodes[i];
                        btnPaste_Click(null, EventArgs.Empty);
                    }
                }
                m_CopyNode = saveCopyNode;
                m_CutNode = saveCutNode;
            }
            finally
            {
                // Runs even if AddGroup or a replayed paste throws, so the tree redraws and the
                // wait cursor is cleared.
                tvSensors.EndUpdate();
                SetDefaultCursor();
            }
        }

        #endregion
    }
}
