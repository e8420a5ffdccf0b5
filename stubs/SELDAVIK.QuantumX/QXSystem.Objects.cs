// Stand-in for the maker's SELDAVIK.QuantumX library (not available): Read*/Assign* of the module
// settings, one pair per object kind. Read* returns a copy of the simulated module's object and
// Assign* stores a copy of the given one, so what is assigned is read back. After its inputs' settings
// (connectors, sensor) are assigned, a module reports their status again.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using SELDAVIK.DeviceComponents;
using Math = System.Math;
using SELDAVIK.DeviceComponents.BaseClasses;

namespace SELDAVIK.QuantumX
{
	public static partial class QXSystem
	{
		#region finding objects in a device
		private static T At<T>(T[] items, int index, string what)
		{
			if (items == null || index < 0 || index >= items.Length)
			{
				throw new ArgumentOutOfRangeException(what, index, "The module has no " + what + " " + (index + 1) + ".");
			}
			return items[index];
		}

		private static void Put<T>(T[] items, int index, T value, string what)
		{
			At(items, index, what);
			items[index] = value;
		}

		private static Connector Connector(Device d, int no)
		{
			return At(d.Connectors, no, "connector");
		}

		private static AdditionalConnector Additional(Device d, int no)
		{
			return At(d.AdditionalConnectors, no, "additional connector");
		}

		/// <summary>The CAN bus of a connector: a CAN connector's own, else the additional connector's.</summary>
		private static CanBus Can(Device d, int no)
		{
			if (no >= 0 && no < d.Connectors.Length && d.Connectors[no].ActiveType == eConnectorTypes.CanBus)
			{
				return d.Connectors[no].CanBus;
			}
			return Additional(d, no).CanBus;
		}

		private static AdditionalFunctions Functions(Device d)
		{
			return d.AdditionalFunctions ?? throw new InvalidOperationException("The module has no additional functions.");
		}

		/// <summary>The channel object of a connector/channel: analog in, CAN in, fiber, EtherCAT receive or analog out.</summary>
		private static object Channel(Device d, int connectorNo, int channelNo, Enum connectorType)
		{
			if (connectorType is eAdditionalConnectorTypes)
			{
				AdditionalConnector additional = Additional(d, connectorNo);
				switch (additional.ActiveType)
				{
					case eAdditionalConnectorTypes.CanBus:
						return At(additional.CanBus.CanInChannels, channelNo, "CAN channel");
					case eAdditionalConnectorTypes.EtherCAT:
						return At(additional.EtherCAT.EtherCatReceiveChannels, channelNo, "EtherCAT channel");
					case eAdditionalConnectorTypes.Fiber:
						return At(additional.FiberConnector.FiberChannels, channelNo, "fiber channel");
					default:
						return additional.ActiveObject;
				}
			}
			Connector connector = Connector(d, connectorNo);
			return connector.ActiveType == eConnectorTypes.CanBus
				? At(connector.CanBus.CanInChannels, channelNo, "CAN channel")
				: (object)connector.AnalogInChannel;
		}

		/// <summary>The signal object of a channel: its n-th sync signal, its sync/async signal, or the channel.</summary>
		private static object SignalOf(object channel, int signalNo)
		{
			if (channel is AnalogInChannel analogIn)
			{
				return At(analogIn.SyncSignals, signalNo, "signal");
			}
			foreach (string name in new[] { "SyncSignal", "AsyncSignal", "Signal" })
			{
				PropertyInfo property = channel.GetType().GetProperty(name);
				if (property != null)
				{
					return property.GetValue(channel, null);
				}
			}
			return channel;
		}

		private static object Get(object owner, string property)
		{
			PropertyInfo info = owner.GetType().GetProperty(property) ?? throw new InvalidOperationException(owner.GetType().Name + " has no " + property + ".");
			return info.GetValue(owner, null);
		}

		private static void Set(object owner, string property, object value)
		{
			PropertyInfo info = owner.GetType().GetProperty(property) ?? throw new InvalidOperationException(owner.GetType().Name + " has no " + property + ".");
			info.SetValue(owner, value, null);
		}

		/// <summary>The output unit of a signal: the channel's when it has one, else the signal's.</summary>
		private static object OutputUnitOwner(Device d, int connectorNo, int channelNo, int signalNo, Enum connectorType)
		{
			object channel = Channel(d, connectorNo, channelNo, connectorType);
			return channel.GetType().GetProperty("OutputUnit") != null ? channel : SignalOf(channel, signalNo);
		}

		private static MathKind MathKindOf(Device d, int channelNo)
		{
			return (MathKind)At(Functions(d).MathFunctions.Maths, channelNo, "math channel").MathType.ActiveObject;
		}
		#endregion

		#region connectors
		public static Connector ReadConnector(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadConnector", m => Copy(Connector(m.Device, connectorNo)));
		}

		public static void AssignConnector(ulong uuid, Connector connector)
		{
			Change(uuid, "AssignConnector", d => Put(d.Connectors, connector.Number, Copy(connector), "connector"));
			Notify(uuid, eDeviceNotificationTypes.StatusChanged);
		}

		public static void AssignConnectors(ulong uuid, Device device)
		{
			AssignAInConnectors(uuid, device.Connectors);
		}

		public static Connector[] ReadAInConnectors(ulong uuid)
		{
			return Call(uuid, "ReadAInConnectors", m => Copy(m.Device.Connectors));
		}

		public static void AssignAInConnectors(ulong uuid, Connector[] connectors)
		{
			Change(uuid, "AssignAInConnectors", d =>
			{
				for (int i = 0; i < connectors.Length; i++)
				{
					Put(d.Connectors, i, Copy(connectors[i]), "connector");
				}
			});
			Notify(uuid, eDeviceNotificationTypes.StatusChanged);
		}

		/// <summary>
		/// Switches a connector to a kind, given as eAdditionalConnectorTypes (an additional
		/// connector) or as any enum whose value name is one of eConnectorTypes (a connector).
		/// </summary>
		public static void AssignConnectorType(ulong uuid, int connectorNo, Enum connectorType)
		{
			Change(uuid, "AssignConnectorType", d =>
			{
				if (connectorType is eAdditionalConnectorTypes additionalType)
				{
					Additional(d, connectorNo).ActiveType = additionalType;
				}
				else
				{
					Connector(d, connectorNo).ActiveType = (eConnectorTypes)Enum.Parse(typeof(eConnectorTypes), connectorType.ToString());
				}
			});
		}

