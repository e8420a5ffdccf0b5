// Stand-in for the maker's SELDAVIK.QuantumX library (not available): the static access to the
// modules. The modules are simulated (see SimulatedSystem.cs and SimulatedSystem.xml): scanning
// finds the modules of the data file (one linked by FireWire to a gateway also through that gateway),
// Read* returns copies of a module's settings, Assign* stores copies, control requests of mode 40 run
// an iPerf link test between linked modules, and a failing call leaves its text and problems to
// ReadLastErrorTxt/ReadLastProblems. A module runs the firmware the update library's stand-in
// (stubs/native/SELDAVIK_Update.c) last flashed into it from the next scan or connect on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using SELDAVIK.DeviceComponents;
using SELDAVIK.DeviceComponents.BaseClasses;

namespace SELDAVIK.QuantumX
{
	public static partial class QXSystem
	{
		private static readonly object s_Lock = new object();
		private static List<Problem> s_LastProblems = new List<Problem>();

		/// <summary>Raised for connected modules when they are lost, come back or change settings.</summary>
		public static event QXEventHandler<DeviceNotificationEventArgs> DeviceNotification;

		/// <summary>The configuration of one fiber channel as sent to a fiber module.</summary>
		public class FiberChannelConfig
		{
			public FiberChannelConfig(int channelNumber, double refWaveLength, DetectionRange detectionRange, bool isActive)
			{
				ChannelNumber = channelNumber;
				RefWaveLength = refWaveLength;
				DetectionRange = detectionRange;
				IsActive = isActive;
			}

			public int ChannelNumber { get; set; }
			public double RefWaveLength { get; set; }
			public DetectionRange DetectionRange { get; set; }
			public bool IsActive { get; set; }
		}

		#region calls, errors and problems
		/// <summary>A connected module, or an error naming the uuid.</summary>
		internal static SimModule Module(ulong uuid)
		{
			SimModule module = SimulatedSystem.Modules.FirstOrDefault(m => m.Device.UUID == uuid);
			if (module == null || !module.IsConnected)
			{
				throw new InvalidOperationException(string.Format("Module {0:X12} is not connected.", uuid));
			}
			return module;
		}

		/// <summary>
		/// Runs one call on a module: the problems of the previous call are dropped, and a failure is
		/// kept as the module's last error text and as a problem before it is thrown on.
		/// </summary>
		private static T Call<T>(ulong uuid, string function, Func<SimModule, T> body)
		{
			lock (s_Lock)
			{
				s_LastProblems = new List<Problem>();
				try
				{
					return body(Module(uuid));
				}
				catch (Exception ex)
				{
					string text = function + ": " + ex.Message;
					SimModule module = SimulatedSystem.Modules.FirstOrDefault(m => m.Device.UUID == uuid);
					if (module != null)
					{
						module.LastErrorText = text;
					}
					s_LastProblems.Add(new Problem { ID = -1, Type = Problem.eProblemType.Error, Text = ex.Message, Context = "/" + function });
					DeviceComponents.CUtil.TraceSource?.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, "{0:X12} {1}", uuid, text);
					if (function.StartsWith("Read", StringComparison.Ordinal))
					{
						throw new ReadFailedException(text, ex);
					}
					throw new AssignFailedException(text, ex);
				}
			}
		}

		private static void Call(ulong uuid, string function, Action<SimModule> body)
		{
			Call(uuid, function, module =>
			{
				body(module);
				return true;
			});
		}

		/// <summary>Stores a setting in the module's device object.</summary>
		private static void Change(ulong uuid, string function, Action<Device> body)
		{
			Call(uuid, function, module => body(module.Device));
		}

