// Tests of the main window's tabs (010 GUI/UserControls): each container made as frmMain makes it, on
// the simulated modules. The business tier's licence stays in force: XDevices and frmMain are made here
// without their constructors (XDevices' helpers as its constructor creates them; frmMain's constructor
// would make a licensed XDevices, so only its designer part runs and its Setup methods make the tabs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using FarPoint.Win.Spread;
using SELDAVIK.Graph.Interfaces;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.GUI;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls;
using Xunit;

namespace Tests
{
	/// <summary>
	/// xUnit runs test classes of one collection one after another and never in parallel, so these
	/// tests do not overlap on static state such as SignalData.XDevices, which Connect sets.
	/// </summary>
	[Collection("MainWindow")]
	public class MainWindowTabsTests
	{
		const BindingFlags cPrivate = BindingFlags.Instance | BindingFlags.NonPublic;

		/// <summary>
		/// Connects all modules, using the default "*" filter.
		/// </summary>
		static XDevices NewXDevices(Form owner) => BusinessTierTests.Connect(owner);

		/// <summary> The main form as the containers see it: its designer part (the rest of its constructor is left out). </summary>
		internal static frmMain NewMainForm()
		{
			// No frmMain constructor runs, so every field starts as null until it is set below.
			frmMain form = (frmMain)FormatterServices.GetUninitializedObject(typeof(frmMain));
			// Form's own constructor runs on the same object, so the base form is initialised
			// before the designer code adds controls to it.
			typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
			typeof(frmMain).GetMethod("InitializeComponent", cPrivate).Invoke(form, null);	// its designer part, as its constructor runs it
			_ = form.Handle;	// alerts are shown through the owner's handle
			typeof(frmMain).GetField("m_AccessRights", cPrivate).SetValue(form, new AccessRights { EditModule = true, EditTeds = true });	// as granted by polling
			// The row status LEDs that its constructor adds after the licence check, one per reading state.
			ImageList rowStatus = (ImageList)typeof(frmMain).GetField("imglRowStatus", cPrivate).GetValue(form);
			// The nested enum is found whether it is public or not. Each state gets a blank 18 by
			// 18 image keyed by the state's name, so a lookup by that name finds an entry.
			foreach (object state in Enum.GetValues(typeof(frmMain).GetNestedType("eReadingState", BindingFlags.Public | BindingFlags.NonPublic)))
				rowStatus.Images.Add(state.ToString(), new System.Drawing.Bitmap(18, 18));
			return form;
		}

		/// <summary> The container made by frmMain's own Setup&lt;name&gt; on the given modules. </summary>
		static T Container<T>(frmMain form, XDevices x) where T : Control
		{
			// m_XDevices is set before the Setup method is invoked, so the method finds the
			// modules in that field.
			typeof(frmMain).GetField("m_XDevices", cPrivate).SetValue(form, x);
			// The names come from the type: ChannelsContainer leads to SetupChannelsContainer and
			// the field m_ChannelsContainer. For a type without such a method, GetMethod returns
			// null and Invoke throws.
			typeof(frmMain).GetMethod("Setup" + typeof(T).Name, cPrivate).Invoke(form, null);
			return (T)typeof(frmMain).GetField("m_" + typeof(T).Name, cPrivate).GetValue(form);
		}

		/// <summary>
		/// The uuids come from the scan results, in the order the scan gives them.
		/// </summary>
		static List<ulong> Uuids(XDevices x) => x.Device.DirectConnectedScanResults.Select(r => r.UUID).ToList();

		/// <summary>
		/// The walk is pre-order: the control itself comes first, then each child's whole subtree
		/// in Controls order.
		/// </summary>
		static IEnumerable<Control> All(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));

		/// <summary>
		/// This is the first grid in that order, so an outer grid wins over one nested deeper.
		/// </summary>
		static FpSpread Grid(Control container) => All(container).OfType<FpSpread>().First();