		public static AdditionalConnector ReadAdditionalConnector(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadAdditionalConnector", m => Copy(Additional(m.Device, connectorNo)));
		}

		public static AdditionalConnector[] ReadAdditionalConnectors(ulong uuid)
		{
			return Call(uuid, "ReadAdditionalConnectors", m => Copy(m.Device.AdditionalConnectors));
		}

		public static void AssignAdditionalConnector(ulong uuid, AdditionalConnector connector)
		{
			Change(uuid, "AssignAdditionalConnector", d => Put(d.AdditionalConnectors, connector.Number, Copy(connector), "additional connector"));
		}

		public static void AssignAdditionalConnectors(ulong uuid, AdditionalConnector[] connectors)
		{
			Change(uuid, "AssignAdditionalConnectors", d =>
			{
				foreach (AdditionalConnector connector in connectors)
				{
					Put(d.AdditionalConnectors, connector.Number, Copy(connector), "additional connector");
				}
			});
		}

		public static Sensor ReadSensor(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadSensor", m => Copy(Connector(m.Device, connectorNo).AnalogInChannel.Sensor));
		}

		public static void AssignSensor(ulong uuid, int connectorNo, Sensor sensor)
		{
			Change(uuid, "AssignSensor", d => Connector(d, connectorNo).AnalogInChannel.Sensor = Copy(sensor));
			Notify(uuid, eDeviceNotificationTypes.StatusChanged);
		}

		public static double ReadManualSensorSupplyVoltage(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadManualSensorSupplyVoltage", m => m.SupplyVoltages.TryGetValue(connectorNo, out double volts) ? volts : 0.0);
		}

		public static void SetManualSensorSupplyVoltage(ulong uuid, int connectorNo, double volts)
		{
			Call(uuid, "SetManualSensorSupplyVoltage", m => m.SupplyVoltages[connectorNo] = volts);
		}

		public static void ChargeAmplifierReset(ulong uuid, int connectorNo, bool isActive)
		{
			// In this stub only the connector number is checked and isActive is ignored, so no
			// charge amplifier is reset; the library sends the reset to that connector of the
			// module.
			Call(uuid, "ChargeAmplifierReset", m => Connector(m.Device, connectorNo));
		}

		public static void SetShuntCalibration(ulong uuid, int connectorNo, bool enable)
		{
			Call(uuid, "SetShuntCalibration", m => Switch(m.ShuntActive, connectorNo, enable));
		}

		public static void SetExternalCalibrationSignal(ulong uuid, int connectorNo, bool enable)
		{
			Call(uuid, "SetExternalCalibrationSignal", m => Switch(m.ExternalCalActive, connectorNo, enable));
		}

		public static void SetAutoAdjustAutoCalInhibition(ulong uuid, int connectorNo, bool inhibit)
		{
			Call(uuid, "SetAutoAdjustAutoCalInhibition", m => Switch(m.AutoCalInhibited, connectorNo, inhibit));
		}

		private static void Switch(HashSet<int> set, int connectorNo, bool on)
		{
			if (on)
			{
				set.Add(connectorNo);
			}
			else
			{
				set.Remove(connectorNo);
			}
		}
		#endregion

		#region channels, signals, zero, test signal
		public static void AssignChannelName(ulong uuid, int connectorNo, int channelNo, eConnectorTypes connectorType, string channelName)
		{
			Change(uuid, "AssignChannelName", d => Set(Channel(d, connectorNo, channelNo, connectorType), "ChannelName", channelName));
		}

		public static eActive ReadChannelActivation(ulong uuid, int connectorNo, int channelNo, eAdditionalConnectorTypes connectorType)
		{
			return Call(uuid, "ReadChannelActivation", m => (eActive)Get(Channel(m.Device, connectorNo, channelNo, connectorType), "Active"));
		}

		public static void AssignChannelActivation(ulong uuid, int connectorNo, int channelNo, eAdditionalConnectorTypes connectorType, eActive active)
		{
			Change(uuid, "AssignChannelActivation", d => Set(Channel(d, connectorNo, channelNo, connectorType), "Active", active));
		}

		public static string ReadSignalName(ulong uuid, int connectorNo, int channelNo, int signalNo, Enum connectorType)
		{
			return Call(uuid, "ReadSignalName", m => (string)Get(SignalOf(Channel(m.Device, connectorNo, channelNo, connectorType), signalNo), "SignalName"));
		}

		public static void AssignSignalName(ulong uuid, int connectorNo, int channelNo, int signalNo, Enum connectorType, string signalName)
		{
			Change(uuid, "AssignSignalName", d => Set(SignalOf(Channel(d, connectorNo, channelNo, connectorType), signalNo), "SignalName", signalName));
		}

		public static SyncSignal ReadSyncSignal(ulong uuid, int connectorNo, int channelNo, int signalNo)
		{
			return Call(uuid, "ReadSyncSignal", m => Copy((SyncSignal)SignalOf(Channel(m.Device, connectorNo, channelNo, eConnectorTypes.AnalogIn), signalNo)));
		}

		public static void AssignSyncSignal(ulong uuid, int connectorNo, int channelNo, SyncSignal syncSignal)
		{
			Change(uuid, "AssignSyncSignal", d =>
			{
				object channel = Channel(d, connectorNo, channelNo, eConnectorTypes.AnalogIn);
				((SyncSignal)SignalOf(channel, syncSignal.Number)).ConvertFromXML(syncSignal.ConvertToXML());
			});
		}

		public static AsyncSignal ReadAsyncSignal(ulong uuid, int connectorNo, int channelNo)
		{
			return Call(uuid, "ReadAsyncSignal", m => Copy(ReadCanIn(m.Device, connectorNo, channelNo).AsyncSignal));
		}

		public static void AssignAsyncSignal(ulong uuid, int connectorNo, int channelNo, AsyncSignal asyncSignal)
		{
			Change(uuid, "AssignAsyncSignal", d => ReadCanIn(d, connectorNo, channelNo).AsyncSignal = Copy(asyncSignal));
		}

		private static CanInChannel ReadCanIn(Device d, int connectorNo, int channelNo)
		{
			return At(Can(d, connectorNo).CanInChannels, channelNo, "CAN channel");
		}