		/// <summary>
		/// Tells an event of a module when it was subscribed (raised on a worker thread, as a module would). A status
		/// change is told as the state of each analog input connector: sensor connected, TEDS validation.
		/// </summary>
		private static void Notify(ulong uuid, eDeviceNotificationTypes type)
		{
			SimModule module = SimulatedSystem.Modules.FirstOrDefault(m => m.Device.UUID == uuid);
			QXEventHandler<DeviceNotificationEventArgs> handler = DeviceNotification;
			if (module != null && handler != null && (module.Notifications & type) != 0)
			{
				List<DeviceNotificationEventArgs> notifications = type != eDeviceNotificationTypes.StatusChanged
					? new List<DeviceNotificationEventArgs> { new DeviceNotificationEventArgs { UUID = uuid, NotificationType = type } }
					: module.Device.Connectors.Where(c => c.ActiveType == eConnectorTypes.AnalogIn).SelectMany(c => new[]
					{
						new DeviceNotificationEventArgs { UUID = uuid, NotificationType = type, ConnectorNo = c.Number, StatusID = eModuleStatusIDs.SensorIsConnected, Value = true },
						new DeviceNotificationEventArgs { UUID = uuid, NotificationType = type, ConnectorNo = c.Number, StatusID = eModuleStatusIDs.TEDS, Value = TedsValidation(module, c.Number) }
					}).ToList();
				System.Threading.ThreadPool.QueueUserWorkItem(state =>
				{
					foreach (DeviceNotificationEventArgs notification in notifications)
						if ((module.Notifications & type) != 0)	// none arrives once unsubscribed
							handler(notification);
				});
			}
		}

		private static T Copy<T>(T value) where T : XmlParamBase
		{
			return value == null ? null : (T)value.Clone();
		}

		private static T[] Copy<T>(T[] values) where T : XmlParamBase
		{
			return values?.Select(Copy).ToArray();
		}

		public static string ReadLastErrorTxt(ulong uuid)
		{
			return SimulatedSystem.Modules.FirstOrDefault(m => m.Device.UUID == uuid)?.LastErrorText ?? string.Empty;
		}

		public static List<Problem> ReadLastProblems()
		{
			return new List<Problem>(s_LastProblems);
		}

		public static string ReadDllVersion()
		{
			return typeof(QXSystem).Assembly.GetName().Version.ToString();
		}
		#endregion

		#region scan and connection
		/// <summary>
		/// Looks for modules through the network adapters with the given MAC addresses (none or
		/// "*": every adapter). The simulated modules answer through the adapter whose MAC their
		/// description names (the loopback adapter's is 000000000000).
		/// </summary>
		public static List<ScanResult> Scan(string[] adapterMacAddresses, int replyWaitTime)
		{
			lock (s_Lock)
			{
				string[] wanted = (adapterMacAddresses ?? new string[0]).Select(Mac).ToArray();
				return SimulatedSystem.Modules
					.Where(m => wanted.Length == 0 || wanted.Contains("*") || wanted.Contains(m.ScanResult.InterfaceMacAddress.ToString("X12")))
					.Select(Flashed).SelectMany(m => new[] { m.ScanResult, m.FireWireScanResult }).Where(r => r != null).ToList();
			}
		}

		private static string Mac(string text)
		{
			return text.Trim() == "*" ? "*" : new string(text.Where(Uri.IsHexDigit).ToArray()).ToUpperInvariant().PadLeft(12, '0');
		}

		/// <summary>Connects the module that answers on the given address and port (0: any port).</summary>
		public static ulong Connect(string ipAddress, int port, bool withNotifications)
		{
			lock (s_Lock)
			{
				s_LastProblems = new List<Problem>();
				IPAddress.TryParse(ipAddress, out IPAddress wanted);
				SimModule module = SimulatedSystem.Modules.FirstOrDefault(m =>
					wanted != null && IPAddress.Parse(m.ScanResult.IPAddress).Equals(wanted) && (port <= 0 || m.ScanResult.Port == port));
				if (module == null)
				{
					string text = string.Format("No module answers on {0}:{1}.", ipAddress, port);
					s_LastProblems.Add(new Problem { ID = -1, Type = Problem.eProblemType.Error, Text = text, Context = "/Connect" });
					throw new ConnectFailedException(text);
				}
				Flashed(module).IsConnected = true;
				return module.Device.UUID;
			}
		}

		[DllImport("SELDAVIK_Update.dll", CharSet = CharSet.Ansi)]
		private static extern int SELDAVIK_Update_FlashedVersion(int devId, string moduleType, StringBuilder version, int size);

