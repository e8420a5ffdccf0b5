// Tests of the main program's window (010): its dialogs against the simulated modules, the scan
// dialog's choice, saving and loading device settings, the language from the command line, the jobs
// of its module menu (system time, sample rate domain, factory settings, firmware update, network test)
// and the sensor tree.
// The business tier's licence stays in force: XDevices (and frmMain) are made here without their constructors
// (the constructor's helpers are created as it creates them, the licence check is left out).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SELDAVIK.GUI;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.GUI;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls;
using Xunit;
using Node = DevComponents.AdvTree.Node;
using Timer = System.Windows.Forms.Timer;

namespace Tests
{
	/// <summary> The main window's tests make forms (libgdiplus is not safe for forms on parallel threads), so they run apart. </summary>
	[CollectionDefinition("MainWindow", DisableParallelization = true)]
	public class MainWindowCollection { }

	[Collection("MainWindow")]
	public class MainWindowTests
	{
		const BindingFlags cPrivate = BindingFlags.Instance | BindingFlags.NonPublic;

		/// <summary> XDevices as its constructor builds it, without the licence check. </summary>
		static XDevices NewXDevices(Form owner) => BusinessTierTests.Connect(owner);

		internal static object Field(object o, string name) => o.GetType().GetField(name, cPrivate).GetValue(o);

		/// <summary> The main window on the modules behind the licence check: its designer part, the members its constructor
		/// sets up, the given tabs made by its own Setup methods and its system tree with every module marked. </summary>
		internal static frmMain NewMainWindow(params string[] containers)
		{
			frmMain form = MainWindowTabsTests.NewMainForm();
			foreach (string name in new[] { "m_OldControlStates", "m_AddIns", "m_AddInTabs", "m_AddInContainers", "m_AddInRecentSuperTabItems", "m_AddInNames", "m_NullAddInContainer" })
				typeof(frmMain).GetField(name, cPrivate).SetValue(form, Activator.CreateInstance(typeof(frmMain).GetField(name, cPrivate).FieldType));
			typeof(frmMain).GetField("m_DisconnectFinishedEvent", cPrivate).SetValue(form, new AutoResetEvent(true));
			XDevices x = BusinessTierTests.Connect(form);
			typeof(frmMain).GetField("m_XDevices", cPrivate).SetValue(form, x);
			// Its system tree subscribes the modules' notifications, which the business tier of each window made in this
			// process would get: none reaches a window that is gone (tests of other classes leave theirs on the event).
			EventInfo notification = typeof(SELDAVIK.QuantumX.QXSystem).GetEvent("DeviceNotification");
			Delegate handlers = (Delegate)typeof(SELDAVIK.QuantumX.QXSystem).GetField("DeviceNotification", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			foreach (Delegate gone in handlers?.GetInvocationList().Where(d => ((XDevices)Field(d.Target, "m_XDevices")).Owner.IsDisposed) ?? new Delegate[0])
				notification.RemoveEventHandler(null, gone);
			Delegate handler = Delegate.CreateDelegate(notification.EventHandlerType, x.Device, "QXSystem_DeviceNotification");
			form.HandleDestroyed += (sender, e) => notification.RemoveEventHandler(null, handler);
			foreach (string container in containers)
				typeof(frmMain).GetMethod("Setup" + container, cPrivate).Invoke(form, null);
			typeof(frmMain).GetMethod("RebuildTopologiesAndSelect", cPrivate).Invoke(form, new object[] { false });
			typeof(frmMain).GetMethod("SelectFirstNode", cPrivate).Invoke(form, null);
			return form;
		}

		internal static void Click(object owner, string item) => ((BaseItem)Field(owner, item)).RaiseClick();

		/// <summary> Right-clicks a node of the system tree, as its context menu is opened for it. </summary>
		static Node RightClick(frmMain form, Func<DevComponents.AdvTree.NodeCollection, Node> node)
		{
			Node clicked = node(((DevComponents.AdvTree.AdvTree)Field(form, "systemTreeView1")).Nodes);
			((BaseItem)Field(form, "lixSystemModuleName")).Tag = clicked;
			return clicked;
		}

		/// <summary> Runs a job, answering each message box it shows (the texts are returned) and handing each other
		/// dialog to the given handler until it returns true. </summary>
		static List<string> Answering(DialogResult answer, Action job, Func<Form, bool> dialogHandled = null)
		{
			List<string> texts = new List<string>();
			List<Form> done = new List<Form>();
			using (Timer timer = new Timer { Interval = 100 })
			{
				timer.Tick += (sender, e) =>
				{
					foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !done.Contains(f)).ToList())
					{
						if (dialog is frmMsgBox box)
						{
							texts.Add((string)Field(box, "m_Text"));
							box.DialogResult = answer;
						}
						else if (dialogHandled == null || !dialogHandled(dialog))
							continue;
						done.Add(dialog);
					}
				};
				timer.Start();
				job();
			}
			return texts;
		}

