// Tests of the name rigging add-in (001): loaded from the main program's add-ins folder with the steps of
// frmMain.LoadAddIn, handed a channel grid as frmMain hands it when its tab is chosen, and run on the simulated
// modules. The business tier's licence stays in force: XDevices is made without its constructor (BusinessTierTests).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using FarPoint.Win.Spread;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.QXA;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.GUI;
using SELDAVIK.SensorDatabase;
using Xunit;

namespace Tests
{
	public class RiggingAddInTests
	{
		const BindingFlags cPrivate = BindingFlags.Instance | BindingFlags.NonPublic;

		/// <summary>
		/// The add-in as frmMain.LoadAddIn makes it (Add-ins beside the main program's folder; log, alert, colours,
		/// container and ribbon tab), then wired as frmMain.Tabs.cs wires it to the channel grid: the rows carry the
		/// module's analog inputs, and DoSetSensor names a channel as ChannelsContainer.RiggingDoSetSensor does.
		/// </summary>
		static IAppAddInRigging LoadRiggingAddIn(Form host, RibbonControl ribbon, XDevices x, List<string> alerts)
		{
			string file = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(RiggingAddInTests).Assembly.Location), "..", "QuantumX_Assistant", "Add-ins", "QXNameRiggingAddIn.dll"));
			Type type = Assembly.LoadFrom(file).GetTypes().Single(t => t.IsClass && !t.IsAbstract && typeof(IAppAddIn).IsAssignableFrom(t));
			var rigging = (IAppAddInRigging)Activator.CreateInstance(type);
			rigging.TraceSource = CUtil.TraceSource;
			rigging.DoShowAlert = alerts.Add;
			rigging.SetColorScheme(eOffice2010ColorScheme.Blue);
			rigging.InjectContainer(host);
			rigging.InjectRibbonTab(ribbon);

			var grid = new FpSpread();
			grid.Sheets.Add(new SheetView());
			List<SignalData> analogIns = x.ActiveSignalDatas.Where(sd => sd.IsAnalogInChannel).ToList();
			grid.ActiveSheet.RowCount = analogIns.Count;
			for (int row = 0; row < analogIns.Count; row++)
				grid.ActiveSheet.Rows[row].Tag = analogIns[row];
			rigging.AccessRights = new AccessRights { EditModule = true, EditTeds = true };
			rigging.Grid = grid;
			rigging.DoSetSensor = (row, signalData, name) => x.Signal.SetSignalName((SignalData)signalData, (string)name, row, null);
			rigging.DoPauseThread = () => { };
			rigging.DoResumeThread = () => { };
			rigging.Uuids = x.UUIDs.ToList();
			return rigging;
		}

		static XDevices Connect(Form owner) => BusinessTierTests.Connect(owner);

		static object Field(object addIn, string name) => addIn.GetType().GetField(name, cPrivate).GetValue(addIn);

		/// <summary>
		/// Rigs the first analog input without plug detection: selects its row, starts (F5) and lets the timer tick
		/// once; each name prompt is answered with the next of the names. Returns the rigged signal.
		/// </summary>
		static SignalData Rig(IAppAddInRigging rigging, bool isTedsProgramming, params string[] names)
		{
			((CheckBoxItem)Field(rigging, "cbiPlugDetection")).Checked = false;
			((CheckBoxItem)Field(rigging, "cbiTEDSProgramming")).Checked = isTedsProgramming;
			SheetView sheet = ((FpSpread)rigging.Grid).ActiveSheet;
			sheet.SetActiveCell(0, 0, false);
			sheet.AddSelection(0, -1, 1, -1);

			var answers = new Queue<string>(names);
			using (var typist = new System.Windows.Forms.Timer { Interval = 200 })
			{
				typist.Tick += (s, e) =>
				{
					frmDialogEnterString dialog = Application.OpenForms.OfType<frmDialogEnterString>().FirstOrDefault(d => d.Visible);
					if (dialog == null || answers.Count == 0)
						return;
					dialog.EditString = answers.Dequeue();
					typeof(frmDialogTemplate).GetMethod("btnOk_Click", cPrivate).Invoke(dialog, new object[] { null, EventArgs.Empty });
				};
				typist.Start();
				((ButtonItem)Field(rigging, "biRiggingAssignmentStart")).RaiseClick();
				rigging.GetType().GetMethod("timer1_Tick", cPrivate).Invoke(rigging, new object[] { null, EventArgs.Empty });
			}
			Assert.Empty(answers);
			return (SignalData)sheet.Rows[0].Tag;
		}

		[Fact]
		public void LoadedAddInNamesTheSelectedChannelAfterRefusingABlankName()
		{
			using (var host = new Form())
			{
				XDevices x = Connect(host);
				var ribbon = new RibbonControl();
				var alerts = new List<string>();
				IAppAddInRigging rigging = LoadRiggingAddIn(host, ribbon, x, alerts);
				Assert.Contains(ribbon.Items.Cast<BaseItem>(), i => i.Name == "TabRigging");

				SignalData signal = Rig(rigging, false, " ", "Rig 1");

				Assert.Single(alerts);
				Assert.Equal("Rig 1", QXSystem.ReadConnector(signal.UUID, signal.ConnectorNo).AnalogInChannel.ChannelName);
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void TedsProgrammingWritesTheNameIntoTheSensorsTeds()
		{
			using (var host = new Form())
			{
				XDevices x = Connect(host);
				IAppAddInRigging rigging = LoadRiggingAddIn(host, new RibbonControl(), x, new List<string>());
				// A sensor with a TEDS chip on the connector, found by the TEDS refreshing (wired as XDevices' constructor
				// wires it, started as the main window starts it).
				var signal = (SignalData)((FpSpread)rigging.Grid).ActiveSheet.Rows[0].Tag;
				QXSystem.AssignTeds(signal.UUID, signal.ConnectorNo, out string tid, new TedsConverter().GetBinaryTedsImage("1400000012345678", "S-1",
					QXSystem.ReadConnector(signal.UUID, signal.ConnectorNo).AnalogInChannel.Sensor, false, "Before"));
				var refreshing = (BackgroundWorker)typeof(XDevices).GetField("m_RefreshTedsBackgroundWorker", cPrivate).GetValue(x);
				refreshing.DoWork += (s, e) => typeof(XDevices).GetMethod("m_RefreshTedsBackgroundWorker_DoWork", cPrivate).Invoke(x, new[] { s, e });
				refreshing.WorkerReportsProgress = refreshing.WorkerSupportsCancellation = true;
				x.StartTedsRefreshing((row, signalData) => { });
				Assert.True(SpinWait.SpinUntil(() => signal.BinTedsTid != null, 10000));

				Rig(rigging, true, "Rig TEDS");
				refreshing.CancelAsync();

				byte[] teds = QXSystem.ReadTeds(signal.UUID, signal.ConnectorNo, out tid);
				Assert.Equal("Rig TEDS", new SELDAVIK.TEDS.Teds().ConvertFromBinaryTeds(teds, tid).Identification.ChannelName);
				x.Device.Disconnect();
			}
		}
	}
}