		static int Row(FpSpread grid, Func<SignalData, bool> match)
		{
			SheetView sheet = grid.ActiveSheet;
			// Returns the first row whose Tag is a SignalData that matches; First throws when no
			// row matches.
			return Enumerable.Range(0, sheet.RowCount).First(r => sheet.Rows[r].Tag is SignalData sd && match(sd));
		}

		/// <summary> Clicks the ribbon button named as the container's field. </summary>
		static void Click(Control container, string buttonName) => ((ButtonItem)container.GetType().GetField(buttonName, cPrivate).GetValue(container)).RaiseClick();

		[Fact]
		public void ChannelGridListsTheSignalsAndTakesANewChannelName()
		{
			using (frmMain form = NewMainForm())
			{
				XDevices x = NewXDevices(form);
				var channels = Container<ChannelsContainer>(form, x);
				channels.BuildActiveSignalList(Uuids(x));
				FpSpread grid = Grid(channels);
				int row = Row(grid, sd => sd.IsAnalogInChannel);

				grid.ActiveSheet.SetActiveCell(row, 2);		// the channel name column
				// Turning on edit mode opens the cell's editor, and Single requires exactly one
				// TextBox among the grid's controls.
				grid.EditMode = true;
				grid.Controls.OfType<TextBox>().Single().Text = "Renamed";
				// Ending the edit commits the text, and the test then expects the row's SignalData
				// to carry it.
				grid.StopCellEditing();

				Assert.Equal("Renamed", ((SignalData)grid.ActiveSheet.Rows[row].Tag).ChannelName);
			}
		}

		[Fact]
		public void UnitDropDownListsItsRowsUnitsAtTheFirstOpen()
		{
			using (frmMain form = NewMainForm())
			{
				XDevices x = NewXDevices(form);
				var channels = Container<ChannelsContainer>(form, x);
				channels.BuildActiveSignalList(Uuids(x));
				FpSpread grid = Grid(channels);

				grid.ActiveSheet.SetActiveCell(Row(grid, sd => sd.IsAnalogInChannel), (int)frmMain.eMainGridCol.OutputUnit);
				grid.EditMode = true;

				Assert.Equal(XDevices.GetPhysicalUnits(), grid.Controls.OfType<ComboBox>().Single().Items.Cast<string>());	// as the drop-down handler sets them without the sensor database
				// Cancelling closes the drop-down without writing a unit.
				grid.CancelCellEditing();
			}
		}

		[Fact]
		public void SensorSetOnTwoRowsLeavesEveryAnalogRowItsStatus()
		{
			using (frmMain form = MainWindowTests.NewMainWindow("ChannelsContainer"))	// its system tree subscribes the modules' notifications
			{
				XDevices x = (XDevices)MainWindowTests.Field(form, "m_XDevices");
				var channels = (ChannelsContainer)MainWindowTests.Field(form, "m_ChannelsContainer");
				channels.BuildActiveSignalList(Uuids(x));
				FpSpread grid = Grid(channels);
				// Messages are pumped on each poll, so notifications handled on this thread can
				// update IsSensorConnected while the test waits.
				Func<bool> allConnected = () => { Application.DoEvents(); return x.ListTree.SignalDatas.Where(sd => sd.IsAnalogInChannel).All(sd => sd.IsSensorConnected); };
				// The starting condition is that every analog row reports a connected sensor
				// within 5 s.
				Assert.True(System.Threading.SpinWait.SpinUntil(allConnected, 5000));
				int row = Row(grid, sd => sd.IsAnalogInChannel);
				// Two rows are selected in column 6: the first analog row and the analog row of
				// connector 1.
				grid.ActiveSheet.SetActiveCell(row, 6);
				grid.ActiveSheet.AddSelection(row, 6, 1, 1);
				grid.ActiveSheet.AddSelection(Row(grid, sd => sd.IsAnalogInChannel && sd.ConnectorNo == 1), 6, 1, 1);

				// the sensor of another row, as frmMain hands on a sensor picked in the database
				typeof(ChannelsContainer).GetMethod("SetSensorsInSelection", cPrivate).Invoke(channels, new[] { grid.ActiveSheet, grid.ActiveSheet.Rows[Row(grid, sd => sd.IsAnalogInChannel && sd.ConnectorNo == 2)].Tag });

				// After the set, every analog row must report connected again within 5 s, both the
				// two that were changed and the ones not selected.
				Assert.True(System.Threading.SpinWait.SpinUntil(allConnected, 5000));
			}
		}

