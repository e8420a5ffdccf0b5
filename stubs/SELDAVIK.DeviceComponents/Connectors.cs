// Stand-in for the maker's SELDAVIK.DeviceComponents library (not available): connectors,
// additional connectors and the fieldbus/CAN/fiber/XCP/digital-IO parts on them.
using System;
using System.Collections.Generic;
using SELDAVIK.DeviceComponents.BaseClasses;

namespace SELDAVIK.DeviceComponents
{
	[Serializable]
	public class Connector : ActiveTypeBase<eConnectorTypes>
	{
		public int Number { get; set; }
		public AnalogInChannel AnalogInChannel { get => Part<AnalogInChannel>(); set => SetPart(value); }
		public CanBus CanBus { get => Part<CanBus>(); set => SetPart(value); }
	}

	[Serializable]
	public class AdditionalConnector : ActiveTypeBase<eAdditionalConnectorTypes>
	{
		public int Number { get; set; }
		public AnalogOutChannel AnalogOutChannel { get => Part<AnalogOutChannel>(); set => SetPart(value); }
		public AdditionalCanBus CanBus { get => Part<AdditionalCanBus>(); set => SetPart(value); }
		public EtherCAT EtherCAT { get => Part<EtherCAT>(); set => SetPart(value); }
		public Profinet Profinet { get => Part<Profinet>(); set => SetPart(value); }
		public FiberConnector FiberConnector { get => Part<FiberConnector>(); set => SetPart(value); }
	}

	[Serializable]
	public class CanBus : XmlParamBase
	{
		public int? Baudrate { get; set; }
		public double? SamplePointRatio { get; set; }
		public uint? Sjw { get; set; }
		public int? ActiveBaudrate { get; set; }
		public double? ActiveSamplePointRatio { get; set; }
		public uint? ActiveSjw { get; set; }
		public uint? ActivePrescaler { get; set; }
		public double? ActiveTimeQuantum { get; set; }
		public uint? ActiveSeg1 { get; set; }
		public uint? ActiveSeg2 { get; set; }
		public bool ListenOnly { get; set; }
		public double? Supply { get; set; }
		public bool? Termination { get; set; }
		public CanFD CanFD { get; set; }
		public eCanFDProtocol? CanFDProtocol { get; set; }
		public ErrorMode ErrorMode { get; set; }
		public ECU[] ECUs { get; set; }
		public CanInChannel[] CanInChannels { get; set; } = new CanInChannel[0];
		public CanOutChannel[] CanOutChannels { get; set; } = new CanOutChannel[0];
		public CanTransmitChannel[] CanTransmitChannels { get; set; } = new CanTransmitChannel[0];
		public CanTransmitMappings CanTransmitMappings { get; set; } = new CanTransmitMappings();
	}

	[Serializable]
	public class AdditionalCanBus : CanBus
	{
	}

	[Serializable]
	public class CanFD : XmlParamBase
	{
		public int? Bitrate { get; set; }
		public double? SamplePointRatio { get; set; }
		public uint? Sjw { get; set; }
		public int? ActiveBitrate { get; set; }
		public double? ActiveSamplePointRatio { get; set; }
		public uint? ActiveSjw { get; set; }
		public uint? ActivePrescaler { get; set; }
		public double? ActiveTimeQuantum { get; set; }
		public uint? ActiveSeg1 { get; set; }
		public uint? ActiveSeg2 { get; set; }
	}

	[Serializable]
	public class ErrorMode : XmlParamBase
	{
		public Removal Removal { get; set; } = new Removal();
	}

	[Serializable]
	public class Removal : XmlParamBase
	{
		public string ActiveMethod { get; set; }
	}

	[Serializable]
	public class ECU : XmlParamBase
	{
		public string Name { get; set; }
		public eActive Active { get; set; }
		public EcuFile DBC { get; set; } = new EcuFile();
		public EcuFile SKB { get; set; } = new EcuFile();
	}

	[Serializable]
	public class EcuFile : XmlParamBase
	{
		public string FileName { get; set; }
		public string Content { get; set; }
	}

	[Serializable]
	public class EtherCAT : XmlParamBase
	{
		public eEtherCatMappings Mapping { get; set; }
		public eEtherCatMaxUpdateRates MaxUpdateRate { get; set; }
		public eEtherCatSmLayouts SyncManagerLayout { get; set; }
		public EtherCatReceiveChannel[] EtherCatReceiveChannels { get; set; } = new EtherCatReceiveChannel[0];
		public EtherCatTransmitChannel[] EtherCatTransmitChannels { get; set; } = new EtherCatTransmitChannel[0];
	}

	[Serializable]
	public class Profinet : XmlParamBase
	{
		public string DeviceName { get; set; }
		public ProfinetTransmitChannel[] TransmitChannels { get; set; } = new ProfinetTransmitChannel[0];
	}

	[Serializable]
	public class FiberConnector : XmlParamBase
	{
		public FiberChannel[] FiberChannels { get; set; } = new FiberChannel[0];
	}

	[Serializable]
	public class XcpOnEthernet : XmlParamBase
	{
		public eActive Active { get; set; }
		public MemoryMap[] MemoryMaps { get; set; } = new MemoryMap[0];
	}

	[Serializable]
	public class MemoryMap : XmlParamBase
	{
		public int Number { get; set; }
		public eActive Active { get; set; }
		public int Address { get; set; }
		public Input Input { get; set; } = new Input();
	}

	[Serializable]
	public class DigitalIOPins : XmlParamBase
	{
		public eInputThreshold InputThreshold { get; set; }
		public Pin[] Pins { get; set; } = new Pin[0];
	}

	[Serializable]
	public class Pin : ActiveTypeBase<eDigitalIOMode>
	{
		public int Number { get; set; }
		public DigitalIn DigitalIn { get => Part<DigitalIn>(); set => SetPart(value); }
		public DigitalOut DigitalOut { get => Part<DigitalOut>(); set => SetPart(value); }
		public Signal Signal { get; set; } = new Signal();
	}

	[Serializable]
	public class DigitalIn : XmlParamBase
	{
		public ePolarity Polarity { get; set; }
	}

	[Serializable]
	public class DigitalOut : XmlParamBase
	{
		public ePolarity Polarity { get; set; }
		public eLogicalOutputState Default { get; set; }
		public Input Input { get; set; } = new Input();
	}
}
