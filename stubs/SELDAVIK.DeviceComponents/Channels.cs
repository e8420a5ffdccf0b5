// Stand-in for the maker's SELDAVIK.DeviceComponents library (not available): channels, signals,
// their inputs/outputs and the CAN/EtherCAT/Profinet transmit and receive channels.
using System;
using System.Collections.Generic;
using System.Linq;
using SELDAVIK.DeviceComponents.BaseClasses;

namespace SELDAVIK.DeviceComponents
{
	[Serializable]
	public class AnalogInChannel : XmlParamBase
	{
		public int Number { get; set; }
		public string ChannelName { get; set; }
		public eActive Active { get; set; }
		public int? ConnectorSource { get; set; }
		public SpeedMode SpeedMode { get; set; }
		public Sensor Sensor { get; set; } = new Sensor();
		public OutputUnit OutputUnit { get; set; } = new OutputUnit();
		public ZeroOffset ZeroOffset { get; set; } = new ZeroOffset();
		public TestSignal TestSignal { get; set; } = new TestSignal();
		public SyncSignal[] SyncSignals { get; set; } = new SyncSignal[0];
	}

	[Serializable]
	public class AnalogOutChannel : XmlParamBase
	{
		public Identification Identificaton { get; set; } = new Identification();
		public eActive OutputEnable { get; set; }
		public eAnalogOutMode Mode { get; set; }
		public FilterType FilterType { get; set; } = new FilterType();
		public Input Input { get; set; } = new Input();
		public AnalogOutScalingType ScalingType { get; set; } = new AnalogOutScalingType();
	}

	[Serializable]
	public class FiberChannel : XmlParamBase
	{
		public int Number { get; set; }
		public string ChannelName { get; set; }
		public eActive Active { get; set; }
		public DetectionRange DetectionRange { get; set; } = new DetectionRange();
		public Sensor Sensor { get; set; } = new Sensor();
		public OutputUnit OutputUnit { get; set; } = new OutputUnit();
		public ZeroOffset ZeroOffset { get; set; } = new ZeroOffset();
		public TestSignal TestSignal { get; set; } = new TestSignal();
		public SyncSignal SyncSignal { get; set; } = new SyncSignal();
	}

	[Serializable]
	public class DetectionRange : XmlParamBase
	{
		public double WavelengthLow { get; set; }
		public double WavelengthHigh { get; set; }
	}

	[Serializable]
	public class CanInChannel : XmlParamBase
	{
		public int Number { get; set; }
		public string ChannelName { get; set; }
		public eActive Active { get; set; }
		public CanSensor CanSensor { get; set; } = new CanSensor();
		public AsyncSignal AsyncSignal { get; set; } = new AsyncSignal();
	}

	[Serializable]
	public class CanOutChannel : XmlParamBase
	{
		public int ChannelNumber { get; set; }
		public string ChannelName { get; set; }
		public eActive Active { get; set; }
		public CanTransmitMsg CanMessage { get; set; } = new CanTransmitMsg();
	}

	[Serializable]
	public class CanTransmitChannel : XmlParamBase
	{
		public int Number { get; set; }
		public string ChannelName { get; set; }
		public eActive? Active { get; set; }
		public CanTransmitMsg CanTransmitMsg { get; set; } = new CanTransmitMsg();
		public Input Input { get; set; } = new Input();
	}

	[Serializable]
	public class CanTransmitMsg : XmlParamBase
	{
		public uint? Identifier { get; set; }
		public eExtendedFrame ExtendedFrame { get; set; }
		public eCanTransmissionFormat TransmissionFormat { get; set; }
		public eCanDataPhaseSpeed DataPhaseSpeed { get; set; }
	}

	[Serializable]
	public class CanTransmitMappings : XmlParamBase
	{
		public CanTransmitMappings()
		{
		}