		/// <summary>
		/// A module takes the version the update library flashed into it (by the low 32 bits of its
		/// uuid), in its settings, its scan results and its description (factory settings keep it).
		/// </summary>
		private static SimModule Flashed(SimModule module)
		{
			StringBuilder version = new StringBuilder(32);
			if (SELDAVIK_Update_FlashedVersion((int)(module.Device.UUID & 0xFFFFFFFF), module.Device.System.ModuleType, version, 31) != 0)
			{
				module.Description.SetAttributeValue("firmware", version.ToString());
				module.Device.System.FirmwareVersion = module.Device.System.Platform.FirmwareVersion = module.ScanResult.FirmwareVersion = version.ToString();
				if (module.FireWireScanResult != null)
					module.FireWireScanResult.FirmwareVersion = version.ToString();
			}
			return module;
		}

		public static void Disconnect(ulong uuid)
		{
			lock (s_Lock)
			{
				SimModule module = SimulatedSystem.Modules.FirstOrDefault(m => m.Device.UUID == uuid);
				if (module != null)
				{
					module.IsConnected = false;
					module.Notifications = eDeviceNotificationTypes.None;
				}
			}
		}

		/// <summary>A module tells the given kinds of events (DeviceNotification) from now on, its status at once.</summary>
		public static void SubscribeDeviceNotifications(ulong uuid, eDeviceNotificationTypes types)
		{
			Call(uuid, "SubscribeDeviceNotifications", m => m.Notifications = types);
			Notify(uuid, eDeviceNotificationTypes.StatusChanged);
		}

		public static void UnsubscribeDeviceNotifications(ulong uuid)
		{
			Call(uuid, "UnsubscribeDeviceNotifications", m => m.Notifications = eDeviceNotificationTypes.None);
		}

		public static void Disconnect()
		{
			SimulatedSystem.Modules.ForEach(m => Disconnect(m.Device.UUID));
		}

		/// <summary>Releases all modules; the next scan reads the simulated system afresh.</summary>
		public static void Unload()
		{
			lock (s_Lock)
			{
				QXSimpleDAQ.StopDAQ();
				SimulatedSystem.Reset();
			}
		}

		/// <summary>The connected modules, each with the modules connected through it.</summary>
		public static List<SubDevice> SubDevicesHierarchical
		{
			get
			{
				List<SubDevice> all = SubDevicesLinear;
				foreach (SubDevice sub in all)
				{
					sub.SubDevices.AddRange(all.Where(s => Parent(s.UUID) == sub.UUID));
				}
				return all.Where(s => !all.Any(p => p.UUID == Parent(s.UUID))).ToList();
			}
		}

		public static List<SubDevice> SubDevicesLinear
		{
			get
			{
				lock (s_Lock)
				{
					return SimulatedSystem.Modules.Where(m => m.IsConnected).Select(m => new SubDevice
					{
						UUID = m.Device.UUID,
						DeviceType = m.Device.System.ModuleType.StartsWith("CX", StringComparison.OrdinalIgnoreCase) ? eDeviceTypes.QuantumX_CX : eDeviceTypes.QuantumX_MX
					}).ToList();
				}
			}
		}

		private static ulong Parent(ulong uuid)
		{
			return SimulatedSystem.Modules.First(m => m.Device.UUID == uuid).ScanResult.ParentUUID;
		}
		#endregion

		#region module
		public static Device ReadDevice(ulong uuid)
		{
			return Call(uuid, "ReadDevice", m => Copy(m.Device));
		}

		public static void AssignDevice(ulong uuid, Device device)
		{
			Change(uuid, "AssignDevice", d =>
			{
				d.Connectors = Copy(device.Connectors);
				d.AdditionalConnectors = Copy(device.AdditionalConnectors);
				d.AdditionalFunctions = Copy(device.AdditionalFunctions);
				d.DigitalIOPins = Copy(device.DigitalIOPins);
				d.XcpOnEthernet = Copy(device.XcpOnEthernet);
				d.System.ModuleName = device.System.ModuleName;
			});
		}

