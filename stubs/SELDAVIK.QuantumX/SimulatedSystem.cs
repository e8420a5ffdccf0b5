// Stand-in for the maker's SELDAVIK.QuantumX library (not available): the simulated module system.
// The modules, their loopback addresses and their signals come from a data file (SimulatedSystem.xml
// beside this assembly, or the file named by the environment variable SELDAVIK_SIMULATED_SYSTEM);
// each module's settings are objects of the device object model, and its measured values are sines
// computed from time (an analog input's in its output unit, by the unit table of the native TEDS
// library, SELDAVIKTedsDll.dll, less its zero offset).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using SELDAVIK.DeviceComponents;
using Math = System.Math;

namespace SELDAVIK.QuantumX
{
	/// <summary>One simulated module: its settings and its state.</summary>
	internal class SimModule
	{
		public XElement Description;
		public Device Device;
		public ScanResult ScanResult;
		public ScanResult FireWireScanResult;
		public bool IsConnected;
		public eDeviceNotificationTypes Notifications;
		public readonly Dictionary<int, byte[]> Teds = new Dictionary<int, byte[]>();
		public readonly Dictionary<int, eLedMode> Leds = new Dictionary<int, eLedMode>();
		public readonly Dictionary<string, XElement> Files = new Dictionary<string, XElement>();
		public readonly Dictionary<string, double> Generators = new Dictionary<string, double>();
		public readonly Dictionary<string, string> UserData = new Dictionary<string, string>();
		public readonly HashSet<int> ShuntActive = new HashSet<int>();
		public readonly HashSet<int> ExternalCalActive = new HashSet<int>();
		public readonly HashSet<int> AutoCalInhibited = new HashSet<int>();
		public readonly Dictionary<int, double> SupplyVoltages = new Dictionary<int, double>();
		public TimeSpan ClockOffset;
		public string SysLogServerIp = string.Empty;
		public string LastErrorText = string.Empty;
		public string IPerfServer;
		public readonly List<string> IPerfLog = new List<string>();
	}

	internal static class SimulatedSystem
	{
		public const string DataFileVariable = "SELDAVIK_SIMULATED_SYSTEM";

		private static List<SimModule> s_Modules;

		public static readonly DateTime Start = DateTime.UtcNow;

		public static string DataFile
		{
			get
			{
				string file = Environment.GetEnvironmentVariable(DataFileVariable);
				if (string.IsNullOrEmpty(file))
				{
					file = Path.Combine(Path.GetDirectoryName(typeof(SimulatedSystem).Assembly.Location), "SimulatedSystem.xml");
				}
				return file;
			}
		}

		public static List<SimModule> Modules
		{
			get
			{
				if (s_Modules == null)
				{
					s_Modules = XDocument.Load(DataFile).Root.Elements("Module").Select(Build).ToList();
				}
				return s_Modules;
			}
		}

		public static void Reset()
		{
			s_Modules = null;
		}

		/// <summary>Puts a module back to the settings of its description.</summary>
		public static void Rebuild(SimModule module)
		{
			SimModule fresh = Build(module.Description);
			module.Device = fresh.Device;
			module.Generators.Clear();
			foreach (KeyValuePair<string, double> generator in fresh.Generators)
			{
				module.Generators[generator.Key] = generator.Value;
			}
		}

		#region building a module from its description
		private static string Text(XElement element, string name, string fallback = "")
		{
			return (string)element.Attribute(name) ?? fallback;
		}

		private static double Number(XElement element, string name, double fallback)
		{
			string text = (string)element.Attribute(name);
			return text == null ? fallback : double.Parse(text, CultureInfo.InvariantCulture);
		}