		public static OutputUnit ReadOutputUnit(ulong uuid, int connectorNo, int channelNo, int signalNo, Enum connectorType)
		{
			return Call(uuid, "ReadOutputUnit", m => Copy((OutputUnit)Get(OutputUnitOwner(m.Device, connectorNo, channelNo, signalNo, connectorType), "OutputUnit")));
		}

		public static void AssignOutputUnit(ulong uuid, int connectorNo, int channelNo, int signalNo, Enum connectorType, OutputUnit outputUnit)
		{
			Change(uuid, "AssignOutputUnit", d => Set(OutputUnitOwner(d, connectorNo, channelNo, signalNo, connectorType), "OutputUnit", Copy(outputUnit)));
		}

		public static ZeroOffset ReadZero(ulong uuid, int connectorNo, int channelNo, Enum connectorType)
		{
			return Call(uuid, "ReadZero", m => Copy((ZeroOffset)Get(Channel(m.Device, connectorNo, channelNo, connectorType), "ZeroOffset")));
		}

		public static void AssignZero(ulong uuid, int connectorNo, int channelNo, ZeroOffset zeroOffset)
		{
			Change(uuid, "AssignZero", d => Set(Channel(d, connectorNo, channelNo, eConnectorTypes.AnalogIn), "ZeroOffset", Copy(zeroOffset)));
		}

		/// <summary>Zeroes the channel on its current value, so it then reads the target value.</summary>
		public static void AssignZero(ulong uuid, int connectorNo, int channelNo, double targetValue = 0.0)
		{
			Change(uuid, "AssignZero", d =>
			{
				AnalogInChannel channel = (AnalogInChannel)Channel(d, connectorNo, channelNo, eConnectorTypes.AnalogIn);
				double value = SimulatedSystem.Value(Module(d.UUID), channel.SyncSignals[0].Output.SignalReference, DateTime.UtcNow);
				channel.ZeroOffset.Target = targetValue;
				channel.ZeroOffset.Offset = channel.ZeroOffset.Offset.GetValueOrDefault() + value - targetValue;
			});
		}

		public static void ResetZero(ulong uuid, int connectorNo, int channelNo, Enum connectorType)
		{
			Change(uuid, "ResetZero", d => ((ZeroOffset)Get(Channel(d, connectorNo, channelNo, connectorType), "ZeroOffset")).Offset = 0.0);
		}

		public static ZeroOffset ReadZeroMath(ulong uuid, int channelNo)
		{
			return Call(uuid, "ReadZeroMath", m => Copy(At(Functions(m.Device).MathFunctions.Maths, channelNo, "math channel").ZeroOffset));
		}

		public static void AssignZeroMath(ulong uuid, int channelNo, ZeroOffset zeroOffset)
		{
			Change(uuid, "AssignZeroMath", d => At(Functions(d).MathFunctions.Maths, channelNo, "math channel").ZeroOffset = Copy(zeroOffset));
		}

		public static void AssignZeroMath(ulong uuid, int channelNo)
		{
			Change(uuid, "AssignZeroMath", d => At(Functions(d).MathFunctions.Maths, channelNo, "math channel").ZeroOffset.Offset = 0.0);
		}

		public static void ResetZeroMath(ulong uuid, int channelNo)
		{
			AssignZeroMath(uuid, channelNo);
		}

		public static TestSignal ReadTestSignal(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadTestSignal", m => Copy(Connector(m.Device, connectorNo).AnalogInChannel.TestSignal));
		}

		public static TestSignal ReadTestSignal(ulong uuid, int connectorNo, int channelNo, eAdditionalConnectorTypes connectorType)
		{
			return Call(uuid, "ReadTestSignal", m => Copy((TestSignal)Get(Channel(m.Device, connectorNo, channelNo, connectorType), "TestSignal")));
		}

		public static void AssignTestSignal(ulong uuid, int connectorNo, TestSignal testSignal)
		{
			Change(uuid, "AssignTestSignal", d => Connector(d, connectorNo).AnalogInChannel.TestSignal = Copy(testSignal));
		}

		public static void AssignTestSignal(ulong uuid, int connectorNo, int channelNo, eAdditionalConnectorTypes connectorType, TestSignal testSignal)
		{
			Change(uuid, "AssignTestSignal", d => Set(Channel(d, connectorNo, channelNo, connectorType), "TestSignal", Copy(testSignal)));
		}

		/// <summary>The output (divisor/enable) settings live in the special parameters of the given sensor.</summary>
		private static SpecialParameters Special(Sensor sensor)
		{
			object kind = sensor.SensorType.ActiveObject;
			if (kind is PWM pwm)
			{
				kind = pwm.ActiveObject;
			}
			return kind?.GetType().GetProperty("SpecialParameters")?.GetValue(kind, null) as SpecialParameters
				?? throw new InvalidOperationException("The sensor has no output settings.");
		}

		public static bool ReadOutputEnable(ulong uuid, Sensor sensor)
		{
			return Call(uuid, "ReadOutputEnable", m => Special(sensor).OutputEnable == eActive.On);
		}

		public static void AssignOutputEnable(ulong uuid, Sensor sensor, bool enable)
		{
			Call(uuid, "AssignOutputEnable", m => Special(sensor).OutputEnable = enable ? eActive.On : eActive.Off);
		}

		public static int ReadOutputDivisor(ulong uuid, Sensor sensor)
		{
			return Call(uuid, "ReadOutputDivisor", m => (int)(Special(sensor).OutputDivisor ?? 1));
		}

		public static void AssignOutputDivisor(ulong uuid, Sensor sensor, int divisor)
		{
			Call(uuid, "AssignOutputDivisor", m => Special(sensor).OutputDivisor = (uint)divisor);
		}
		#endregion

		#region TEDS
		/// <summary>The binary TEDS image of a connector (empty without one); tid is its ID in hex.</summary>
		public static byte[] ReadTeds(ulong uuid, int connectorNo, out string tid)
		{
			byte[] image = Call(uuid, "ReadTeds", m =>
			{
				Connector(m.Device, connectorNo);
				return m.Teds.TryGetValue(connectorNo, out byte[] stored) ? (byte[])stored.Clone() : new byte[0];
			});
			tid = TedsId(image);
			return image;
		}

		public static void AssignTeds(ulong uuid, int connectorNo, out string tid, byte[] image)
		{
			Call(uuid, "AssignTeds", m =>
			{
				Connector(m.Device, connectorNo);
				m.Teds[connectorNo] = (byte[])image.Clone();
			});
			Notify(uuid, eDeviceNotificationTypes.StatusChanged);
			tid = TedsId(image);
		}