		/// <summary> Clicks the OK button of a dialog once the handler that shows it is back in its loop. </summary>
		static bool ClickOk(Form dialog)
		{
			ButtonX ok = (ButtonX)typeof(frmDialogTemplate).GetField("btnOk", cPrivate).GetValue(dialog);
			dialog.BeginInvoke(new Action(ok.PerformClick));
			return true;
		}

		static void ShowAndClose(Form dialog)
		{
			using (dialog)
			{
				dialog.Show();
				Application.DoEvents();
				Assert.True(dialog.Visible);
				dialog.Close();
			}
		}

		[Fact]
		public void DialogsOpenAgainstTheSimulatedModules()
		{
			using (Form owner = new Form())
			{
				XDevices x = NewXDevices(owner);
				x.Device.Connect("*", string.Empty, false);
				List<ulong> uuids = x.Device.DirectConnectedScanResults.Select(r => r.UUID).ToList();
				Assert.NotEmpty(uuids);
				x.ListTree.BuildActiveSignalList(uuids, null);
				SignalData signal = x.ActiveSignalDatas.First(sd => sd.IsAnalogInChannel);

				ShowAndClose(new frmDialogScan(x, "selected", string.Empty, "*", "*", string.Empty, string.Empty, string.Empty, 2, false, true));
				ShowAndClose(new frmDialogFirmwareUpdate(x, uuids, string.Empty, 2, false));
				ShowAndClose(new frmDialogSelectConnectors { Connectors = x.Connector.GetConnectorList(uuids[0]), MaxSelectedCount = 2 });
				ShowAndClose(new frmDialogEditConnectorSources { ChannelTitles = x.Channel.GetAInChannelTitles(uuids[0]), ConnectorSources = x.Channel.GetAInConnectorSources(uuids[0]) });
				ShowAndClose(new frmDialogChoice(x, new[] { "Include channel titles" }, new[] { true }));
				ShowAndClose(new frmDialogCommonPreferences());
				var system = new SELDAVIK.QuantumX_Assistant.GUI.UserControls.SELDAVIKCheckedAdvTreeSystem();	// frmMain's system tree
				ShowAndClose(new frmDialogEditFunction(x, signal) { SystemTreeView = system });
				ShowAndClose(new frmDialogEditPeakModes(x) { SignalData = signal, SystemTreeView = system });
			}
		}

		[Fact]
		public void ScanDialogChoosesTheScannedModulesOrTheAddressesOfAnIpFile()
		{
			using (Form owner = new Form())
			{
				XDevices x = NewXDevices(owner);
				// Scan on open: every connectable module is checked, an unknown mode means "selected".
				using (frmDialogScan dlg = new frmDialogScan(x, "none", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 2, false, true))
				{
					dlg.Show();
					Application.DoEvents();
					Assert.Equal(frmDialogScan.eLastScanModes.selected.ToString(), dlg.LastScanMode);
					Assert.NotEmpty(dlg.SelectedModules.Split(';').Where(s => s.Length > 0));
					Assert.Contains(dlg.SelectedModules.Split(';')[0], dlg.StoredModules.Split('\0'));
				}

				// An IP file: the file first, then the address of each line, comment lines left out.
				string file = Path.GetTempFileName();
				File.WriteAllLines(file, new[] { "rack A\t127.0.0.2", ";spare\t127.0.0.9", "rack B\t127.0.0.3", "no tab" });
				using (frmDialogScan dlg = new frmDialogScan(x, "ipFile", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, file + ";127.0.0.2", 2, false, false))
				{
					Assert.Equal(file + ";127.0.0.2;127.0.0.3", dlg.SelectedModules);
				}
				File.Delete(file);
			}
		}

