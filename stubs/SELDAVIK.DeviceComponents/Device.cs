// Stand-in for the maker's SELDAVIK.DeviceComponents library (not available): the module and its
// system, network and communication settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SELDAVIK.DeviceComponents.BaseClasses;

namespace SELDAVIK.DeviceComponents
{
	[Serializable]
	public class Device : XmlParamBase
	{
		public Device()
		{
		}

		/// <summary>A device whose connectors are all switched off.</summary>
		public Device(int connectorCount)
		{
			Connectors = new Connector[connectorCount];
			for (int i = 0; i < connectorCount; i++)
			{
				Connectors[i] = new Connector { Number = i, ActiveType = eConnectorTypes.Off };
			}
		}

		public ulong UUID { get; set; }
		public SystemView System { get; set; } = new SystemView();
		public Communication Communication { get; set; } = new Communication();
		public Connector[] Connectors { get; set; } = new Connector[0];
		public AdditionalConnector[] AdditionalConnectors { get; set; } = new AdditionalConnector[0];
		public AdditionalFunctions AdditionalFunctions { get; set; }
		public DigitalIOPins DigitalIOPins { get; set; }
		public XcpOnEthernet XcpOnEthernet { get; set; }

		/// <summary>Feature lists of the module type (one entry per list the module offers).</summary>
		public Dictionary<eFeatureTypes, IList> Features { get; set; } = new Dictionary<eFeatureTypes, IList>();

		/// <summary>
		/// Enum values the module supports per connector ("*" = every connector), written as
		/// "TypeName.Value"; filled from the simulated system's description.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public List<string> SupportedFeatures { get; set; } = new List<string>();

		/// <summary>Per connector the largest count of an element kind ("connector:kind=count").</summary>
		[System.ComponentModel.Browsable(false)]
		public List<string> MaxCounts { get; set; } = new List<string>();

		public bool ContainsFeature(int connectorNo, Enum feature)
		{
			if (feature == null)
			{
				return false;
			}
			string type = feature.GetType().Name + ".";
			foreach (string entry in SupportedFeatures)
			{
				string[] parts = entry.Split(new[] { ':' }, 2);
				if ((parts[0] == "*" || parts[0] == connectorNo.ToString()) && parts[1].StartsWith(type, StringComparison.Ordinal)
					&& Enum.IsDefined(feature.GetType(), parts[1].Substring(type.Length))
					&& Enum.Parse(feature.GetType(), parts[1].Substring(type.Length)).Equals(feature))
				{
					return true;
				}
			}
			return false;
		}

		public int GetMaxCount(int connectorNo, eElementType elementType)
		{
			foreach (string entry in new[] { connectorNo + ":" + elementType + "=", "*:" + elementType + "=" })
			{
				string found = MaxCounts.FirstOrDefault(m => m.StartsWith(entry, StringComparison.Ordinal));
				if (found != null)
				{
					return int.Parse(found.Substring(entry.Length));
				}
			}
			return 0;
		}

		/// <summary>The signal formats an output of the given kind accepts on the device.</summary>
		public static eSourceSignalFormats GetAcceptedSourceSignalFormats(eOutputType outputType, Device device)
		{
			return outputType == eOutputType.AnalogOut ? eSourceSignalFormats.Sync : eSourceSignalFormats.Sync | eSourceSignalFormats.Async;
		}
	}

	[Serializable]
	public class SystemView : XmlParamBase
	{
		public string ModuleType { get; set; }
		public string ModuleLabel { get; set; }
		public string FirmwareVersion { get; set; }
		public string ModuleName { get; set; }
		public string Extension { get; set; }
		public string Selection { get; set; }
		public string HardwareRevision { get; set; }
		public Platform Platform { get; set; } = new Platform();
		public eFieldbusMode FieldbusMode { get; set; }
		public SampleRateDomain SampleRateDomain { get; set; }
		public SampleRateSpeedMode SampleRateSpeedMode { get; set; }
		public TimeSource TimeSource { get; set; } = new TimeSource();
		public FiberSystem Fiber { get; set; }
	}

	[Serializable]
	public class Platform : XmlParamBase
	{
		public string FirmwareVersion { get; set; }
	}

	[Serializable]
	public class FiberSystem : XmlParamBase
	{
		public double? AutoDetectionThreshold { get; set; }
	}

	[Serializable]
	public class SampleRateDomain : XmlParamBase
	{
		public eSampleRateDomain Request { get; set; }
		public eSampleRateDomain CurrentState { get; set; }
	}

	[Serializable]
	public class SampleRateSpeedMode : XmlParamBase
	{
		public eSpeedMode Request { get; set; }
		public SpeedModeState CurrentState { get; set; } = new SpeedModeState();
	}

	[Serializable]
	public class SpeedModeState : XmlParamBase
	{
		public eSpeedMode Mode { get; set; }
	}

	[Serializable]
	public class TimeSource : ActiveTypeBase<eTimeSourceTypes>
	{
		public PtpTimeSource PTP { get => Part<PtpTimeSource>(); set => SetPart(value); }
	}

	[Serializable]
	public class PtpTimeSource : XmlParamBase
	{
		public eTransport Transport { get; set; }
		public int? UDP6Scope { get; set; }
	}

	[Serializable]
	public class Communication : XmlParamBase
	{
		public Network Network { get; set; } = new Network();
	}

	[Serializable]
	public class Network : XmlParamBase
	{
		public Ethernet[] Ethernets { get; set; } = new Ethernet[0];
		public string GateWay { get; set; }
	}

	[Serializable]
	public class Ethernet : XmlParamBase
	{
		public eCommConfig Config { get; set; }
		public eAdapterPosition ConnectorPosition { get; set; }
		public string IpAddress { get; set; }
		public string SubNetMask { get; set; }
	}
}
