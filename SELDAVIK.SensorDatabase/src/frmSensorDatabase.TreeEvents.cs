using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.DeviceComponents;
using SELDAVIK.DeviceComponents.BaseClasses;
using SELDAVIK.DeviceComponents.Units;
using SELDAVIK.Modules;
using SELDAVIK.SensorDatabase.Properties;
using static SELDAVIK.DeviceComponents.BaseClasses.XmlParamBase;
using Point = System.Drawing.Point;

namespace SELDAVIK.SensorDatabase
{
    public partial class frmSensorDatabase : Office2007RibbonForm, IAppAddInSensorDB, IAppAddIn
    {
        #region Methods

        #region Treeview

        /// <summary>
        /// Handles the Click event of the btnDeleteSensor control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnDeleteSensor_Click(object sender, EventArgs e)
        {
            if (MessageBoxEx.Show(Resources.DeleteSensorDialogText, Resources.DeleteSensorDialogTitle, MessageBoxButtons.YesNo,
                         MessageBoxIcon.Question) != DialogResult.Yes)
            {
                // Repaint after the modal dialog closes so the tree does not keep stale drawing.
                tvSensors.Refresh();
                return;
            }

            // Deleting a node that is or lies under the cut or copied node clears the clipboard,
            // so a later paste cannot refer to a removed node.
            if (NodeIsWithinClipboardNodes(tvSensors.SelectedNode))
            {
                m_CutNode = null;
                m_CopyNode = null;
            }

            try
            {
                // Only editable sensor entries are deleted; groups and read-only entries are
                // ignored silently.
                if (((DatabaseUtils.InfoTag)tvSensors.SelectedNode.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.SensorEntry &&
                ((DatabaseUtils.InfoTag)tvSensors.SelectedNode.Tag).IsEditable)
                {
                    DatabaseUtils.DeleteSensor(tvSensors.SelectedNode);
                    tvSensors.SelectedNode.Parent.Nodes.Remove(tvSensors.SelectedNode);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCut control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnCut_Click(object sender, EventArgs e)
        {
            m_CutNode = tvSensors.SelectedNode;
            m_CopyNode = null;
            // Clearing the selection first forces AfterSelect to fire again when the same node is
            // reassigned, so the property grid and button states refresh.
            tvSensors.SelectedNode = null; // remove the selected node from the treeview
            tvSensors.SelectedNode = m_CutNode;
            if (m_CutNode != null)
            {
                if (m_CutNodeFont == null)
                {
                    // The strikeout font is created once and reused for every later cut; it is
                    // derived from the first cut node's font, or the tree font if that node has
                    // none.
                    m_CutNodeFont = new Font(m_CutNode.NodeFont ?? tvSensors.Font, FontStyle.Strikeout);
                }

                m_CutNode.NodeFont = m_CutNodeFont;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCopy control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            if (m_CutNode != null)
            {
                // A copy cancels any pending cut, so the strikeout marking of the previous cut
                // node is removed.
                m_CutNode.NodeFont = null;
            }

            m_CopyNode = tvSensors.SelectedNode;
            m_CutNode = null;
            tvSensors.SelectedNode = null; // remove the selected node from the treeview
            tvSensors.SelectedNode = m_CopyNode;
        }

        /// <summary>
        /// Handles the Click event of the btnPaste control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            if (m_CopyNode == null && m_CutNode == null)
            {
                return;
            }

            var isCutState = (m_CutNode != null);
            // Drag and drop calls this handler with a null sender; that is how a drop is told
            // apart from a menu or toolbar paste.
            var isDrag = (sender == null);
            if (isCutState)
            {
                m_CutNode.NodeFont = null;
            }

            // Check if we are sending a whole Sensor Group
            if (!isCutState && ((DatabaseUtils.InfoTag)m_CopyNode.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.GroupEntry ||
            isCutState && ((DatabaseUtils.InfoTag)m_CutNode.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.GroupEntry)
            {
                SetWaitCursor();

                PasteGroup();

                if (isCutState)
                {
                    // For a group cut, the group is pasted first and only then deleted from the
                    // source, so a failing paste never loses the original.
                    DatabaseUtils.DeleteGroup(m_CutNode);
                    m_CutNode.Parent.Nodes.Remove(m_CutNode);
                    m_CutNode = null;
                    EnableButtons(tvSensors.SelectedNode);
                }

                SetDefaultCursor();
                return;
            }

            var tn = new TreeNode();
            var pasteNode = tvSensors.SelectedNode;
            var pasteIndex = 0;

            if (((DatabaseUtils.InfoTag)tvSensors.SelectedNode.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.SensorEntry)
            {
                pasteNode = tvSensors.SelectedNode.Parent;
                // Pasting onto a sensor entry inserts the new sensor directly below it, under the
                // same parent.
                pasteIndex = tvSensors.SelectedNode.Index + 1;
            }
            else
            {
                // Search for the lovest Sensor Entry -> Paste the new sensor above that one
                foreach (TreeNode node in pasteNode.Nodes)
                {
                    if (((DatabaseUtils.InfoTag)node.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.GroupEntry)
                    {
                        // Child groups come first in a group; counting them gives the index of the
                        // first sensor, so the pasted sensor lands at the top of the sensor
                        // entries, after all subgroups.
                        pasteIndex++;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            var copyNode = (isCutState) ? m_CutNode : m_CopyNode;

            try
            {
                if (((DatabaseUtils.InfoTag)copyNode.Tag).Sensor != null)
                {
                    var newSensor = (Sensor)((DatabaseUtils.InfoTag)copyNode.Tag).Sensor.Clone();
                    // A clone gets a fresh ID so the copy is stored as a separate database record,
                    // even for a cut, which deletes the source afterwards.
                    newSensor.Identification.SensorID = DatabaseUtils.GetUniqueTID();

                    // Only a plain copy gets the name prefix; a cut or drag moves the sensor and
                    // keeps its name.
                    if (!isCutState && !isDrag)
                    {
                        // Check if a node with the same name exist
                        // -> MUST NOT, AS COPIED NODES MIGHT HAVE THE SAME NAME BUT DIFFERENT INSTANCES
                        if (TextExistsTopLevel(pasteNode.Nodes, newSensor.Identification.SensorName))
                        {
                            newSensor.Identification.SensorName = Resources.CopiedNameExtension + newSensor.Identification.SensorName;
                        }
                    }

                    // The connection string is taken from the selected node, so the pasted sensor
                    // is stored in the database the target belongs to, which may differ from the
                    // source.
                    var info = new DatabaseUtils.InfoTag(((DatabaseUtils.InfoTag)tvSensors.SelectedNode.Tag).ConnectionString,
                    newSensor.Identification.SensorID, DatabaseUtils.InfoTag.NodeTypes.SensorEntry,
                    true, DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, newSensor);

                    tn.Tag = info;
                    tn.Text = newSensor.Identification.SensorName;
                    tn.Name = tn.Text;
                    tn.ImageIndex = copyNode.ImageIndex;
                    tn.SelectedImageIndex = copyNode.SelectedImageIndex;
                    pasteNode.Nodes.Insert(pasteIndex, tn);
                    pasteNode.Expand();
                    // The node is inserted into the tree before AddSensor, which is passed the
                    // node and reads its tag and position.
                    DatabaseUtils.AddSensor(tn);

                    // Select the new node for feedback
                    tvSensors.SelectedNode = null; // To invoke the MouseClick method
                    tvSensors.SelectedNode = tn;
                    DatabaseUtils.FormatSensorNode(tn, DatabaseUtils.GetSensorIconKeyFromSensorType(newSensor.SensorType));
                    SetPropertyGridSelectedObject(pgSensorSettings, newSensor);
                }

                if (((DatabaseUtils.InfoTag)copyNode.Tag).CanSensor != null)
                {
                    var newCanSensor = (CanSensor)((DatabaseUtils.InfoTag)copyNode.Tag).CanSensor.Clone();

                    if (!isCutState && !isDrag)
                    {
                        // Check if a node with the same name exist
                        // -> MUST NOT, AS COPIED NODES MIGHT HAVE THE SAME NAME BUT DIFFERENT INSTANCES
                        if (TextExistsTopLevel(pasteNode.Nodes, newCanSensor.SignalName))
                        {
                            newCanSensor.SignalName = Resources.CopiedNameExtension + newCanSensor.SignalName;
                        }
                    }

                    var info = new DatabaseUtils.InfoTag(((DatabaseUtils.InfoTag)tvSensors.SelectedNode.Tag).ConnectionString,
                    DatabaseUtils.GetUniqueTID(), DatabaseUtils.InfoTag.NodeTypes.SensorEntry, true, DatabaseUtils.InfoTag.SensorTypes.CAN, newCanSensor);

                    tn.Tag = info;
                    tn.Text = newCanSensor.SignalName;
                    tn.ImageIndex = copyNode.ImageIndex;
                    tn.SelectedImageIndex = copyNode.SelectedImageIndex;
                    pasteNode.Nodes.Insert(pasteIndex, tn);
                    pasteNode.Expand();
                    DatabaseUtils.AddSensor(tn);

                    // Select the new node for feedback
                    tvSensors.SelectedNode = null; // To invoke the MouseClick method
                    tvSensors.SelectedNode = tn;
                    DatabaseUtils.FormatSensorNode(tn, tvSensors.ImageList.Images.Keys[copyNode.ImageIndex]);
                    SetPropertyGridSelectedObject(pgSensorSettings, newCanSensor);
                }

                if (isCutState)
                {
                    // The source record is deleted only after the new one was added, so an
                    // exception during the paste leaves the original in place.
                    DatabaseUtils.DeleteSensor(copyNode); // Remove the node from the normal sensor  database    
                    try
                    {
                        // Errors removing the source tree node are swallowed; the database record
                        // was already deleted at this point.
                        copyNode.Parent.Nodes.Remove(copyNode);
                    }
                    catch
                    {
                        // Always returns an error in the Debug mode. Don't know why...
                    }

                    m_CutNode = null;
                }

                // Reselect the new node so AfterSelect reloads it from the database and updates
                // the buttons.
                tvSensors.SelectedNode = null; // To invoke the MouseClick method
                tvSensors.SelectedNode = tn;

                if (cbShowAllProperies.Checked)
                {
                    pgSensorSettings.ExpandAllGridItems();
                }
            }
            catch (Exception exp)
            {
                Trace.TraceError(exp.Message);
                MessageBoxEx.Show(exp.Message, "SELDAVIKSensorDatabase Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Treeview

        #region Search

        /// <summary>
        /// Handles the Click event of the bSearch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void bSearch_Click(object sender, EventArgs e)
        {
            // The search runs on the UI thread; the stop button is enabled during it and relies on
            // SearchSensors checking m_StopSearchingDatabase.
            btnStopSearching.Enabled = true;
            btnSearch.Enabled = false;
            SearchSensors(tbSearchText.Text);
            btnStopSearching.Enabled = false;
            btnSearch.Enabled = true;
        }

        /// <summary>
        /// Handles the Click event of the btnStopSearching control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnStopSearching_Click(object sender, EventArgs e)
        {
            // Only sets a flag; the running search must poll it to stop.
            m_StopSearchingDatabase = true;
            btnStopSearching.Enabled = false;
            btnSearch.Enabled = true;
        }

        /// <summary>
        /// Handles the KeyPress event of the tbSearchText control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        private void tbSearchText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && btnSearch.Enabled)
            {
                bSearch_Click(sender, EventArgs.Empty); // Start search on Enter
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the txtSearch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            if (!(sender is TextBoxX textbox))
            {
                return;
            }

            // The search button is enabled only while there is text to search for.
            textbox.ButtonCustom.Enabled = !string.IsNullOrEmpty(textbox.Text);
        }

        /// <summary>
        /// Handles the KeyPress event of the txtSearch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(sender is TextBoxX textbox))
            {
                return;
            }

            if (e.KeyChar == '\t' || e.KeyChar == '\r' || e.KeyChar == '\r')
            {
                // With empty text, Tab or Enter clears previous results instead of starting a
                // search.
                if (!textbox.ButtonCustom.Enabled)
                {
                    m_SearchResults.Nodes.Clear();
                }
                else
                {
                    txtSearch_ButtonCustomClick(sender, EventArgs.Empty); // Start search on Enter
                }

                return;
            }
        }

        /// <summary>
        /// Handles the ButtonCustomClick event of the txtSearch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtSearch_ButtonCustomClick(object sender, EventArgs e)
        {
            if (!(sender is TextBoxX textbox))
            {
                return;
            }

            // During the search the text is locked and the second button acts as a stop button;
            // both are restored after SearchSensors returns.
            textbox.ButtonCustom.Visible = false;
            textbox.ButtonCustom2.Visible = true;
            textbox.ButtonCustom2.Enabled = true;
            textbox.ReadOnly = true;

            SearchSensors(textbox.Text);

            textbox.ButtonCustom.Visible = true;
            textbox.ButtonCustom2.Visible = false;
            textbox.ReadOnly = false;
        }

        /// <summary>
        /// Handles the ButtonCustom2Click event of the txtSearch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void txtSearch_ButtonCustom2Click(object sender, EventArgs e)
        {
            if (!(sender is TextBoxX textbox))
            {
                return;
            }

            textbox.ButtonCustom2.Enabled = false;
            m_StopSearchingDatabase = true;
        }
        #endregion Search

        #region Menu
        /// <summary>
        /// Handles the Click event of the btnAbout control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnAbout_Click(object sender, EventArgs e)
        {
            var about = new frmAbout();
            about.ShowDialog();
        }

        /// <summary>
        /// Handles the Click event of the smbExit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void smbExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// <para>
        /// Handles the Click event of the bLanguageEnglish control.
        /// </para>
        /// <para>
        /// Sets the UI language to english (US).
        /// </para>
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void bLanguageEnglish_Click(object sender, EventArgs e)
        {
            // The language is read only at startup, so the application restarts to apply it.
            Settings.Default.UILanguage = "en-US";

            // Restart GUI
            Application.Restart();
        }

        /// <summary>
        /// <para>
        /// Handles the Click event of the bLanguageGerman control.
        /// </para>
        /// <para>
        /// Sets the UI language to german.
        /// </para>
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void bLanguageGerman_Click(object sender, EventArgs e)
        {
            Settings.Default.UILanguage = "de";

            // Restart GUI
            Application.Restart();
        }

        /// <summary>
        /// <para>
        /// Handles the Click event of the bBlueScheme control.
        /// </para>
        /// <para>
        /// Sets the UI theme to blue.
        /// </para>
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void bBlueScheme_Click(object sender, EventArgs e)
        {
            SetColorScheme("blue");
        }

        /// <summary>
        /// <para>
        /// Handles the Click event of the bBlackScheme control.
        /// </para>
        /// <para>
        /// Sets the UI theme to black.
        /// </para>
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void bBlackScheme_Click(object sender, EventArgs e)
        {
            SetColorScheme("black");
        }

        /// <summary>
        /// <para>
        /// Handles the Click event of the bSilverScheme control.
        /// </para>
        /// <para>
        /// Sets the UI theme to silver.
        /// </para>
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void bSilverScheme_Click(object sender, EventArgs e)
        {
            SetColorScheme("silver");
        }

        private void pnlTreeView_ParentChanged(object sender, EventArgs e)
        {
            // The tree context menu is attached only while the panel is docked in the first split
            // panel; elsewhere it is removed.
            if (((Control)sender).Parent != splitContainer1.Panel1)
            {
                cmbContextMenuTreeview.SetContextMenuEx(tvSensors, null);
            }
            else
            {
                cmbContextMenuTreeview.SetContextMenuEx(tvSensors, btnTVContextMenu);
            }
        }
        #endregion Menu

        /// <summary>
        /// Handles the Resize event of the tvSensors control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void tvSensors_Resize(object sender, EventArgs e)
        {
            // Center selected tree node
            EnsureNodeVisibleOrCentered(tvSensors);
        }

        /// <summary>
        /// Handles the AfterSelect event of the tvSensors control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TreeViewEventArgs"/> instance containing the event data.</param>
        private void tvSensors_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                SetWaitCursor();

                // Any previous read-only state of the property grid is reset before a new object
                // is shown.
                SetOrResetReadOnlyCondition(null, null);

                if (e.Node.Tag != null && ((DatabaseUtils.InfoTag)e.Node.Tag).SensorType == DatabaseUtils.InfoTag.SensorTypes.CAN)
                {
                    CanSensor canSensor;
                    // A CAN sensor without a connection string lives only in its tag, so it is
                    // shown from there rather than read from a database.
                    if (((DatabaseUtils.InfoTag)e.Node.Tag).CanSensor != null && string.IsNullOrEmpty(((DatabaseUtils.InfoTag)e.Node.Tag).ConnectionString))
                    {
                        canSensor = ((DatabaseUtils.InfoTag)e.Node.Tag).CanSensor;
                    }
                    else
                    {
                        canSensor = CanDatabaseUtils.ReadCanSensor(e.Node);
                    }

                    SetPropertyGridSelectedObject(pgSensorSettings, canSensor);
                    pgSensorSettings.Visible = true;
                    EnableButtons(e.Node);
                }
                else
                {
                    Sensor sensor = DatabaseUtils.ReadSensor(e.Node);
                    SetPropertyGridSelectedObject(pgSensorSettings, sensor);
                    if (sensor != null)
                    {
                        SetPropertyGridSelectedObject(pgSensorSettings, sensor);
                        pgSensorSettings.Visible = true;
                        cbShowAllProperies.Visible = true;
                    }
                    else if (e.Node?.Parent != null && e.Node.Parent != m_CANSensorDatabaseRootNode)
                    {
                        pgSensorSettings.SelectedObject = null;
                        pgSensorSettings.Refresh();

                        DatabaseUtils.ReadAllSensorsOfGroupNode(e.Node);
                    }

                    EnableButtons(e.Node);
                    // Sensors whose name contains "TEDS" cannot be copied.
                    if (sensor != null && !string.IsNullOrEmpty(sensor.Identification.SensorName) &&
                        sensor.Identification.SensorName.Contains("TEDS"))
                    {
                        btnCopy.Enabled = false;
                        cmbtnCopy.Enabled = btnCopy.Enabled;
                    }
                }

                if (cbShowAllProperies.Checked)
                {
                    pgSensorSettings.ExpandAllGridItems();
                }

                // Check if path of selected node equals the last saved path
                var pathSegments = new List<string>(); // only contain the starting path for the last selected tree node
                if (tvSensors.SelectedNode == null)
                {
                    // No tree node seleted, paths contains only the root node name of the tree view
                    pathSegments.Add(c_RootNodeName);
                }
                else
                {
                    pathSegments.AddRange(tvSensors.SelectedNode.FullPath.Split('\\'));

                    if (pathSegments.Count >= 1)
                    {
                        // The first segment of FullPath comes from the root node, whose text is
                        // empty, so it is replaced by the fixed root name to keep the stored path
                        // comparable across sessions.
                        pathSegments[0] = c_RootNodeName; // This is the path start, we have to subsitute as the nodes has an empty name
                    }

                    if (pathSegments.Count >= 2)
                    {
                        var rootNode = GetSecondLevelNode(tvSensors.SelectedNode);

                        // Do not cut the path if the search results is the 2nd segment. 
                        // Else all segments after this search result wrapper must not have the wrapper node name
                        if (rootNode.Name != c_SearchResultsName)
                        {
                            // The second segment is replaced by the node Name rather than its
                            // displayed Text, so the stored path does not change when the UI
                            // language changes.
                            pathSegments[1] = rootNode.Name; // This makes the path aboslute and keeps the name of the node

                            /*
                             * 'CAN Signals' and 'CAN Messages' nodes has a logical name that displayed in english and terms of the CANSensorDatabase.
                             * The CAN database search is allowed to search only in 'CAN Signals'. Therefore, the node names must be translated into 
                             * the logical names.
                             */
                            if (rootNode.Name == c_CANSensorDatabasesRootNodeName)
                            {
                                if (pathSegments.Count >= 4)
                                {
                                    /*
                                     * Replace node names under CANSensorDatabaes by the logical names. These logical names are a key for 
                                     * CAN database search retrtieval
                                     */
                                    if (pathSegments[3] == Resources.CANDBMessagesDirText)
                                    {
                                        pathSegments[3] = c_CANMessagesName;
                                    }
                                    else if (pathSegments[3] == Resources.CANDBSignalsDirText)
                                    {
                                        pathSegments[3] = c_CANSignalsName;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Remove all parent nodes and use the full path of the selected node instead, because the search result nodes are nevery stored in the settings
                            pathSegments.RemoveRange(1, pathSegments.Count - 1);
                        }
                    }
                }

                var pathCurrentSelectedNode = string.Join("\\", pathSegments.ToArray());
                // Only writes the setting when the path actually changed, to avoid marking
                // settings dirty on every reselect.
                if (Settings.Default.FullPathOfLastSelectedNode != (pathCurrentSelectedNode))
                {
                    Settings.Default.FullPathOfLastSelectedNode = (pathCurrentSelectedNode); // Locally save the path of the treenode   
                }
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// Handles the BeforeLabelEdit event of the tvSensors control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NodeLabelEditEventArgs"/> instance containing the event data.</param>
        private void tvSensors_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label edits are blocked for nodes without a tag, read-only nodes and the user
            // database root.
            if (e.Node.Tag == null)
            {
                e.CancelEdit = true;
                return;
            }

            if (!((DatabaseUtils.InfoTag)e.Node.Tag).IsEditable)
            {
                e.CancelEdit = true;
                return;
            }

            if (m_UserSensorDatabaseRootNode == e.Node)
            {
                e.CancelEdit = true;
                return;
            }
        }

        /// <summary>
        /// Handles the AfterLabelEdit event of the tvSensors control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NodeLabelEditEventArgs"/> instance containing the event data.</param>
        private void tvSensors_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.CancelEdit)
            {
                return;
            }

            try
            {
                var label = e.Label;
                // A null label means the user made no change to the text.
                if (label != null)
                {
                    if (e.Node.Text == label)
                    {
                        return;
                    }

                    DatabaseUtils.InfoTag info = (DatabaseUtils.InfoTag)e.Node.Tag;
                    if (info.IsEditable)
                    {
                        e.Node.Text = label;

                        if (info.NodeType == DatabaseUtils.InfoTag.NodeTypes.GroupEntry)
                        {
                            DatabaseUtils.ModifyGroup(e.Node);
                        }
                        else
                        {
                            if (info.SensorType == DatabaseUtils.InfoTag.SensorTypes.CAN)
                            {
                                info.CanSensor.SignalName = label;
                                SetPropertyGridSelectedObject(pgSensorSettings, info.CanSensor);
                            }
                            else
                            {
                                info.Sensor.Identification.SensorName = label;
                                SetPropertyGridSelectedObject(pgSensorSettings, info.Sensor);
                            }

                            DatabaseUtils.ModifySensor(e.Node);
                            // Reselecting reloads the renamed sensor so the grid shows the stored
                            // values.
                            tvSensors_AfterSelect(sender, new TreeViewEventArgs(e.Node));
                        }
                    }

                    if (cbShowAllProperies.Checked)
                    {
                        pgSensorSettings.ExpandAllGridItems();
                    }
                    else
                    {
                        pgSensorSettings.CollapseAllGridItems();
                    }
                }
            }
            catch (Exception exp)
            {
                Trace.TraceError(exp.Message);
                MessageBoxEx.Show(exp.Message, "SELDAVIKSensorDatabase Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the tvSensors control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void tvSensors_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            if (!(sender is TreeView tree))
            {
                return;
            }

            TreeViewHitTestInfo info = tree.HitTest(e.Location);
            if (info.Node == null)
            {
                return;
            }

            // Right-click selects the node under the mouse first, so the context menu acts on it.
            if (tree.SelectedNode != info.Node)
            {
                tree.SelectedNode = info.Node;
            }
        }

        /// <summary>
        /// Handles the Enter event of the tvSensors control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void tvSensors_Enter(object sender, EventArgs e)
        {
            tvSensors.Refresh();
        }

        /// <summary>
        /// Handles the Leave event of the tvSensors control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void tvSensors_Leave(object sender, EventArgs e)
        {
            tvSensors.Refresh();
        }

        /// <summary>
        /// Handles the DrawNode event of the tvSensors control, which allows owner drawing of tree nodes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DrawTreeNodeEventArgs"/> instance containing the event data.</param>
        private void tvSensors_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            TreeNode node = e.Node;
            Font nodeFont = node.NodeFont ?? node.TreeView.Font;
            Color fore = node.ForeColor;
            Rectangle bounds = e.Bounds;

            //Adjust with the size of the text
            Size textSize = TextRenderer.MeasureText(node.Text, nodeFont, Size.Empty, TextFormatFlags.NoPrefix);
            Point p = new Point(bounds.X, bounds.Y);
            // The drawing area is narrowed to the text width so the highlight covers only the
            // label, not the full row.
            bounds = new Rectangle(p, new Size(textSize.Width, bounds.Height));

            // Draw the background and node text for a selected node.
            bool isStateSelected = e.State.HasFlag(TreeNodeStates.Selected);
            bool isStateFocused = e.State.HasFlag(TreeNodeStates.Focused);
            if (isStateSelected || isStateFocused)
            {
                fore = SystemColors.HighlightText;
                Rectangle newBounds = bounds;
                newBounds.Inflate(-1, 0);
                // Trims the extra pixel so the highlight does not touch the next node.
                newBounds.Width -= 1; // Remove surplus pixel

                if (isStateSelected)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, newBounds);
                }

                if (isStateFocused)
                {
                    ControlPaint.DrawFocusRectangle(e.Graphics, newBounds, fore, SystemColors.Highlight);
                }
            }

            // Use TextRenderer to draw text with GDI compatible rendering.
            TextRenderer.DrawText(e.Graphics, node.Text, nodeFont, bounds, fore, TextFormatFlags.NoPrefix);
        }

        /// <summary>
        /// Occurs when a tree node begins to be dragged.
        /// </summary>
        /// <remarks>
        /// Was awesome to implement in only contrast to the .NET original drag and drop
        /// by using the windows native API. The original .NET drag and drop draw the drag image only in the
        /// treeview were the node came from. The win API implementation allows to draw the image arround the wohle form
        /// and only grant drop if the recipient accepts it.
        /// </remarks>
        /// <param name="sender">
        /// The <see cref="object"/> that handles this event, in this case: the <see cref="TreeView"/>
        /// object.
        /// </param>
        /// <param name="e">A <see cref="ItemDragEventArgs"/> that contains the event data.</param>
        private void tvSensors_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // A visible search bar means search mode, where dragging is disabled.
            if (menuBar.Visible)
            {
                // Disable dragging in search mode
                return;
            }

            var parentTreeView = sender as TreeView;
            var draggednode = e.Item as TreeNode;

            // Dragging is disabled while the tree shows check boxes.
            if (parentTreeView.CheckBoxes)
            {
                return;
            }

            Point pos = parentTreeView.PointToClient(Control.MousePosition);
            tvSensors.SelectedNode = draggednode; // activate the selected tree node
            if (tvSensors.SelectedNode == null)
            {
                return;
            }

            if (tvSensors.SelectedNode.Tag == null)
            {
                return;
            }

            // A sensor is only dragged if its data can be loaded; CAN entries may come from the
            // database or the tag alone, and TEDS entries only from the tag.
            if (((DatabaseUtils.InfoTag)tvSensors.SelectedNode.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.SensorEntry)
            {
                if (((DatabaseUtils.InfoTag)draggednode.Tag).SensorType == DatabaseUtils.InfoTag.SensorTypes.CAN)
                {
                    if (CanDatabaseUtils.ReadCanSensor(draggednode) == null && ((DatabaseUtils.InfoTag)draggednode.Tag).CanSensor == null)
                    {
                        return;
                    }
                }
                else if (((DatabaseUtils.InfoTag)draggednode.Tag).SensorType == DatabaseUtils.InfoTag.SensorTypes.TEDS)
                {
                    if (((DatabaseUtils.InfoTag)draggednode.Tag).Sensor == null)
                    {
                        return;
                    }
                }
                else if (DatabaseUtils.ReadSensor(draggednode) == null)
                {
                    return;
                }

                // Generate a customized dragged image, having the selected tree node only
                SetTreeViewDragImageInImageList(parentTreeView, draggednode);

                // Calc mouse position relative to the tree node
                var mousePosX = pos.X + parentTreeView.Indent - draggednode.Bounds.Left;
                var mousePosY = pos.Y - draggednode.Bounds.Top;

                if (DragDropAPI.ImageList_BeginDrag(m_ImageListDrag.Handle, 0, mousePosX, mousePosY))
                {
                    // DoDragDrop blocks until the drop ends, so EndDrag runs only after it
                    // finishes.
                    parentTreeView.DoDragDrop(draggednode.Tag, DragDropEffects.All);

                    // End Win32-Api drag operation
                    DragDropAPI.ImageList_EndDrag();
                }
            }
            else
            {
                // Generate a customized dragged image, having all child nodes of the node list
                SetTreeViewDragImagesInImageList(parentTreeView, draggednode);
                // An empty group is not dragged; the drag image is still built before this check.
                if (((DatabaseUtils.InfoTag)draggednode.Tag).SensorList.Count == 0)
                {
                    return;
                }

                // Calc mouse position relative to the tree node
                var mousePosX = pos.X + parentTreeView.Indent - draggednode.Bounds.Left;
                var mousePosY = pos.Y - draggednode.Bounds.Top;

                if (DragDropAPI.ImageList_BeginDrag(m_ImageListDrag.Handle, 0, mousePosX, mousePosY))
                {
                    parentTreeView.DoDragDrop(draggednode.Tag, DragDropEffects.All);

                    // End Win32-Api drag operation
                    DragDropAPI.ImageList_EndDrag();
                }
            }
        }

        /// <summary>
        /// Handles the DragEnter event of the tvSensors control. (Win32-Api Version)
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void tvSensors_DragEnter(object sender, DragEventArgs e)
        {
            // Initialize Win32-Api ImageList Drag
            if (!(sender is Control control))
            {
                return;
            }

            Form form = control.FindForm();

            /* Get the position in the client area of the parent form (otherwise flickering) */
            Point pos = form.PointToClient(new Point(e.X, e.Y));
            DragDropAPI.ImageList_DragEnter(form.Handle, pos.X, pos.Y);
        }

        /// <summary>
        /// Handles the DragOver event of the tvSensors control.  (Win32-Api Version)
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void tvSensors_DragOver(object sender, DragEventArgs e)
        {
            if (!(sender is Control control))
            {
                return;
            }

            /* Get the position in the client area of the parent form (otherwise flickering) */
            Point pos = control.FindForm().PointToClient(new Point(e.X, e.Y));
            DragDropAPI.ImageList_DragMove(pos.X, pos.Y);

            // The tree itself never accepts drops; drop targets are expected elsewhere.
            e.Effect = DragDropEffects.None; // Show the cursor as no drop is allowed
        }

        /// <summary>
        /// Handles the DragLeave event of the tvSensors control. (Win32-Api Version)
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tvSensors_DragLeave(object sender, EventArgs e)
        {
            // Release Win32-Api _DragMove
            if (!(sender is Control control))
            {
                return;
            }

            DragDropAPI.ImageList_DragLeave(control.FindForm().Handle);
        }

        private void tvSensors_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Hide the mouse cursor as we use the Win32-Api drag image instead
            if (e.Effect == DragDropEffects.Move)
            {
                // For moves the system cursor is hidden behind the Win32 drag image.
                e.UseDefaultCursors = false;
                if (sender is Control control)
                {
                    control.Cursor = Cursors.Default;
                }
            }
            else
            {
                e.UseDefaultCursors = true;
            }
        }

        /// <summary>
        /// Handles the PropertyValueChanged event of the pgSensorSettings control.
        /// </summary>
        /// <param name="s">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyValueChangedEventArgs"/> instance containing the event data.</param>
        private void pgSensorSettings_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Save settings of the selected node and update settings
            var node = tvSensors.SelectedNode;
            // Any old size warning is cleared before the new value is checked.
            ShowAlert(null);
            try
            {
                var curSensor = pgSensorSettings.SelectedObject as Sensor;
                var curCanSensor = pgSensorSettings.SelectedObject as CanSensor;

                var propertyDescriptor = e.ChangedItem.PropertyDescriptor;

                var isNonCanSensor = (curSensor != null);

                var isMaxElectricalProperty = (curSensor != null) &&
                                              (propertyDescriptor.Name == "MaxElectrical");
                var isNumberOfPointsOfLinearTableProperty = isNonCanSensor &&
                                                            (propertyDescriptor.Name == "NumberOfUsedPoints") &&
                                                            (propertyDescriptor.ComponentType == typeof(LinTable));

                var isNumberOfSegmentsOfPolynomProperty = isNonCanSensor &&
                                                          (propertyDescriptor.Name == "NumberOfUsedSegments") &&
                                                          (propertyDescriptor.ComponentType == typeof(Polynom));

                var isNumberOfCoefficientsOfPolynomSegmentProperty = isNonCanSensor &&
                                                                     (propertyDescriptor.Name ==
                                                                      "NumberOfUsedCoefficients") &&
                                                                     (propertyDescriptor.ComponentType ==
                                                                      typeof(Polynom.Segment));

                var isScalingProperty = isNonCanSensor &&
                                        IsScalingParameter(e.ChangedItem);

                var isThermoCoupleTypeProperty = isNonCanSensor &&
                                                 (propertyDescriptor.Name == "ThermoCoupleType") &&
                                                 (propertyDescriptor.ComponentType == typeof(ThermoCouple));

                // Changing scaling or thermocouple type makes the electrical range invalid, so it
                // is reset.
                if (isScalingProperty || isThermoCoupleTypeProperty)
                {
                    ResetElectricalRange(curSensor.SensorType.ActiveObject as ISensorCommons);
                }

                if (isMaxElectricalProperty)
                {
                    // With ZeroSpan or Off scaling the maximum electrical value is not applied;
                    // the user is told why instead.
                    if ((curSensor.ScalingType.ActiveType == eScalingTypes.ZeroSpan) ||
                        (curSensor.ScalingType.ActiveType == eScalingTypes.Off))
                    {
                        var infoTitle = Resources.MaxElecCannotBeChangedIfScalingIsZeroSpanTitle;
                        var infoMessage = Resources.MaxElecCannotBeChangedIfScalingIsZeroSpanMessage;

                        if (curSensor.ScalingType.ActiveType == eScalingTypes.Off)
                        {
                            infoMessage = Resources.MaxElecCannotBeChangedIfScalingIsOffMessage;
                        }

                        MessageBoxEx.Show(infoMessage, infoTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        ResetElectricalRange(curSensor.SensorType.ActiveObject as ISensorCommons);
                    }
                }
                else if (isNumberOfPointsOfLinearTableProperty)
                {
                    // Only a warning is shown: more than 2 points in a linear table are
                    // unsupported by the device; the value itself is kept.
                    if ((int)e.ChangedItem.Value > 2)
                    {
                        ShowAlert(Resources.QuantumX_does_not_support_more_than_0_points_1_in_a_linear_table, 2, e.ChangedItem.Value);
                    }
                }
                else if (isNumberOfSegmentsOfPolynomProperty)
                {
                    // Warning above 20 polynomial segments; the value is kept.
                    if ((int)e.ChangedItem.Value > 20)
                    {
                        ShowAlert(Resources.QuantumX_might_not_support_more_than_0_segments_1_in_a_polynomial, 20, e.ChangedItem.Value);
                    }
                }
                else if (isNumberOfCoefficientsOfPolynomSegmentProperty)
                {
                    // Warning above 5 coefficients per polynomial segment; the value is kept.
                    if ((int)e.ChangedItem.Value > 5)
                    {
                        ShowAlert(Resources.QuantumX_does_not_support_more_than_0_coefficients_1_in_a_polynomial_segment, 5, e.ChangedItem.Value);
                    }
                }

                var info = (DatabaseUtils.InfoTag)node.Tag;
                if (info.IsEditable)
                {
                    // Retrieve last linear table values for option NumberOfPoints = 2 => coerced to 1
                    // This seems to be necessary to retrieve the reloaded values from dll-libary
                    if ((e.ChangedItem.Value is LinTable table1) &&
                        (e.OldValue is LinTable table2))
                    {
                        // When the whole table object was replaced, its values are copied into the
                        // old instance through XML.
                        table2.ConvertFromXML(table1.ConvertToXML());
                    }

                    if (info.SensorType == DatabaseUtils.InfoTag.SensorTypes.CAN)
                    {
                        info.CanSensor = curCanSensor;
                    }
                    else
                    {
                        info.Sensor = curSensor;
                    }

                    // The edit is saved, then the sensor is read back so the grid shows what was
                    // actually stored.
                    DatabaseUtils.ModifySensor(node);

                    if (info.SensorType == DatabaseUtils.InfoTag.SensorTypes.CAN)
                    {
                        SetPropertyGridSelectedObject(pgSensorSettings, CanDatabaseUtils.ReadCanSensor(node));
                    }
                    else
                    {
                        SetPropertyGridSelectedObject(pgSensorSettings, DatabaseUtils.ReadSensor(node));
                    }

                    tvSensors_AfterSelect(tvSensors, new TreeViewEventArgs(node));
                    if (cbShowAllProperies.Checked)
                    {
                        pgSensorSettings.ExpandAllGridItems();
                    }
                }
                else
                {
                    // For a read-only node the edit is not saved; the grid reloads the unchanged
                    // object, discarding it.
                    if (info.SensorType == DatabaseUtils.InfoTag.SensorTypes.CAN)
                    {
                        if (info.CanSensor != null)
                        {
                            SetPropertyGridSelectedObject(pgSensorSettings, info.CanSensor);
                        }
                        else
                        {
                            SetPropertyGridSelectedObject(pgSensorSettings, CanDatabaseUtils.ReadCanSensor(node));
                        }
                    }
                    else
                    {
                        SetPropertyGridSelectedObject(pgSensorSettings, DatabaseUtils.ReadSensor(node));
                    }
                }
            }
            catch (Exception exeption)
            {
                Trace.TraceError(exeption.Message);
                MessageBoxEx.Show(exeption.Message, exeption.Source, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // After an error the node is reselected so the grid shows the stored state again.
                tvSensors_AfterSelect(tvSensors, new TreeViewEventArgs(node));
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the cbShowAllProperies control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cbShowAllProperies_CheckedChanged(object sender, EventArgs e)
        {
            if (cbShowAllProperies.Checked)
            {
                pgSensorSettings.ExpandAllGridItems();
            }
            else
            {
                var obj = pgSensorSettings.SelectedObject;
                // Clearing and resetting the object rebuilds the grid in its collapsed default
                // layout.
                pgSensorSettings.SelectedObject = null;
                SetPropertyGridSelectedObject(pgSensorSettings, obj);
            }

            // The choice is kept in settings for the next session.
            Settings.Default.ExpandAllProperties = cbShowAllProperies.Checked;
        }

        #endregion Methods
    }
}
