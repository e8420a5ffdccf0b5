/*
 * Handles the sensor database form's ribbon commands: clearing recent or pinned entries, creating,
 * opening, saving, removing and sorting user database files, adding and removing CAN databases,
 * and adding or deleting groups and sensors in the tree. File dialogs supply paths that go to
 * OpenUserDatabase or OpenCanDatabase, which fill tvSensors. A database root node's ToolTipText is
 * used as its file path, so several handlers call SelectDBRootNode first to move the selection
 * onto that root. Tree edits are passed to DatabaseUtils through each node's InfoTag, which
 * carries the connection string and the sensor object, while the Settings paths remember the last
 * folders used.
 */
using DevComponents.DotNetBar;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.DeviceComponents;
using SELDAVIK.Modules;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace SELDAVIK.SensorDatabase
{
	public partial class frmSensorDatabase : Office2007RibbonForm, IAppAddInSensorDB, IAppAddIn
	{

		#region Eventhandling remove pinned entry

		/// <summary>
		/// Acts only when the context menu was opened from the recent-file or the recent-place
		/// list; if neither flag is set, the click came from elsewhere and is ignored.
		/// </summary>
		private void bixRemovePinnedEntry_Click(object sender, EventArgs e)
		{
			if (!m_IsRecentFileListPopup && !m_IsRecentPlaceListPopup)
				return;

			// With no remembered entry under the popup, there is nothing to remove.
			if (m_RecentEntryPopup == null)
				return;

			m_RecentHelper.RemoveRecentItem(m_RecentEntryPopup);
		}



		/// <summary>
		/// Removes every entry of one recent list rather than a single one.
		/// </summary>
		private void bixRemoveAllPinnedEntries_Click(object sender, EventArgs e)
		{
			if (!m_IsRecentFileListPopup && !m_IsRecentPlaceListPopup)
				return;

			// The flag tells the helper which list the popup came from; because of the guard
			// above, false here means the recent-place popup was open.
			m_RecentHelper.RemoveAllRecentItems(m_IsRecentFileListPopup);
		}

		#endregion Eventhandling remove pinned entry


		#region Event handling user database

		/// <summary>
		/// Creates a new user database by copying a bundled template from the application folder to
		/// the chosen path, then opens that copy and stores the path as the last save location.
		/// </summary>
		private void btnNewDatabase_Click(object sender, EventArgs e)
		{
			// Documents\SELDAVIK is used only as the fallback folder below.
			string rootDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SELDAVIK");

			// Starts the dialog in the folder of the last saved or created database.
			this.saveFileDialog1.InitialDirectory = GetDirectoryName(SELDAVIK.SensorDatabase.Properties.Settings.Default.SaveUserSensorDataBasePath);
			this.saveFileDialog1.Filter = SELDAVIK.SensorDatabase.Properties.Resources.FileDialogFilter;
			this.saveFileDialog1.Title = SELDAVIK.SensorDatabase.Properties.Resources.NewDatabaseFileSelectionDialogTitle;
			this.saveFileDialog1.FileName = string.Empty;
			// Quotes are trimmed before the empty check, so a setting that holds only quotes also
			// falls back to Documents\SELDAVIK. That folder is created if missing; if this fails,
			// the error is only traced and the dialog opens at its own default folder.
			if (string.IsNullOrEmpty(this.saveFileDialog1.InitialDirectory.Trim(new char[] { '"' })))
			{
				try
				{
					if (!Directory.Exists(rootDir))
					{
						Directory.CreateDirectory(rootDir);
					}
					this.saveFileDialog1.InitialDirectory = rootDir;
				}
				catch (Exception ex)
				{
					Trace.TraceError("Error creating or accessing directory: \"{0}\" - {1} ({2})", rootDir, ex.Message, ex.GetType().Name);
				}
			}
			if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// A German UI culture gets the _D template; every other culture gets the _E
				// template. The third argument true lets the copy replace a file that already
				// exists at the chosen path.
				if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de")
				{
					File.Copy(Path.Combine(Application.StartupPath, "UserSensorDatabase_D.sdb"), this.saveFileDialog1.FileName, true);
				}
				else
				{
					File.Copy(Path.Combine(Application.StartupPath, "UserSensorDatabase_E.sdb"), this.saveFileDialog1.FileName, true);
				}

				// The setting is written only after the open call. There is no try block here, so
				// a failing copy or open leaves the setting unchanged and the exception leaves the
				// handler.
				OpenUserDatabase(this.saveFileDialog1.FileName, true, false);
				SELDAVIK.SensorDatabase.Properties.Settings.Default.SaveUserSensorDataBasePath = this.saveFileDialog1.FileName;
			}
		}

		/// <summary>
		/// Lets the user pick an existing database file and opens it. Any exception, including one
		/// thrown while opening, is traced and shown in an error box instead of propagating.
		/// </summary>
		private void btnOpenDatabase_Click(object sender, EventArgs e)
		{
			var rootDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SELDAVIK");

			try
			{
				this.openFileDialog1.Multiselect = false;
				this.openFileDialog1.FileName = string.Empty;
				this.openFileDialog1.CheckFileExists = true;
				this.openFileDialog1.Filter = SELDAVIK.SensorDatabase.Properties.Resources.FileDialogFilter;
				this.openFileDialog1.Title = SELDAVIK.SensorDatabase.Properties.Resources.OpenDatabasFileSelectionDialogTitle;
				// The last path in the stored user-database list sets the starting folder. When no
				// paths are stored, LastOrDefault returns null and that value is passed on to
				// GetDirectoryName.
				string lastOpenPath = GetUserDBFilePathsFromSettings().LastOrDefault();
				this.openFileDialog1.InitialDirectory = GetDirectoryName(lastOpenPath);
				// Uses the same quote-trimmed empty check and Documents\SELDAVIK fallback as the
				// new-database handler.
				if (String.IsNullOrEmpty(this.openFileDialog1.InitialDirectory.Trim(new[] { '"' })))
				{
					try
					{
						if (!Directory.Exists(rootDir))
						{
							Directory.CreateDirectory(rootDir);
						}
						this.openFileDialog1.InitialDirectory = rootDir;
					}
					catch (Exception ex)
					{
						Trace.TraceError("Error creating or accessing directory: \"{0}\" - {1} ({2})", rootDir, ex.Message, ex.GetType().Name);
					}
				}
				if (this.openFileDialog1.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				string filePath = this.openFileDialog1.FileName;
				// An empty file name falls back to the default database file in
				// Documents\SELDAVIK.
				if (string.IsNullOrEmpty(filePath))
				{
					filePath = Path.Combine(rootDir, "UserSensorDatabase.sdb");
				}
				OpenUserDatabase(filePath, true, false);

			}
			catch (Exception ex)
			{
				Trace.TraceError(ex.Message);
				MessageBoxEx.Show(ex.Message, "SELDAVIKSensorDatabase Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Saves the selected database under a new name. For a non-.sdbx target the file is copied
		/// and the tree is switched to the copy. For .sdbx the file is converted and the tree keeps
		/// the original.
		/// </summary>
		private void btnSaveDatabase_Click(object sender, EventArgs e)
		{
			// Moves the selection to the database root so that ToolTipText below is the source
			// file path.
			SelectDBRootNode();

			var rootDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SELDAVIK");
			this.saveFileDialog1.InitialDirectory = GetDirectoryName(SELDAVIK.SensorDatabase.Properties.Settings.Default.SaveUserSensorDataBasePath);
			this.saveFileDialog1.Title = SELDAVIK.SensorDatabase.Properties.Resources.SaveDatabaseFileSelectionDialogTitle;
			this.saveFileDialog1.Filter = SELDAVIK.SensorDatabase.Properties.Resources.SaveFileDialogFilter;
			this.saveFileDialog1.FileName = string.Empty;

			// Filter index saved before the dialog runs, because the user's filter choice changes
			// it. It is written back only after an SDBX conversion.
			int index = saveFileDialog1.FilterIndex;
			if (String.IsNullOrEmpty(this.saveFileDialog1.InitialDirectory.Trim(new[] { '"' })))
			{
				try
				{
					if (!Directory.Exists(rootDir))
					{
						Directory.CreateDirectory(rootDir);
					}
					this.saveFileDialog1.InitialDirectory = rootDir;
				}
				catch (Exception ex)
				{
					Trace.TraceError("Error creating or accessing directory: \"{0}\" - {1} ({2})", rootDir, ex.Message, ex.GetType().Name);
				}
			}
			if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// Saving over either bundled template is refused with a warning. The chosen name
				// is compared as an exact string with the two combined template paths.
				if (saveFileDialog1.FileName == Path.Combine(Application.StartupPath, "UserSensorDatabase_D.sdb")
					|| saveFileDialog1.FileName == Path.Combine(Application.StartupPath, "UserSensorDatabase_E.sdb")
				   )
				{
					MessageBoxEx.Show(SELDAVIK.SensorDatabase.Properties.Resources.OverwriteUserDatabaseTemplate, SELDAVIK.SensorDatabase.Properties.Resources.SaveDatabaseFileSelectionDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// The extension check ignores case through ToLowerInvariant, so ".SDBX" also takes
				// the conversion branch.
				if (Path.GetExtension(saveFileDialog1.FileName).ToLowerInvariant() != ".sdbx")
				{
					// The copy runs before the old node and settings entry are removed, so a
					// failed copy throws with the tree and settings still intact.
					File.Copy(tvSensors.SelectedNode.ToolTipText, this.saveFileDialog1.FileName, true);
					RemoveUserDBFileNameFromSettings(tvSensors.SelectedNode.ToolTipText);
					// The old database node is removed so the reopened copy does not show next to
					// it.
					tvSensors.SelectedNode.Parent.Nodes.Remove(tvSensors.SelectedNode);
					OpenUserDatabase(this.saveFileDialog1.FileName, false, false);
					SELDAVIK.SensorDatabase.Properties.Settings.Default.SaveUserSensorDataBasePath = this.saveFileDialog1.FileName;
				}
				else
				{
					//convert to SDBX
					try
					{
						var sdbxConverter = new QualeVex.SdbxConverter();
						sdbxConverter.Convert(tvSensors.SelectedNode.ToolTipText, this.saveFileDialog1.FileName);

					}
					catch (Exception ex)
					{
						MessageBoxEx.Show($"CX23 SDBX conversion error: {ex.Message}", SELDAVIK.SensorDatabase.Properties.Resources.SaveDatabaseFileSelectionDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					saveFileDialog1.FilterIndex = index;
				}
			}
		}

		/// <summary>
		/// Closes the selected database by dropping it from the settings list and the tree. This
		/// code deletes no file. The selection moves to the next sibling, else the previous one,
		/// else the parent.
		/// </summary>
		private void btnRemoveDatabase_Click(object sender, EventArgs e)
		{
			// Works on the whole database even when a group or sensor inside it was selected.
			SelectDBRootNode();

			var selNode = this.tvSensors.SelectedNode;
			if (selNode == null)
			{
				return;
			}
			RemoveUserDBFileNameFromSettings(selNode.ToolTipText);

			// The replacement selection is found before Remove, while the node's sibling and
			// parent links are still set.
			var nextNode = selNode.NextNode;
			if (nextNode == null)
			{
				nextNode = selNode.PrevNode;
				if (nextNode == null)
				{
					nextNode = selNode.Parent;
				}
			}
			selNode.Remove();
			this.tvSensors.SelectedNode = nextNode;
		}

		/// <summary>
		/// The clicked sort button's Tag string becomes the stored sort key. The user database root
		/// is then emptied and refilled so the new order applies. The sender must be a ButtonItem;
		/// otherwise the as-cast yields null and reading Tag throws.
		/// </summary>
		private void btnSortDatabase_Click(object sender, EventArgs e)
		{

			if (sender == null)
			{
				return;
			}
			SELDAVIK.SensorDatabase.Properties.Settings.Default.SortUserSensorDatabaseBy = (sender as ButtonItem).Tag as string;

			// Emptied first so the reload starts from a root with no old database nodes.
			m_UserSensorDatabaseRootNode.Nodes.Clear();

			ReloadAllUserSensorDatabases(false);

		}


		#endregion Event handling user database

		#region Event handling CAN database

		/// <summary>
		/// Adds a CAN database from a file the user picks. Loading runs between BeginUpdate and
		/// EndUpdate with a wait cursor, and the finally block restores both even if
		/// OpenCanDatabase throws.
		/// </summary>
		private void btnAddCanDatabase_Click(object sender, EventArgs e)
		{
			this.openFileDialog1.Multiselect = false;
			this.openFileDialog1.CheckFileExists = true;
			this.openFileDialog1.Filter = SELDAVIK.SensorDatabase.Properties.Resources.CANFileDialogFilter;
			this.openFileDialog1.InitialDirectory = GetDirectoryName(SELDAVIK.SensorDatabase.Properties.Settings.Default.OpenCANDataBasePath);
			this.openFileDialog1.Title = SELDAVIK.SensorDatabase.Properties.Resources.OpenCANDatabasFileSelectionDialogTitle;
			this.openFileDialog1.FileName = string.Empty;

			if (openFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			// A non-empty sResult returned by OpenCanDatabase is shown as a warning, followed by a
			// note that the database will not be opened automatically on the next start.
			string sResult = null;
			try
			{
				SetWaitCursor();
				//load database lines from database
				this.tvSensors.BeginUpdate();
				this.OpenCanDatabase(openFileDialog1.FileName, out sResult);
				// The path is stored even when sResult carries a warning; it is skipped only if
				// OpenCanDatabase throws.
				SELDAVIK.SensorDatabase.Properties.Settings.Default.OpenCANDataBasePath = openFileDialog1.FileName;
			}
			finally
			{
				this.tvSensors.EndUpdate();
				SetDefaultCursor();
			}

			if (!String.IsNullOrEmpty(sResult))
			{
				MessageBoxEx.Show(sResult +
								  Environment.NewLine +
								  Environment.NewLine +
								  Properties.Resources.The_database_will_not_be_opened_automatically_on_next_program_start,
								   Properties.Resources.Open_CAN_database,
								   MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Removes the selected CAN database node, then writes the remaining open CAN databases to
		/// the settings. A node must be selected, because selNode is used without a null check.
		/// </summary>
		private void btnRemoveCanDatabase_Click(object sender, EventArgs e)
		{
			SelectDBRootNode();

			var selNode = this.tvSensors.SelectedNode;

			// Picks the next selection in the same order as the user-database removal: next
			// sibling, previous sibling, then parent.
			var nextNode = selNode.NextNode ?? selNode.PrevNode ?? selNode.Parent;
			selNode.Remove();
			this.tvSensors.SelectedNode = nextNode;

			// Runs after Remove so the removed database is no longer among the saved entries.
			SaveOpenCanDBsInSettings();
		}

		#endregion Event handling CAN database

		#region Event handling user defined sensors/groups

		/// <summary>
		/// Adds a subgroup only when the selection is an editable group. The new group goes after
		/// the existing subgroups and before the first sensor. For children [G1, G2, S1] the loop
		/// stops at S1 with indexNumber 2. Every child's Tag must be an InfoTag, or the cast
		/// throws. The bare catch rethrows the exception unchanged.
		/// </summary>
		private void btnAddGroup_Click(object sender, EventArgs e)
		{
			try
			{
				if (((DatabaseUtils.InfoTag)this.tvSensors.SelectedNode.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.GroupEntry && ((DatabaseUtils.InfoTag)this.tvSensors.SelectedNode.Tag).IsEditable)
				{
					TreeNode newGroupNode = new TreeNode(SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewGroupNode);

					int indexNumber = 0;
					foreach (TreeNode node in this.tvSensors.SelectedNode.Nodes)
					{
						if (((DatabaseUtils.InfoTag)node.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.SensorEntry)
						{
							break;
						}
						indexNumber++;
					}
					this.tvSensors.SelectedNode.Nodes.Insert(indexNumber, newGroupNode);

					// The node is inserted before these calls, so its Parent and TreeView are
					// already set; the ImageList lookup needs TreeView.
					DatabaseUtils.AddGroup(newGroupNode);
					DatabaseUtils.FormatGroupNode(newGroupNode);
					newGroupNode.ImageIndex = newGroupNode.TreeView.ImageList.Images.IndexOfKey("Group");
					newGroupNode.SelectedImageIndex = newGroupNode.ImageIndex;
					newGroupNode.Parent.Expand();
					this.tvSensors.SelectedNode = newGroupNode;
					// Starts editing the label at once so the placeholder name can be replaced.
					newGroupNode.BeginEdit();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Deletes an editable group and everything under it, asking for confirmation only when the
		/// group has children. If the group is inside the current cut or copy source, both are
		/// cleared so a later paste cannot refer to the deleted nodes.
		/// </summary>
		private void btnDeleteGroup_Click(object sender, EventArgs e)
		{
			if (NodeIsWithinClipboardNodes(this.tvSensors.SelectedNode))
			{
				m_CutNode = null;
				m_CopyNode = null;
			}

			try
			{
				if (((DatabaseUtils.InfoTag)this.tvSensors.SelectedNode.Tag).NodeType == DatabaseUtils.InfoTag.NodeTypes.GroupEntry && ((DatabaseUtils.InfoTag)this.tvSensors.SelectedNode.Tag).IsEditable)
				{
					if (this.tvSensors.SelectedNode.Nodes.Count > 0)
					{
						var result = MessageBoxEx.Show(SELDAVIK.SensorDatabase.Properties.Resources.DeleteGroupDialogText,
																		 SELDAVIK.SensorDatabase.Properties.Resources.DeleteGroupDialogTitle,
																		 MessageBoxButtons.YesNo,
																		 MessageBoxIcon.Question);
						if (result != DialogResult.Yes)
						{
							return;
						}
					}

					SetWaitCursor();
					//refreh for disposing all filestreams
					pgSensorSettings.Refresh();
					// The database delete runs first, while the node is still in the tree, and
					// only then is the node taken off its parent.
					DatabaseUtils.DeleteGroup(this.tvSensors.SelectedNode);

					this.tvSensors.SelectedNode.Parent.Nodes.Remove(this.tvSensors.SelectedNode);
					SetDefaultCursor();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Adds a sensor whose kind comes from the clicked button's Tag. If a sensor is selected,
		/// the new one goes under the same parent right after it, e.g. a selection at index 3 gives
		/// index 4. If a group is selected, it goes after the group's leading subgroups, so for
		/// [G1, S1] the index is 1.
		/// </summary>
		private void btnAddSensor_Click(object sender, EventArgs e)
		{
			int indexNumber = 0;
			try
			{
				var infoTag = (DatabaseUtils.InfoTag)this.tvSensors.SelectedNode.Tag;
				// Read-only databases and groups get no new sensors.
				if (!infoTag.IsEditable)
				{
					return;
				}

				// The Tag is checked for null before the CAN/string switch below; a Tag outside
				// the known set returns in the default case.
				if ((sender as ButtonItem).Tag == null)
					return;

				TreeNode parentNode = this.tvSensors.SelectedNode;
				if (infoTag.NodeType == DatabaseUtils.InfoTag.NodeTypes.SensorEntry)
				{
					parentNode = this.tvSensors.SelectedNode.Parent;
					indexNumber = this.tvSensors.SelectedNode.Index + 1;
				}
				else
				{
					foreach (TreeNode node in parentNode.Nodes)
					{
						if (((DatabaseUtils.InfoTag)node.Tag).NodeType != DatabaseUtils.InfoTag.NodeTypes.GroupEntry)
						{
							break;
						}
						indexNumber++;
					}
				}

				var newSensorNode = new TreeNode();
				// Default CAN signal: identifier 600, standard frame, a 32-bit signed
				// little-endian value from bit 0, factor 1 and offset 0 (so physical equals raw),
				// and limits of ±1e20.
				if ((string)(sender as ButtonItem).Tag == "CAN")
				{
					newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewCanSensorNode;
					newSensorNode.Name = newSensorNode.Text;
					var sensor = new CanSensor()
					{
						SignalName = newSensorNode.Text,
						Identifier = 600,
						SignalType = eSignalType.Standard,
						ExtendedFrame = eExtendedFrame.Dissabled,
						BitSequence = eBitSequence.LittleEndian,
						RawValueFormat = eRawValueFormat.Signed32,
						StartBit = 0,
						SignalLength = 32,
						ScalingFactor = 1.0,
						ScalingOffset = 0.0,
						Min = -1e+20,
						Max = 1e+20,
						PhysicalUnit = ePhysicalUnits.CAN_Value,
						PhysicalUnitUser = "CAN",
						ModeStartbit = 0,
						ModeLength = 2,
						ModeBitSequence = eBitSequence.LittleEndian,
						ModeValueFormat = eModeValueFormats.Unsigned,
						ModeValue = 3
					};
					// The InfoTag's key is the identifier as text, here "600". The connection
					// string comes from the selected node's tag, which for a selected sensor is
					// the neighbouring sensor's.
					var infoTagSensor = new DatabaseUtils.InfoTag(((DatabaseUtils.InfoTag)this.tvSensors.SelectedNode.Tag).ConnectionString, sensor.Identifier.ToString(), DatabaseUtils.InfoTag.NodeTypes.SensorEntry, true, DatabaseUtils.InfoTag.SensorTypes.CAN, sensor);
					parentNode.Nodes.Insert(indexNumber, newSensorNode);
					newSensorNode.Tag = infoTagSensor;
					// The icon is set after insertion, because TreeView is null until the node
					// belongs to a tree.
					newSensorNode.ImageIndex = newSensorNode.TreeView.ImageList.Images.IndexOfKey("CAN");
					newSensorNode.SelectedImageIndex = newSensorNode.ImageIndex;
					parentNode.Expand();
					DatabaseUtils.AddSensor(newSensorNode);
					DatabaseUtils.FormatSensorNode(newSensorNode, "CAN");
					tvSensors.SelectedNode = newSensorNode;
					SetPropertyGridSelectedObject(this.pgSensorSettings, sensor);
					if (this.cbShowAllProperies.Checked)
					{
						this.pgSensorSettings.ExpandAllGridItems();
					}
					if (this.tvSensors.LabelEdit)
					{
						newSensorNode.BeginEdit();
					}
				}
				else
				{
					// Each non-CAN kind sets its node name, sensor type and a few scaling or unit
					// defaults. Kinds not set here keep the Sensor constructor's values.
					var sensor = new Sensor();

					switch ((string)(sender as ButtonItem).Tag)
					{
						case "Bridge":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewBridgeSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.Bridge;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							// Bridge defaults pair electrical zero 0 and electrical span 2 with a
							// physical span of 100 kg.
							sensor.SensorType.Bridge.MaxElectrical = 2.0;
							sensor.ScalingType.ZeroSpan.ElectricalZero = 0.0;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 2;
							sensor.ScalingType.ZeroSpan.PhysicalSpan = 100.0;
							sensor.PhysicalUnit = ePhysicalUnits.kg;
							break;
						case "InductiveBridge":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewIndBridgeSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.IndBridge;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 100;
							break;
						case "Voltage":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewVoltageSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.Voltage;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 10;
							break;
						case "Current":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewCurrentSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.Current;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 20;
							break;
						case "Counter":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewCounterSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.Counter;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 100;
							break;
						case "Frequency":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewFrequencySensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.Frequency;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 20;
							break;
						case "Thermocouple":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewThermocoupleSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.ThermoCouple;
							sensor.PhysicalUnit = ePhysicalUnits.Deg_C;
							break;
						case "Pt":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewPtSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.Pt;
							sensor.PhysicalUnit = ePhysicalUnits.Deg_C;
							break;
						case "PWM":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewPWMSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.PWM;
							break;
						case "Potentiometer":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewPotentiometerSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.Potentiometer;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 1000;
							break;
						case "SSI":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewSSISensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.SSI;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 100;
							break;
						case "Resistor":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewResistorSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.Resistor;
							break;
						case "LVDT":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewLVDTSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.LVDT;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 1000;
							break;
						case "IEPE":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewICPSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.IEPE;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 10;
							sensor.ScalingType.ZeroSpan.PhysicalSpan = 10;
							sensor.PhysicalUnit = ePhysicalUnits.m_per_s;
							break;
						case "InductiveCounter":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewInductiveCounterSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.IndCounter;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 100;
							break;
						case "InductiveFrequency":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewInductiveFrequencySensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.IndFrequency;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 20;
							break;
						case "CrankshaftCounter":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewCrankshaftCounterSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.CrankshaftWheelCounter;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							// The crankshaft counter kinds pair electrical span 0.06 with physical
							// span 360. The frequency kinds below pair it with 60.
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 0.06;
							sensor.ScalingType.ZeroSpan.PhysicalSpan = 360;
							sensor.PhysicalUnit = ePhysicalUnits.deg_m;
							break;
						case "CrankshaftFrequency":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewCrankshaftFrequencySensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.CrankshaftWheelFrequency;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 0.06;
							sensor.ScalingType.ZeroSpan.PhysicalSpan = 60;
							sensor.PhysicalUnit = ePhysicalUnits.deg_m_s;
							break;
						case "IndCrankshaftCounter":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewIndCrankshaftCounterSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.IndCrankshaftWheelCounter;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 0.06;
							sensor.ScalingType.ZeroSpan.PhysicalSpan = 360;
							sensor.PhysicalUnit = ePhysicalUnits.deg_m;
							break;
						case "IndCrankshaftFrequency":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewIndCrankshaftFrequencySensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.IndCrankshaftWheelFrequency;
							sensor.ScalingType.ActiveType = eScalingTypes.ZeroSpan;
							sensor.ScalingType.ZeroSpan.ElectricalSpan = 0.06;
							sensor.ScalingType.ZeroSpan.PhysicalSpan = 60;
							sensor.PhysicalUnit = ePhysicalUnits.deg_m_s;
							break;
						case "OpticalStrain":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewOpticalStrainSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.OpticalStrain;
							// The optical kinds switch to Hyperbel scaling instead of ZeroSpan,
							// and each sets its own unit.
							sensor.ScalingType.ActiveType = eScalingTypes.Hyperbel;
							sensor.PhysicalUnit = ePhysicalUnits.um_m;
							break;
						case "OpticalTemperature":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewOpticalTemperatureSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.OpticalTemperature;
							sensor.ScalingType.ActiveType = eScalingTypes.Hyperbel;
							sensor.PhysicalUnit = ePhysicalUnits.Deg_C;
							sensor.RefWavelength = 0;
							break;
						case "OpticalAcceleration":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewOpticalAccelerationSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.OpticalAcceleration;
							sensor.ScalingType.ActiveType = eScalingTypes.Hyperbel;
							sensor.PhysicalUnit = ePhysicalUnits.m_per_s_2;
							break;
						case "OpticalGeneric":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewOpticalGenericSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.OpticalGeneric;
							sensor.ScalingType.ActiveType = eScalingTypes.Hyperbel;
							sensor.PhysicalUnit = ePhysicalUnits.none;
							break;
						case "OpticalWavelength":
							newSensorNode.Text = SELDAVIK.SensorDatabase.Properties.Resources.UserDatabaseNewOpticalWavelengthSensorNode;
							sensor.SensorType.ActiveType = eSensorTypes.OpticalWavelength;
							sensor.ScalingType.ActiveType = eScalingTypes.Hyperbel;
							sensor.PhysicalUnit = ePhysicalUnits.none;
							break;
						// An unknown button tag returns before any node is created or stored.
						default:
							return;
					}

					// The generated ID becomes both the sensor's identity and the InfoTag key; the
					// node text becomes the sensor name.
					sensor.Identification = new Identification()
					{
						SensorID = DatabaseUtils.GetUniqueTID(),
						SensorName = newSensorNode.Text
					};
					// Non-CAN sensors are tagged with SensorTypes.UNKNOWN, and their icon key is
					// taken from the sensor type further down.
					var infoTagSensor = new DatabaseUtils.InfoTag((this.tvSensors.SelectedNode.Tag as DatabaseUtils.InfoTag).ConnectionString, sensor.Identification.SensorID, DatabaseUtils.InfoTag.NodeTypes.SensorEntry, true, DatabaseUtils.InfoTag.SensorTypes.UNKNOWN, sensor);
					// Unlike the CAN branch, the Tag is set before insertion.
					newSensorNode.Tag = infoTagSensor;
					parentNode.Nodes.Insert(indexNumber, newSensorNode);
					parentNode.Expand();
					// ReadSensor runs right after AddSensor and before the node is formatted and
					// shown.
					DatabaseUtils.AddSensor(newSensorNode);
					DatabaseUtils.ReadSensor(newSensorNode);
					DatabaseUtils.FormatSensorNode(newSensorNode, DatabaseUtils.GetSensorIconKeyFromSensorType(sensor.SensorType));
					tvSensors.SelectedNode = newSensorNode;
					// The property grid edits this same sensor object; the checkbox decides
					// whether every grid item is expanded.
					SetPropertyGridSelectedObject(this.pgSensorSettings, sensor);
					if (this.cbShowAllProperies.Checked)
					{
						this.pgSensorSettings.ExpandAllGridItems();
					}
					// Label editing starts only when the tree allows it, whereas the group handler
					// calls BeginEdit without this check.
					if (this.tvSensors.LabelEdit)
					{
						newSensorNode.BeginEdit();
					}
				}
			}
			catch
			{
				throw;
			}
		}

		#endregion Event handling user defined sensors/groups

	}//class
}//namespace
