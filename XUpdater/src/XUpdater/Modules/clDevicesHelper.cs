using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

using com.seldavik.devices.scan;
using TraceTool;

using SELDAVIK.XUpdater.Data;
using SELDAVIK.XUpdater.Data.Config;
using SELDAVIK.XUpdater.Modules;
using SELDAVIK.XUpdater.XAPI;

namespace SELDAVIK.Modules
{
    /// <summary>
    /// Connects the modules the user selected (all, IP patterns, UUIDs or an IP list), keeps track
    /// of the connected modules and builds the module list from the framework's topology.
    /// </summary>
    public class clDevicesHelper : IDisposable
    {
        #region Definitions

        /// <summary>
        /// TCP port of a module that is given by its address only.
        /// </summary>
        private const uint DefaultTcpPort = 5001;

        /// <summary>
        /// Connection state; the status bar image list has an image of the same name.
        /// </summary>
        public enum eConnectionState
        {
            Connected,
            Disconnected,
            Querying
        }

        /// <summary>
        /// A network adapter of this PC. Index is the adapter number of the framework's net scan.
        /// </summary>
        public class CNetworkAdapter
        {
            private int m_Index;
            private string m_Name;
            private string m_MacAddress;

            public CNetworkAdapter(int index, string name, string macAddress)
            {
                m_Index = index;
                m_Name = name;
                m_MacAddress = macAddress;
            }

            public int Index
            {
                get { return m_Index; }
            }

            public string Name
            {
                get { return m_Name; }
            }

            public string MacAddress
            {
                get { return m_MacAddress; }
            }
        }

        public class SetStatusTextEventArgs : EventArgs
        {
            private string m_Text;

            public SetStatusTextEventArgs(string text)
            {
                m_Text = text;
            }

            public string Text
            {
                get { return m_Text; }
            }
        }

        public delegate void SetStatusTextEventHandler(object sender, SetStatusTextEventArgs e);

        public class ConnectionStateChangedEventArgs : EventArgs
        {
            private eConnectionState m_ConnectionState;

            public ConnectionStateChangedEventArgs(eConnectionState connectionState)
            {
                m_ConnectionState = connectionState;
            }

            public eConnectionState ConnectionState
            {
                get { return m_ConnectionState; }
            }
        }

        public delegate void ConnectionStateChangedEventHandler(object sender, ConnectionStateChangedEventArgs e);

        /// <summary>
        /// The scan dialog asks for the adapters through this; the handler fills NetworkAdapters.
        /// </summary>
        public class GetNetworkAdaptersEventArgs : EventArgs
        {
            private CNetworkAdapter[] m_NetworkAdapters = new CNetworkAdapter[0];

            public CNetworkAdapter[] NetworkAdapters
            {
                get { return m_NetworkAdapters; }
                set { m_NetworkAdapters = value; }
            }
        }

        #endregion Definitions

        #region Variables

        /// <summary>
        /// The connected modules by UUID, with the address they were connected at.
        /// </summary>
        private SortedDictionary<ulong, clDataScanModule> m_ConnectedModules = new SortedDictionary<ulong, clDataScanModule>();

        private static readonly object _lockerScan = new object();

        #endregion Variables

        #region Events

        public event SetStatusTextEventHandler SetStatusText;

        protected void DoSetStatusText(string text)
        {
            SetStatusTextEventHandler handler = SetStatusText;
            if (handler != null) handler(this, new SetStatusTextEventArgs(text));
        }

        public event ConnectionStateChangedEventHandler ConnectionStateChanged;

        protected void DoConnectionStateChanged(eConnectionState state)
        {
            ConnectionStateChangedEventHandler handler = ConnectionStateChanged;
            if (handler != null) handler(this, new ConnectionStateChangedEventArgs(state));
        }

        #endregion Events

        #region Methods

        public clDevicesHelper()
        {
        }