		public CanTransmitMappings(CanTransmitMappingMessage[] messages, CanTransmitMappingSource[] sources)
		{
			Messages = messages ?? new CanTransmitMappingMessage[0];
			Sources = sources ?? new CanTransmitMappingSource[0];
		}

		public CanTransmitMappingMessage[] Messages { get; set; } = new CanTransmitMappingMessage[0];
		public CanTransmitMappingSource[] Sources { get; set; } = new CanTransmitMappingSource[0];

		public CanTransmitMappingMessage[] GetAllMessages(uint identifier, eExtendedFrame extendedFrame, bool onlyActive)
		{
			return Messages.Where(m => m.Identifier == identifier && m.ExtendedFrame == extendedFrame
				&& (!onlyActive || m.Active == eActive.On)).ToArray();
		}

		/// <summary>The mapping of one message: that message and its sources.</summary>
		public CanTransmitMappings GetMapping(CanTransmitMappingMessage message)
		{
			return new CanTransmitMappings { Messages = new[] { message }, Sources = GetAllSources(message, false) };
		}

		public CanTransmitMappingSource[] GetAllSources(CanTransmitMappingMessage message, bool onlyActive)
		{
			return Sources.Where(s => s.Identifier == message.Identifier && s.ExtendedFrame == message.ExtendedFrame
				&& (!onlyActive || s.Active == eActive.On)).ToArray();
		}
	}

	[Serializable]
	public class CanTransmitMappingMessage : XmlParamBase
	{
		public int Number { get; set; }
		public string ChannelName { get; set; }
		public eActive Active { get; set; }
		public uint Identifier { get; set; }
		public eExtendedFrame ExtendedFrame { get; set; }
		public eCanTransmissionFormat TransmissionFormat { get; set; }
		public eCanDataPhaseSpeed DataPhaseSpeed { get; set; }
		public CanTransmissionType TransmissionType { get; set; } = new CanTransmissionType();
	}

	[Serializable]
	public class CanTransmissionType : XmlParamBase
	{
		public double? Period { get; set; }
	}

	[Serializable]
	public class CanTransmitMappingSource : XmlParamBase
	{
		public int Number { get; set; }
		public string SignalName { get; set; }
		public eActive Active { get; set; }
		public uint Identifier { get; set; }
		public eExtendedFrame ExtendedFrame { get; set; }
		public int StartBit { get; set; }
		public eBitSequence ByteOrder { get; set; }
		public Input Input { get; set; } = new Input();
		public CanTransmissionSourceType Type { get; set; } = new CanTransmissionSourceType();
	}

	[Serializable]
	public class CanTransmissionSourceType : ActiveTypeBase<eCanTransmissionSourceTypes>
	{
		public CanTransmissionSourceTypeMeasVal MeasVal { get => Part<CanTransmissionSourceTypeMeasVal>(); set => SetPart(value); }
	}

	[Serializable]
	public class CanTransmissionSourceTypeMeasVal : XmlParamBase
	{
		public eCanTransmissionDataFormats DataFormat { get; set; }
		public int SignalLength { get; set; }
		public string ArithmeticType { get; set; }
		public double Factor { get; set; } = 1.0;
		public double Offset { get; set; }
		public double? ValueOnError { get; set; }
	}

	[Serializable]
	public class ProfinetTransmitChannel : XmlParamBase
	{
		public int Number { get; set; }
		public eActive Active { get; set; }
		public int Slot { get; set; }
		public int Subslot { get; set; }
		public Input Input { get; set; } = new Input();
	}

	[Serializable]
	public class EtherCatTransmitChannel : XmlParamBase
	{
		public int Number { get; set; }
		public eActive Active { get; set; }
		public Input Input { get; set; } = new Input();
	}

	[Serializable]
	public class EtherCatReceiveChannel : XmlParamBase
	{
		public int Number { get; set; }
		public string SignalName { get; set; }
		public eActive Active { get; set; }
		public OutputUnit OutputUnit { get; set; } = new OutputUnit();
		public ScalingType ScalingType { get; set; } = new ScalingType();
		public AsyncSignal AsyncSignal { get; set; } = new AsyncSignal();
	}

