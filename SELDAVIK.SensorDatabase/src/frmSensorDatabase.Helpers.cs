using DevComponents.DotNetBar;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.DeviceComponents;
using SELDAVIK.Modules;
using SELDAVIK.SensorDatabase.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace SELDAVIK.SensorDatabase
{
    public partial class frmSensorDatabase : Office2007RibbonForm, IAppAddInSensorDB, IAppAddIn
    {
        #region Recent items

        void CreateRecentHelper(ItemPanel filesItemPanel, ItemPanel placesItemPanel)
        {
            m_RecentHelper = new RecentHelper(filesItemPanel, placesItemPanel, recentFile_Click, recentPlace_Click,
                                              () => Settings.Default.RecentFiles, s => Settings.Default.RecentFiles = s);
            m_RecentHelper.LoadRecentItemsListFromSettings();

            // The stored list keeps no tags; the "DBC" tag makes a recent .dbc file reopen as a CAN
            // database.
            foreach (BaseItem item in filesItemPanel.Items)
            {
                if (item is PinnedEntry entry && string.Equals(Path.GetExtension(entry), ".dbc", StringComparison.OrdinalIgnoreCase))
                {
                    entry.Tag = "DBC";
                }
            }
        }

        #endregion

        #region Databases

        /// <summary>
        /// The maker's read-only database, beside the program.
        /// </summary>
        const string c_SELDAVIKSensorDatabaseFileName = "SELDAVIKSensorDatabase.sdb";

        /// <summary>
        /// The columns a user database may be sorted by (the Tags of the sort buttons). The value
        /// goes into the ORDER BY of the tree query, so nothing else is let through.
        /// </summary>
        static readonly string[] s_SortColumns = { "PositionIndex", "SNR", "Description", "GenericType" };

        void LoadSeldavikSensorDatabase()
        {
            string filePath = Path.Combine(Application.StartupPath, c_SELDAVIKSensorDatabaseFileName);
            if (!File.Exists(filePath))
            {
                Trace.TraceWarning("LoadSeldavikSensorDatabase() - {0} not found", filePath);
                return;
            }

            m_SELDAVIKSensorDataBaseConnectionString = Settings.Default.UserSensorDataBaseConnectionStingWithoutPath + filePath;
            m_SELDAVIKSensorDatabaseRootNode.ToolTipText = filePath;
            m_SELDAVIKSensorDatabaseRootNode.Tag = new DatabaseUtils.InfoTag(m_SELDAVIKSensorDataBaseConnectionString, "0",
                DatabaseUtils.InfoTag.NodeTypes.GroupEntry, false, DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, (Sensor)null);
            DatabaseUtils.BuildTreeview(0, m_SELDAVIKSensorDatabaseRootNode, m_SELDAVIKSensorDataBaseConnectionString, false, GetSortColumn());
        }

        /// <summary>
        /// Opens the user databases of the settings again. A database that fails is taken out of
        /// the settings and reported once. At the start the node selected last is selected again.
        /// </summary>
        void ReloadAllUserSensorDatabases(bool isStartup)
        {
            var failedPaths = new List<string>();
            foreach (string filePath in GetUserDBFilePathsFromSettings())
            {
                if (!OpenUserDatabase(filePath, false, true))
                {
                    failedPaths.Add(filePath);
                }
            }

            foreach (string filePath in failedPaths)
            {
                RemoveUserDBFileNameFromSettings(filePath);
            }

            if (failedPaths.Count > 0)
            {
                MessageBoxEx.Show(string.Format(Resources.UserSensorDatabaseReOpenError, string.Join(Environment.NewLine, failedPaths)) +
                                  Environment.NewLine + Resources.There_is_no_further_attempt_to_load_this_database,
                                  Resources.OpenDatabasFileSelectionDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (isStartup)
            {
                SelectLastSelectedNode();
            }
        }

        /// <summary>
        /// Opens a user database as a node under the user databases and keeps its path in the
        /// settings. A database already open is only selected. A reload (start, sort) shows no
        /// messages and selects nothing; its failures are returned for the caller to report.
        /// </summary>
        bool OpenUserDatabase(string filePath, bool addToRecentItems, bool isReload = false)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            foreach (TreeNode node in m_UserSensorDatabaseRootNode.Nodes)
            {
                if (node.ToolTipText == filePath)
                {
                    if (!isReload)
                    {
                        tvSensors.SelectedNode = node;
                    }
                    return true;
                }
            }

            if (!File.Exists(filePath))
            {
                if (!isReload)
                {
                    MessageBoxEx.Show(string.Format(Resources.File_0_not_found, filePath), Resources.OpenDatabasFileSelectionDialogTitle,
                                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }

            // A write-protected file is shown, but can't be edited.
            bool isEditable = (File.GetAttributes(filePath) & FileAttributes.ReadOnly) == 0;
            if (!isEditable && !isReload)
            {
                MessageBoxEx.Show(Resources.UserSensorDatabaseIsWriteProtectedText, Resources.UserSensorDatabaseIsWriteProtectedTitle,
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            string connectionString = Settings.Default.UserSensorDataBaseConnectionStingWithoutPath + filePath;
            TreeNode databaseNode = CreateTreeNode(Path.GetFileNameWithoutExtension(filePath), c_UserSensorDatabaseRootNodeName,
                                                   tvSensors.ImageList.Images.IndexOfKey("UserDatabase"));
            databaseNode.ToolTipText = filePath;
            databaseNode.Tag = new DatabaseUtils.InfoTag(connectionString, "0", DatabaseUtils.InfoTag.NodeTypes.GroupEntry, isEditable,
                                                         DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, (Sensor)null);
            try
            {
                // An older database gets the columns of this version; a read-only one stays as it is.
                if (isEditable)
                {
                    if (!isReload && string.CompareOrdinal(DatabaseUtils.GetDatabaseVersion(connectionString), DatabaseUtils.VERSION) < 0)
                    {
                        MessageBoxEx.Show(Resources.UserSensorDatabaseOlderFormatMessage, Resources.UserSensorDatabaseOlderFormatTitle,
                                          MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    DatabaseUtils.AssertDatabaseCompatibility(connectionString);
                }

                // The node goes into the tree first: the tree query looks at its parent.
                m_UserSensorDatabaseRootNode.Nodes.Add(databaseNode);
                DatabaseUtils.BuildTreeview(0, databaseNode, connectionString, isEditable, GetSortColumn());
            }
            catch (Exception ex)
            {
                Trace.TraceError("OpenUserDatabase() - {0} - {1}", filePath, ex.Message);
                databaseNode.Remove();
                if (!isReload)
                {
                    MessageBoxEx.Show(Resources.UserSensorDatabaseWrongFormatMessage + Environment.NewLine + ex.Message,
                                      Resources.UserSensorDatabaseWrongFormatTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }

            m_UserSensorDataBaseConnectionString = connectionString;
            AddUserDBFileNameToSettings(filePath);
            if (addToRecentItems)
            {
                m_RecentHelper?.AddRecentItem(filePath);
            }

            if (!isReload)
            {
                m_UserSensorDatabaseRootNode.Expand();
                databaseNode.Expand();
                tvSensors.SelectedNode = databaseNode;
            }
            return true;
        }

        string GetSortColumn()
        {
            string sortBy = Settings.Default.SortUserSensorDatabaseBy;
            return s_SortColumns.Contains(sortBy) ? sortBy : s_SortColumns[0];
        }

        List<string> GetUserDBFilePathsFromSettings()
        {
            return SplitPaths(Settings.Default.OpenUserSensorDataBases);
        }

        void AddUserDBFileNameToSettings(string filePath)
        {
            List<string> filePaths = GetUserDBFilePathsFromSettings();
            if (!filePaths.Contains(filePath))
            {
                filePaths.Add(filePath);
                Settings.Default.OpenUserSensorDataBases = string.Join(";", filePaths);
            }
        }

        void RemoveUserDBFileNameFromSettings(string filePath)
        {
            List<string> filePaths = GetUserDBFilePathsFromSettings();
            if (filePaths.Remove(filePath))
            {
                Settings.Default.OpenUserSensorDataBases = string.Join(";", filePaths);
            }
        }

        static List<string> SplitPaths(string paths)
        {
            return (paths ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// The folder of a stored path for a file dialog; empty when there is none.
        /// </summary>
        static string GetDirectoryName(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return string.Empty;
            }

            try
            {
                return Path.GetDirectoryName(filePath) ?? string.Empty;
            }
            catch (ArgumentException)
            {
                return string.Empty;
            }
        }

        #endregion

        #region CAN databases

        /// <summary>
        /// Opens the CAN databases of the settings again; those that fail are reported and left
        /// out of the settings.
        /// </summary>
        void ReloadAllCanDatabases()
        {
            var errors = new StringBuilder();
            foreach (string filePath in SplitPaths(Settings.Default.OpenCANDataBases))
            {
                if (!LoadCanDatabase(filePath, out string errorMessage))
                {
                    errors.AppendLine(string.Format(Resources.CANDatabaseReOpenError, filePath));
                }
            }

            SaveOpenCanDBsInSettings();
            if (errors.Length > 0)
            {
                MessageBoxEx.Show(errors + Resources.There_is_no_further_attempt_to_load_this_database, Resources.Open_CAN_database,
                                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens a .dbc file as a CAN database node. Only a file read without errors is kept in
        /// the settings; the error text is returned for the caller to show.
        /// </summary>
        void OpenCanDatabase(string filePath, out string errorMessage)
        {
            if (LoadCanDatabase(filePath, out errorMessage))
            {
                // The tag makes the recent entry reopen as a CAN database.
                PinnedEntry entry = m_RecentHelper?.AddRecentItem(filePath);
                if (entry != null)
                {
                    entry.Tag = "DBC";
                }
            }

            if (string.IsNullOrEmpty(errorMessage))
            {
                SaveOpenCanDBsInSettings();
            }
        }

        bool LoadCanDatabase(string filePath, out string errorMessage)
        {
            errorMessage = null;
            foreach (TreeNode node in m_CANSensorDatabaseRootNode.Nodes)
            {
                if (node.ToolTipText == filePath)
                {
                    tvSensors.SelectedNode = node;
                    return true;
                }
            }

            if (!File.Exists(filePath))
            {
                errorMessage = string.Format(Resources.File_0_not_found, filePath);
                return false;
            }

            TreeNode databaseNode = CreateTreeNode(Path.GetFileName(filePath), c_CANSensorDatabaseRootNodeName,
                                                   tvSensors.ImageList.Images.IndexOfKey("CAN"));
            databaseNode.ToolTipText = filePath;
            databaseNode.Tag = new DatabaseUtils.InfoTag(string.Empty, filePath, DatabaseUtils.InfoTag.NodeTypes.GroupEntry, false,
                                                         DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, (CanSensor)null);
            if (!CanDatabaseUtils.ParseDbcFileToTreeCollection(filePath, databaseNode, tvSensors.ImageList, 0, 0, out string parseErrors))
            {
                errorMessage = string.Format(Resources.CANDBFileFormatNotValid, filePath);
                return false;
            }

            if (!string.IsNullOrEmpty(parseErrors))
            {
                errorMessage = string.Format(Resources.Some_errors_occurred_while_parsing_the_DBC_filen0nsee_the_log_for_more_information, filePath);
            }

            m_CANSensorDatabaseRootNode.Nodes.Add(databaseNode);
            m_CANSensorDatabaseRootNode.Expand();
            tvSensors.SelectedNode = databaseNode;
            return true;
        }

        void SaveOpenCanDBsInSettings()
        {
            string filePaths = string.Join(";", m_CANSensorDatabaseRootNode.Nodes.Cast<TreeNode>().Select(node => node.ToolTipText));
            if (Settings.Default.OpenCANDataBases != filePaths)
            {
                Settings.Default.OpenCANDataBases = filePaths;
            }
        }

        #endregion

        #region Search

        /// <summary>
        /// Searches the database of the selected node for sensors whose description or TID (CAN:
        /// signal name or identifier) holds the text; the hits replace the search results.
        /// </summary>
        void SearchSensors(string searchText)
        {
            m_StopSearchingDatabase = false;
            TreeNode databaseNode = GetDatabaseNode(tvSensors.SelectedNode);
            if (databaseNode == null)
            {
                return;
            }

            SetWaitCursor();
            try
            {
                if (databaseNode.Parent == m_CANSensorDatabaseRootNode)
                {
                    CanDatabaseUtils.SearchForSensorsWithinCANDB(m_SearchResults, databaseNode, searchText ?? string.Empty, ref m_StopSearchingDatabase);
                }
                else if (databaseNode.Tag is DatabaseUtils.InfoTag infoTag && !string.IsNullOrEmpty(infoTag.ConnectionString))
                {
                    DatabaseUtils.SearchForSensorsNEW(m_SearchResults, databaseNode, searchText ?? string.Empty, ref m_StopSearchingDatabase);
                }

                m_SearchResults.Expand();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                MessageBoxEx.Show(ex.Message, "SELDAVIKSensorDatabase Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                SetDefaultCursor();
            }
        }

        /// <summary>
        /// The database node a node lies in: a user or CAN database node or the maker's database;
        /// null outside of them.
        /// </summary>
        TreeNode GetDatabaseNode(TreeNode node)
        {
            for (; node != null; node = node.Parent)
            {
                if (node == m_SELDAVIKSensorDatabaseRootNode || node.Parent == m_UserSensorDatabaseRootNode ||
                    node.Parent == m_CANSensorDatabaseRootNode)
                {
                    return node;
                }
            }

            return null;
        }

        #endregion

        #region Tree helpers

        /// <summary>
        /// Selects the node whose path the settings keep (see tvSensors_AfterSelect), or the
        /// deepest node of that path that still exists.
        /// </summary>
        void SelectLastSelectedNode()
        {
            string[] segments = (Settings.Default.FullPathOfLastSelectedNode ?? string.Empty).Split('\\');
            if (segments.Length < 2)
            {
                return;
            }

            TreeNode node = m_TreeviewRoot.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Name == segments[1]);
            for (int i = 2; node != null && i < segments.Length; i++)
            {
                TreeNode child = node.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == segments[i] || n.Name == segments[i]);
                if (child == null)
                {
                    break;
                }
                node = child;
            }

            if (node != null)
            {
                tvSensors.SelectedNode = node;
            }
        }

        /// <summary>
        /// Whether the cut or copied node is the given node or lies below it.
        /// </summary>
        bool NodeIsWithinClipboardNodes(TreeNode node)
        {
            foreach (TreeNode clipboardNode in new[] { m_CutNode, m_CopyNode })
            {
                for (TreeNode n = clipboardNode; n != null; n = n.Parent)
                {
                    if (n == node)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        static bool TextExistsTopLevel(TreeNodeCollection nodes, string text)
        {
            return nodes.Cast<TreeNode>().Any(node => node.Text == text);
        }

        static void SetPropertyGridSelectedObject(PropertyGrid propertyGrid, object selectedObject)
        {
            propertyGrid.SelectedObject = selectedObject;
        }

        static void EnsureNodeVisibleOrCentered(TreeView treeView)
        {
            TreeNode node = treeView.SelectedNode;
            if (node != null && treeView.IsHandleCreated && !treeView.ClientRectangle.Contains(node.Bounds))
            {
                node.EnsureVisible();
            }
        }

        /// <summary>
        /// The node below the databases root that the node lies in (a databases root), or the
        /// search results node for a search hit.
        /// </summary>
        TreeNode GetSecondLevelNode(TreeNode node)
        {
            while (node.Parent != null && node.Parent != m_TreeviewRoot)
            {
                node = node.Parent;
            }

            return node;
        }

        void SetTreeViewDragImageInImageList(TreeView treeView, TreeNode node)
        {
            SetDragImage(treeView, new[] { node });
        }

        void SetTreeViewDragImagesInImageList(TreeView treeView, TreeNode node)
        {
            SetDragImage(treeView, node.Nodes.Cast<TreeNode>().ToArray());
        }

        /// <summary>
        /// Draws the icons and texts of the nodes, one per row, as the only image of the drag
        /// image list. An image list holds at most 256 x 256 pixels, so longer lists are cut.
        /// </summary>
        void SetDragImage(TreeView treeView, TreeNode[] nodes)
        {
            int rowHeight = treeView.ItemHeight;
            int textLeft = treeView.ImageList.ImageSize.Width + 2;
            int width = textLeft + nodes.Select(node => TextRenderer.MeasureText(node.Text, treeView.Font).Width).DefaultIfEmpty(1).Max();
            var bitmap = new Bitmap(System.Math.Min(256, width), System.Math.Min(256, System.Math.Max(1, nodes.Length) * rowHeight));
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                for (int i = 0; i < nodes.Length && i * rowHeight < bitmap.Height; i++)
                {
                    if (nodes[i].ImageIndex >= 0 && nodes[i].ImageIndex < treeView.ImageList.Images.Count)
                    {
                        graphics.DrawImage(treeView.ImageList.Images[nodes[i].ImageIndex], 0, i * rowHeight);
                    }
                    TextRenderer.DrawText(graphics, nodes[i].Text, treeView.Font, new System.Drawing.Point(textLeft, i * rowHeight), treeView.ForeColor);
                }
            }

            m_ImageListDrag.Images.Clear();
            m_ImageListDrag.ImageSize = bitmap.Size;
            m_ImageListDrag.Images.Add(bitmap);
        }

        #endregion

        #region Property grid

        /// <summary>
        /// Hands an alert to the host; standalone, the status bar shows it. Null clears it.
        /// </summary>
        private void ShowAlert(string text)
        {
            Action<string> doShowAlert = ((IAppAddIn)this).DoShowAlert;
            if (doShowAlert != null)
            {
                doShowAlert(text);
            }
            else
            {
                labelStatus.Text = text ?? string.Empty;
            }
        }

        private void ShowAlert(string format, params object[] args)
        {
            ShowAlert(string.Format(format, args));
        }

        /// <summary>
        /// Whether the changed grid item is a part of the sensor's scaling.
        /// </summary>
        static bool IsScalingParameter(GridItem item)
        {
            for (; item != null; item = item.Parent)
            {
                PropertyDescriptor descriptor = item.PropertyDescriptor;
                if (descriptor != null && (descriptor.PropertyType == typeof(ScalingType) || descriptor.ComponentType == typeof(ScalingType)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the electrical range back to the default of the sensor type (for example
        /// ±MaxElectrical), as for a database record that holds no range.
        /// </summary>
        static void ResetElectricalRange(ISensorCommons sensorCommons)
        {
            if (sensorCommons != null)
            {
                DatabaseUtils.SetElectricalRange(sensorCommons, 0.0, 0.0);
            }
        }

        #endregion

        #region Settings and version

        void SaveSettings()
        {
            m_RecentHelper?.SaveRecentItemsList();
            SaveOpenCanDBsInSettings();
            Settings.Default.Save();
        }

        /// <summary>
        /// Fills the program version and the database format into the version text of the help
        /// page ("{0}", "{1}").
        /// </summary>
        void SetVersionInformation()
        {
            lblVersion.Text = string.Format(lblVersion.Text ?? string.Empty, Assembly.GetExecutingAssembly().GetName().Version, DatabaseUtils.VERSION);
        }

        #endregion
    }
}