        /// <summary>
        /// The last six of twelve hex digits, e.g. 0x9E5010A01 gives "010A01".
        /// </summary>
        public static string GetUuidInHex6(ulong uuid)
        {
            return uuid.ToString("X12").Substring(6);
        }

        /// <summary>
        /// Twelve upper-case hex digits, e.g. 0x9E5010A01 gives "0009E5010A01".
        /// </summary>
        public static string GetUuidInHex12(ulong uuid)
        {
            return uuid.ToString("X12");
        }

        /// <summary>
        /// The adapters the framework scans on.
        /// </summary>
        public CNetworkAdapter[] GetNetworkAdapters()
        {
            return ReadNetworkAdapters().ToArray();
        }

        private static List<CNetworkAdapter> ReadNetworkAdapters()
        {
            List<CNetworkAdapter> adapters = new List<CNetworkAdapter>();
            clNetworkAdapters networkAdapters = clQXFrameworkUtilites.GetNetworkAdapters();
            if (networkAdapters != null && networkAdapters.NetSetting != null)
            {
                foreach (clNetworkAdapters.clNetSetting netSetting in networkAdapters.NetSetting)
                {
                    adapters.Add(new CNetworkAdapter((int)netSetting.address,
                        string.Format("{0} ({1})", netSetting.AdapterName, netSetting.IpAdr),
                        netSetting.PhyAdr));
                }
            }
            return adapters;
        }

