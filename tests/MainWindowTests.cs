// Tests of the main program's window (010): its dialogs against the simulated modules, the scan
// dialog's choice, saving and loading device settings, the language from the command line.
// The business tier's licence stays in force: XDevices is made here without its constructor
// (the constructor's helpers are created as it creates them, the licence check is left out).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.GUI;
using Xunit;

namespace Tests
{
	/// <summary> The main window's tests make forms (libgdiplus is not safe for forms on parallel threads), so they run apart. </summary>
	[CollectionDefinition("MainWindow", DisableParallelization = true)]
	public class MainWindowCollection { }

	[Collection("MainWindow")]
	public class MainWindowTests
	{
		/// <summary> XDevices as its constructor builds it, without the licence check. </summary>
		static XDevices NewXDevices(Form owner) => BusinessTierTests.Connect(owner);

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
	}
}
