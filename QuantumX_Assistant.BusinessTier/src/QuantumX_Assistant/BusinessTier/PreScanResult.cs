using System;
using System.Collections.Generic;
using SELDAVIK.DeviceComponents;
using SELDAVIK.QuantumX;
using static SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers.UpdateHelper;
using static SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers.UpdateHelper.SELDAVIKUpdateDll;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
{
    /// <summary>
    /// Wraps infos about a succcessful XDevices scan in terms of the QXUpdate application.
    /// </summary>
    public class PreScanResult : BusinessObjectBase, IComparable
    {
        #region members

        private ulong m_Uuid;
        private string m_Name = String.Empty;
        private string m_ModuleType = String.Empty;
        private string m_FirmwareVersion = String.Empty;
        private string m_IpAddress = String.Empty;
        private string m_SubnetMask = String.Empty;
        private int m_Port = -1;
        private eEthPosition m_EthPosition = eEthPosition.unused;
        private string m_PcAdapterIp = String.Empty;
        /// <summary>
        /// All bits set by default, so an instance built by a short constructor gives a two-part
        /// Key; only a parent UUID of exactly 0 marks a direct (non-routed) module.
        /// </summary>
        private ulong m_ParentUuid = 0xFFFFFFFFFFFFFFFF;
        private bool m_IsFireWire;
        private stSELDAVIK_Update_Service[] m_Services;
        private bool m_IsConnectable = false;
        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of PreScanResult.
        /// required for Deep Copy of serializable Data
        /// </summary>
        public PreScanResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of PreScanResult.
        /// </summary>
        /// <param name="scanResult">A scan result as returned from QXUpdate Library</param>
        internal PreScanResult(ScanResult scanResult)
            : this(scanResult.UUID, scanResult.Name, scanResult.ModuleLabel, scanResult.FirmwareVersion, scanResult.IPAddress,
                   scanResult.SubNetMask, scanResult.Port, scanResult.Location, scanResult.ParentUUID, scanResult.IsConnectable)
        {
            // GetServices is non-public and generic on the scan result, so it is found by
            // reflection and closed over stSELDAVIK_Update_Service; if it is renamed, made public
            // or loses its generic parameter, GetMethod returns null and the next line throws.
            var getServices = scanResult.GetType().GetMethod("GetServices", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var getServicesFaster = getServices.MakeGenericMethod(typeof(stSELDAVIK_Update_Service));
            // Runs after the chained constructor has filled every other field, so only m_Services
            // is set here; a null result leaves IsNoServiceAvailable true.
            m_Services = (stSELDAVIK_Update_Service[])getServicesFaster.Invoke(scanResult, null);
        }

        /// <summary>
        /// Initializes a new instance of PreScanResult.
        /// </summary>
        /// <param name="name"></param>
        public PreScanResult(string name)
        {
            // Trim throws on a null name; the same holds for the other short constructors.
            m_Name = name.Trim();
        }

        /// <summary>
        /// Initializes a new instance of PreScanResult.
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="name"></param>
        public PreScanResult(ulong uuid, string name)
        {
            m_Uuid = uuid;
            m_Name = name.Trim();
        }

        /// <summary>
        /// Initializes a new instance of PreScanResult.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="ipAddress"></param>
        public PreScanResult(string name, string ipAddress)
        {
            m_Name = name.Trim();
            m_IpAddress = ipAddress;
        }

        /// <summary>
        /// Initializes a new instance of PreScanResult.
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="name"></param>
        /// <param name="moduleType"></param>
        /// <param name="firmwareVersion"></param>
        /// <param name="ipAddress"></param>
        /// <param name="subnetMask"></param>
        /// <param name="port"></param>
        /// <param name="location"></param>
        /// <param name="parentUuid"></param>
        /// <param name="isConnectable"></param>
        public PreScanResult(ulong uuid, string name, string moduleType, string firmwareVersion, string ipAddress,
            string subnetMask, int port, string location, ulong parentUuid, bool isConnectable)
        {
            // Location is matched case-insensitively as a substring and a null location counts as
            // empty, so a null or unknown location ends up as back_middle Ethernet.
            bool isFireWire = (location ?? string.Empty).ToLowerInvariant().Contains("firewire");
            bool isFrontEth = (location ?? string.Empty).ToLowerInvariant().Contains("front");
            // Full initialization
            m_Uuid = uuid;
            // Unlike the shorter constructors, the name is stored untrimmed here, so names from a
            // scan may carry surrounding whitespace into sorting and display.
            m_Name = name;
            m_ModuleType = moduleType;
            m_FirmwareVersion = firmwareVersion;
            m_IpAddress = ipAddress;
            m_SubnetMask = subnetMask;
            m_Port = port;
            // FireWire takes precedence over "front": a location containing both words maps to
            // back_left, not front.
            m_EthPosition = isFireWire ? eEthPosition.back_left : (isFrontEth ? eEthPosition.front : eEthPosition.back_middle);
            m_ParentUuid = parentUuid;
            m_IsFireWire = isFireWire;
            m_IsConnectable = isConnectable;
        }

        #endregion

        #region public properties

        /// <summary>
        /// The UUID of the scanned module.
        /// </summary>
        public ulong Uuid
        {
            get { return m_Uuid; }
            private set
            {
                m_Uuid = value;
                OnPropertyChanged("Uuid");
                // Uuid6 is computed from m_Uuid, so bindings to it are told to refresh whenever
                // the UUID changes.
                OnPropertyChanged("Uuid6");
            }
        }

        /// <summary>
        /// The short 6 character string representing the UUID of the module.
        /// </summary>
        public string Uuid6
        {
            get { return SignalData.GetUuidInHex6(m_Uuid); }
        }

        /// <summary>
        /// The full 12 character string representing the UUID of the module.
        /// </summary>
        public string Uuid12
        {
            get { return SignalData.GetUuidInHex12(m_Uuid); }
        }

        /// <summary>
        /// The name of the scanned module.
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            private set
            {
                m_Name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// The type name of the module.
        /// </summary>
        public string ModuleType
        {
            get { return m_ModuleType; }
            private set
            {
                m_ModuleType = value;
                OnPropertyChanged("ModuleType");
            }
        }

        /// <summary>
        /// The firmware version of the module.
        /// </summary>
        public string FirmwareVersion
        {
            get { return m_FirmwareVersion; }
            private set
            {
                m_FirmwareVersion = value;
                OnPropertyChanged("FirmwareVersion");
            }
        }

        /// <summary>
        /// The IP address of the scanned module.
        /// </summary>
        public string IpAddress
        {
            get { return m_IpAddress; }
            private set
            {
                m_IpAddress = value;
                OnPropertyChanged("IpAddress");
            }
        }

        /// <summary>
        /// The IP subnet mask of the module.
        /// </summary>
        public string SubnetMask
        {
            get { return m_SubnetMask; }
            private set
            {
                m_SubnetMask = value;
                OnPropertyChanged("SubnetMask");
            }
        }

        /// <summary>
        /// The TCP/IP port used by the module for incoming connections.
        /// </summary>
        public int Port
        {
            get { return m_Port; }
            private set
            {
                m_Port = value;
                OnPropertyChanged("Port");
            }
        }

        /// <summary>
        /// The position/type of the interface.
        /// Front Eth, left FW, middel Eth.
        /// </summary>
        public eEthPosition EthPosition
        {
            get { return m_EthPosition; }
            private set
            {
                m_EthPosition = value;
                OnPropertyChanged("EthPosition");
            }
        }

        /// <summary>
        /// The IP address of the PC network adapter.
        /// </summary>
        public string PcAdapterIp
        {
            get { return m_PcAdapterIp; }
            private set
            {
                m_PcAdapterIp = value;
                OnPropertyChanged("PcAdapterIp");
            }
        }

        internal stSELDAVIK_Update_Service[] Services
        {
            get { return m_Services; }
            set { m_Services = value; }
        }

        /// <summary>
        /// Gets whether the module does not have any services.
        /// Known cause: Firmware 3.x.y device with FW3 loader firmware.
        /// </summary>
        public bool IsNoServiceAvailable
        {
            // Null and empty arrays are treated alike, since the parameterless and short
            // constructors never assign services.
            get { return m_Services == null || m_Services.Length == 0; }
        }

        /// <summary>
        /// Gets whether the module does not have an HTTP updater.
        /// If true, then either do not have any services at all, 
        /// or do not have an HTTP updater.
        /// </summary>
        public bool IsNoUpdateServiceAvailable
        {
            get
            {
                if (IsNoServiceAvailable)
                {
                    return true;
                }

                // Now we know, device has updater(s)!

                // Loop for any update service (could be more than one)
                foreach (stSELDAVIK_Update_Service service in m_Services)
                {
                    // By now, only xml (http upload) is checked
                    if (service.Type.ToLowerInvariant() == "http")
                    {
                        return false;
                    }
                }

                // Services exist but none is HTTP.
                return true;
            }
        }

        /// <summary>
        /// Uuid of the parent module which has to be updated
        /// </summary>
        public ulong ParentUuid
        {
            get { return m_ParentUuid; }
            private set
            {
                m_ParentUuid = value;
                OnPropertyChanged("ParentUuid");
            }
        }

        /// <summary>
        /// Is true when the module is connected via FireWire.
        /// </summary>
        public bool IsFireWire
        {
            get { return m_IsFireWire; }
        }

        /// <summary>
        /// Is true when the module is connectable with the method <see cref="XDevicesHelpers.CompactQuantumXHelper.OnlineConnect"/>.
        /// </summary>
        public bool IsConnectable
        {
            get { return m_IsConnectable; }
            // Public setter has no change notification, so bound views do not refresh when the
            // Clear methods change the flag.
            set { m_IsConnectable = value; }
        }

        /// <summary>
        /// The unique key or identifier of the scan result.
        /// </summary>
        /// <example>000AFE001234</example>
        /// <example>000AFE001234/000AFE056789</example>
        public string Key
        {
            get
            {
                // A parent UUID of 0 means the module is reached directly, giving a single
                // 12-digit key such as 000AFE001234; any other parent gives "parent/child", e.g.
                // 000AFE001234/000AFE056789.
                if (m_ParentUuid == 0)
                {
                    // X12 pads to at least 12 hex digits but does not truncate, so a UUID above 48
                    // bits yields a longer key.
                    return m_Uuid.ToString("X12");
                }
                return String.Format("{0:X12}/{1:X12}", m_ParentUuid, m_Uuid);
            }
        }

        /// <summary>
        /// The unique key or identifier of the parent.
        /// </summary>
        /// <example>000AFE001234</example>
        public string ParentKey
        {
            get { return m_ParentUuid.ToString("X12"); }
        }

        #endregion

        #region public Methods

        /// <summary>
        /// Formats this instance to string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A UUID of 0 is shown as "(-)" rather than its hex form; argument 1 is then unused by
            // the format.
            string retval = String.Format((m_Uuid != 0) ? "{0}\t({1})\t: {2}" : "{0}\t(-)\t: {2}",
                m_Name, SignalData.GetUuidInHex6(m_Uuid), m_IpAddress);
            // Contains is case-sensitive and throws if the module type was set to null by the full
            // constructor.
            if (m_ModuleType.Contains("QXLDR"))
            {
                // Loader firmware is tagged by turning "(abc123)\t:" into "(abc123) loader\t:",
                // which depends on the exact format string above.
                retval = retval.Replace(")\t:", ") loader\t:");
            }
            return retval;
        }

        /// <summary>
        /// Removes the connectability of the routed modules when the same modules are also directly connectable.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="preScanResults"></param>
        public static void ClearConnectableForRoutedWithDirectConnection<T>(List<T> preScanResults) where T : PreScanResult
        {
            // Direct entries are those with parent UUID 0; their UUIDs decide which routed
            // duplicates lose connectability, so the direct path always wins for the same module.
            List<ulong> directConnectableUuids = preScanResults.FindAll(psr => psr.IsConnectable && psr.ParentUuid == 0).ConvertAll(psr => psr.Uuid);
            // List.Contains makes this quadratic in the number of results, which is acceptable for
            // scan-sized lists.
            List<T> routedConnectedToClear = preScanResults.FindAll(psr => psr.IsConnectable && psr.ParentUuid != 0 && directConnectableUuids.Contains(psr.Uuid));
            // The flags are cleared after both lists are built, so changing IsConnectable here
            // cannot alter which entries were selected.
            foreach (T psr in routedConnectedToClear)
            {
                psr.IsConnectable = false;
            }
        }

        /// <summary>
        /// Removes the connectability of the modules that are not routed.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="preScanResults"></param>
        public static void ClearConnectableForNonRoutedConnection<T>(List<T> preScanResults) where T : PreScanResult
        {
            // Despite the variable name, this selects direct entries (parent UUID 0) and clears
            // them, leaving only routed entries connectable.
            List<T> routedConnectableButNoParentConnection = preScanResults.FindAll(psr => psr.IsConnectable && psr.ParentUuid == 0);
            foreach (T psr in routedConnectableButNoParentConnection)
            {
                psr.IsConnectable = false;
            }
        }

        /// <summary>
        /// Sets the IP address and subnet mask.
        /// </summary>
        /// <param name="ipAddress">The new IP address.</param>
        /// <param name="subnetMask">The new IP subnet mask.</param>
        public void SetIpAndMask(string ipAddress, string subnetMask)
        {
            // Each setter raises its own change notification, so listeners see the IP address
            // updated before the subnet mask.
            IpAddress = ipAddress;
            SubnetMask = subnetMask;
        }

        /// <summary>
        /// Sets the port.
        /// </summary>
        /// <param name="port">The new TCP/IP port.</param>
        public void SetPort(Int32 port)
        {
            Port = port;
        }

        /// <summary>
        /// Sets the firmware version.
        /// </summary>
        /// <param name="version"></param>
        public void SetFirmwareVersion(string version)
        {
            FirmwareVersion = version;
        }

        /// <summary>
        /// Default comparer implementation using name
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public Int32 CompareTo(object obj)
        {
            PreScanResult objectToCompare = obj as PreScanResult;

            // Any non-PreScanResult, including null, sorts before this instance.
            if (objectToCompare == null)
            {
                return 1;
            }
            // Ordinal rules are not used; string.CompareTo is culture-sensitive and throws a
            // NullReferenceException if this name is null.
            Int32 retVal = m_Name.CompareTo(objectToCompare.Name);
            if (retVal == 0)
            {
                // Module type breaks ties between equal names, then the UUID, so results with the
                // same name and type still get a stable, repeatable order.
                retVal = m_ModuleType.CompareTo(objectToCompare.ModuleType);
            }
            if (retVal == 0)
            {
                retVal = m_Uuid.CompareTo(objectToCompare.Uuid);
            }
            return retVal;
        }

        #endregion
    }
}