        /// <summary>
        /// Scans for modules on the adapters with the given MAC addresses (';'-separated; empty
        /// means every adapter). A module found on several adapters is listed once.
        /// </summary>
        public static List<clDataScanModule> GetPreScanResult(string macAddresses)
        {
            List<clDataScanModule> result = new List<clDataScanModule>();
            string macFilter = ";" + macAddresses + ";";
            List<int> adapterIndexes = new List<int>();

            lock (_lockerScan)
            {
                foreach (CNetworkAdapter adapter in ReadNetworkAdapters())
                {
                    if (string.IsNullOrEmpty(macAddresses) || macFilter.Contains(";" + adapter.MacAddress + ";"))
                    {
                        adapterIndexes.Add(adapter.Index);
                    }
                }

                List<clDataScanModule> scanned = adapterIndexes.Count > 0 ? clQXFrameworkUtilites.ScanForQXDevices(adapterIndexes.ToArray()) : null;
                if (scanned != null)
                {
                    foreach (clDataScanModule module in scanned)
                    {
                        if (!result.Exists(m => m.UUID == module.UUID))
                        {
                            result.Add(module);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Connects the selected modules; the connections made before are closed first.
        /// selectedModules is "*" for all modules, or a ';'-separated list of IP addresses
        /// ("a.b.c.d", "a.b.c.d:port", ranges "a.b.c.d-e", "a.b.c.*", "localhost") or of UUIDs in
        /// hex (a short form matches the end of the UUID; FireWire ones prefixed "FW_"). Modules
        /// are looked up by a scan on the adapters with the given MAC addresses and among the
        /// announced modules; with dontScan the explicit addresses are connected without a scan.
        /// </summary>
        /// <returns>true if at least one module is connected</returns>
        public bool Connect(string selectedModules, string macAddresses, bool dontScan, Dictionary<int, clDataScanModule> announcedModules)
        {
            Disconnect();

            DoConnectionStateChanged(eConnectionState.Querying);
            DoSetStatusText(clDevicesHelper_Resource.Scan_for_modules);

            List<string> entries = new List<string>((selectedModules ?? string.Empty).Replace(" ", string.Empty).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            List<clDataScanModule> targets = new List<clDataScanModule>();
            List<clDataScanModule> found = null;

            foreach (string entry in entries)
            {
                if (dontScan && IsIpEntry(entry) && !entry.EndsWith("*"))
                {
                    targets.AddRange(GetDirectAddresses(entry));
                    continue;
                }

                // Everything else is looked up among the scanned and announced modules.
                if (found == null)
                {
                    found = GetPreScanResult(macAddresses);
                    foreach (clDataScanModule announced in announcedModules.Values)
                    {
                        if (announced.IsConnectable && !found.Exists(m => m.UUID == announced.UUID))
                        {
                            found.Add(announced);
                        }
                    }
                }
                targets.AddRange(found.FindAll(m => Matches(m, entry)));
            }

            TTrace.Debug.Send(clDevicesHelper_Resource.Connect, string.Format("{0}: {1} module(s)", selectedModules, targets.Count));
            foreach (clDataScanModule target in targets)
            {
                if (target.IsFireWire || string.IsNullOrEmpty(target.IpAddress))
                {
                    continue;
                }
                DoSetStatusText(string.Format(clDevicesHelper_Resource.Connecting_0_, target.IpAddress));

                ulong uuid = 0;
                QXFramework.enError result = clQXFrameworkUtilites.Connect(target.IpAddress, target.TcpPort, ref uuid, false);
                if ((result == QXFramework.enError.ERR_SUCCESS || result == QXFramework.enError.ERR_TCP_IPADR_ALREADY_CONNECTED) && uuid != 0)
                {
                    target.UUID = uuid;
                    m_ConnectedModules[uuid] = target;
                }
                else
                {
                    TTrace.Warning.Send(string.Format(clDevicesHelper_Resource.Not_connected + " {0}:{1}", target.IpAddress, target.TcpPort), result.ToString());
                }
            }

            if (m_ConnectedModules.Count > 0)
            {
                DoSetStatusText(string.Format(clDevicesHelper_Resource._0_devices_connected, m_ConnectedModules.Count));
                DoConnectionStateChanged(eConnectionState.Connected);
                return true;
            }

            DoSetStatusText(targets.Count == 0 ? clDevicesHelper_Resource.Not_connected_no_device_found : clDevicesHelper_Resource.No_devices_connected);
            DoConnectionStateChanged(eConnectionState.Disconnected);
            return false;
        }

        /// <summary>
        /// Fills moduleInfos with a clModulInfo for every module of the framework's topology:
        /// routers (topology nodes), the leaves behind them with their parent set, and the
        /// directly connected leaves. The key sorts each leaf after its router.
        /// </summary>
        public void GetTopologyTree(SortedDictionary<string, clModulInfo> moduleInfos, clUpdateFile configXFile, AnnounceReceiver announceReceiver)
        {
            DoSetStatusText(string.Format(SELDAVIK.XUpdater.Properties.Resources.Get_topology_tree_0_, string.Empty));

            clDataModuleTopology topology = clQXFrameworkUtilites.GetQXTopology();
            if (topology == null)
            {
                DoSetStatusText(clDevicesHelper_Resource.No_device_found);
                return;
            }

            foreach (clDataModuleNode node in topology.Node)
            {
                string nodeKey = GetUuidInHex12(node.UUID);
                moduleInfos[nodeKey] = new clModulInfo(node.UUID, node.DevType, GetModuleInfo(node.UUID), configXFile, announceReceiver);
                foreach (clDataModuleLeaf leaf in node.Leaf)
                {
                    clModulInfo leafInfo = new clModulInfo(leaf.UUID, leaf.DevType, GetModuleInfo(leaf.UUID), configXFile, announceReceiver);
                    leafInfo.ParentUuid = node.UUID;
                    moduleInfos[nodeKey + "." + GetUuidInHex12(leaf.UUID)] = leafInfo;
                }
            }
            foreach (clDataModuleLeaf leaf in topology.Leaf)
            {
                moduleInfos[GetUuidInHex12(leaf.UUID)] = new clModulInfo(leaf.UUID, leaf.DevType, GetModuleInfo(leaf.UUID), configXFile, announceReceiver);
            }
        }

        /// <summary>
        /// Closes the connections of all connected modules.
        /// </summary>
        public void Disconnect()
        {
            foreach (clDataScanModule module in m_ConnectedModules.Values)
            {
                DoSetStatusText(string.Format(clDevicesHelper_Resource.Disconnecting_0_, module.IpAddress));
                clQXFrameworkUtilites.Disconnect(module.IpAddress, module.TcpPort);
            }
            m_ConnectedModules.Clear();
            DoSetStatusText(clDevicesHelper_Resource.Not_connected);
            DoConnectionStateChanged(eConnectionState.Disconnected);
        }

        public void Dispose()
        {
            Disconnect();
        }

        /// <summary>
        /// The address a connected module was connected at; null for a module reached through a
        /// router, which has no connection of its own.
        /// </summary>
        private clDataScanModule GetModuleInfo(ulong uuid)
        {
            clDataScanModule module;
            if (m_ConnectedModules.TryGetValue(uuid, out module))
            {
                return module;
            }
            return null;
        }

        private static bool IsIpEntry(string entry)
        {
            return entry.Contains(".") || entry.Equals("localhost", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The modules at an explicit address ("a.b.c.d", "a.b.c.d:port", "a.b.c.d-e",
        /// "localhost"), each at the default port unless one is given.
        /// </summary>
        private static List<clDataScanModule> GetDirectAddresses(string entry)
        {
            List<clDataScanModule> modules = new List<clDataScanModule>();
            uint port = DefaultTcpPort;
            int portStart = entry.LastIndexOf(':');
            if (portStart > 0)
            {
                port = uint.Parse(entry.Substring(portStart + 1), CultureInfo.InvariantCulture);
                entry = entry.Substring(0, portStart);
            }

            Match range = Regex.Match(entry, @"^(\d+\.\d+\.\d+\.)(\d+)-(\d+)$");
            if (range.Success)
            {
                for (int last = int.Parse(range.Groups[2].Value); last <= int.Parse(range.Groups[3].Value); last++)
                {
                    modules.Add(new clDataScanModule(0, 0, string.Empty, string.Empty, range.Groups[1].Value + last, string.Empty, port));
                }
            }
            else
            {
                modules.Add(new clDataScanModule(0, 0, string.Empty, string.Empty, entry, string.Empty, port));
            }
            return modules;
        }

        /// <summary>
        /// true if a scanned module is meant by the entry: an address, a range or "a.b.c.*" for
        /// IP entries, the end of its hex UUID for UUID entries.
        /// </summary>
        private static bool Matches(clDataScanModule module, string entry)
        {
            if (entry == "*")
            {
                return true;
            }
            if (IsIpEntry(entry))
            {
                if (module.IsFireWire || string.IsNullOrEmpty(module.IpAddress))
                {
                    return false;
                }
                int portStart = entry.LastIndexOf(':');
                if (portStart > 0)
                {
                    entry = entry.Substring(0, portStart);
                }
                if (entry.Equals("localhost", StringComparison.OrdinalIgnoreCase))
                {
                    return module.IpAddress.StartsWith("127.");
                }
                if (entry.EndsWith("*"))
                {
                    return module.IpAddress.StartsWith(entry.Substring(0, entry.Length - 1));
                }
                Match range = Regex.Match(entry, @"^(\d+\.\d+\.\d+\.)(\d+)-(\d+)$");
                if (range.Success)
                {
                    int last;
                    return module.IpAddress.StartsWith(range.Groups[1].Value) &&
                           int.TryParse(module.IpAddress.Substring(range.Groups[1].Value.Length), out last) &&
                           last >= int.Parse(range.Groups[2].Value) && last <= int.Parse(range.Groups[3].Value);
                }
                return module.IpAddress == entry;
            }

            bool isFireWire = entry.StartsWith("FW_");
            string uuid = (isFireWire ? entry.Substring(3) : entry).ToUpperInvariant();
            return module.UUID != 0 && module.IsFireWire == isFireWire && GetUuidInHex12(module.UUID).EndsWith(uuid);
        }

        #endregion Methods
    }
}