		/// <summary>Takes the connector's TEDS image into its sensor settings.</summary>
		public static void ActivateTeds(ulong uuid, int connectorNo)
		{
			Change(uuid, "ActivateTeds", d =>
			{
				SimModule module = Module(uuid);
				if (TedsValidation(module, connectorNo) != eTedsValidation.Valid)
				{
					throw new InvalidOperationException("Connector " + (connectorNo + 1) + " has no valid TEDS.");
				}
				Sensor sensor = Connector(d, connectorNo).AnalogInChannel.Sensor;
				sensor.TedsOptions = sensor.TedsOptions ?? new TedsOptions();
				sensor.TedsOptions.BinaryData = (byte[])module.Teds[connectorNo].Clone();
				sensor.Identification.SensorID = TedsId(module.Teds[connectorNo]);
			});
		}

		public static eTedsUsages ReadTedsUsage(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadTedsUsage", m => Connector(m.Device, connectorNo).AnalogInChannel.Sensor.TedsOptions?.TedsUsage ?? eTedsUsages.none);
		}

		public static void AssignTedsUsage(ulong uuid, int connectorNo, eTedsUsages tedsUsage)
		{
			Change(uuid, "AssignTedsUsage", d =>
			{
				Sensor sensor = Connector(d, connectorNo).AnalogInChannel.Sensor;
				sensor.TedsOptions = sensor.TedsOptions ?? new TedsOptions();
				sensor.TedsOptions.TedsUsage = tedsUsage;
			});
		}

		public static void GetTedsValidationStatus(ulong uuid, int connectorNo, out eTedsValidation validation, out eTedsValidationCode[] errors, out eTedsValidationCode[] warnings)
		{
			validation = Call(uuid, "GetTedsValidationStatus", m => TedsValidation(m, connectorNo));
			// This stub always reports no error and no warning codes, whatever the image holds.
			// Only the overall validation result carries information, and the string overload
			// turns that result into errorInfo.
			errors = new eTedsValidationCode[0];
			warnings = new eTedsValidationCode[0];
		}

		public static void GetTedsValidationStatus(ulong uuid, int connectorNo, out eTedsValidation validation, out string errorInfo, out string warningInfo)
		{
			GetTedsValidationStatus(uuid, connectorNo, out validation, out eTedsValidationCode[] errors, out eTedsValidationCode[] warnings);
			errorInfo = validation == eTedsValidation.Valid || validation == eTedsValidation.NotImplemented ? string.Empty : validation.ToString();
			warningInfo = string.Empty;
		}

		/// <summary>No image: NotImplemented (no TEDS, as the callers read it); only zero bytes: TedsEmpty; else Valid.</summary>
		private static eTedsValidation TedsValidation(SimModule module, int connectorNo)
		{
			if (!module.Teds.TryGetValue(connectorNo, out byte[] image) || image.Length == 0)
			{
				return eTedsValidation.NotImplemented;
			}
			return image.All(b => b == 0) ? eTedsValidation.TedsEmpty : eTedsValidation.Valid;
		}

		private static string TedsId(byte[] image)
		{
			StringBuilder id = new StringBuilder();
			for (int i = Math.Min(8, image?.Length ?? 0) - 1; i >= 0; i--)
			{
				id.Append(image[i].ToString("X2"));
			}
			return id.ToString();
		}
		#endregion

		#region analog out, CAN, EtherCAT, Profinet, fiber
		public static AnalogOutChannel ReadAnalogOutChannel(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadAnalogOutChannel", m => Copy(Additional(m.Device, connectorNo).AnalogOutChannel));
		}

		public static void AssignAnalogOutChannel(ulong uuid, int connectorNo, AnalogOutChannel channel)
		{
			Change(uuid, "AssignAnalogOutChannel", d => Additional(d, connectorNo).AnalogOutChannel = Copy(channel));
		}

		public static CanInChannel ReadCanInChannel(ulong uuid, int connectorNo, int channelNo)
		{
			return Call(uuid, "ReadCanInChannel", m => Copy(ReadCanIn(m.Device, connectorNo, channelNo)));
		}

		public static void AssignCanInChannel(ulong uuid, int connectorNo, CanInChannel channel)
		{
			Change(uuid, "AssignCanInChannel", d => Put(Can(d, connectorNo).CanInChannels, channel.Number, Copy(channel), "CAN channel"));
		}

		public static CanInChannel[] ReadCanInChannels(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadCanInChannels", m => Copy(Can(m.Device, connectorNo).CanInChannels));
		}

		public static void AssignCanInChannels(ulong uuid, int connectorNo, CanInChannel[] channels)
		{
			Change(uuid, "AssignCanInChannels", d => Can(d, connectorNo).CanInChannels = Copy(channels));
		}

		public static eActive ReadCanInChannelActivation(ulong uuid, int connectorNo, int channelNo)
		{
			return Call(uuid, "ReadCanInChannelActivation", m => ReadCanIn(m.Device, connectorNo, channelNo).Active);
		}

		public static void AssignCanInChannelActivation(ulong uuid, int connectorNo, int channelNo, eActive active)
		{
			Change(uuid, "AssignCanInChannelActivation", d => ReadCanIn(d, connectorNo, channelNo).Active = active);
		}

		public static CanSensor ReadCanSensor(ulong uuid, int connectorNo, int channelNo)
		{
			return Call(uuid, "ReadCanSensor", m => Copy(ReadCanIn(m.Device, connectorNo, channelNo).CanSensor));
		}

		public static CanOutChannel[] ReadCanOutChannels(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadCanOutChannels", m => Copy(Can(m.Device, connectorNo).CanOutChannels));
		}

		public static void AssignCanOutChannels(ulong uuid, int connectorNo, CanOutChannel[] channels)
		{
			Change(uuid, "AssignCanOutChannels", d => Can(d, connectorNo).CanOutChannels = Copy(channels));
		}

		public static CanTransmitChannel ReadCanTransmitChannel(ulong uuid, int connectorNo, int channelNo)
		{
			return Call(uuid, "ReadCanTransmitChannel", m => Copy(At(Can(m.Device, connectorNo).CanTransmitChannels, channelNo, "CAN transmit channel")));
		}