	/// <summary>Where an output takes its values from: a signal of a module.</summary>
	[Serializable]
	public class Input : XmlParamBase
	{
		public string ModuleReference { get; set; }
		public string SignalReference { get; set; }
		public eSourceSignalFormats AcceptedSourceSignalFormats { get; set; } = eSourceSignalFormats.Sync | eSourceSignalFormats.Async;
	}

	[Serializable]
	public class Signal : XmlParamBase
	{
		public int Number { get; set; }
		public string SignalName { get; set; }
		public uint Decimals { get; set; }
		public double OutputRate { get; set; }
		public eOriginOfNameTypes OriginOfName { get; set; }
		public eSignalFormats SignalFormat { get; set; }
		public Output Output { get; set; } = new Output();
		public OutputUnit OutputUnit { get; set; } = new OutputUnit();
	}

	[Serializable]
	public class SyncSignal : XmlParamBase
	{
		public int Number { get; set; }
		public string SignalName { get; set; }
		public uint Decimals { get; set; }
		public double? OutputRate { get; set; }
		public eOriginOfNameTypes OriginOfName { get; set; }
		public eSignalFormats SignalFormat { get; set; }
		public FilterType FilterType { get; set; } = new FilterType();
		public Output Output { get; set; } = new Output();
	}

	[Serializable]
	public class AsyncSignal : XmlParamBase
	{
		public int Number { get; set; }
		public string SignalName { get; set; }
		public uint Decimals { get; set; }
		public double? MaxRepTime { get; set; }
		public eSignalFormats SignalFormat { get; set; }
		public Output Output { get; set; } = new Output();
	}

	[Serializable]
	public class Output : XmlParamBase
	{
		public string SignalReference { get; set; }
		public bool DaqAvailable { get; set; }
		public bool RtAvailable { get; set; }
	}

	[Serializable]
	public class OutputUnit : XmlParamBase
	{
		public ePhysicalUnits UnitID { get; set; }
		public string UserText { get; set; }
		public double Factor { get; set; } = 1.0;
		public double Offset { get; set; }
		public bool FollowSensor { get; set; }
	}

	[Serializable]
	public class ZeroOffset : XmlParamBase
	{
		public double? Offset { get; set; }
		public double? Target { get; set; }
		public bool Inhibit { get; set; }
	}

	[Serializable]
	public class TestSignal : XmlParamBase
	{
		public eActive Active { get; set; }
	}

	/// <summary>
	/// The speed mode of an analog input; callers compare it with eSpeedModes, eSpeedMode and
	/// eExtendedSampleRateModes values alike (0 = normal, 1 = high speed).
	/// </summary>
	[Serializable]
	public struct SpeedMode
	{
		public int Value { get; set; }

		public static implicit operator SpeedMode(eSpeedModes mode) => new SpeedMode { Value = (int)mode };
		public static implicit operator SpeedMode(eSpeedMode mode) => new SpeedMode { Value = (int)mode };
		public static implicit operator SpeedMode(eExtendedSampleRateModes mode) => new SpeedMode { Value = (int)mode };
		public static bool operator ==(SpeedMode a, SpeedMode b) => a.Value == b.Value;
		public static bool operator !=(SpeedMode a, SpeedMode b) => a.Value != b.Value;
		public override bool Equals(object obj) => obj is SpeedMode other && other.Value == Value;
		public override int GetHashCode() => Value;
		public override string ToString() => ((eSpeedModes)Value).ToString();
	}

	[Serializable]
	public class FilterType : ActiveTypeBase<eFilterTypes>
	{
		public LowPass LowPass { get => Part<LowPass>(); set => SetPart(value); }
	}

	[Serializable]
	public class LowPass : XmlParamBase
	{
		public eFilterCharacteristics FilterCharacteristic { get; set; }
		public double FilterFrequency { get; set; }
	}
}
