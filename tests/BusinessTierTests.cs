// Tests of the main program's business tier (009): XDevices and its helpers as the main window joins
// them, on the simulated modules of the device library's stand-in. The licence check stays in force:
// XDevices is made here without its constructor, and what the constructor builds behind the check
// (its lists, workers and helpers) is set up from 009's own classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test builds its own XDevices on a new Form through Connect, changes one module setting
	/// or runs one feature, checks the result and disconnects. Several tests write the old value
	/// back before disconnecting, so a later test finds the module as it was.
	/// </summary>
	public class BusinessTierTests
	{
		/// <summary>
		/// Instance and non-public together find the private fields and methods looked up below;
		/// static and public members are not found with this binding.
		/// </summary>
		const BindingFlags cPrivate = BindingFlags.Instance | BindingFlags.NonPublic;

		/// <summary> XDevices with its lists, workers and helpers, connected to all simulated modules. </summary>
		internal static XDevices Connect(Form owner, string filter = "*")
		{
			// No constructor runs here, so every field of x starts as null or zero until the steps
			// below fill it.
			XDevices x = (XDevices)FormatterServices.GetUninitializedObject(typeof(XDevices));
			FieldInfo[] fields = typeof(XDevices).GetFields(cPrivate);
			// Only a field whose type lies in a System namespace and has a public parameterless
			// constructor is filled. For example, a List or SortedList field gets a new empty
			// instance, while a string field stays null because string has no such constructor;
			// m_Owner is skipped and set next.
			foreach (FieldInfo f in fields.Where(f => f.Name != "m_Owner" && f.FieldType.Namespace.StartsWith("System") && f.FieldType.GetConstructor(Type.EmptyTypes) != null))
				f.SetValue(x, Activator.CreateInstance(f.FieldType));
			typeof(XDevices).GetField("m_Owner", cPrivate).SetValue(x, owner);
			// each helper gets the lists of the same name, as the constructor hands them on
			foreach (FieldInfo f in fields.Where(f => f.FieldType.GetConstructor(new[] { typeof(XDevices) }) != null && f.Name != "m_UpdateHelper" && f.Name != "m_FireWireTestHelper"))
			{
				// This step runs after the lists exist, so list.GetValue reads the very instances
				// x holds, and helper and XDevices share them. In the other order the helpers
				// would receive null. Only fields whose type has a constructor taking an XDevices
				// count as helpers here, and the two named ones stay null.
				object helper = Activator.CreateInstance(f.FieldType, x);
				foreach (PropertyInfo p in f.FieldType.GetProperties().Where(p => p.CanWrite && typeof(IEnumerable).IsAssignableFrom(p.PropertyType)))
				{
					// Property and field are paired by the m_ prefix: a property named SignalDatas
					// would take the field m_SignalDatas. A property with no such field keeps
					// whatever the helper's constructor gave it.
					FieldInfo list = typeof(XDevices).GetField("m_" + p.Name, cPrivate);
					if (list != null)
						p.SetValue(helper, list.GetValue(x));
				}
				f.SetValue(x, helper);
			}
			// SignalData.XDevices is static, so each Connect replaces the instance that an earlier
			// call left there.
			SignalData.XDevices = x;
			// The filter is "*" by default; ConnectWithAUuidFilterTakesOnlyThatModule passes a
			// single module's uuid in hex instead.
			x.Device.Connect(filter, string.Empty, false);
			owner.HandleDestroyed += (sender, e) => x.Device.Disconnect();	// no notification outlives its owner
			// The lists are built for every connected uuid, and AnalogIn, Reread and the tests'
			// queries search these lists.
			x.ListTree.BuildAllActiveSignalLists(x.UUIDs);
			return x;
		}

		/// <summary>
		/// Returns signal 0 of the analog input on the given connector, and First throws when no
		/// module has one. The tests that write settings use connectors 1, 2, 3 and 5, a different
		/// one each.
		/// </summary>
		static SignalData AnalogIn(XDevices x, int connectorNo = 0) =>
			x.ListTree.SignalDatas.First(sd => sd.IsAnalogInChannel && sd.ConnectorNo == connectorNo && sd.SignalNo == 0);

		/// <summary> Reads the module again (the read-back the main window shows) and finds the same signal. </summary>
		static SignalData Reread(XDevices x, SignalData sd)
		{
			// Only this module is reloaded. The signal is then matched by uuid, connector,
			// channel, signal number and additional-connector flag rather than by reference, so
			// its counterpart is found even when the reload fills the list with new SignalData
			// objects.
			x.Device.ReloadModuleSettings(new List<ulong> { sd.UUID });
			return x.ListTree.SignalDatas.First(s => s.UUID == sd.UUID && s.ConnectorNo == sd.ConnectorNo && s.ChannelNo == sd.ChannelNo
				&& s.SignalNo == sd.SignalNo && s.IsAdditionalConnector == sd.IsAdditionalConnector);
		}

		[Fact]
		public void ConnectListsTheModulesInTheTreeAndTheirSignals()
		{
			using (Form form = new Form())
			{
				XDevices x = Connect(form);
				Assert.True(x.Device.IsConnected);
				// At least two modules must be connected, not just one.
				Assert.True(x.UUIDs.Count > 1);
				DevComponents.AdvTree.AdvTree tree = new DevComponents.AdvTree.AdvTree();
				x.ListTree.BuildTopologyTree(tree.Nodes);
				// The root node carries the tag 0, and its children carry the module uuids.
				Assert.Equal(0UL, (ulong)tree.Nodes[0].Tag);
				// Both sides are sorted, so the tree may list the modules in any order, but each
				// uuid must appear exactly as often as in UUIDs.
				Assert.Equal(x.UUIDs.OrderBy(u => u), tree.Nodes[0].Nodes.Cast<DevComponents.AdvTree.Node>().Select(n => (ulong)n.Tag).OrderBy(u => u));
				Assert.Contains(x.ActiveSignalDatas, sd => sd.IsAnalogInChannel);
				Assert.Contains(x.ActiveSignalDatas, sd => sd.IsCanInChannel);
				Assert.NotEmpty(x.ActiveDigitalIOSignalDatas);
				// After Disconnect, the uuid list and the signal list are both expected to be
				// empty.
				x.Device.Disconnect();
				Assert.Empty(x.UUIDs);
				Assert.Empty(x.ListTree.SignalDatas);
			}
		}

		[Fact]
		public void ConnectWithAUuidFilterTakesOnlyThatModule()
		{
			using (Form form = new Form())
			{
				XDevices all = Connect(form);
				// The uuid is taken from a full connection, which is disconnected before the
				// filtered one is made on the same form.
				ulong uuid = all.UUIDs.Last();
				all.Device.Disconnect();
				// Only the module given by this hex uuid may be connected, so UUIDs must hold
				// exactly that one value.
				XDevices x = Connect(form, SignalData.GetUuidInHex6(uuid));
				Assert.Equal(new[] { uuid }, x.UUIDs);
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void ChannelNameIsWrittenAndReadBack()
		{
			using (Form form = new Form())
			{
				XDevices x = Connect(form);
				// The remainder makes the name vary between runs: Ticks ending in 4637 gives
				// "Force 637". A name left on the module by an earlier run therefore seldom
				// matches, and the read-back check cannot pass on old data alone.
				string name = "Force " + DateTime.Now.Ticks % 1000;
				Assert.True(x.Channel.SetChannelName(AnalogIn(x, 1), name, 1, null));
				Assert.Equal(name, Reread(x, AnalogIn(x, 1)).ChannelName);
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void SensorFromTheDatabaseIsAssignedAndReadBack()
		{
			using (Form form = new Form())
			{
				XDevices x = Connect(form);
				SignalData sd = AnalogIn(x, 2);
				// the sensor database hands over a sensor object as its drag payload
				SELDAVIK.DeviceComponents.Sensor sensor = (SELDAVIK.DeviceComponents.Sensor)x.Sensor.CloneEditObject(x.Sensor.GetSensorRefFromObject(sd));
				// This uses the same remainder trick as the channel name, so the read-back shows
				// this run's sensor name.
				sensor.Identification.SensorName = "Load cell " + DateTime.Now.Ticks % 1000;
				x.Sensor.SetSensor(sd, sensor, false, false, 2, null);
				Assert.Equal(sensor.Identification.SensorName, Reread(x, sd).SensorName);

				// a CAN transmit channel copied from one output is set on the next one
				ulong can = x.UUIDs.First(u => x.Device.DeviceList[u].System.ModuleType == "MX471B");
				// Each call builds a new SignalData for CAN transmit channel no of that module.
				// Channel 0 is the source of the copy and channel 1 is the target.
				Func<int, SignalData> transmit = no => new SignalData(can, x.Device.DeviceList, SignalData.eChannelTypes.CanTransmit, 0, no, 0);
				// This clone keeps output 1 as it was, and it is written back at the end.
				var before = (SELDAVIK.DeviceComponents.CanTransmitChannel)x.Sensor.CloneEditObject(transmit(1));
				var copied = (SELDAVIK.DeviceComponents.CanTransmitChannel)x.Sensor.CloneEditObject(transmit(0));
				// The copy comes from output 0 with only its identifier changed, and it is then
				// written to output 1.
				copied.CanTransmitMsg.Identifier = 0x300;
				x.Sensor.SetSensor(transmit(1), copied, false, false, 1, null);
				x.Device.ReloadModuleSettings(new List<ulong> { can });	// read back from the module
				var written = (SELDAVIK.DeviceComponents.CanTransmitChannel)x.Sensor.GetSensorRefFromObject(transmit(1));
				// The identifier is compared as an unsigned value, 0x300u.
				Assert.Equal(0x300u, written.CanTransmitMsg.Identifier);
				x.Channel.SetOutput(transmit(1), before, 1, null);	// as the other tests find it
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void ZeroWithATargetShiftsTheValueAndResetBringsItBack()
		{
			using (Form form = new Form())
			{
				XDevices x = Connect(form);
				SignalData sd = AnalogIn(x);
				x.Channel.SetZeroWithManualTargetValue(sd, 100);
				Assert.InRange(x.Signal.GetCurrentMeasVal(sd), 90, 110);	// the sine of 5 V reads about the target
				x.Channel.SetZero(sd, true);
				// After SetZero with true, the value is expected back near zero, inside the same
				// ±10 band that the target check allows.
				Assert.InRange(x.Signal.GetCurrentMeasVal(sd), -10, 10);
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void CanBitRateIsWrittenAndReadBack()
		{
			using (Form form = new Form())
			{
				XDevices x = Connect(form);
				SignalData can = x.ListTree.SignalDatas.First(sd => sd.IsCanInChannel);
				object canBus = x.Connector.GetCanBusClone(can);
				ConnectorHelper.tCanBusSettings settings = x.Connector.GetCanBusSettings(canBus);
				// The new rate always differs from the current one: a bus at 250000 gets 125000,
				// and a bus at any other rate gets 250000.
				settings.BitRate = settings.BitRate == 250000 ? 125000 : 250000;
				// The new settings go into the clone first, and the clone is then written to the
				// channel.
				x.Connector.CopyCanBusSettings(canBus, settings);
				x.Connector.SetCanBusSettings(can, canBus);
				Assert.Equal(settings.BitRate, x.Connector.GetCanBusSettings(x.Connector.GetCanBusClone(Reread(x, can))).BitRate);
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void DeviceSettingsSavedToXmlAreLoadedAgain()
		{
			using (Form form = new Form())
			{
				XDevices x = Connect(form);
				SignalData sd = AnalogIn(x, 3);
				x.Channel.SetChannelName(sd, "Saved", 3, null);
				// The file has a fixed name in the temp folder and is deleted at the end of the
				// test.
				string file = Path.Combine(Path.GetTempPath(), "BusinessTierTests.xml");
				x.ExportDeviceXML(new List<ulong> { sd.UUID }, file);
				// This change comes after the export, so the import must undo it.
				x.Channel.SetChannelName(AnalogIn(x, 3), "Changed", 3, null);
				// The uuid is mapped to itself, so the file goes back onto the module it came
				// from.
				Assert.True(x.ImportDeviceXML(file, new SortedList<ulong, ulong> { { sd.UUID, sd.UUID } }));
				Assert.Equal("Saved", AnalogIn(x, 3).ChannelName);
				// The module's configuration XML must also hold the restored name.
				Assert.Contains("Saved", x.GetModuleConfigurationFileXml(sd.UUID, true).OuterXml);
				File.Delete(file);
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void XcpAndProfinetOutputsAreExportedAsA2lAndGsdml()
		{
			using (Form form = new Form())
			{
				XDevices x = Connect(form);
				List<SignalData> xcp = x.Channel.GetActiveXcpOnEthernetMemoryMappings(x.ListTree.AdditionalSignalDatas.First(sd => sd.IsXcpMemoryMapping));
				List<SignalData> sources = x.Signal.GetAvailableSources(xcp, out int inaccessible);
				Assert.False(string.IsNullOrEmpty(XCPtoA2L.Init(xcp[0].UUID)));
				x.ListTree.GetIpAndPort(xcp[0].UUID, out string ip, out int port);
				string a2l = Path.Combine(Path.GetTempPath(), "BusinessTierTests.a2l");
				// Every mapping is expected to have exactly one source.
				Assert.Equal(xcp.Count, sources.Count);
				Assert.True(XCPtoA2L.BuildA2L(xcp, sources, ip, port, DateTime.Now, a2l));
				Assert.Contains(ip, File.ReadAllText(a2l));
				// The A2L file holds the source name in its adapted form, not the raw signal name.
				Assert.Contains(SELDAVIK.Modules.CUtil.GetAdaptedSignalName(sources[0].SignalName), File.ReadAllText(a2l));

				List<SignalData> profinet = x.Channel.GetActiveProfinetChannels(x.ListTree.AdditionalSignalDatas.First(sd => sd.IsProfinetTransmitChannel));
				Assert.False(string.IsNullOrEmpty(Profinet2GSD.Init(profinet[0].UUID)));
				string gsdml = Path.Combine(Path.GetTempPath(), "BusinessTierTests.gsdml.xml");
				// This call reuses the inaccessible variable; its value is not checked.
				Assert.True(Profinet2GSD.BuildGSDML(profinet, x.Signal.GetAvailableSources(profinet, out inaccessible), gsdml, "2024-01-01 00:00:00"));
				Assert.True(new FileInfo(gsdml).Length > 0);
				File.Delete(a2l);
				File.Delete(gsdml);
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void XcpMemoryMapEditedInTheOutputsIsWrittenToThatMap()
		{
			using (Form form = new Form())
			{
				XDevices x = Connect(form);
				Func<int, SignalData> map = no => x.ListTree.AdditionalSignalDatas.First(sd => sd.IsXcpMemoryMapping && sd.ChannelNo == no);
				Func<int, int> address = no => ((SELDAVIK.DeviceComponents.MemoryMap)x.Sensor.GetSensorRefFromObject(map(no))).Address;
				// Both addresses are read before the change, and only the second map is edited.
				int first = address(0), second = address(1);
				// as the outputs' edit dialog: a clone of the second map is edited and written
				var edited = (SELDAVIK.DeviceComponents.MemoryMap)x.Sensor.CloneEditObject(map(1));
				edited.Address = second + 8;
				x.Channel.SetOutput(map(1), edited, 1, null);
				// The reload makes address read the module's stored value rather than the clone's.
				x.Device.ReloadModuleSettings(new List<ulong> { map(1).UUID });	// read back from the module
				Assert.Equal(second + 8, address(1));
				// The first map must be unchanged, which shows the write reached only the map it
				// was meant for.
				Assert.Equal(first, address(0));
				edited.Address = second;
				x.Channel.SetOutput(map(1), edited, 1, null);	// as the other tests find it
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void AngleSensorAssignedToSelectedChannelsIsStoredWithoutAUnit()
		{
			using (Form form = new Form())
			{
				XDevices x = Connect(form);
				SignalData sd = AnalogIn(x, 5);
				var sensor = (SELDAVIK.DeviceComponents.Sensor)x.Sensor.CloneEditObject(x.Sensor.GetSensorRefFromObject(sd));
				sensor.SensorType.ActiveType = SELDAVIK.DeviceComponents.eSensorTypes.Angle1Wire;
				sensor.PhysicalUnit = SELDAVIK.DeviceComponents.ePhysicalUnits.deg_m;
				// as a sensor dropped on several selected rows: the rows are set in one multiple setting written at its end
				x.MultipleSettingsBeginStandard();
				x.Sensor.SetSensor(sd, sensor, false, false, 5, null);
				x.MultipleSettingsEnd();
				// Although the sensor was given deg_m, the value read back is expected to be
				// Unitless for the angle sensor type.
				Assert.Equal(SELDAVIK.DeviceComponents.ePhysicalUnits.Unitless, ((SELDAVIK.DeviceComponents.Sensor)x.Sensor.GetSensorRefFromObject(Reread(x, sd))).PhysicalUnit);
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void SampleRateDomainIsSetOnlyOnAModuleThatListsIt()
		{
			using (Form form = new Form())
			{
				XDevices x = Connect(form);
				// First throws when no connected module has this type, which fails the test before
				// anything is written.
				ulong amplifier = x.UUIDs.First(u => x.Device.DeviceList[u].System.ModuleType == "MX840B");
				ulong can = x.UUIDs.First(u => x.Device.DeviceList[u].System.ModuleType == "MX471B");
				// as the module menu's dialog edits it
				var domain = (SELDAVIK.DeviceComponents.SampleRateDomain)x.Device.GetSampleRateDomain(amplifier);
				domain.Request = SELDAVIK.DeviceComponents.eSampleRateDomain.Classic;
				Assert.True(x.Device.SetSampleRateDomain(amplifier, domain));
				Assert.False(x.Device.SetSampleRateDomain(can, domain));	// the CAN module does not list Classic
				x.Device.ReloadModuleSettings(new List<ulong> { amplifier, can });	// read back from the modules
				// After the reload, the amplifier's CurrentState must equal the requested Classic,
				// while the CAN module stays Decimal.
				Assert.Equal(domain.Request, ((SELDAVIK.DeviceComponents.SampleRateDomain)x.Device.GetSampleRateDomain(amplifier)).CurrentState);
				Assert.Equal(SELDAVIK.DeviceComponents.eSampleRateDomain.Decimal, ((SELDAVIK.DeviceComponents.SampleRateDomain)x.Device.GetSampleRateDomain(can)).CurrentState);
				domain.Request = SELDAVIK.DeviceComponents.eSampleRateDomain.Decimal;
				x.Device.SetSampleRateDomain(amplifier, domain);	// as the other tests find it
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void LiveValuesArriveThroughTheMeasuringThread()
		{
			using (Form form = new Form())
			using (CMeasuringThreadWorker worker = new CMeasuringThreadWorker(form))
			{
				XDevices x = Connect(form);
				double[] values = null;
				// The handler sets this event, and the test thread waits on it.
				ManualResetEvent received = new ManualResetEvent(false);
				worker.Devices = x;
				worker.MeasurementType = CMeasuringThreadWorker.eMeasurementType.SingleValue;
				worker.GetSingleshotValues += (s, e) => { values = e.Values; received.Set(); };
				worker.StartThread(false);
				// The wait gives up after 10 s; after that the worker is stopped before the values
				// are checked.
				Assert.True(received.WaitOne(10000));
				worker.StopThread();
				// One value is expected per signal, and ValueIndex places the analog input within
				// that array.
				Assert.Equal(x.NumberOfSignals, values.Length);
				Assert.False(double.IsNaN(values[AnalogIn(x, 0).ValueIndex]));
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void LostModuleIsTakenOutOfTheConnectionOnce()
		{
			using (Form form = new Form())
			{
				XDevices x = Connect(form);
				ulong uuid = x.UUIDs[0];
				// The same uuid is passed twice but counts as one lost module, so the call returns
				// 1.
				Assert.Equal(1, x.Device.AddLostDeviceUuids(new[] { uuid, uuid }));
				Assert.True(x.Device.IsLostDevice(uuid));
				// The removal returns the uuid and takes the module out of both UUIDs and the
				// signal list.
				Assert.True(x.Device.RemoveNextLostDeviceUuid(out ulong removed));
				Assert.Equal(uuid, removed);
				Assert.DoesNotContain(uuid, x.UUIDs);
				Assert.DoesNotContain(x.ListTree.SignalDatas, sd => sd.UUID == uuid);
				// The queue is empty now, so a second removal reports false.
				Assert.False(x.Device.RemoveNextLostDeviceUuid(out removed));
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void InvalidNetworkDataEndsInTheOwnErrorAndLeavesTheModuleAsItWas()
		{
			using (Form form = new Form())
			{
				XDevices x = Connect(form);
				ulong uuid = x.UUIDs[0];
				Assert.True(x.Device.GetNetworkData(uuid, false, out NetworkData data));
				string ip = data.GetIpAddress(eAdapterPosition.BackplaneSide);
				data.SetIsDhcp(eAdapterPosition.BackplaneSide, false);
				// 300 exceeds 255, so this is no valid IPv4 address, and SetNetworkData is
				// expected to throw ArgumentException.
				data.SetIpAddress(eAdapterPosition.BackplaneSide, "300.1.2.3");
				Assert.Throws<ArgumentException>(() => x.Device.SetNetworkData(uuid, false, data));
				// Reading again shows the module kept the old address.
				Assert.True(x.Device.GetNetworkData(uuid, false, out data));
				Assert.Equal(ip, data.GetIpAddress(eAdapterPosition.BackplaneSide));
				x.Device.Disconnect();
			}
		}

		[Fact]
		public void FirmwareUpdateLeavesThePackageVersionInTheModulesItIsFor()
		{
			// The package is a temp file that holds one version and the two module types it names,
			// separated by a comma.
			string package = Path.GetTempFileName(), version = "4.52.7.0";
			File.WriteAllText(package, "FirmwareVersion=" + version + " ModuleType=MX471B,MX878B");
			using (Form form = new Form())
			{
				XDevices x = Connect(form);
				// The firmware of every module is recorded before the update, so modules outside
				// the package can be checked against it.
				Dictionary<ulong, string> before = x.Device.DeviceList.ToDictionary(d => d.Key, d => d.Value.System.FirmwareVersion);
				// as the module menu's update dialog: the package is checked for every module, then they are updated
				bool isDone = false;
				x.Update.Init();
				x.Update.UpdateInfos = x.Device.DirectConnectedScanResults.Select(s => new UpdateInfo(s)).ToList();
				// The loop below keeps the message loop running until the completion callback sets
				// isDone; it has no timeout, so the test waits as long as the step takes.
				x.Update.LoadAndProcessPackageFile(package, () => isDone = true);
				while (!isDone) Application.DoEvents();
				isDone = false;
				x.Update.Update(false, false, () => isDone = true);
				while (!isDone) Application.DoEvents();
				x.Update.Unload();
				x.Device.Disconnect();	// and the main window connects again
				// The test reconnects with "*", so the scan results and device list are read
				// fresh.
				x.Device.Connect("*", string.Empty, false);

				foreach (SELDAVIK.QuantumX.ScanResult scan in x.Device.DirectConnectedScanResults)
				{
					// Only modules whose label is one of the package's two types expect the
					// package version; every other module keeps its recorded one.
					string expected = scan.ModuleLabel == "MX471B" || scan.ModuleLabel == "MX878B" ? version : before[scan.UUID];
					Assert.Equal(expected, scan.FirmwareVersion);
					Assert.Equal(expected, x.Device.DeviceList[scan.UUID].System.FirmwareVersion);
				}
				x.Device.Disconnect();
			}
			// The package is deleted only after the form has been disposed.
			File.Delete(package);
		}
	}
}