		public static void AssignCanTransmitChannel(ulong uuid, int connectorNo, CanTransmitChannel channel)
		{
			Change(uuid, "AssignCanTransmitChannel", d => Put(Can(d, connectorNo).CanTransmitChannels, channel.Number, Copy(channel), "CAN transmit channel"));
		}

		public static CanTransmitChannel[] ReadCanTransmitChannels(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadCanTransmitChannels", m => Copy(Can(m.Device, connectorNo).CanTransmitChannels));
		}

		public static void AssignCanTransmitChannels(ulong uuid, int connectorNo, CanTransmitChannel[] channels)
		{
			Change(uuid, "AssignCanTransmitChannels", d => Can(d, connectorNo).CanTransmitChannels = Copy(channels));
		}

		public static CanTransmitMappings ReadCanTransmitMappings(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadCanTransmitMappings", m => Copy(Can(m.Device, connectorNo).CanTransmitMappings));
		}

		/// <summary>The mapping of one message (by identifier): the message and its sources.</summary>
		public static CanTransmitMappings ReadCanTransmitMapping(ulong uuid, int connectorNo, uint identifier)
		{
			return Call(uuid, "ReadCanTransmitMapping", m =>
			{
				CanTransmitMappings all = Can(m.Device, connectorNo).CanTransmitMappings;
				return Copy(new CanTransmitMappings(all.Messages.Where(x => x.Identifier == identifier).ToArray(), all.Sources.Where(s => s.Identifier == identifier).ToArray()));
			});
		}

		public static CanTransmitMappingMessage ReadCanTransmitMessage(ulong uuid, int connectorNo, int channelNo)
		{
			return Call(uuid, "ReadCanTransmitMessage", m => Copy(At(Can(m.Device, connectorNo).CanTransmitMappings.Messages, channelNo, "CAN message")));
		}

		/// <summary>Stores the given messages and sources (by number); null parts stay as they are.</summary>
		public static void AssignCanTransmitMappings(ulong uuid, int connectorNo, CanTransmitMappings mappings)
		{
			AssignCanTransmitMapping(uuid, connectorNo, mappings.Messages, mappings.Sources);
		}

		public static void AssignCanTransmitMapping(ulong uuid, int connectorNo, CanTransmitMappingMessage message, CanTransmitMappingSource[] sources)
		{
			AssignCanTransmitMapping(uuid, connectorNo, message == null ? null : new[] { message }, sources);
		}

		private static void AssignCanTransmitMapping(ulong uuid, int connectorNo, CanTransmitMappingMessage[] messages, CanTransmitMappingSource[] sources)
		{
			Change(uuid, "AssignCanTransmitMapping", d =>
			{
				CanTransmitMappings stored = Can(d, connectorNo).CanTransmitMappings;
				stored.Messages = Merge(stored.Messages, messages, x => x.Number);
				stored.Sources = Merge(stored.Sources, sources, x => x.Number);
			});
		}

		private static T[] Merge<T>(T[] stored, T[] changes, Func<T, int> number) where T : XmlParamBase
		{
			List<T> result = stored.ToList();
			foreach (T change in changes ?? new T[0])
			{
				int index = result.FindIndex(x => number(x) == number(change));
				if (index >= 0)
				{
					result[index] = Copy(change);
				}
				else
				{
					result.Add(Copy(change));
				}
			}
			return result.ToArray();
		}

		public static void SendCanMessage(ulong uuid, int connectorNo, int channelNo)
		{
			// Only checks that the CAN output channel exists, so no message goes out on the bus in
			// this stub, whereas the library sends that channel's message through the module.
			Call(uuid, "SendCanMessage", m => At(Can(m.Device, connectorNo).CanOutChannels, channelNo, "CAN output channel"));
		}

		public static ECU[] ReadCANBusECUs(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadCANBusECUs", m => Copy(Can(m.Device, connectorNo).ECUs) ?? new ECU[0]);
		}

		public static void AssignCANBusECUs(ulong uuid, int connectorNo, ECU[] ecus)
		{
			Change(uuid, "AssignCANBusECUs", d => Can(d, connectorNo).ECUs = Copy(ecus));
		}

		public static ErrorMode ReadCANBusErrorMode(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadCANBusErrorMode", m => Copy(Can(m.Device, connectorNo).ErrorMode) ?? new ErrorMode());
		}

		public static void AssignCANBusErrorMode(ulong uuid, int connectorNo, ErrorMode errorMode)
		{
			Change(uuid, "AssignCANBusErrorMode", d => Can(d, connectorNo).ErrorMode = Copy(errorMode));
		}

		/// <summary>Fills the given bus object with the bus timing the module runs with.</summary>
		public static void ReadCANControllerParameters(ulong uuid, int connectorNo, CanBus canBus)
		{
			Call(uuid, "ReadCANControllerParameters", m =>
			{
				CanBus stored = Can(m.Device, connectorNo);
				canBus.Baudrate = stored.Baudrate;
				canBus.SamplePointRatio = stored.SamplePointRatio;
				canBus.Sjw = stored.Sjw;
				canBus.ActiveBaudrate = stored.Baudrate;
				canBus.ActiveSamplePointRatio = stored.SamplePointRatio;
				canBus.ActiveSjw = stored.Sjw;
				canBus.Termination = stored.Termination;
				canBus.ListenOnly = stored.ListenOnly;
				canBus.CanFD = Copy(stored.CanFD);
				canBus.CanFDProtocol = stored.CanFDProtocol;
			});
		}

		public static void AssignCANControllerParameters(ulong uuid, int connectorNo, CanBus canBus)
		{
			Change(uuid, "AssignCANControllerParameters", d =>
			{
				CanBus stored = Can(d, connectorNo);
				stored.Baudrate = canBus.Baudrate ?? stored.Baudrate;
				stored.SamplePointRatio = canBus.SamplePointRatio ?? stored.SamplePointRatio;
				stored.Sjw = canBus.Sjw ?? stored.Sjw;
				stored.ActiveBaudrate = stored.Baudrate;
				stored.ActiveSamplePointRatio = stored.SamplePointRatio;
				stored.ActiveSjw = stored.Sjw;
				stored.Termination = canBus.Termination ?? stored.Termination;
				stored.ListenOnly = canBus.ListenOnly;
				stored.CanFD = Copy(canBus.CanFD) ?? stored.CanFD;
				stored.CanFDProtocol = canBus.CanFDProtocol ?? stored.CanFDProtocol;
			});
		}