		[Fact]
		public void OutputTakesTheSourceChosenInItsSourcesTree()
		{
			using (frmMain form = NewMainForm())
			{
				XDevices x = NewXDevices(form);
				var outputs = Container<OutputsContainer>(form, x);
				outputs.BuildActiveSignalList(Uuids(x));
				typeof(frmMain).GetMethod("RebuildTopologiesAndSelect", cPrivate).Invoke(form, new object[] { false });	// the system tree, then the sources
				FpSpread grid = Grid(outputs);
				int row = Row(grid, sd => sd.IsAnalogOutChannel);
				var sources = (SELDAVIKCheckedAdvTreeList)typeof(OutputsContainer).GetField("SourcesTreeView", cPrivate).GetValue(outputs);
				// The search covers only the top nodes and their direct children and takes the
				// first node tagged with a SignalData.
				DevComponents.AdvTree.Node source = sources.Nodes.Cast<DevComponents.AdvTree.Node>()
					.SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<DevComponents.AdvTree.Node>())).First(n => n.Tag is SignalData);

				grid.ActiveSheet.SetActiveCell(row, (int)OutputsContainer.eOutputsGridCol.Source);
				sources.SelectedNode = source;
				// The source cell is active and a source node is selected before the assign button
				// is clicked.
				Click(outputs, "biOutAssignSource");

