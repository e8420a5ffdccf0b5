/*
 * Runs the firmware updater's data layer and dialogs against the modules listed in
 * SimulatedModules.txt. The Modules fixture is shared by all tests of the class through
 * IClassFixture. It starts the framework, connects to every address once and builds the module
 * list, from which tests pick modules by type. Firmware packages are zip files written into a
 * fresh folder that NewFirmwareFolder makes the updater's firmware folder. Data file fields used
 * here: 0 a hex number giving the module's HEX_UUID, 1 the module type, 3 the IP address, 6 the
 * firmware version the module reports.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using com.seldavik.devices.scan;
using FarPoint.Win.Spread;
using ICSharpCode.SharpZipLib.Zip;
using SELDAVIK.Modules;
using SELDAVIK.XUpdater.Data;
using SELDAVIK.XUpdater.Data.Config;
using SELDAVIK.XUpdater.XAPI;
using Xunit;

/// <summary>
/// The firmware updater (011) against the simulated modules of SimulatedModules.txt (native framework
/// stand-in): connecting and the module list, the firmware packages offered, writing a firmware
/// package, renaming, the LED and the rule for the -IPs addresses.
/// </summary>
public class UpdaterTests : IClassFixture<UpdaterTests.Modules>
{
	/// <summary>The simulated modules (address and type from the data file), connected once.</summary>
	public class Modules : IDisposable
	{
		public readonly List<string[]> Lines;
		public readonly clDevicesHelper Devices = new clDevicesHelper();
		public readonly SortedDictionary<string, clModulInfo> Infos = new SortedDictionary<string, clModulInfo>();
		public readonly clUpdateFile Config;

		public Modules()
		{
			string dir = Path.GetDirectoryName(typeof(Modules).Assembly.Location);
			// Blank lines and lines starting with # are skipped, and each remaining line is split
			// on runs of spaces into fields.
			Lines = File.ReadAllLines(Path.Combine(dir, "SimulatedModules.txt"))
				.Where(l => l.Trim().Length > 0 && !l.StartsWith("#"))
				.Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToList();
			Config = xmlParse<clUpdateFile>.Parse(File.ReadAllBytes(Path.Combine(dir, "Data", "XUpdaterConfig.xml")));
			// The framework is initialised before Connect, and Dispose unloads it only after the
			// devices are disposed.
			QXFramework.SELDAVIK_Init();
			// All addresses are joined with ';' into one connection, and GetTopologyTree then
			// fills Infos with one entry per module found.
			Devices.Connect(string.Join(";", Lines.Select(l => l[3])), string.Empty, true, new Dictionary<int, clDataScanModule>());
			Devices.GetTopologyTree(Infos, Config, new AnnounceReceiver(new ScanInterfaces().getInterfaces()));
		}

		public clModulInfo OfType(string type)
		{
			return Infos.Values.First(m => m.SystemParameters.ModuleType == type);
		}

		public void Dispose()
		{
			Devices.Dispose();
			QXFramework.SELDAVIK_Unload();
		}
	}

	private readonly Modules m_Modules;

	public UpdaterTests(Modules modules)
	{
		m_Modules = modules;
	}

	private static string WriteZip(string dir, string name, Dictionary<string, string> files)
	{
		string path = Path.Combine(dir, name);
		// Each entry holds the UTF-8 text given. Disposing the stream completes the zip before its
		// path is returned.
		using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
		{
			foreach (KeyValuePair<string, string> file in files)
			{
				zip.PutNextEntry(new ZipEntry(file.Key));
				byte[] bytes = Encoding.UTF8.GetBytes(file.Value);
				zip.Write(bytes, 0, bytes.Length);
			}
		}
		return path;
	}

	private static string NewFirmwareFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "UpdaterTests" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		// Pointing the static firmware folder here makes every later file list come from this
		// folder alone; it stays set for the tests that follow.
		CUtil.CommandLineArgs.CustomDirForFirmwareFiles = dir;
		return dir;
	}

	[Fact]
	public void Connect_ByAddress_ListsEveryModuleWithItsTypeAndFirmware()
	{
		// Both sides are sorted, so the test checks the same set of types, counted with repeats,
		// whatever order the topology holds.
		Assert.Equal(m_Modules.Lines.Select(l => l[1]).OrderBy(t => t), m_Modules.Infos.Values.Select(m => m.SystemParameters.ModuleType).OrderBy(t => t));
		clModulInfo first = m_Modules.OfType(m_Modules.Lines[0][1]);
		Assert.Equal(clDevicesHelper.GetUuidInHex6(ulong.Parse(m_Modules.Lines[0][0], System.Globalization.NumberStyles.HexNumber)), first.HEX_UUID);
		Assert.Equal(m_Modules.Lines[0][3], first.ModuleInfo.IpAddress);
	}

	[Fact]
	public void PreScan_FindsTheModulesOnTheAdapters()
	{
		List<clDataScanModule> found = clDevicesHelper.GetPreScanResult(string.Empty);
		Assert.Equal(m_Modules.Lines.Select(l => l[3]).OrderBy(a => a), found.Select(m => m.IpAddress).OrderBy(a => a));
	}

	[Fact]
	public void FileList_OffersPackagesWithTheModulesFiles_AndConditionedOnesOnlyToTheirTypes()
	{
		string typeA = m_Modules.Lines[0][1], typeB = m_Modules.Lines[1][1];
		string dir = NewFirmwareFolder();
		// A zip is offered only if it holds a pImage. QX_2.99 has no conditions and is offered to
		// every type. Only_typeB is limited to typeB by its FirmwareUpdate.xml. Other.zip lacks a
		// pImage and is offered to none.
		WriteZip(dir, "QX_2.99.zip", new Dictionary<string, string> { { "pImage", "FirmwareVersion=2.99.1" } });
		WriteZip(dir, "Only_" + typeB + ".zip", new Dictionary<string, string>
		{
			{ "pImage", "FirmwareVersion=2.99.2" },
			{ "FirmwareUpdate.xml", "<FirmwareUpdate><Module><Conditions><System><ModuleType>" + typeB + "</ModuleType></System></Conditions></Module></FirmwareUpdate>" },
		});
		WriteZip(dir, "Other.zip", new Dictionary<string, string> { { "readme.txt", "no firmware" } });

		Assert.Equal(new[] { "QX_2.99" }, m_Modules.OfType(typeA).AvailableFileList.Keys.Cast<string>());
		Assert.Equal(new[] { "Only_" + typeB, "QX_2.99" }, m_Modules.OfType(typeB).AvailableFileList.Keys.Cast<string>().OrderBy(k => k));
		// Keys are file names without .zip, and values are the full paths.
		Assert.Equal(Path.Combine(dir, "QX_2.99.zip"), m_Modules.OfType(typeA).AvailableFileList["QX_2.99"]);
	}

	[Fact]
	public void StartFlashing_WritesThePackage_AndReadsTheNewVersionBackAfterTheRestart()
	{
		clModulInfo module = InGridRow(m_Modules.OfType(m_Modules.Lines[0][1]));
		string dir = NewFirmwareFolder();
		// The pImage names version 2.99.7 and this module's own type.
		WriteZip(dir, "QX_3.1.zip", new Dictionary<string, string> { { "pImage", "FirmwareVersion=2.99.7\nModuleType=" + module.SystemParameters.ModuleType } });
		module.FirmwareFile = "QX_3.1";
		Assert.True(module.AvailableFileList.ContainsKey("QX_3.1"));

		Assert.True(module.StartFlashing());
		DateTime end = DateTime.Now.AddMinutes(3);
		// Waits up to 3 minutes, checking every 500 ms. Whenever the module waits for its reboot,
		// setting the event lets the worker go on.
		while (!module.BackgroundWorkerEndEvent.WaitOne(500) && DateTime.Now < end)
		{
			if (module.IsWaitingReboot)
				module.BackgroundWorkerEvent.Set();   // the flash dialog lets the modules restart in turn
		}

		Assert.Empty(module.ErrorStatus.Message);
		Assert.Equal("2.99.7", module.SystemParameters.Platform.FirmwareVersion);
		// what "Export differences" writes: the new and the old value of each changed parameter
		Assert.Equal(new[] { "2.99.7", m_Modules.Lines[0][6] }, module.SystemParameters.getDifferent(module.SystemParametersBeforeUpdate).Values.Single());

		// the same image for a module of another type: refused, with the framework's text for that refusal
		string image = Directory.CreateDirectory(Path.Combine(dir, "image")).FullName;
		File.WriteAllText(Path.Combine(image, "pImage"), "FirmwareVersion=2.99.7\nModuleType=" + module.SystemParameters.ModuleType);
		string message = string.Empty;
		int refused = (int)QXFramework.enError.ERR_MTHD_SYS_INVALIDFWFILE;
		Assert.Equal(refused, clQXFrameworkUtilites.WriteFirmware(m_Modules.OfType(m_Modules.Lines[2][1]).UUID, image, ref message));
		// The message joins the fixed prefix, the error name in brackets and the framework's text
		// for that code, read as an ANSI string.
		Assert.Equal("Write firmware failed. framework error:(ERR_MTHD_SYS_INVALIDFWFILE)" + System.Runtime.InteropServices.Marshal.PtrToStringAnsi(QXFramework.SELDAVIK_XUTIL_GetText(refused)), message);
	}

	/// <summary>The grid cells and images that frmMain gives a module before it is written or restarted.</summary>
	private static clModulInfo InGridRow(clModulInfo module)
	{
		SheetView sheet = new SheetView();
		sheet.RowCount = 1;
		sheet.ColumnCount = 6;
		// Column 3 holds the ticked checkbox cell and column 5 the progress cell.
		sheet.Cells[0, 3].Value = true;
		module.CheckBox = sheet.Cells[0, 3];
		module.ProgressValue = sheet.Cells[0, 5];
		module.imglLines = new ImageList();
		// Adds one blank 16x16 image per name in eImageList, so every key the module looks up
		// exists.
		foreach (string key in Enum.GetNames(typeof(clModulInfo.eImageList)))
			module.imglLines.Images.Add(key, new Bitmap(16, 16));
		return module;
	}

	[Fact]
	public void Restart_TheFlashWindowRestartsTheModule_AndClosesWhenItIsBack()
	{
		clModulInfo module = InGridRow(m_Modules.OfType(m_Modules.Lines[1][1]));
		using (SELDAVIK.XUpdater.GUI.frmFlash flash = new SELDAVIK.XUpdater.GUI.frmFlash(new List<clModulInfo> { module }, true))
		{
			bool closed = false;
			flash.FormClosed += (sender, e) => closed = true;
			flash.Show();
			DateTime end = DateTime.Now.AddMinutes(3);
			// Application.DoEvents pumps the window's messages while the test waits up to 3
			// minutes for the window to close.
			while (!closed && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
			Assert.True(closed);
		}
		Assert.Empty(module.ErrorStatus.Message);
		// A restart alone leaves the firmware version as the data file gives it.
		Assert.Equal(m_Modules.Lines[1][6], module.SystemParameters.Platform.FirmwareVersion);
	}

	[Fact]
	public void StartFlashing_AFileSystemImageOfTheUpdateDescription_IsWrittenWithoutAConditionsFile()
	{
		clModulInfo module = InGridRow(m_Modules.OfType(m_Modules.Lines[2][1]));
		// the update description names a file-system image for this type; the package has no conditions file
		List<clUpdateFile.clFile> files = m_Modules.Config.Module.First(m => m.ModuleType == module.SystemParameters.ModuleType).FirmwareFiles.File;
		clUpdateFile.clFile rootfs = new clUpdateFile.clFile { Type = "APPLICATIONFS", File = "rootfs.img" };
		files.Add(rootfs);
		try
		{
			string dir = NewFirmwareFolder();
			// The package carries rootfs.img, the file the added entry names, and no
			// FirmwareUpdate.xml.
			WriteZip(dir, "QX_3.2.zip", new Dictionary<string, string> { { "pImage", "FirmwareVersion=2.99.8" }, { "rootfs.img", "root file system" } });
			module.FirmwareFile = "QX_3.2";

			Assert.True(module.StartFlashing());
			DateTime end = DateTime.Now.AddMinutes(3);
			while (!module.BackgroundWorkerEndEvent.WaitOne(500) && DateTime.Now < end)
			{
				if (module.IsWaitingReboot)
					module.BackgroundWorkerEvent.Set();
			}

			Assert.Empty(module.ErrorStatus.Message);
			Assert.Equal("2.99.8", module.SystemParameters.Platform.FirmwareVersion);
		}
		finally
		{
			files.Remove(rootfs);
		}
	}

	[Fact]
	public void Rename_WritesTheNameThatTheModuleReportsBack()
	{
		clModulInfo module = m_Modules.OfType(m_Modules.Lines[2][1]);
		// A return of 0 marks a successful write, and reading the system parameters back shows the
		// new name.
		Assert.Equal(0, clQXFrameworkUtilites.WriteSysParamSection(module.UUID, "System", "<ModuleName>Renamed</ModuleName>"));
		Assert.Equal("Renamed", clQXFrameworkUtilites.ReadSystemParamers(module.UUID).ModuleName);
	}

	[Fact]
	public void NetworkSettings_WrittenOverUdp_AreReadBack()
	{
		clModulInfo module = m_Modules.OfType(m_Modules.Lines[2][1]);
		string address = m_Modules.Lines[2][3];
		// The new address keeps everything up to the last dot and ends in 130.
		string changed = address.Substring(0, address.LastIndexOf('.') + 1) + "130";
		clNetworkData settings = clQXFrameworkUtilites.ReadEthernetViaUdp(module.UUID);
		// The interface holding the module's address is changed, and eth1 is taken if eth0 does
		// not hold it. The read-back may show the new address on either interface, and eth1 may be
		// null.
		clEth front = settings.eth0.IpAdr == address ? settings.eth0 : settings.eth1;
		front.IpAdr = changed;
		try
		{
			clQXFrameworkUtilites.AssignEthernetViaUdp(module.UUID, settings);
			clNetworkData readBack = clQXFrameworkUtilites.ReadEthernetViaUdp(module.UUID);
			Assert.Contains(changed, new[] { readBack.eth0.IpAdr, readBack.eth1?.IpAdr });
		}
		finally
		{
			// The old address is written back in finally, so later tests still reach the module at
			// the address in the data file.
			front.IpAdr = address;
			clQXFrameworkUtilites.AssignEthernetViaUdp(module.UUID, settings);
		}
	}

	[Fact]
	public void BlinkLed_StartsAndStops_OnAConnectedModuleOnly()
	{
		clModulInfo module = m_Modules.OfType(m_Modules.Lines[1][1]);
		Assert.True(clQXFrameworkUtilites.BlinkLed(module.UUID, QXFramework.eLedMode.Blink_Orange, true));
		Assert.True(clQXFrameworkUtilites.BlinkLed(module.UUID, QXFramework.eLedMode.Blink_Orange, false));
		// UUID + 1 matches no connected module, so the call fails.
		Assert.False(clQXFrameworkUtilites.BlinkLed(module.UUID + 1, QXFramework.eLedMode.Blink_Orange, true));
	}

	[Fact]
	public void UnknownModule_OnlyATypeOfTheUpdateRulesCanBeChosen()
	{
		clSystemParameters parameters = new clSystemParameters { ModuleType = clSystemParameters.eModuleType.UNKNOWN.ToString() };
		// The serial number is the decimal form of field 0.
		parameters.Platform = new QxSystemParametersPlatform { SerialNumber = ulong.Parse(m_Modules.Lines[0][0], System.Globalization.NumberStyles.HexNumber).ToString() };
		using (SELDAVIK.XUpdater.GUI.frmUNKNOWN dialog = new SELDAVIK.XUpdater.GUI.frmUNKNOWN(parameters, m_Modules.Config))
		{
			dialog.Show();
			ComboBox types = (ComboBox)typeof(SELDAVIK.XUpdater.GUI.frmUNKNOWN).GetField("cbModulList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
			// The list holds exactly the config's module types, in order, and OK stays disabled
			// until one is chosen.
			Assert.Equal(m_Modules.Config.Module.Select(m => m.ModuleType), types.Items.Cast<string>());
			Assert.False(dialog.OkEnable);

			types.SelectedIndex = 1;
			Assert.True(dialog.OkEnable);
			Assert.Equal(m_Modules.Config.Module[1].ModuleType, dialog.ModuleType);
		}
	}

	[Fact]
	public void IpList_TakesAddressesRangesAndWildcards_AndRefusesOthersWithTheirMessage()
	{
		string address = m_Modules.Lines[0][3];
		string net = address.Substring(0, address.LastIndexOf('.') + 1);
		// Entries may be single addresses, ranges such as 1-20 in the last part, or * for it.
		// Spaces after ';' are dropped when the list is stored.
		CUtil.CommandLineArgs.IPs = address + "; " + net + "1-20;" + net + "*";
		Assert.Equal(address + ";" + net + "1-20;" + net + "*", CUtil.CommandLineArgs.IPs);

		// 300 is too large for an address part, so the setter throws with the bad entry in its
		// message and keeps the previous list.
		ArgumentException refused = Assert.Throws<ArgumentException>(() => CUtil.CommandLineArgs.IPs = address + ";" + net + "300");
		Assert.Contains(net + "300", refused.Message);
		Assert.Equal(address + ";" + net + "1-20;" + net + "*", CUtil.CommandLineArgs.IPs);
	}

	[Fact]
	public void NetworkSettings_OkOnAModuleWhoseSettingsCannotBeRead_ClosesTheDialog()
	{
		// a module whose parameter views cannot be read (over TCP, as for an IP-file entry): the dialog gets no settings
		ulong silent = m_Modules.OfType(m_Modules.Lines[0][1]).UUID + 1;
		using (SELDAVIK.XUpdater.GUI.frmDialogNetworkSettings dialog = new SELDAVIK.XUpdater.GUI.frmDialogNetworkSettings { Uuid = silent, IsUdp = false })
		{
			bool closed = false;
			dialog.FormClosed += (sender, e) => closed = true;
			dialog.Show();
			((IButtonControl)typeof(SELDAVIK.QuantumX_Assistant.GUI.frmDialogTemplate).GetField("btnOk", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog)).PerformClick();
			Assert.True(closed);
			Assert.False(dialog.Restart);
		}
	}
}