		public static void ResetCANController(ulong uuid, int controllerNo)
		{
			// Only checks that the connector has a CAN bus. The controller and its settings stay
			// as they are in this stub, whereas the library resets that controller on the module.
			Call(uuid, "ResetCANController", m => Can(m.Device, controllerNo));
		}

		/// <summary>The bus load in percent: the share of the bus time the active CAN channels use.</summary>
		public static double ReadCanBusLoad(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadCanBusLoad", m =>
			{
				CanBus bus = Can(m.Device, connectorNo);
				double framesPerSecond = bus.CanInChannels.Where(c => c.Active == eActive.On).Sum(c => c.AsyncSignal.MaxRepTime > 0 ? 1 / c.AsyncSignal.MaxRepTime.Value : 0);
				return Math.Min(100.0, framesPerSecond * 130 * 100 / (bus.Baudrate ?? 500000));
			});
		}

		public static EtherCAT ReadEtherCat(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadEtherCat", m => Copy(Additional(m.Device, connectorNo).EtherCAT));
		}

		public static void AssignEtherCat(ulong uuid, int connectorNo, EtherCAT etherCat)
		{
			Change(uuid, "AssignEtherCat", d => Additional(d, connectorNo).EtherCAT = Copy(etherCat));
		}

		public static EtherCatReceiveChannel ReadEtherCatReceiveChannel(ulong uuid, int connectorNo, int channelNo)
		{
			return Call(uuid, "ReadEtherCatReceiveChannel", m => Copy(At(Additional(m.Device, connectorNo).EtherCAT.EtherCatReceiveChannels, channelNo, "EtherCAT channel")));
		}

		public static void AssignEtherCatReceiveChannel(ulong uuid, int connectorNo, EtherCatReceiveChannel channel)
		{
			Change(uuid, "AssignEtherCatReceiveChannel", d => Put(Additional(d, connectorNo).EtherCAT.EtherCatReceiveChannels, channel.Number, Copy(channel), "EtherCAT channel"));
		}

		public static EtherCatReceiveChannel[] ReadEtherCatReceiveChannels(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadEtherCatReceiveChannels", m => Copy(Additional(m.Device, connectorNo).EtherCAT.EtherCatReceiveChannels));
		}

		public static void AssignEtherCatReceiveChannels(ulong uuid, int connectorNo, EtherCatReceiveChannel[] channels)
		{
			Change(uuid, "AssignEtherCatReceiveChannels", d => Additional(d, connectorNo).EtherCAT.EtherCatReceiveChannels = Copy(channels));
		}

		public static EtherCatTransmitChannel ReadEtherCatTransmitChannel(ulong uuid, int connectorNo, int channelNo)
		{
			return Call(uuid, "ReadEtherCatTransmitChannel", m => Copy(At(Additional(m.Device, connectorNo).EtherCAT.EtherCatTransmitChannels, channelNo, "EtherCAT channel")));
		}

		public static void AssignEtherCatTransmitChannel(ulong uuid, int connectorNo, EtherCatTransmitChannel channel)
		{
			Change(uuid, "AssignEtherCatTransmitChannel", d => Put(Additional(d, connectorNo).EtherCAT.EtherCatTransmitChannels, channel.Number, Copy(channel), "EtherCAT channel"));
		}

		public static EtherCatTransmitChannel[] ReadEtherCatTransmitChannels(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadEtherCatTransmitChannels", m => Copy(Additional(m.Device, connectorNo).EtherCAT.EtherCatTransmitChannels));
		}

		public static void AssignEtherCatTransmitChannels(ulong uuid, int connectorNo, EtherCatTransmitChannel[] channels)
		{
			Change(uuid, "AssignEtherCatTransmitChannels", d => Additional(d, connectorNo).EtherCAT.EtherCatTransmitChannels = Copy(channels));
		}

		public static Profinet ReadProfinetSettings(ulong uuid, int connectorNo)
		{
			return Call(uuid, "ReadProfinetSettings", m => Copy(Additional(m.Device, connectorNo).Profinet));
		}

		public static void AssignProfinetSettings(ulong uuid, int connectorNo, Profinet profinet)
		{
			Change(uuid, "AssignProfinetSettings", d => Additional(d, connectorNo).Profinet = Copy(profinet));
		}

		public static ProfinetTransmitChannel ReadProfinetTransmitChannel(ulong uuid, int connectorNo, int channelNo)
		{
			return Call(uuid, "ReadProfinetTransmitChannel", m => Copy(At(Additional(m.Device, connectorNo).Profinet.TransmitChannels, channelNo, "Profinet channel")));
		}

		public static void AssignProfinetTransmitChannel(ulong uuid, int connectorNo, ProfinetTransmitChannel channel)
		{
			Change(uuid, "AssignProfinetTransmitChannel", d => Put(Additional(d, connectorNo).Profinet.TransmitChannels, channel.Number, Copy(channel), "Profinet channel"));
		}

		public static FiberChannel ReadFiberChannel(ulong uuid, int connectorNo, int channelNo)
		{
			return Call(uuid, "ReadFiberChannel", m => Copy(At(Additional(m.Device, connectorNo).FiberConnector.FiberChannels, channelNo, "fiber channel")));
		}

		public static void AssignFiberChannel(ulong uuid, int connectorNo, FiberChannel channel)
		{
			Change(uuid, "AssignFiberChannel", d => Put(Additional(d, connectorNo).FiberConnector.FiberChannels, channel.Number, Copy(channel), "fiber channel"));
		}

		public static void AssignFiberSensor(ulong uuid, int connectorNo, int channelNo, Sensor sensor)
		{
			Change(uuid, "AssignFiberSensor", d => At(Additional(d, connectorNo).FiberConnector.FiberChannels, channelNo, "fiber channel").Sensor = Copy(sensor));
		}

		/// <summary>Takes the first <paramref name="count"/> configurations into the fiber channels.</summary>
		public static void AssignFiberConfig(ulong uuid, int connectorNo, IList<FiberChannelConfig> configs, int count)
		{
			Change(uuid, "AssignFiberConfig", d =>
			{
				FiberChannel[] channels = Additional(d, connectorNo).FiberConnector.FiberChannels;
				foreach (FiberChannelConfig config in configs.Take(count))
				{
					FiberChannel channel = At(channels, config.ChannelNumber, "fiber channel");
					channel.Active = config.IsActive ? eActive.On : eActive.Off;
					channel.DetectionRange = Copy(config.DetectionRange);
					channel.Sensor.RefWavelength = config.RefWaveLength;
				}
			});
		}