		private static SimModule Build(XElement description)
		{
			ulong uuid = ulong.Parse(Text(description, "uuid"), NumberStyles.HexNumber);
			string address = Text(description, "ip");
			if (!IPAddress.TryParse(address, out IPAddress ip) || !IPAddress.IsLoopback(ip))
			{
				throw new InvalidDataException("Simulated module " + Text(description, "uuid") + ": '" + address + "' is not a loopback address.");
			}

			SimModule module = new SimModule { Description = description };
			Device device = new Device { UUID = uuid };
			device.System.ModuleType = Text(description, "type");
			device.System.ModuleLabel = Text(description, "type");
			device.System.ModuleName = Text(description, "name");
			device.System.FirmwareVersion = Text(description, "firmware");
			device.System.Platform.FirmwareVersion = Text(description, "firmware");
			device.System.HardwareRevision = Text(description, "hardware", "1");
			device.System.TimeSource.ActiveType = eTimeSourceTypes.Free;
			device.System.FieldbusMode = (eFieldbusMode)Enum.Parse(typeof(eFieldbusMode), Text(description, "fieldbusMode", "None"));
			device.System.SampleRateDomain = new SampleRateDomain { Request = eSampleRateDomain.Decimal, CurrentState = eSampleRateDomain.Decimal };
			device.System.SampleRateSpeedMode = new SampleRateSpeedMode { Request = eSpeedMode.NormalSpeed };
			device.Communication.Network.GateWay = Text(description, "gateway", "0.0.0.0");
			device.Communication.Network.Ethernets = new[]
			{
				new Ethernet { IpAddress = address, SubNetMask = Text(description, "subnet", "255.0.0.0"), Config = eCommConfig.MANUAL,
					ConnectorPosition = eAdapterPosition.ETH0 }
			};
			module.Device = device;

			List<Connector> connectors = new List<Connector>();
			List<AdditionalConnector> additional = new List<AdditionalConnector>();
			foreach (XElement part in description.Elements())
			{
				double rate = Number(part, "rate", 10);
				double amplitude = Number(part, "amplitude", 1);
				double frequency = Number(part, "frequency", 0.5);
				switch (part.Name.LocalName)
				{
					case "AnalogIn":
						for (int c = 0, n = (int)Number(part, "connectors", 1); c < n; c++)
						{
							AnalogInChannel channel = new AnalogInChannel
							{
								Number = 0,
								Active = eActive.On,
								ChannelName = Text(part, "name", "Channel") + " " + (connectors.Count + 1),
								SyncSignals = new[] { NewSyncSignal(module, "AIn" + (connectors.Count + 1) + ".Sig1", rate, amplitude, frequency * (c + 1)) }
							};
							Enum.TryParse(Text(part, "sensor", "Voltage"), out eSensorTypes sensorType);
							Enum.TryParse(Text(part, "unit", "V"), out ePhysicalUnits unit);
							channel.Sensor.SensorType.ActiveType = sensorType;
							channel.Sensor.SensorType.ElectricalUnit = unit;
							channel.Sensor.PhysicalUnit = unit;
							channel.Sensor.Identification.SensorName = Text(part, "sensorName", sensorType.ToString());
							channel.Sensor.TedsOptions = new TedsOptions { TedsUsage = eTedsUsages.Auto };
							channel.OutputUnit.UnitID = unit;
							channel.OutputUnit.FollowSensor = true;
							connectors.Add(new Connector { Number = connectors.Count, ActiveType = eConnectorTypes.AnalogIn, AnalogInChannel = channel });
						}
						break;
					case "CanBus":
						CanBus canBus = new CanBus { Baudrate = (int)Number(part, "baudrate", 500000), SamplePointRatio = 0.8, Sjw = 1, Termination = false };
						canBus.ActiveBaudrate = canBus.Baudrate;
						canBus.CanInChannels = Enumerable.Range(0, (int)Number(part, "channels", 1)).Select(i => new CanInChannel
						{
							Number = i,
							Active = eActive.On,
							ChannelName = "CAN" + (connectors.Count + 1) + " signal " + (i + 1),
							CanSensor = new CanSensor { SignalName = "Signal" + (i + 1), Identifier = (uint)(0x100 + i), PhysicalUnit = ePhysicalUnits.none, ScalingFactor = 1.0, Min = -amplitude, Max = amplitude },
							AsyncSignal = NewAsyncSignal(module, "CanIn" + (connectors.Count + 1) + ".Ch" + (i + 1), rate, amplitude, frequency * (i + 1))
						}).ToArray();
						canBus.CanOutChannels = Enumerable.Range(0, (int)Number(part, "outChannels", 0)).Select(i => new CanOutChannel { ChannelNumber = i, Active = eActive.Off }).ToArray();
						canBus.CanTransmitChannels = Enumerable.Range(0, (int)Number(part, "transmitChannels", 0)).Select(i => new CanTransmitChannel { Number = i, Active = eActive.Off }).ToArray();
						// Transmitted messages (identifier, period in s) and the sources mapped into them (startBit, length in bits).
						canBus.CanTransmitMappings = new CanTransmitMappings(
							part.Elements("TransmitMessage").Select((m, i) => new CanTransmitMappingMessage
							{
								Number = i,
								Active = eActive.On,
								ChannelName = Text(m, "name", "Message " + (i + 1)),
								Identifier = (uint)Number(m, "identifier", 0),
								TransmissionType = new CanTransmissionType { Period = Number(m, "period", 0.1) }
							}).ToArray(),
							part.Elements("TransmitMessage").SelectMany(m => m.Elements("Source"), (m, source) => new CanTransmitMappingSource
							{
								Active = eActive.On,
								SignalName = Text(source, "signal"),
								Identifier = (uint)Number(m, "identifier", 0),
								StartBit = (int)Number(source, "startBit", 0),
								Input = NewInput(source),
								Type = new CanTransmissionSourceType { ActiveType = eCanTransmissionSourceTypes.MeasVal, MeasVal = new CanTransmissionSourceTypeMeasVal { DataFormat = eCanTransmissionDataFormats.IEEEFloat, SignalLength = (int)Number(source, "length", 32) } }
							}).Select((source, i) => { source.Number = i; return source; }).ToArray());
						connectors.Add(new Connector { Number = connectors.Count, ActiveType = eConnectorTypes.CanBus, CanBus = canBus });
						break;
					case "AnalogOut":
						for (int c = 0, n = (int)Number(part, "connectors", 1); c < n; c++)
						{
							AnalogOutChannel channel = new AnalogOutChannel { OutputEnable = eActive.On, Mode = eAnalogOutMode.Voltage };
							channel.Identificaton.ConnectorName = "Output " + (additional.Count + 1);
							channel.ScalingType.ActiveType = eAnalogOutScalingTypes.LinTable;
							channel.ScalingType.LinTable.Points[1].X = 10;
							channel.ScalingType.LinTable.Points[1].Y = 10;
							additional.Add(new AdditionalConnector { Number = additional.Count, ActiveType = eAdditionalConnectorTypes.AnalogOut, AnalogOutChannel = channel });
						}
						break;
					case "DigitalIO":
						device.DigitalIOPins = new DigitalIOPins
						{
							InputThreshold = eInputThreshold.High,
							Pins = Enumerable.Range(0, (int)Number(part, "pins", 1)).Select(i => new Pin
							{
								Number = i,
								ActiveType = eDigitalIOMode.DigitalIn,
								Signal = NewSignal(module, "DIO.Pin" + (i + 1), "Digital " + (i + 1), rate, 1, frequency * (i + 1))
							}).ToArray()
						};
						break;
					case "Supports":
						foreach (string value in part.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
						{
							device.SupportedFeatures.Add(Text(part, "connector", "*") + ":" + value);
						}
						break;
					case "MaxCount":
						device.MaxCounts.Add(Text(part, "connector", "*") + ":" + Text(part, "element") + "=" + Text(part, "count"));
						break;
					case "Profinet":
						Profinet profinet = new Profinet { DeviceName = Text(part, "deviceName") };
						profinet.TransmitChannels = part.Elements("Transmit").Select((t, i) => new ProfinetTransmitChannel
						{
							Number = i,
							Active = eActive.On,
							Slot = (int)Number(t, "slot", 1),
							Subslot = (int)Number(t, "subslot", i + 1),
							Input = NewInput(t)
						}).ToArray();
						additional.Add(new AdditionalConnector { Number = additional.Count, ActiveType = eAdditionalConnectorTypes.Profinet, Profinet = profinet });
						break;
					case "XcpOnEthernet":
						device.XcpOnEthernet = new XcpOnEthernet
						{
							Active = eActive.On,
							MemoryMaps = part.Elements("MemoryMap").Select((map, i) => new MemoryMap
							{
								Number = i,
								Active = eActive.On,
								Address = (int)Number(map, "address", 4 * i),
								Input = NewInput(map)
							}).ToArray()
						};
						break;
					case "File":
						module.Files[FilePath(Text(part, "path"), Text(part, "name"))] = part;
						break;
				}
			}
			device.Connectors = connectors.ToArray();
			device.AdditionalConnectors = additional.ToArray();
			device.AdditionalFunctions = new AdditionalFunctions
			{
				PeakFunctions = new PeakFunctions(),
				MathFunctions = new MathFunctions(),
				LimitSwitchFunctions = new LimitSwitchFunctions()
			};
			foreach (eSensorTypes supported in connectors.Where(c => c.ActiveType == eConnectorTypes.AnalogIn).Select(c => c.AnalogInChannel.Sensor.SensorType.ActiveType).Distinct())
			{
				device.SupportedFeatures.Add("*:" + typeof(eSensorTypes).Name + "." + supported);
			}
			foreach (Connector connector in connectors)
			{
				device.SupportedFeatures.Add(connector.Number + ":" + typeof(eConnectorTypes).Name + "." + connector.ActiveType);
			}
			foreach (AdditionalConnector connector in additional)
			{
				device.SupportedFeatures.Add(connector.Number + ":" + typeof(eAdditionalConnectorTypes).Name + "." + connector.ActiveType);
			}
			device.Features[eFeatureTypes.AnalogInput] = connectors.Where(c => c.ActiveType == eConnectorTypes.AnalogIn).Select(c => (object)c.Number).ToList();
			device.Features[eFeatureTypes.MathChannels] = new List<object>();
			device.Features[eFeatureTypes.SampleRateDomain] = new List<object> { Offered(device, device.System.SampleRateDomain.CurrentState) };
			device.Features[eFeatureTypes.FieldbusModes] = new List<object> { Offered(device, device.System.FieldbusMode) };

			module.ScanResult = new ScanResult
			{
				UUID = uuid,
				Name = device.System.ModuleName,
				ModuleLabel = device.System.ModuleType,
				FirmwareVersion = device.System.FirmwareVersion,
				IPAddress = address,
				SubNetMask = device.Communication.Network.Ethernets[0].SubNetMask,
				Port = (int)Number(description, "port", 5001),
				Location = Text(description, "location", "back_middle"),
				ParentUUID = ulong.Parse(Text(description, "parent", "0"), NumberStyles.HexNumber),
				IsConnectable = true,
				InterfaceMacAddress = ulong.Parse(Text(description, "interfaceMac", "0"), NumberStyles.HexNumber)
			};
			foreach (XElement service in description.Elements("Service"))
			{
				module.ScanResult.Services.Add(new KeyValuePair<string, int>(Text(service, "type"), (int)Number(service, "port", 0)));
			}
			// A module linked by FireWire to a gateway is found a second time, through that gateway (on the same address).
			ulong gateway = ulong.Parse(Text(description, "firewire", "0"), NumberStyles.HexNumber);
			if (gateway != 0)
			{
				ScanResult direct = module.ScanResult;
				module.FireWireScanResult = new ScanResult
				{
					UUID = uuid, Name = direct.Name, ModuleLabel = direct.ModuleLabel, FirmwareVersion = direct.FirmwareVersion, IPAddress = address,
					SubNetMask = direct.SubNetMask, Port = direct.Port, Location = direct.Location, ParentUUID = gateway, IsConnectable = true,
					InterfaceMacAddress = direct.InterfaceMacAddress
				};
			}
			return module;
		}

		/// <summary>The values of an enum the module's Supports entries list, else only the one it runs.</summary>
		private static List<T> Offered<T>(Device device, T running)
		{
			List<T> offered = Enum.GetValues(typeof(T)).Cast<T>().Where(v => device.ContainsFeature(0, (Enum)(object)v)).ToList();
			return offered.Count > 0 ? offered : new List<T> { running };
		}

		/// <summary>The input of an output part: the module and signal reference the description names.</summary>
		private static Input NewInput(XElement part)
		{
			return new Input { ModuleReference = Text(part, "module"), SignalReference = Text(part, "signal") };
		}

		/// <summary>A file's path in a module (the folder's trailing slash does not matter).</summary>
		public static string FilePath(string folder, string name)
		{
			return (folder ?? string.Empty).TrimEnd('/') + "/" + name;
		}

		private static Output NewOutput(SimModule module, string reference, double amplitude, double frequency)
		{
			module.Generators[reference + "#a"] = amplitude;
			module.Generators[reference + "#f"] = frequency;
			return new Output { SignalReference = reference, DaqAvailable = true, RtAvailable = true };
		}

		private static SyncSignal NewSyncSignal(SimModule module, string reference, double rate, double amplitude, double frequency)
		{
			return new SyncSignal { SignalName = reference, OutputRate = rate, Decimals = 3, SignalFormat = eSignalFormats.Sync, Output = NewOutput(module, reference, amplitude, frequency) };
		}

		private static AsyncSignal NewAsyncSignal(SimModule module, string reference, double rate, double amplitude, double frequency)
		{
			return new AsyncSignal { SignalName = reference, MaxRepTime = 1.0 / rate, Decimals = 3, SignalFormat = eSignalFormats.Async, Output = NewOutput(module, reference, amplitude, frequency) };
		}

		private static Signal NewSignal(SimModule module, string reference, string name, double rate, double amplitude, double frequency)
		{
			return new Signal { SignalName = name, OutputRate = rate, Decimals = 0, SignalFormat = eSignalFormats.Sync, Output = NewOutput(module, reference, amplitude, frequency) };
		}
		#endregion

		#region measured values
		/// <summary>
		/// The signals of a module that deliver measured values, in the order of the device object
		/// (connectors, additional connectors, functions, digital IO pins): every Output with a
		/// signal reference and DaqAvailable.
		/// </summary>
		public static List<Output> Outputs(Device device)
		{
			return Walk(device).OfType<Output>().Where(o => o.DaqAvailable && !string.IsNullOrEmpty(o.SignalReference)).ToList();
		}

		/// <summary>
		/// Every object of the object model below the given one, depth first in property order;
		/// switched-off parts (Active = Off) are left out.
		/// </summary>
		public static IEnumerable<object> Walk(object value)
		{
			if (value is System.Collections.IList list)
			{
				foreach (object item in list)
				{
					foreach (object inner in Walk(item))
					{
						yield return inner;
					}
				}
			}
			else if (value is SELDAVIK.DeviceComponents.BaseClasses.XmlParamBase && !(value.GetType().GetProperty("Active")?.GetValue(value, null) is eActive active && active == eActive.Off))
			{
				yield return value;
				foreach (System.Reflection.PropertyInfo property in SELDAVIK.DeviceComponents.BaseClasses.XmlParamBase.SerializedProperties(value))
				{
					if (!property.PropertyType.IsValueType && property.PropertyType != typeof(string))
					{
						foreach (object inner in Walk(property.GetValue(value, null)))
						{
							yield return inner;
						}
					}
				}
			}
		}

		/// <summary>
		/// The value of a signal at a time: a sine whose amplitude and frequency the description
		/// gives; digital pins read 1 while the sine is positive. NaN for an unknown signal. An
		/// analog input's amplitude is in its sensor's unit, and it delivers the value in its output
		/// unit (factors from the unit table of the native TEDS library) less its zero offset.
		/// </summary>
		public static double Value(SimModule module, string signalReference, DateTime time)
		{
			if (signalReference == null || !module.Generators.TryGetValue(signalReference + "#a", out double amplitude))
			{
				return double.NaN;
			}
			double frequency = module.Generators[signalReference + "#f"];
			double seconds = (time - Start).TotalSeconds;
			double sine = Math.Sin(2 * Math.PI * frequency * seconds);
			if (signalReference.StartsWith("DIO.", StringComparison.Ordinal))
				return sine >= 0 ? 1 : 0;
			AnalogInChannel channel = module.Device.Connectors.Select(c => c.AnalogInChannel).FirstOrDefault(a => a?.SyncSignals?.Any(s => s.Output?.SignalReference == signalReference) == true);
			double factor = 1, offset = 0;
			if (channel != null && channel.OutputUnit.UnitID != channel.Sensor.PhysicalUnit)
			{
				StringBuilder from = new StringBuilder(32), to = new StringBuilder(32);
				if (get_PhysicalUnitFromID((uint)channel.Sensor.PhysicalUnit, from, 31) == 0 && get_PhysicalUnitFromID((uint)channel.OutputUnit.UnitID, to, 31) == 0)
					get_Factor(from.ToString(), to.ToString(), ref factor, ref offset);
			}
			return amplitude * sine * factor + offset - (channel?.ZeroOffset?.Offset ?? 0);
		}

		[DllImport("SELDAVIKTedsDll.dll", CharSet = CharSet.Ansi)]
		private static extern int get_PhysicalUnitFromID(uint unitID, StringBuilder unitName, int unitNameLen);

		[DllImport("SELDAVIKTedsDll.dll", CharSet = CharSet.Ansi)]
		private static extern int get_Factor(string fromUnit, string toUnit, ref double factor, ref double offset);

		public static double Rate(Device device, string signalReference)
		{
			foreach (object owner in Walk(device))
			{
				switch (owner)
				{
					case SyncSignal sync when sync.Output?.SignalReference == signalReference:
						return sync.OutputRate ?? 10;
					case AsyncSignal async when async.Output?.SignalReference == signalReference:
						return async.MaxRepTime > 0 ? 1 / async.MaxRepTime.Value : 10;
					case Signal signal when signal.Output?.SignalReference == signalReference:
						return signal.OutputRate > 0 ? signal.OutputRate : 10;
				}
			}
			return 10;
		}
		#endregion
	}
}