		[Fact]
		public void SavedDeviceSettingsLoadBackIntoTheModules()
		{
			using (Form owner = new Form())
			{
				XDevices x = NewXDevices(owner);
				x.Device.Connect("*", string.Empty, false);
				ulong uuid = x.Device.DirectConnectedScanResults.First().UUID;
				string file = Path.Combine(Path.GetTempPath(), "MainWindowTests.xml");

				x.Device.SetModuleName(uuid, "Saved name");
				x.ExportDeviceXML(new List<ulong>(), file);
				x.Device.SetModuleName(uuid, "Changed name");
				x.ImportDeviceXML(file, new SortedList<ulong, ulong> { { uuid, uuid } });

				Assert.Equal("Saved name", x.Device.GetModuleName(uuid));
				File.Delete(file);
			}
		}

		[Fact]
		public void LanguageArgumentPicksTheFirstKnownCulture()
		{
			Type program = typeof(frmMain).Assembly.GetType("SELDAVIK.QuantumX_Assistant.Program");
			Type settings = typeof(frmMain).Assembly.GetType("SELDAVIK.QuantumX_Assistant.Properties.Settings");
			object defaults = settings.GetProperty("Default").GetValue(null);
			PropertyInfo culture = settings.GetProperty("CultureInfoName");

			program.GetMethod("ParseArgument", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { "-lang=de" });
			Assert.Equal("de-DE", culture.GetValue(defaults));
			// An unknown language leaves the culture as it is.
			program.GetMethod("ParseArgument", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { "-lang=xx" });
			Assert.Equal("de-DE", culture.GetValue(defaults));
			culture.SetValue(defaults, string.Empty);
		}