		/// <summary>The sensors found on a fiber connector: one per configured channel, centred on its wavelength.</summary>
		public static List<FiberChannelConfig> ReadFiberBandAutodetection(ulong uuid, int connectorNo, double bandwidth, double threshold)
		{
			return Call(uuid, "ReadFiberBandAutodetection", m => Additional(m.Device, connectorNo).FiberConnector.FiberChannels
				.Where(c => c.Sensor.RefWavelength.HasValue)
				.Select(c => new FiberChannelConfig(c.Number, c.Sensor.RefWavelength.Value,
					new DetectionRange { WavelengthLow = c.Sensor.RefWavelength.Value - bandwidth / 2, WavelengthHigh = c.Sensor.RefWavelength.Value + bandwidth / 2 }, true))
				.ToList());
		}
		#endregion

		#region XCP, digital IO
		public static XcpOnEthernet ReadXcpOnEthernet(ulong uuid)
		{
			return Call(uuid, "ReadXcpOnEthernet", m => Copy(m.Device.XcpOnEthernet));
		}

		public static void AssignXcpOnEthernet(ulong uuid, XcpOnEthernet xcp)
		{
			Change(uuid, "AssignXcpOnEthernet", d => d.XcpOnEthernet = Copy(xcp));
		}

		private static XcpOnEthernet Xcp(Device d)
		{
			return d.XcpOnEthernet ?? throw new InvalidOperationException("The module has no XCP on Ethernet.");
		}

		public static eActive ReadXcpOnEthernetActivation(ulong uuid)
		{
			return Call(uuid, "ReadXcpOnEthernetActivation", m => Xcp(m.Device).Active);
		}

		public static void AssignXcpOnEthernetActivation(ulong uuid, eActive active)
		{
			Change(uuid, "AssignXcpOnEthernetActivation", d => Xcp(d).Active = active);
		}

		public static MemoryMap ReadXcpOnEthernetMemoryMap(ulong uuid, int channelNo)
		{
			return Call(uuid, "ReadXcpOnEthernetMemoryMap", m => Copy(At(Xcp(m.Device).MemoryMaps, channelNo, "memory map")));
		}

		public static void AssignXcpOnEthernetMemoryMap(ulong uuid, int channelNo, MemoryMap memoryMap)
		{
			Change(uuid, "AssignXcpOnEthernetMemoryMap", d => Put(Xcp(d).MemoryMaps, channelNo, Copy(memoryMap), "memory map"));
		}

		public static eActive ReadXcpOnEthernetMemoryMapActivation(ulong uuid, int channelNo)
		{
			return Call(uuid, "ReadXcpOnEthernetMemoryMapActivation", m => At(Xcp(m.Device).MemoryMaps, channelNo, "memory map").Active);
		}

		public static void AssignXcpOnEthernetMemoryMapActivation(ulong uuid, int channelNo, eActive active)
		{
			Change(uuid, "AssignXcpOnEthernetMemoryMapActivation", d => At(Xcp(d).MemoryMaps, channelNo, "memory map").Active = active);
		}

		private static DigitalIOPins Pins(Device d)
		{
			return d.DigitalIOPins ?? throw new InvalidOperationException("The module has no digital IO pins.");
		}

		public static DigitalIOPins ReadDigitalIOPins(ulong uuid)
		{
			return Call(uuid, "ReadDigitalIOPins", m => Copy(Pins(m.Device)));
		}

		public static void AssignDigitalIOPins(ulong uuid, DigitalIOPins pins)
		{
			Change(uuid, "AssignDigitalIOPins", d => d.DigitalIOPins = Copy(pins));
		}

		public static Pin ReadDigitalIOPin(ulong uuid, int pinNo)
		{
			return Call(uuid, "ReadDigitalIOPin", m => Copy(At(Pins(m.Device).Pins, pinNo, "digital IO pin")));
		}

		public static void AssignDigitalIOPin(ulong uuid, Pin pin)
		{
			Change(uuid, "AssignDigitalIOPin", d => Put(Pins(d).Pins, pin.Number, Copy(pin), "digital IO pin"));
		}

		public static void AssignDigitalIOPinSignal(ulong uuid, int pinNo, Signal signal)
		{
			Change(uuid, "AssignDigitalIOPinSignal", d => At(Pins(d).Pins, pinNo, "digital IO pin").Signal = Copy(signal));
		}

		public static void SetDigitalOutPinState(ulong uuid, int pinNo, eLogicalOutputState state)
		{
			Change(uuid, "SetDigitalOutPinState", d =>
			{
				Pin pin = At(Pins(d).Pins, pinNo, "digital IO pin");
				if (pin.ActiveType != eDigitalIOMode.DigitalOut)
				{
					throw new InvalidOperationException("Pin " + (pinNo + 1) + " is no output.");
				}
				pin.DigitalOut.Default = state;
			});
		}
		#endregion

		#region additional functions
		public static AdditionalFunctions ReadAdditionalFunctions(ulong uuid)
		{
			return Call(uuid, "ReadAdditionalFunctions", m => Copy(Functions(m.Device)));
		}

		public static void AssignAdditionalFunctions(ulong uuid, AdditionalFunctions functions)
		{
			Change(uuid, "AssignAdditionalFunctions", d => d.AdditionalFunctions = Copy(functions));
		}

		public static PeakFunctions ReadPeakFunctions(ulong uuid)
		{
			return Call(uuid, "ReadPeakFunctions", m => Copy(Functions(m.Device).PeakFunctions));
		}

		public static void AssignPeakFunctions(ulong uuid, PeakFunctions functions)
		{
			Change(uuid, "AssignPeakFunctions", d => Functions(d).PeakFunctions = Copy(functions));
		}

		public static Peak ReadPeak(ulong uuid, int channelNo)
		{
			return Call(uuid, "ReadPeak", m => Copy(At(Functions(m.Device).PeakFunctions.Peaks, channelNo, "peak channel")));
		}

		public static void AssignPeak(ulong uuid, Peak peak)
		{
			Change(uuid, "AssignPeak", d => Put(Functions(d).PeakFunctions.Peaks, peak.Number, Copy(peak), "peak channel"));
		}