		/// <summary>Restarts a module: its runtime state (LEDs, calibration signals) starts afresh, its settings stay.</summary>
		public static void Restart(ulong uuid)
		{
			Call(uuid, "Restart", m =>
			{
				m.Leds.Clear();
				m.ShuntActive.Clear();
				m.ExternalCalActive.Clear();
				m.AutoCalInhibited.Clear();
			});
			Notify(uuid, eDeviceNotificationTypes.StatusChanged);
		}

		public static Network ReadNetwork(ulong uuid)
		{
			return Call(uuid, "ReadNetwork", m => Copy(m.Device.Communication.Network));
		}

		/// <summary>Takes network settings; a module keeps answering on its loopback address.</summary>
		public static void AssignNetwork(ulong uuid, Network network)
		{
			Change(uuid, "AssignNetwork", d =>
			{
				if (network.Ethernets.Any(e => !IPAddress.TryParse(e.IpAddress, out IPAddress ip) || !IPAddress.IsLoopback(ip)))
				{
					throw new ArgumentException("A simulated module only takes loopback addresses.");
				}
				d.Communication.Network = Copy(network);
			});
		}

		public static void AssignDeviceDefaults(ulong uuid)
		{
			Call(uuid, "AssignDeviceDefaults", SimulatedSystem.Rebuild);
			Notify(uuid, eDeviceNotificationTypes.SettingsChanged);
		}

		public static string ReadModuleName(ulong uuid)
		{
			return Call(uuid, "ReadModuleName", m => m.Device.System.ModuleName);
		}

		public static void AssignModuleName(ulong uuid, string moduleName)
		{
			Change(uuid, "AssignModuleName", d => d.System.ModuleName = moduleName);
		}

		/// <summary>The parameterization of the simulated modules ends with each call.</summary>
		public static bool WaitForParameterizationToFinish(ulong uuid, int timeout, int connectorNo = -1)
		{
			return Call(uuid, "WaitForParameterizationToFinish", m => true);
		}

		/// <summary>Sets a LED of a connector (-1: the module's LED).</summary>
		public static void SetLedMode(ulong uuid, int connectorNo, eLedMode ledMode)
		{
			Call(uuid, "SetLedMode", m => m.Leds[connectorNo] = ledMode);
			Notify(uuid, eDeviceNotificationTypes.StatusChanged);
		}

		/// <summary>
		/// The state of each analog input connector (connector numbers from 1, channel 0 = all):
		/// sensor connected, TEDS validation, test signal flags, measuring range.
		/// </summary>
		public static List<ModuleStatus> ReadModuleStatus(ulong uuid)
		{
			return Call(uuid, "ReadModuleStatus", m =>
			{
				List<ModuleStatus> states = new List<ModuleStatus>();
				foreach (Connector connector in m.Device.Connectors.Where(c => c.ActiveType == eConnectorTypes.AnalogIn))
				{
					int no = connector.Number;
					ulong testBits = (connector.AnalogInChannel.TestSignal.Active == eActive.On ? (ulong)eTestSigStatusCodes.TestSigIsActive : 0)
						| (m.ShuntActive.Contains(no) ? (ulong)eTestSigStatusCodes.ShuntCalSignalIsActive : 0)
						| (m.ExternalCalActive.Contains(no) ? (ulong)eTestSigStatusCodes.CalSignalIsActive : 0)
						| (m.AutoCalInhibited.Contains(no) ? (ulong)eTestSigStatusCodes.AutoAdjustAutoCalInhibited : 0);
					states.Add(new ModuleStatus { Connector = no + 1, ID = eModuleStatusIDs.SensorIsConnected, Value = 1 });
					states.Add(new ModuleStatus { Connector = no + 1, ID = eModuleStatusIDs.TEDS, Value = (ulong)TedsValidation(m, no) });
					states.Add(new ModuleStatus { Connector = no + 1, ID = eModuleStatusIDs.TestSignalIsActivated, Value = testBits });
					states.Add(new ModuleStatus { Connector = no + 1, ID = eModuleStatusIDs.MeasRangeInvalid, Value = 0 });
					states.Add(new ModuleStatus { Connector = no + 1, ID = eModuleStatusIDs.MeasRangeExceeded, Value = 0 });
				}
				return states;
			});
		}

