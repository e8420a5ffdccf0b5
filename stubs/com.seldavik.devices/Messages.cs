// Stand-in for com.seldavik.devices.scan: the announce message of a device (the members 011 reads)
// and the reading of one announce from a line of SimulatedModules.txt.
using System;
using com.seldavik.devices.scan.messages;
using com.seldavik.devices.scan.messages.announce;
using com.seldavik.devices.system;

namespace com.seldavik.devices.system
{
	/// <summary>
	/// Identity of an announced device; uuid is hexadecimal.
	/// </summary>
	public class Device
	{
		public string uuid;
		public string name;
		public string type;
		public string familyType;
		public string firmwareVersion;
	}
}

namespace com.seldavik.devices.scan.messages
{
	public class ServiceEntry
	{
		public string type;
		public int port;
	}

	public class IPv4Entry
	{
		public string address;
		public string netMask;
	}

	public class IPv6Entry
	{
		public string address;
	}

	public class Interface
	{
		public IPv4Entry[] ipv4 = new IPv4Entry[0];
		public IPv6Entry[] ipv6 = new IPv6Entry[0];
	}

	public class NetSettings
	{
		public Interface iface = new Interface();
	}
}

namespace com.seldavik.devices.scan.messages.announce
{
	public class AnnounceParams
	{
		public Device device;
		public ServiceEntry[] services;
		public NetSettings netSettings;
	}

	public class Announce
	{
		public AnnounceParams parms;
	}
}

namespace com.seldavik.devices.scan.messages.poll
{
	/// <summary>
	/// One simulated module as its line in SimulatedModules.txt gives it:
	/// uuid(hex) type name ip subnet-mask tcp-port firmware-version family.
	/// The module offers its framework port as the seldavikProtocol service.
	/// </summary>
	public static class ModuleLine
	{
		/// <summary>
		/// The announce of the module, or null for a comment, a blank or a malformed line.
		/// </summary>
		public static Announce Parse(string line)
		{
			int hash = line.IndexOf('#');
			string[] f = (hash < 0 ? line : line.Substring(0, hash)).Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			ulong uuid;
			int port;
			if (f.Length < 7 || !UInt64.TryParse(f[0], System.Globalization.NumberStyles.AllowHexSpecifier, null, out uuid) || !Int32.TryParse(f[5], out port))
			{
				return null;
			}

			Announce announce = new Announce();
			announce.parms = new AnnounceParams();
			announce.parms.device = new Device();
			announce.parms.device.uuid = f[0];
			announce.parms.device.type = f[1];
			announce.parms.device.name = f[2];
			announce.parms.device.firmwareVersion = f[6];
			announce.parms.device.familyType = f.Length > 7 ? f[7] : string.Empty;
			ServiceEntry service = new ServiceEntry();
			service.type = "seldavikProtocol";
			service.port = port;
			announce.parms.services = new ServiceEntry[] { service };
			IPv4Entry ipv4 = new IPv4Entry();
			ipv4.address = f[3];
			ipv4.netMask = f[4];
			announce.parms.netSettings = new NetSettings();
			announce.parms.netSettings.iface.ipv4 = new IPv4Entry[] { ipv4 };
			return announce;
		}
	}
}