				// The source cell's text must contain the chosen signal's name.
				Assert.Contains(((SignalData)source.Tag).SignalName, grid.ActiveSheet.GetText(row, (int)OutputsContainer.eOutputsGridCol.Source));
			}
		}

		[Fact]
		public void DigitalOutputIsSetFromItsRibbonButton()
		{
			using (frmMain form = NewMainForm())
			{
				XDevices x = NewXDevices(form);
				var digitalIOs = Container<DigitalIOsContainer>(form, x);
				digitalIOs.BuildActiveSignalList(Uuids(x));
				FpSpread grid = Grid(digitalIOs);
				grid.ActiveSheet.SetActiveCell(Row(grid, sd => sd.ChannelNo == 0), 0);
				Click(digitalIOs, "biDIOPinTypeOut");		// the pins start as inputs
				// Only after the pin type was switched does a digital output row exist to be found
				// here.
				int row = Row(grid, sd => sd.IsDigitalOutChannel);
				SignalData output = (SignalData)grid.ActiveSheet.Rows[row].Tag;

				grid.ActiveSheet.SetActiveCell(row, 0);
				Click(digitalIOs, "biDIOSetOutput");

				// The pins are read straight from the module, not from XDevices, so the check sees
				// what was actually written.
				var pins = SELDAVIK.QuantumX.QXSystem.ReadDigitalIOPins(output.UUID);
				Assert.Equal(SELDAVIK.DeviceComponents.eLogicalOutputState.set, pins.Pins[output.ChannelNo].DigitalOut.Default);
			}
		}

		[Fact]
		public void GraphPlotsTwoSignalsAndKeepsTheirPoints()
		{
			using (frmMain form = NewMainForm())
			{
				XDevices x = NewXDevices(form);
				var graph = Container<GraphContainer>(form, x);
				x.ListTree.BuildActiveSignalList(Uuids(x), null);
				// These are the first two analog inputs after the active lists have been built for
				// all modules.
				List<SignalData> signals = x.ActiveSignalDatas.Where(sd => sd.IsAnalogInChannel).Take(2).ToList();
				graph.SetSignalsInGrid(false, true, new ImageList().Images, signals);
				FpSpread grid = Grid(graph);
				MethodInfo buttonClicked = typeof(GraphContainer).GetMethod("m_Grid_ButtonClicked", cPrivate);
				object view = typeof(FpSpread).GetField("m_View", cPrivate).GetValue(grid);
				foreach (int row in new[] { 0, 1 })
				{
					// The checkbox cell is set first, and then the grid's private click handler is
					// called with a checked box for that row, as a real click would raise it.
					grid.ActiveSheet.SetValue(row, (int)GraphContainer.eGraphGridCol.Layer1, true);
					buttonClicked.Invoke(graph, new object[] { grid, new EditorNotifyEventArgs((SpreadView)view, new FarPoint.Win.FpCheckBox { Checked = true }, row, (int)GraphContainer.eGraphGridCol.Layer1) });
				}

				((ButtonItem)typeof(frmMain).GetField("m_TabGraph", cPrivate).GetValue(form)).Checked = true;	// the graph tab is shown,
				x.IsGraphMeasurement = true;	// as frmMain's ShowContainerGraph sets it
				Click(graph, "biGraphMeasurementStart");
				// Each argument holds one array per signal in grid order, three points each: the
				// first signal gets 1, 2, 3 and the second gets -1, -2, -3.
				graph.GetDaqValues(this, new CMeasuringThreadWorker.GetDaqValuesEventArgs(
					new[] { new[] { 1.0, 2.0, 3.0 }, new[] { -1.0, -2.0, -3.0 } }, new[] { new[] { 0.1, 0.2, 0.3 }, new[] { 0.1, 0.2, 0.3 } }));

				IGraph chart = All(graph).OfType<IGraph>().Single();
				List<ICurve> curves = chart.Curves.Where(c => !(c.Caption ?? "").StartsWith("dummy") && c.YValues?.Length > 0).ToList();	// not the placeholder curves
				// Exactly two real curves must remain, each holding the y-values of one signal.
				Assert.Equal(2, curves.Count);
				Assert.Contains(curves, c => c.YValues.SequenceEqual(new[] { 1.0, 2.0, 3.0 }));
				Assert.Contains(curves, c => c.YValues.SequenceEqual(new[] { -1.0, -2.0, -3.0 }));
			}
		}

		[Fact]
		public void GraphTabShowsItsSignalGridBesideAChartFillingTheRest()
		{
			using (frmMain form = NewMainForm())
			{
				var graph = Container<GraphContainer>(form, NewXDevices(form));
				// A delegate built from the same form and method equals the registered handler, so
				// -= removes it.
				form.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "frmMain_Load");	// shown without its start-up (settings, scan)
				form.Show();
				// Lets the layout and paint messages run before any bounds are measured.
				Application.DoEvents();

				Control chart = (Control)All(graph).OfType<IGraph>().Single();
				// Both rectangles are in screen coordinates, because the chart and the tab have
				// different parents.
				Rectangle tab = graph.RectangleToScreen(graph.ClientRectangle), shown = chart.Parent.RectangleToScreen(chart.Bounds);
				// The grid must be visible, have some width and be taller than half the tab.
				Assert.True(Grid(graph).Visible && Grid(graph).Width > 0 && Grid(graph).Height > tab.Height / 2);
				Assert.Equal(new[] { tab.Right, tab.Bottom }, new[] { shown.Right, shown.Bottom });	// the chart fills the tab beside the grid
				// The chart must take more than half the tab's width and start at the tab's top
				// edge.
				Assert.True(shown.Width > tab.Width / 2 && shown.Top == tab.Top);
				Assert.DoesNotContain(chart.Parent.Controls.Cast<Control>(), c => c != chart && c.Visible && c.Bounds.IntersectsWith(chart.Bounds));	// and nothing covers it
				Assert.Equal(new[] { "Signals", "Cursors" }, All(graph).OfType<DevComponents.DotNetBar.TabControl>().Single().Tabs.Cast<TabItem>().Select(t => t.Text));	// the grid's tabs have their captions,
				Assert.Equal("Scope", ((ButtonItem)typeof(frmMain).GetField("m_TabGraph", cPrivate).GetValue(form)).Text);	// and so has the graph's ribbon tab
			}
		}

		[Fact]
		public void CanBusSettingsDialogWritesANewBitRateIntoTheModule()
		{
			using (frmMain form = NewMainForm())
			{
				XDevices x = NewXDevices(form);
				var channels = Container<ChannelsContainer>(form, x);
				channels.BuildActiveSignalList(Uuids(x));
				FpSpread grid = Grid(channels);
				int row = Row(grid, sd => sd.IsCanInChannel);
				var can = (SignalData)grid.ActiveSheet.Rows[row].Tag;
				// The new rate always differs from the current one: a bus at 250000 gets 125000,
				// and a bus at any other rate gets 250000.
				int bitRate = SELDAVIK.QuantumX.QXSystem.ReadConnector(can.UUID, can.ConnectorNo).CanBus.Baudrate == 250000 ? 125000 : 250000;
				grid.ActiveSheet.SetActiveCell(row, 0);
				grid.ActiveSheet.AddSelection(row, 0, 1, 1);	// the clicked cell, which sets the ribbon's buttons

				// This is a System.Windows.Forms timer, so its Tick runs on this thread from
				// whatever message loop is running, including one kept by a dialog the click
				// opens.
				using (var user = new Timer { Interval = 200 })	// picks the bit rate in the dialog and confirms it
				{
					user.Tick += (s, e) =>
					{
						frmDialogCanBusSettings dialog = Application.OpenForms.OfType<frmDialogCanBusSettings>().FirstOrDefault(d => d.Visible);
						// While no visible dialog exists yet, the handler returns and tries again
						// 200 ms later.
						if (dialog == null)
							return;
						// The timer stops first, so the bit rate is picked and confirmed only
						// once.
						user.Stop();
						((Control)typeof(frmDialogCanBusSettings).GetField("cboBitRate", cPrivate).GetValue(dialog)).Text = SELDAVIK.Modules.CUtil.GetBitRateText(bitRate);
						((IButtonControl)typeof(frmDialogTemplate).GetField("btnOk", cPrivate).GetValue(dialog)).PerformClick();
					};
					user.Start();
					Click(channels, "biCanBusSettings");
				}

				// The bit rate is read straight from the module's connector rather than from the
				// grid.
				Assert.Equal(bitRate, SELDAVIK.QuantumX.QXSystem.ReadConnector(can.UUID, can.ConnectorNo).CanBus.Baudrate);
			}
		}

		[Fact]
		public void CanMessagesExportAsADbcFileAndXcpMappingsAsAnA2lFile()
		{
			using (frmMain form = NewMainForm())
			{
				XDevices x = NewXDevices(form);
				var outputs = Container<OutputsContainer>(form, x);
				outputs.BuildActiveSignalList(Uuids(x));
				// Uses the first active CAN transmit mapping, and its messages are the ones
				// exported.
				SignalData canOut = x.ActiveAdditionalSignalDatas.First(sd => sd.IsCanTransmitMappingMessageActive);
				List<SignalData> messages = x.Channel.GetActiveCanTransmitChannels(canOut);
				// GetTempFileName creates both files empty, and the builders then write into them.
				string dbc = Path.GetTempFileName(), a2l = Path.GetTempFileName();

				Assert.True(Can2Vector.BuildDB(messages, x.Signal.GetAvailableSources(messages, out _), dbc));
				string text = File.ReadAllText(dbc);
				// In the DBC text, each message appears as a BO_ line that starts with its
				// identifier, and its signals as SG_ lines.
				Assert.Contains("BO_ " + canOut.CanTransmitMapping.Messages[0].Identifier + " ", text);
				Assert.Contains(" SG_ ", text);

				SignalData xcp = x.ActiveAdditionalSignalDatas.First(sd => sd.IsXcpOnEthernetMemoryMappingActive);
				List<SignalData> mappings = x.Channel.GetActiveXcpOnEthernetMemoryMappings(xcp);
				x.ListTree.GetIpAndPort(xcp.UUID, out string ip, out int port);
				// Init must return non-empty text before BuildA2L is called for the same module.
				Assert.NotEmpty(XCPtoA2L.Init(xcp.UUID));
				Assert.True(XCPtoA2L.BuildA2L(mappings, x.Signal.GetAvailableSources(mappings, out _), ip, port, DateTime.Now, a2l));
				Assert.Contains(ip, File.ReadAllText(a2l));
				File.Delete(dbc);
				File.Delete(a2l);
			}
		}

		[Fact]
		public void NameCopiedWhileEditingWithNothingSelectedIsNoCrash()
		{
			using (frmMain form = NewMainForm())
			{
				XDevices x = NewXDevices(form);
				var channels = Container<ChannelsContainer>(form, x);
				channels.BuildActiveSignalList(Uuids(x));
				var outputs = Container<OutputsContainer>(form, x);
				outputs.BuildActiveSignalList(Uuids(x));
				// Each tuple gives a container, the field of its ribbon tab, a row and the name
				// column, and the same steps run once per container.
				foreach (var (container, tab, row, column) in new[] {
					((Control)channels, "m_TabChannels", Row(Grid(channels), sd => sd.IsAnalogInChannel), (int)frmMain.eMainGridCol.SignalName),
					(outputs, "m_TabOutputs", Row(Grid(outputs), sd => sd.IsAnalogOutChannel), (int)OutputsContainer.eOutputsGridCol.Name) })
				{
					((ButtonItem)typeof(frmMain).GetField(tab, cPrivate).GetValue(form)).Checked = true;	// its tab is shown,
					FpSpread grid = Grid(container);
					grid.ActiveSheet.SetActiveCell(row, column);
					grid.ActiveSheet.AddSelection(row, column, 1, 1);	// the clicked cell, which sets the context menu's items
					// The editor opens on the name cell, and the caret is then placed with nothing
					// selected.
					grid.EditMode = true;
					((TextBox)grid.EditingControl).Select(0, 0);	// the caret in the name, nothing selected

					Click(container, "bixCopySignalName");		// the context menu's Copy: nothing to copy

					// Cancelling leaves the name unchanged; the test passes as long as the Copy
					// click above threw nothing.
					grid.CancelCellEditing();
				}
			}
		}

		[Fact]
		public void MainWindowItemsHaveCaptionsAndTheModuleTreeFillsItsPanel()
		{
			using (frmMain form = NewMainForm())
			{
				// This local function calls itself to flatten every item with all its sub-items,
				// however deep.
				IEnumerable<BaseItem> Items(IEnumerable list) => list.Cast<BaseItem>().SelectMany(i => new[] { i }.Concat(Items(i.SubItems)));
				var ribbon = (RibbonControl)MainWindowTests.Field(form, "menuBar");
				var backstage = (SuperTabControl)MainWindowTests.Field(form, "superTabControl1");
				var menus = (ContextMenuBar)MainWindowTests.Field(form, "contextMenuBar1");
				// The ribbon, quick toolbar, backstage tabs, context menus and backstage item
				// panels are collected, and only buttons and tabs are kept.
				IEnumerable<BaseItem> shown = Items(ribbon.Items).Concat(Items(ribbon.QuickToolbarItems)).Concat(Items(backstage.Tabs)).Concat(Items(menus.Items))
					.Concat(All(backstage).OfType<ItemPanel>().SelectMany(p => Items(p.Items)))
					.Where(i => (i is ButtonItem || i is SuperTabItem) && !i.Name.EndsWith("Ribbon"));	// the shrink and expand buttons show only their images

				// The names of items without a caption, or whose caption equals their name, are
				// listed, so a failure shows which items they are.
				Assert.Empty(shown.Where(i => string.IsNullOrEmpty(i.Text) || i.Text == i.Name).Select(i => i.Name));
				Assert.Equal(DockStyle.Fill, ((Control)MainWindowTests.Field(form, "systemTreeView1")).Dock);	// in its dock panel
				// The form's title must not be empty.
				Assert.NotEmpty(form.Text);
			}
		}
	}
}