		/// <summary>The errors a module reports: none while it is connected and well.</summary>
		public static List<ErrorStatus> ReadErrorStatus(ulong uuid)
		{
			return Call(uuid, "ReadErrorStatus", m => new List<ErrorStatus>());
		}

		public static List<ErrorStatus> ReadErrorStatus(ulong uuid, int connectorNo, int channelNo, int signalNo)
		{
			return Call(uuid, "ReadErrorStatus", m => new List<ErrorStatus>());
		}

		/// <summary>
		/// Copies a file of the module (given in the simulated system: its text, or a data file) into
		/// a local folder; a .zip file the module holds is the data file packed into an archive.
		/// </summary>
		public static void ReadFile(ulong uuid, string fileName, string modulePath, string localFolder)
		{
			Call(uuid, "ReadFile", m =>
			{
				if (!m.Files.TryGetValue(SimulatedSystem.FilePath(modulePath, fileName), out XElement file))
				{
					throw new FileNotFoundException("The module has no file " + SimulatedSystem.FilePath(modulePath, fileName) + ".", fileName);
				}
				string target = Path.Combine(localFolder, fileName);
				string data = (string)file.Attribute("data");
				if (data == null)
				{
					File.WriteAllText(target, file.Value);
					return;
				}
				data = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(SimulatedSystem.DataFile)), data);
				if (!fileName.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
				{
					File.Copy(data, target, true);
					return;
				}
				File.Delete(target);
				using (ZipArchive zip = ZipFile.Open(target, ZipArchiveMode.Create))
				{
					zip.CreateEntryFromFile(data, Path.GetFileName(data));
				}
			});
		}

		/// <summary>
		/// Answers a control request with an XML text that echoes the request and its parameters. GETVALUES of mode 40
		/// (connector 0) runs the module's iPerf (see IPerf); the answer to its item 17 holds the module's iPerf log.
		/// </summary>
		public static string ReadCtrlXmlWithParameters(ulong uuid, string control, params string[] parameters)
		{
			return Call(uuid, "ReadCtrlXmlWithParameters", m => new XElement("Ctrl", new XAttribute("name", control),
				parameters.Select(p => new XElement("Parameter", p)),
				control == "GETVALUES" && parameters.Length > 2 && parameters[0] == "40" ? IPerf(m, parameters[2], parameters.Length > 3 ? parameters[3] : string.Empty) : null).ToString());
		}

		/// <summary>
		/// The iPerf3 link test of a module. Item 10 starts its server (value: the arguments); 12 runs a client (value:
		/// "server uuid, arguments"; 13 the same in reverse) to the server of a module linked with this one by FireWire,
		/// and writes the run's lines to this module's log at once: the bitrate asked for (-b) over the seconds asked
		/// for (-t); 17 answers the log (iPerf, a Result per line), 18 clears it, 19 ends the module's iPerf.
		/// </summary>
		private static XElement IPerf(SimModule module, string item, string value)
		{
			switch (item)
			{
				case "10":
					module.IPerfServer = value;
					break;
				case "12":
				case "13":
					string[] parts = value.Split(new[] { ',' }, 2);
					string[] arguments = (parts.Length > 1 ? parts[1] : string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
					Func<string, string, string> argument = (name, fallback) => arguments.SkipWhile(a => a != name).Skip(1).FirstOrDefault() ?? fallback;
					ulong serverUuid = DeviceComponents.CUtil.ParseUuid(parts[0]);
					SimModule server = SimulatedSystem.Modules.FirstOrDefault(s => s.Device.UUID == serverUuid);
					module.IPerfLog.Add(string.Format("Server:  UUID = {0:X12}", serverUuid));
					if (server?.IPerfServer == null || (server.FireWireScanResult?.ParentUUID != module.Device.UUID && module.FireWireScanResult?.ParentUUID != serverUuid))
					{
						module.IPerfLog.Add("iperf3: error - unable to connect to server: Connection refused");
						break;
					}
					int seconds = int.Parse(argument("-t", "10"), CultureInfo.InvariantCulture);
					string bitrate = argument("-b", "1M");
					double bitsPerSecond = double.Parse(bitrate.TrimEnd('K', 'M', 'G', 'T'), CultureInfo.InvariantCulture) * System.Math.Pow(1000, "KMGT".IndexOf(bitrate[bitrate.Length - 1]) + 1);
					Func<int, int, string> line = (from, to) => string.Format(CultureInfo.InvariantCulture, "[  5] {0,6:0.00}-{1:0.00}   sec  {2:0.00} MBytes  {3:0.0} Mbits/sec",
						from, to, bitsPerSecond / 8 * (to - from) / 1048576, bitsPerSecond / 1e6);
					module.IPerfLog.Add(string.Format("Connecting to host {0}, port 5201", server.ScanResult.IPAddress));
					if (item == "13")
					{
						module.IPerfLog.Add(string.Format("Reverse mode, remote host {0} is sending", server.ScanResult.IPAddress));
					}
					module.IPerfLog.Add("[ ID] Interval           Transfer     Bitrate");
					module.IPerfLog.AddRange(Enumerable.Range(0, seconds).Select(s => line(s, s + 1)));
					module.IPerfLog.Add("- - - - - - - - - - - - - - - - - - - - - - - - -");
					module.IPerfLog.Add(line(0, seconds) + "                  sender");
					module.IPerfLog.Add(line(0, seconds) + "                  receiver");
					break;
				case "17":
					return new XElement("iPerf", module.IPerfLog.Select(l => new XElement("Result", l)));
				case "18":
					module.IPerfLog.Clear();
					break;
				case "19":
					module.IPerfServer = null;
					break;
			}
			return null;
		}

		public static void AssignCtrlParameters(ulong uuid, string control, string[] parameters)
		{
			Call(uuid, "AssignCtrlParameters", m => m.UserData["ctrl:" + control] = string.Join(",", parameters));
		}

		public static bool ControlExists(ulong uuid, string control)
		{
			return Call(uuid, "ControlExists", m => true);
		}

		public static string ReadTemporaryUserData(ulong uuid, string key)
		{
			return Call(uuid, "ReadTemporaryUserData", m => m.UserData.TryGetValue(key, out string value) ? value : string.Empty);
		}

		public static DateTime ReadSystemTime(ulong uuid)
		{
			return Call(uuid, "ReadSystemTime", m => DateTime.Now + m.ClockOffset);
		}

		public static void AssignSystemTime(ulong uuid, DateTime time)
		{
			Call(uuid, "AssignSystemTime", m => m.ClockOffset = time - DateTime.Now);
		}

		public static string ReadSysLogServerIp(ulong uuid)
		{
			return Call(uuid, "ReadSysLogServerIp", m => m.SysLogServerIp);
		}

		public static void AssignSysLogServerIp(ulong uuid, string ipAddress)
		{
			Call(uuid, "AssignSysLogServerIp", m => m.SysLogServerIp = ipAddress);
		}

		public static NtpQuality ReadNtpQuality(ulong uuid)
		{
			return Call(uuid, "ReadNtpQuality", m => new NtpQuality());
		}

		public static PtpQuality ReadPtpQuality(ulong uuid)
		{
			return Call(uuid, "ReadPtpQuality", m => new PtpQuality());
		}

		public static TimeSource ReadTimeSource(ulong uuid)
		{
			return Call(uuid, "ReadTimeSource", m => Copy(m.Device.System.TimeSource));
		}

		public static void AssignTimeSource(ulong uuid, TimeSource timeSource)
		{
			Change(uuid, "AssignTimeSource", d => d.System.TimeSource = Copy(timeSource));
		}

		public static eFieldbusMode ReadFieldbusMode(ulong uuid)
		{
			return Call(uuid, "ReadFieldbusMode", m => m.Device.System.FieldbusMode);
		}

		public static void AssignFieldbusMode(ulong uuid, eFieldbusMode fieldbusMode)
		{
			Change(uuid, "AssignFieldbusMode", d => d.System.FieldbusMode = fieldbusMode);
		}

		public static SampleRateDomain ReadSampleRateDomain(ulong uuid)
		{
			return Call(uuid, "ReadSampleRateDomain", m => Copy(m.Device.System.SampleRateDomain));
		}

		/// <summary>A domain request becomes the module's state at once.</summary>
		public static void AssignSampleRateDomain(ulong uuid, SampleRateDomain sampleRateDomain)
		{
			Change(uuid, "AssignSampleRateDomain", d => d.System.SampleRateDomain = new SampleRateDomain { Request = sampleRateDomain.Request, CurrentState = sampleRateDomain.Request });
		}

		public static SampleRateSpeedMode ReadSampleRateSpeedMode(ulong uuid)
		{
			return Call(uuid, "ReadSampleRateSpeedMode", m => Copy(m.Device.System.SampleRateSpeedMode));
		}

		public static void AssignSampleRateSpeedMode(ulong uuid, SampleRateSpeedMode sampleRateSpeedMode)
		{
			Change(uuid, "AssignSampleRateSpeedMode", d =>
			{
				d.System.SampleRateSpeedMode = Copy(sampleRateSpeedMode);
				d.System.SampleRateSpeedMode.CurrentState.Mode = sampleRateSpeedMode.Request;
			});
		}

		public static void AssignExtendedSampleRateMode(ulong uuid, IEnumerable<int> connectorNos, eExtendedSampleRateModes mode)
		{
			Change(uuid, "AssignExtendedSampleRateMode", d =>
			{
				foreach (int no in connectorNos)
				{
					Connector(d, no).AnalogInChannel.SpeedMode = mode;
				}
			});
		}

		public static void AssignOverloadDetectionModes(ulong uuid, Dictionary<int, eOverloadDetectionMode> modes)
		{
			Change(uuid, "AssignOverloadDetectionModes", d =>
			{
				foreach (KeyValuePair<int, eOverloadDetectionMode> mode in modes)
				{
					Connector(d, mode.Key).AnalogInChannel.Sensor.OverloadDetectionMode = mode.Value;
				}
			});
		}

		public static double ReadMxfsAutoDetectionThreshold(ulong uuid)
		{
			return Call(uuid, "ReadMxfsAutoDetectionThreshold", m => m.Device.System.Fiber?.AutoDetectionThreshold ?? 3.0);
		}
		#endregion

		#region import and export
		/// <summary>
		/// Writes whole modules into one file: a Device element each (the object model's XML) that
		/// names its module in the attributes uuid (hex) and name.
		/// </summary>
		public static void ExportDeviceXML(string fileName, IEnumerable<Device> devices)
		{
			new XDocument(new XElement("Devices", devices.Select(d =>
			{
				XElement device = XElement.Parse(d.ConvertToXML());
				device.SetAttributeValue("uuid", d.UUID.ToString("X12"));
				device.SetAttributeValue("name", d.System.ModuleName ?? string.Empty);
				return device;
			}))).Save(fileName);
		}

		public static Device[] ImportDeviceXML(string fileName, bool hasMultiMapping)
		{
			return XDocument.Load(fileName).Root.Elements("Device").Select(e =>
			{
				Device device = new Device();
				device.ConvertFromXML(e.ToString());
				return device;
			}).ToArray();
		}

		public static Device ImportDeviceXML(string fileName, ulong uuid, bool hasMultiMapping)
		{
			return ImportDeviceXML(fileName, hasMultiMapping).FirstOrDefault(d => d.UUID == uuid);
		}
		#endregion
	}

	/// <summary>The NTP state of a module; the simulated modules run on their own clock.</summary>
	public class NtpQuality
	{
		public bool IsNtpqStringValid { get; set; }
		public bool IsServerAvailable { get; set; }
	}

	/// <summary>The PTP state of a module; the simulated modules run on their own clock.</summary>
	public class PtpQuality
	{
	}
}