		public static void AssignPeakSignal(ulong uuid, int channelNo, Signal signal)
		{
			Change(uuid, "AssignPeakSignal", d => Put(At(Functions(d).PeakFunctions.Peaks, channelNo, "peak channel").Signals, signal.Number, Copy(signal), "signal"));
		}

		public static OutputUnit ReadPeakOutputUnit(ulong uuid, int channelNo, int signalNo)
		{
			return Call(uuid, "ReadPeakOutputUnit", m => Copy(At(At(Functions(m.Device).PeakFunctions.Peaks, channelNo, "peak channel").Signals, signalNo, "signal").OutputUnit));
		}

		public static void AssignPeakOutputUnit(ulong uuid, int channelNo, int signalNo, OutputUnit outputUnit)
		{
			Change(uuid, "AssignPeakOutputUnit", d => At(At(Functions(d).PeakFunctions.Peaks, channelNo, "peak channel").Signals, signalNo, "signal").OutputUnit = Copy(outputUnit));
		}

		public static void ClearPeakValue(ulong uuid, int channelNo)
		{
			// Only checks that the peak channel exists. This stub keeps no peak values, so there
			// is nothing to clear, whereas the library clears the held value on the module.
			Call(uuid, "ClearPeakValue", m => At(Functions(m.Device).PeakFunctions.Peaks, channelNo, "peak channel"));
		}

		/// <summary>Sets the run and peak mode of one peak channel (-1: all).</summary>
		public static void ControlPeakFunction(ulong uuid, int channelNo, ePeakRunModes runMode, ePeakModes peakMode)
		{
			Change(uuid, "ControlPeakFunction", d =>
			{
				Peak[] peaks = Functions(d).PeakFunctions.Peaks;
				foreach (Peak peak in channelNo < 0 ? peaks : new[] { At(peaks, channelNo, "peak channel") })
				{
					// runMode is ignored in this stub, whereas the library sets the run mode as
					// well. peakMode is turned into a peak type by its number, not by its name, so
					// the two enums must keep matching values.
					peak.Type = (ePeakTypes)(int)peakMode;
				}
			});
		}

		public static MathFunctions ReadMathFunctions(ulong uuid)
		{
			return Call(uuid, "ReadMathFunctions", m => Copy(Functions(m.Device).MathFunctions));
		}

		public static void AssignMathFunctions(ulong uuid, MathFunctions functions)
		{
			Change(uuid, "AssignMathFunctions", d => Functions(d).MathFunctions = Copy(functions));
		}

		public static DeviceComponents.Math ReadMath(ulong uuid, int channelNo)
		{
			return Call(uuid, "ReadMath", m => Copy(At(Functions(m.Device).MathFunctions.Maths, channelNo, "math channel")));
		}

		public static void AssignMath(ulong uuid, DeviceComponents.Math math)
		{
			Change(uuid, "AssignMath", d => Put(Functions(d).MathFunctions.Maths, math.Number, Copy(math), "math channel"));
		}

		public static void AssignMathSignal(ulong uuid, int channelNo, eMathTypes mathType, Signal signal)
		{
			// mathType is ignored in this stub. The signals are taken from whatever kind the math
			// channel currently has active, so a mathType that does not match that kind goes
			// unnoticed here.
			Change(uuid, "AssignMathSignal", d => Put(MathKindOf(d, channelNo).Signals, signal.Number, Copy(signal), "signal"));
		}

		public static OutputUnit ReadMathOutputUnit(ulong uuid, int channelNo, int signalNo, eMathTypes mathType)
		{
			return Call(uuid, "ReadMathOutputUnit", m => Copy(At(MathKindOf(m.Device, channelNo).Signals, signalNo, "signal").OutputUnit));
		}

		public static void AssignMathOutputUnit(ulong uuid, int channelNo, int signalNo, eMathTypes mathType, OutputUnit outputUnit)
		{
			Change(uuid, "AssignMathOutputUnit", d => At(MathKindOf(d, channelNo).Signals, signalNo, "signal").OutputUnit = Copy(outputUnit));
		}

		public static void ClearRotationalVibrationIntegrator(ulong uuid, int channelNo)
		{
			// Only checks that the math channel exists. This stub keeps no integrator, so nothing
			// is cleared, whereas the library clears it on the module.
			Call(uuid, "ClearRotationalVibrationIntegrator", m => At(Functions(m.Device).MathFunctions.Maths, channelNo, "math channel"));
		}

		public static LimitSwitchFunctions ReadLimitSwitchFunctions(ulong uuid)
		{
			return Call(uuid, "ReadLimitSwitchFunctions", m => Copy(Functions(m.Device).LimitSwitchFunctions));
		}

		public static void AssignLimitSwitchFunctions(ulong uuid, LimitSwitchFunctions functions)
		{
			Change(uuid, "AssignLimitSwitchFunctions", d => Functions(d).LimitSwitchFunctions = Copy(functions));
		}

		public static LimitSwitch ReadLimitSwitch(ulong uuid, int channelNo)
		{
			return Call(uuid, "ReadLimitSwitch", m => Copy(At(Functions(m.Device).LimitSwitchFunctions.LimitSwitches, channelNo, "limit switch")));
		}

		public static void AssignLimitSwitch(ulong uuid, LimitSwitch limitSwitch)
		{
			Change(uuid, "AssignLimitSwitch", d => Put(Functions(d).LimitSwitchFunctions.LimitSwitches, limitSwitch.Number, Copy(limitSwitch), "limit switch"));
		}

		public static void AssignLimitSwitchSignal(ulong uuid, int channelNo, Signal signal)
		{
			Change(uuid, "AssignLimitSwitchSignal", d => Put(At(Functions(d).LimitSwitchFunctions.LimitSwitches, channelNo, "limit switch").Signals, signal.Number, Copy(signal), "signal"));
		}

		public static SignalGenerator ReadSignalGenerator(ulong uuid, int channelNo)
		{
			return Call(uuid, "ReadSignalGenerator", m => Copy(At(Functions(m.Device).SignalGeneratorFunctions?.SignalGenerators, channelNo, "signal generator")));
		}

		public static void AssignSignalGenerator(ulong uuid, SignalGenerator generator)
		{
			Change(uuid, "AssignSignalGenerator", d => Put(Functions(d).SignalGeneratorFunctions?.SignalGenerators, generator.Number, Copy(generator), "signal generator"));
		}
		#endregion
	}
}