		[Fact]
		public void SettingsSavedByThePreferencesAreReadBackAtTheNextStart()
		{
			Type settings = typeof(frmMain).Assembly.GetType("SELDAVIK.QuantumX_Assistant.Properties.Settings");
			var saved = (System.Configuration.ApplicationSettingsBase)Activator.CreateInstance(settings, true);
			_ = saved["ColorScheme"];	// its provider finds its file
			// a first start: the file of Mono's settings provider is not there yet
			string folder = (string)typeof(System.Configuration.ApplicationSettingsBase).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider")
				.GetField("userLocalPath", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			File.Delete(Path.Combine(folder, "user.config"));
			saved.Reload();
			Assert.Equal("blue", saved["ColorScheme"]);
			saved.Save();	// as the preferences' OK saves them
			object next = Activator.CreateInstance(settings, true);	// the next start's
			Assert.Equal("blue", settings.GetProperty("ColorScheme").GetValue(next));
		}

		[Fact]
		public void SetSystemTimeAsksFirst()
		{
			using (frmMain form = NewMainWindow())
			{
				Node module = RightClick(form, nodes => nodes[0].Nodes[0]);
				List<string> questions = Answering(DialogResult.No, () => Click(form, "bixSetSystemTime"));
				Assert.Contains(module.Text, Assert.Single(questions));
			}
		}

		[Fact]
		public void SampleRateDomainAsksFirstWhenAModuleCanNotChangeIt()
		{
			using (frmMain form = NewMainWindow())
			{
				RightClick(form, nodes => nodes[0].Nodes[0]);
				List<string> questions = Answering(DialogResult.No, () => Click(form, "bixSampleRateDomain"));
				Assert.Contains("sample rate domain", Assert.Single(questions));
			}
		}

		[Fact]
		public void FactorySettingsOfTheMarkedModulesRunToTheirEnd()
		{
			using (frmMain form = NewMainWindow("ChannelsContainer", "GraphContainer"))
			{
				XDevices x = (XDevices)Field(form, "m_XDevices");
				List<ulong> two = x.UUIDs.Take(2).ToList();
				two.ForEach(u => x.Device.SetModuleName(u, "Renamed"));

				RightClick(form, nodes => nodes[0]);	// the marked modules
				Answering(DialogResult.Yes, () => Click(form, "bixFactorySettings"));

				Assert.DoesNotContain("Renamed", two.Select(u => x.Device.GetModuleName(u)));	// each has its factory name again
			}
		}

		[Fact]
		public void FirmwareUpdateWithAPackageRunsToItsEndOnTwoModules()
		{
			string package = Path.GetTempFileName();
			File.WriteAllText(package, "FirmwareVersion=4.50.0.0");	// the flashed modules stay testable by the network test
			using (frmMain form = NewMainWindow("ChannelsContainer", "GraphContainer"))
			{
				XDevices x = (XDevices)Field(form, "m_XDevices");
				List<UpdateInfo> infos = null;
				bool isLoaded = false;
				List<string> messages = Answering(DialogResult.Yes, () => Click(form, "biUpdateFirmware"), dialog =>
				{
					if (!(dialog is frmDialogFirmwareUpdate))
						return false;
					if (infos == null)
					{	// what its Load firmware button does with the chosen file
						infos = (List<UpdateInfo>)Field(dialog, "m_UpdateInfos");
						x.Update.UpdateInfos = infos;
						x.Update.LoadAndProcessPackageFile(package, () => isLoaded = true);
						return false;
					}
					if (!isLoaded)
						return false;
					dialog.GetType().GetMethod("RefreshList", cPrivate).Invoke(dialog, null);
					CheckedListBox modules = (CheckedListBox)Field(dialog, "lstModules");
					modules.SetItemChecked(0, true);
					modules.SetItemChecked(1, true);
					return ClickOk(dialog);
				});

				Assert.Equal(new[] { "Finished", "Finished" }, infos.Take(2).Select(i => i.TaskText));
				Assert.Contains("Updates finished OK", messages);
			}
			File.Delete(package);
		}

		[Fact]
		public void NetworkTestRunsToItsEndOnAModuleAndItsGateway()
		{
			using (frmMain form = NewMainWindow("ChannelsContainer", "GraphContainer"))
			{
				string output = null;
				ElementStyle grayed = null, gatewayStyle = null, moduleStyle = null;
				bool isCloseTried = false;
				DateTime giveUp = DateTime.Now.AddMinutes(1);
				Answering(DialogResult.Yes, () => Click(form, "biModuleFirewireTest"), dialog =>
				{
					if (!(dialog is frmDialogFireWireTest))
						return false;
					// the scan lists the testable modules below their gateways: one is checked, then Start
					Node module = ((DevComponents.AdvTree.AdvTree)Field(dialog, "advTreeModuleList")).Nodes.Cast<Node>().SelectMany(n => n.Nodes.Cast<Node>()).FirstOrDefault(n => n.Enabled);
					if ((bool)Field(dialog, "m_IsTestPerformed") || DateTime.Now > giveUp)
					{
						output = ((Control)Field(dialog, "rtbLogOutput")).Text;
						// the gateway cannot be connected: its row is grey, and stays so when the test clears it
						grayed = (ElementStyle)Field(dialog, "elementStyleGrayed");
						gatewayStyle = module?.Parent.Style;
						if (module != null)
						{	// a module the test fails on is red until its error is cleared, then as its check box has it
							((TestInfo)module.DataKey).ErrorText = "Connection failed for module";
							((TestInfo)module.DataKey).ErrorText = string.Empty;
							moduleStyle = module.Style;
						}
						dialog.GetType().GetField("m_IsDisabled", cPrivate).SetValue(dialog, false);	// a test that never ends would keep it open
						dialog.Close();	// it stays open while a test runs
						return false;
					}
					if ((bool)Field(dialog, "m_IsDisabled") && !isCloseTried)
					{
						isCloseTried = true;
						dialog.Close();	// refused while the test runs, which goes on to its end
						return false;
					}
					if (module != null && !module.Checked)
					{
						module.SetChecked(true, DevComponents.AdvTree.eTreeAction.Mouse);
						dialog.BeginInvoke(new Action(((ButtonX)Field(dialog, "btnStartTest")).PerformClick));
					}
					return false;
				});

				Assert.Equal(2, output.Split('\n').Count(line => line.TrimEnd().EndsWith("receiver")));	// the run there and back
				Assert.Same(grayed, gatewayStyle);
				Assert.Null(moduleStyle);
			}
		}

		[Fact]
		public void LoadSettingsDialogHandsBackTheModulesTheFileSettingsGoTo()
		{
			using (Form owner = new Form())
			{
				XDevices x = NewXDevices(owner);
				var tree = new SELDAVIKCheckedAdvTreeSystem();	// frmMain's system tree
				x.ListTree.BuildTopologyTree(tree.Nodes);
				List<Node> modules = tree.Nodes[0].Nodes.Cast<Node>().Take(2).ToList();
				List<ulong> uuids = modules.Select(n => (ulong)n.Tag).ToList();
				string file = Path.GetTempFileName();
				// two renamed modules saved as biSaveDevice saves them, then renamed again
				uuids.ForEach(u => x.Device.SetModuleName(u, "Saved"));
				x.ExportDeviceXML(new List<ulong>(), file);
				uuids.ForEach(u => x.Device.SetModuleName(u, "Changed"));

				using (frmDialogLoadSettings dlg = new frmDialogLoadSettings(x, file, modules))
				{
					Answering(DialogResult.OK, () => dlg.ShowDialog(owner), dialog => dialog == dlg && ClickOk(dialog));
					Assert.Equal(uuids, dlg.UUIDs.Keys);
					x.ImportDeviceXML(file, dlg.UUIDs);	// as biLoadDevice loads the dialog's choice
				}
				Assert.Equal(new[] { "Saved", "Saved" }, uuids.Select(u => x.Device.GetModuleName(u)));
				File.Delete(file);
			}
		}

		[Fact]
		public void CompareSelectorShowsTheModuleWhoseSettingsItsGridShows()
		{
			using (Form owner = new Form())
			{
				XDevices x = NewXDevices(owner);
				List<ulong> uuids = x.UUIDs.OrderBy(u => u).Take(2).ToList();
				x.Device.SetModuleName(uuids[0], "SaveB");	// the names sort in the other order than the modules
				x.Device.SetModuleName(uuids[1], "SaveA");
				string file = Path.GetTempFileName();
				x.ExportDeviceXML(new List<ulong>(), file);

				// as the load dialog's Compare opens it on the row of the first module
				using (frmDialogCompareObjects dlg = new frmDialogCompareObjects(x) { UUID1 = uuids[0], File1 = file })
				{
					dlg.Show();
					Application.DoEvents();
					object shown = ((AdvPropertyGrid)Field(dlg, "propertyGrid1")).SelectedObject;
					Assert.Equal(uuids[0], x.Device.GetUuid(shown));
					Assert.Equal(x.Device.GetModuleName(shown), ((Control)Field(dlg, "cboixSelectObject1")).Text);
				}
				File.Delete(file);
			}
		}

		[Fact]
		public void CompareGridsStillFollowEachOtherAfterTheSortIsChanged()
		{
			using (Form owner = new Form())
			{
				XDevices x = NewXDevices(owner);
				List<ulong> uuids = x.UUIDs.OrderBy(u => u).Take(2).ToList();
				x.Device.SetModuleName(uuids[0], "SaveB");
				x.Device.SetModuleName(uuids[1], "SaveA");
				string file = Path.GetTempFileName();
				x.ExportDeviceXML(new List<ulong>(), file);

				// as the load dialog's Compare opens it: the file's settings beside the connected modules
				using (frmDialogCompareObjects dlg = new frmDialogCompareObjects(x) { UUID1 = uuids[0], File1 = file, UUID2 = uuids[1], Object2 = uuids.Select(u => x.Device.GetConnectedDeviceObject(u)).ToArray() })
				{
					dlg.Show();
					Application.DoEvents();
					var grid1 = (AdvPropertyGrid)Field(dlg, "propertyGrid1");
					var grid2 = (AdvPropertyGrid)Field(dlg, "propertyGrid2");
					grid1.PropertySort = ePropertySort.Alphabetical;	// the user sorts the left grid by name; the right one follows
					Application.DoEvents();
					Assert.Equal(ePropertySort.Alphabetical, grid2.PropertySort);

					// the user clicks a row of the left grid: the right grid selects the same row
					Node row = grid1.PropertyTree.Nodes.Cast<Node>().Last();
					grid1.PropertyTree.SelectNode(row, DevComponents.AdvTree.eTreeAction.Mouse);
					Assert.Equal(row.FullPath, grid2.PropertyTree.SelectedNode?.FullPath);
				}
				File.Delete(file);
			}
		}

		[Fact]
		public void CanBusSettingsDialogRefusesAnEmptySamplePointInsteadOfCrashing()
		{
			using (frmMain form = NewMainWindow("ChannelsContainer"))
			{
				XDevices x = (XDevices)Field(form, "m_XDevices");
				ChannelsContainer channels = (ChannelsContainer)Field(form, "m_ChannelsContainer");
				channels.BuildActiveSignalList(x.UUIDs);
				var grid = (FarPoint.Win.Spread.FpSpread)Field(channels, "m_Grid");
				int row = Enumerable.Range(0, grid.ActiveSheet.RowCount).First(r => grid.ActiveSheet.Rows[r].Tag is SignalData sd && sd.IsCanInChannel);
				var can = (SignalData)grid.ActiveSheet.Rows[row].Tag;
				double? ratio = SELDAVIK.QuantumX.QXSystem.ReadConnector(can.UUID, can.ConnectorNo).CanBus.SamplePointRatio;
				grid.ActiveSheet.SetActiveCell(row, 0);
				grid.ActiveSheet.AddSelection(row, 0, 1, 1);

				bool stayedOpen = false;
				Exception thrown = null;	// an exception in the dialog's handlers would otherwise end in the crash dialog
				ThreadExceptionEventHandler caught = (sender, e) => thrown = e.Exception;
				Application.ThreadException += caught;
				List<string> messages;
				try
				{
					// the user clears the sample point, presses OK, reads the message and then cancels
					messages = Answering(DialogResult.OK, () => Click(channels, "biCanBusSettings"), dialog =>
					{
						if (!(dialog is frmDialogCanBusSettings))
							return false;
						((Control)Field(dialog, "tbxSamplePointRatio")).Text = string.Empty;
						dialog.BeginInvoke(new Action(() =>
						{
							((ButtonX)typeof(frmDialogTemplate).GetField("btnOk", cPrivate).GetValue(dialog)).PerformClick();
							stayedOpen = dialog.Visible;
							if (thrown != null)	// a close broken off by an exception leaves the buttons disabled and the dialog open
								((Control)typeof(frmDialogTemplate).GetField("panel1", cPrivate).GetValue(dialog)).Enabled = true;
							((ButtonX)typeof(frmDialogTemplate).GetField("btnCancel", cPrivate).GetValue(dialog)).PerformClick();
							if (thrown != null)
								dialog.Close();
						}));
						return true;
					});
				}
				finally
				{
					Application.ThreadException -= caught;
				}

				Assert.Null(thrown);
				Assert.Contains("The entered sample point ratio is not valid", messages);
				Assert.True(stayedOpen);
				Assert.Equal(ratio, SELDAVIK.QuantumX.QXSystem.ReadConnector(can.UUID, can.ConnectorNo).CanBus.SamplePointRatio);
			}
		}

		[Fact]
		public void PickingASensorEnablesSetSensor()
		{
			using (frmMain form = NewMainWindow("ChannelsContainer"))
			{
				XDevices x = (XDevices)Field(form, "m_XDevices");
				ChannelsContainer channels = (ChannelsContainer)Field(form, "m_ChannelsContainer");
				channels.BuildActiveSignalList(x.UUIDs);
				((FarPoint.Win.Spread.FpSpread)Field(channels, "m_Grid")).ActiveSheet.SetActiveCell(0, 0);
				((RibbonTabItem)Field(form, "m_TabChannels")).Checked = true;
				// the sensor database beside the program with a database of sensors the user opened before, loaded and shown in its dock as frmMain does it
				string folder = Path.GetDirectoryName(typeof(frmMain).Assembly.Location), database = Path.Combine(Path.GetTempPath(), "MainWindowTests.sdb");
				File.Copy(Path.Combine(folder, "SELDAVIKSensorDatabase.sdb"), database, true);
				object sdbSettings = Type.GetType("SELDAVIK.SensorDatabase.Properties.Settings, SELDAVIK.SensorDatabase").GetProperty("Default").GetValue(null);
				sdbSettings.GetType().GetProperty("OpenUserSensorDataBases").SetValue(sdbSettings, database);
				sdbSettings.GetType().GetProperty("CallUpgrade").SetValue(sdbSettings, false);
				typeof(frmMain).GetMethod("LoadAddIn", cPrivate).Invoke(form, new object[] { Path.Combine(folder, "SELDAVIK.SensorDatabase.exe") });
				sdbSettings.GetType().GetProperty("OpenUserSensorDataBases").SetValue(sdbSettings, string.Empty);
				typeof(frmMain).GetMethod("InjectSensorDBTreeView", cPrivate).Invoke(form, null);
				TreeView sensors = ((SELDAVIK.AddinLibrary.SDB.IAppAddInSensorDB)Field(form, "m_SensorDBAddIn")).SensorTreeView;
				_ = sensors.Handle;	// a tree on the screen raises its selection events
				sensors.ExpandAll();
				Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
				all = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));

				sensors.SelectedNode = all(sensors.Nodes).First(n => (n.Tag as SELDAVIK.SensorDatabase.DatabaseUtils.InfoTag)?.NodeType == SELDAVIK.SensorDatabase.DatabaseUtils.InfoTag.NodeTypes.SensorEntry);

				Assert.True(((BaseItem)Field(channels, "biSetSensor")).Enabled);
				File.Delete(database);
			}
		}

		[Fact]
		public void PreferencesShowEachOptionWithItsCaptionInsideItsTab()
		{
			using (frmDialogCommonPreferences dlg = new frmDialogCommonPreferences { HelpButton = true })	// as biCommon makes it
			{
				dlg.Show();
				Application.DoEvents();
				Assert.Equal("Preferences", dlg.Text);
				var tabs = (DevComponents.DotNetBar.TabControl)Field(dlg, "tabControl1");
				Assert.True(tabs.Bottom <= ((Control)Field(dlg, "panel1")).Top);	// above Help, OK, Cancel
				foreach (TabControlPanel page in tabs.Controls.OfType<TabControlPanel>())
				{
					Assert.NotEmpty(tabs.Tabs.Cast<TabItem>().Single(t => t.AttachedControl == page).Text);
					List<CheckBox> boxes = page.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Prepend(c)).OfType<CheckBox>().ToList();
					Assert.NotEmpty(boxes);
					foreach (CheckBox box in boxes)
					{
						System.Drawing.Rectangle bounds = box.Bounds;
						for (Control parent = box.Parent; parent != page; parent = parent.Parent)
							bounds.Offset(parent.Location);
						Assert.True(page.ClientRectangle.Contains(bounds) && box.Text.Length > 0, box.Name);
					}
				}
			}
		}
	}
}
