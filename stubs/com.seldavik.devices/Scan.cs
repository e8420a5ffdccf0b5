// Stand-in for com.seldavik.devices.scan: receiving device announcements and filtering them into
// register/unregister events. The devices are the simulated modules of SimulatedModules.txt beside
// this assembly: every 2 s each module announces itself on the interface whose IPv4 subnet holds its
// address; a module no longer announced (its line removed) is unregistered. The announces carry the
// data file's values, not what a program changed on the simulated module afterwards.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using com.seldavik.devices.scan.messages.announce;
using com.seldavik.devices.scan.messages.poll;

namespace com.seldavik.devices.scan
{
	public delegate void RegisterDeviceHandler(object sender, EventArgs e);
	public delegate void UnregisterDeviceHandler(object sender, EventArgs e);

	public class ScanInterfaces
	{
		/// <summary>
		/// The interfaces that are not down and have an IPv4 address.
		/// </summary>
		public NetworkInterface[] getInterfaces()
		{
			List<NetworkInterface> result = new List<NetworkInterface>();
			foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (ni.OperationalStatus == OperationalStatus.Down)
				{
					continue;
				}
				foreach (UnicastIPAddressInformation ip in ni.GetIPProperties().UnicastAddresses)
				{
					if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
					{
						result.Add(ni);
						break;
					}
				}
			}
			return result.ToArray();
		}
	}

	/// <summary>
	/// A device as heard on one interface.
	/// </summary>
	public class AnnouncePath
	{
		public readonly Announce announce;
		public readonly string interfaceName;

		public AnnouncePath(Announce announce, string interfaceName)
		{
			this.announce = announce;
			this.interfaceName = interfaceName;
		}

		/// <summary>
		/// The device's IPv6 link-local address, or null when it announced none.
		/// </summary>
		public IPAddress getLinkLocalConnectAddress()
		{
			foreach (messages.IPv6Entry entry in announce.parms.netSettings.iface.ipv6)
			{
				IPAddress address;
				if (IPAddress.TryParse(entry.address, out address) && address.IsIPv6LinkLocal)
				{
					return address;
				}
			}
			return null;
		}

		public override bool Equals(object obj)
		{
			AnnouncePath other = obj as AnnouncePath;
			return other != null && other.interfaceName == interfaceName && other.announce.parms.device.uuid == announce.parms.device.uuid;
		}

		public override int GetHashCode()
		{
			return (interfaceName + "/" + announce.parms.device.uuid).GetHashCode();
		}
	}

	public class RegisterDeviceEvent : EventArgs
	{
		public readonly AnnouncePath announcePath;

		public RegisterDeviceEvent(AnnouncePath announcePath)
		{
			this.announcePath = announcePath;
		}
	}

	public class UnregisterDeviceEvent : EventArgs
	{
		public readonly AnnouncePath announcePath;

		public UnregisterDeviceEvent(AnnouncePath announcePath)
		{
			this.announcePath = announcePath;
		}
	}

	/// <summary>
	/// Receives the announce lines, round by round, on the given interfaces.
	/// </summary>
	public class AnnounceReceiver
	{
		private const int RoundMilliseconds = 2000;
		private readonly NetworkInterface[] m_Interfaces;
		private readonly Timer m_Timer;
		private readonly object m_Round = new object();

		/// <summary>
		/// One round: the lines heard, each with the name of the interface it came in on.
		/// </summary>
		internal event Action<List<KeyValuePair<string, string>>> Received;

		public AnnounceReceiver(NetworkInterface[] interfaces)
		{
			m_Interfaces = interfaces ?? new NetworkInterface[0];
			m_Timer = new Timer(Round, null, 0, RoundMilliseconds);
		}

		private void Round(object state)
		{
			if (!Monitor.TryEnter(m_Round))
			{
				return;
			}
			try
			{
				List<KeyValuePair<string, string>> heard = new List<KeyValuePair<string, string>>();
				string file = Path.Combine(Path.GetDirectoryName(typeof(AnnounceReceiver).Assembly.Location), "SimulatedModules.txt");
				if (File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file))
					{
						Announce announce = ModuleLine.Parse(line);
						string iface = announce == null ? null : InterfaceOf(announce.parms.netSettings.iface.ipv4[0].address);
						if (iface != null)
						{
							heard.Add(new KeyValuePair<string, string>(iface, line));
						}
					}
				}
				Action<List<KeyValuePair<string, string>>> received = Received;
				if (received != null)
				{
					received(heard);
				}
			}
			catch
			{
				// a failing round (file being written, a handler throwing) is left for the next one
			}
			finally
			{
				Monitor.Exit(m_Round);
			}
		}

		private string InterfaceOf(string address)
		{
			IPAddress ip;
			if (!IPAddress.TryParse(address, out ip) || ip.AddressFamily != AddressFamily.InterNetwork)
			{
				return null;
			}
			byte[] a = ip.GetAddressBytes();
			foreach (NetworkInterface ni in m_Interfaces)
			{
				foreach (UnicastIPAddressInformation u in ni.GetIPProperties().UnicastAddresses)
				{
					if (u.Address.AddressFamily != AddressFamily.InterNetwork || u.IPv4Mask == null)
					{
						continue;
					}
					byte[] b = u.Address.GetAddressBytes();
					byte[] m = u.IPv4Mask.GetAddressBytes();
					bool same = true;
					for (int i = 0; i < 4; i++)
					{
						same &= (a[i] & m[i]) == (b[i] & m[i]);
					}
					if (same)
					{
						return ni.Name;
					}
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Decodes the lines of a round into announces; undecodable lines are dropped.
	/// </summary>
	public class JsonFilter
	{
		internal event Action<List<AnnouncePath>> Decoded;

		public JsonFilter(AnnounceReceiver receiver)
		{
			receiver.Received += delegate(List<KeyValuePair<string, string>> heard)
			{
				List<AnnouncePath> paths = new List<AnnouncePath>();
				foreach (KeyValuePair<string, string> h in heard)
				{
					Announce announce = ModuleLine.Parse(h.Value);
					if (announce != null)
					{
						paths.Add(new AnnouncePath(announce, h.Key));
					}
				}
				Action<List<AnnouncePath>> decoded = Decoded;
				if (decoded != null)
				{
					decoded(paths);
				}
			};
		}
	}

	/// <summary>
	/// Passes on each round's devices, one path each (a repeated announce counts once).
	/// </summary>
	public class AnnounceFilter
	{
		internal event Action<List<AnnouncePath>> Announced;

		public AnnounceFilter(JsonFilter jsonFilter)
		{
			jsonFilter.Decoded += delegate(List<AnnouncePath> paths)
			{
				List<AnnouncePath> distinct = new List<AnnouncePath>();
				foreach (AnnouncePath p in paths)
				{
					if (!distinct.Contains(p))
					{
						distinct.Add(p);
					}
				}
				Action<List<AnnouncePath>> announced = Announced;
				if (announced != null)
				{
					announced(distinct);
				}
			};
		}
	}

	public abstract class DeviceMatch
	{
		public abstract bool matches(Announce announce);
	}

	public class FamilytypeMatch : DeviceMatch
	{
		private readonly string m_FamilyType;

		public FamilytypeMatch(string familyType)
		{
			m_FamilyType = familyType;
		}

		public override bool matches(Announce announce)
		{
			return string.Equals(announce.parms.device.familyType, m_FamilyType, StringComparison.OrdinalIgnoreCase);
		}
	}

	public class UuidMatch : DeviceMatch
	{
		private readonly string m_Uuid;

		public UuidMatch(string uuid)
		{
			m_Uuid = uuid;
		}

		/// <summary>
		/// The uuids are compared as hexadecimal numbers, so leading zeros do not count.
		/// </summary>
		public override bool matches(Announce announce)
		{
			ulong a, b;
			return UInt64.TryParse(m_Uuid, System.Globalization.NumberStyles.AllowHexSpecifier, null, out a)
				&& UInt64.TryParse(announce.parms.device.uuid, System.Globalization.NumberStyles.AllowHexSpecifier, null, out b)
				&& a == b;
		}
	}

	/// <summary>
	/// Raises a register event when a matching device is first heard and an unregister event when
	/// a round no longer holds it. A filter made later learns the devices from the next round.
	/// </summary>
	public class Filter
	{
		private readonly DeviceMatch m_Match;
		private readonly List<AnnouncePath> m_Known = new List<AnnouncePath>();
		private RegisterDeviceHandler m_Register;
		private UnregisterDeviceHandler m_Unregister;

		public Filter(DeviceMatch match, AnnounceFilter announceFilter)
		{
			m_Match = match;
			announceFilter.Announced += Round;
		}

		public void addRegisterDeviceHandler(RegisterDeviceHandler handler) { m_Register += handler; }
		public void removeRegisterDeviceHandler(RegisterDeviceHandler handler) { m_Register -= handler; }
		public void addUnregisterDeviceHandler(UnregisterDeviceHandler handler) { m_Unregister += handler; }
		public void removeUnregisterDeviceHandler(UnregisterDeviceHandler handler) { m_Unregister -= handler; }

		private void Round(List<AnnouncePath> paths)
		{
			List<AnnouncePath> matching = paths.FindAll(p => m_Match.matches(p.announce));
			foreach (AnnouncePath gone in m_Known.FindAll(p => !matching.Contains(p)))
			{
				m_Known.Remove(gone);
				UnregisterDeviceHandler unregister = m_Unregister;
				if (unregister != null)
				{
					unregister(this, new UnregisterDeviceEvent(gone));
				}
			}
			foreach (AnnouncePath path in matching)
			{
				if (m_Known.Contains(path))
				{
					continue;
				}
				m_Known.Add(path);
				RegisterDeviceHandler register = m_Register;
				if (register != null)
				{
					register(this, new RegisterDeviceEvent(path));
				}
			}
		}
	}
}
