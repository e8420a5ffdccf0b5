using System;
using System.Reflection;
using System.Net;
using System.Xml.Serialization;
using System.Collections.Generic;

using com.seldavik.devices.scan.messages;
using com.seldavik.devices.scan.messages.announce;
using com.seldavik.devices.scan.messages.poll;
using com.seldavik.devices.system;

using SELDAVIK.Modules;

namespace SELDAVIK.XUpdater.Data
{
    #region ScannResult Class
    /// <summary>
    /// This class is a parser for PreviousScannResult.xml/SetupResults.xml
    /// Note: Looks like SetupResults.xml will be used to parse srv-configuration-parameters[Enum values]='[State][IP Address][UUID][SubnetMask]'.
    /// </summary>
    [XmlRootAttribute("SrvParams")]
    public class clDataScanResult : xmlParse<clDataScanResult>
    {
        #region Fields (1) 

        private List<clDataScanModule> m_Module;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// no arg constructor
        /// </summary>
        public clDataScanResult()
        {
            ;
        }

        #endregion Constructors 

        #region Properties (1) 

        /// <summary>
        /// list of modules (Parse version downlaoded from scan)
        /// </summary>
        [XmlElement("Module")]
        public List<clDataScanModule> Modules
        {
            // Stays null until assigned by the XML serializer or a caller, so readers must handle
            // a null list.
            get { return m_Module; }
            set { m_Module = value; }
        }

        #endregion Properties 
    }


    /// <summary>
    /// One discovered module. Entry is the display text; the IP address field also carries the
    /// FireWire marker for FireWire modules.
    /// </summary>
    public class clDataScanModule
    {
        #region Fields (11)

        private int m_address;
        private ulong m_UUID;
        private string m_ModuleType;
        private string m_Name;
        private string m_IpAdr;
        private uint m_TcpPort;
        private string m_SubnetMask;
        private string m_Entry;
        private bool m_IsFireWire;
        private Announce m_Announce;
        /// <summary>
        /// Defaults to true, so modules built without the full constructor count as connectable.
        /// </summary>
        private bool m_IsConnectable = true;

        #endregion Fields
        #region Constructors (6) 

        /// <summary>
        /// no arg constructor
        /// </summary>
        public clDataScanModule()
        {
            ;
        }

        /// <summary>
        /// Created for adding entries directly in the module list
        /// </summary>
        /// <param name="entry"></param>
        public clDataScanModule(string entry)
        {
            // Free-text entries have no UUID or address; the text serves both as display entry and
            // name.
            m_Entry = entry;
            m_Name = entry;
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="fireWireUuid"></param>
        /// <param name="fireWireName"></param>
        public clDataScanModule(ulong fireWireUuid, string fireWireName)
            : this(fireWireUuid, SELDAVIK.XUpdater.XAPI.QXFramework.FIREWIREIDENTIFIER, String.Empty, fireWireName, String.Empty)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="UUID"></param>
        /// <param name="IpAdr"></param>
        /// <param name="SubnetMask"></param>
        /// <param name="Name"></param>
        /// <param name="ModuleType"></param>
        public clDataScanModule(ulong UUID, string IpAddress, string subnetMask, string name, string moduleType)
        {
            // IpAddress must not be null, because the FireWire test below calls Equals on it.
            m_IpAdr = IpAddress;
            m_UUID = UUID;
            m_Name = name;
            m_SubnetMask = subnetMask;
            m_ModuleType = moduleType;
            // FireWire modules are recognised only by the IP field holding the FireWire
            // identifier, not by a separate flag.
            m_IsFireWire = IpAddress.Equals(SELDAVIK.XUpdater.XAPI.QXFramework.FIREWIREIDENTIFIER);
            // Built once here, after all fields are set; later changes to Name, IpAddress or
            // ModuleType do not refresh Entry.
            m_Entry = getEntry();
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="address"></param>
        /// <param name="UUID"></param>
        /// <param name="Name"></param>
        /// <param name="ModuleType"></param>
        /// <param name="IpAdr"></param>
        /// <param name="SubnetMask"></param>
        /// <param name="TcpPort"></param>
        public clDataScanModule(int address,
    ulong UUID,
    string Name,
    string ModuleType,
    string IPAddress,
    string SubNetmask,
    uint TcpPort)
            : this(UUID, IPAddress, SubNetmask, Name, ModuleType)
        {
            m_address = address;
            m_TcpPort = TcpPort;
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="address"></param>
        /// <param name="UUID"></param>
        /// <param name="Name"></param>
        /// <param name="ModuleType"></param>
        /// <param name="IpAdr"></param>
        /// <param name="SubnetMask"></param>
        /// <param name="TcpPort"></param>
        public clDataScanModule(
        int address,
        ulong UUID,
        string Name,
        string ModuleType,
        string IPAddress,
        string SubNetmask,
        uint TcpPort,
        bool isConnectable,
        Announce announce)
            : this(UUID, IPAddress, SubNetmask, Name, ModuleType)
        {
            // Runs after the chained constructor, so Entry has already been built without these
            // values; address and port do not appear in it.
            m_Announce = announce;
            m_IsConnectable = isConnectable;
            m_address = address;
            m_TcpPort = TcpPort;
        }

        #endregion Constructors
        #region Methods (1) 

        private string getEntry()
        {
            string ret = String.Format(m_UUID != 0 ? "{0}\t({1})\t: {2}" : "{0}\t(-)\t: {2}", m_Name, clDevicesHelper.GetUuidInHex6(m_UUID), m_IpAdr);

            // Loader modules get "loader" after the UUID, e.g. "(1A2B3C) loader\t:". The Replace
            // depends on the ")\t:" sequence from the format above.
            if ((!String.IsNullOrEmpty(m_ModuleType)) && m_ModuleType.Contains(clSystemParameters.eModuleName.QXLDR.ToString()))
            {
                ret = ret.Replace(")\t:", ") loader\t:");
            }
            return ret;
        }
        #endregion Methods 
        #region Properties (12)

        /// <summary>
        /// address (any number)
        /// </summary>
        [XmlAttribute("address")]
        public int address
        {
            get { return m_address; }
            set { m_address = value; }
        }

        /// <summary>
        /// Hardware serial number code (module nr.)
        /// </summary>
        [XmlElement("Uuid")]
        public ulong UUID
        {
            get { return m_UUID; }
            set { m_UUID = value; }
        }

        /// <summary>
        /// the module uuid short form
        /// </summary>
        [XmlIgnore]
        public string UUID6 { get { return clDevicesHelper.GetUuidInHex6(m_UUID); } }

        /// <summary>
        /// comment from module ethernet scan (firmware version)
        /// </summary>
        [XmlIgnore]
        public string comment
        {
            get
            {
                // With the setting off, the column is blank for every module.
                if (Properties.Settings.Default.ShowNewScanModules)
                {
                    if (announce != null)
                    {
                        return announce.parms.device.firmwareVersion;
                    }
                    // No announce data means the module did not answer the newer scan, so it is
                    // shown as an old firmware that needs an update.
                    return "1.x/2.x - " + Properties.Resources.updateNeeded;
                }
                return "";
            }
        }

        /// <summary>
        /// only for setup: [Module Type][Module Name][IP Address][Subnet Mask][TCP Port][UUID]
        /// </summary>
        [XmlElement("ModuleType")]
        public string ModuleType
        {
            get { return m_ModuleType; }
            set { m_ModuleType = value; }
        }

        /// <summary>
        /// only for setup: [Module Type][Module Name][IP Address][Subnet Mask][TCP Port][UUID]
        /// </summary>
        [XmlElement("Name")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// only for setup: [Module Type][Module Name][IP Address][Subnet Mask][TCP Port][UUID]
        /// </summary>
        [XmlElement("IpAdr")]
        public string IpAddress
        {
            get { return m_IpAdr; }
            set { m_IpAdr = value; }
        }

        /// <summary>
        /// only for setup: [Module Type][Module Name][IP Address][Subnet Mask][TCP Port][UUID]
        /// </summary>
        [XmlElement("SubMask")]
        public string SubnetMask
        {
            get { return m_SubnetMask; }
            set { m_SubnetMask = value; }
        }

        /// <summary>
        /// only for setup: [Module Type][Module Name][IP Address][Subnet Mask][TCP Port][UUID]
        /// </summary>
        [XmlElement("TcpPort")]
        public uint TcpPort
        {
            get { return m_TcpPort; }
            set { m_TcpPort = value; }
        }

        /// <summary>
        /// FireWire interface or Ethernet interface used for download the data
        /// </summary>
        [XmlIgnore]
        public bool IsFireWire
        {
            get { return m_IsFireWire; }
            set { m_IsFireWire = value; }
        }


        /// <summary>
        /// Get&amp;Set: the module entry
        /// </summary>
        [XmlIgnore]
        public string Entry
        {
            get { return m_Entry; }
            set { m_Entry = value; }
        }

        /// <summary>
        /// Indicates if the module is allread connected somehow by another client
        /// </summary>
        [XmlIgnore]
        public bool IsConnectable
        {
            get { return m_IsConnectable; }
            set { m_IsConnectable = value; }
        }

        /// <summary>
        /// the scan result of a firmware 3 module
        /// </summary>
        [XmlIgnore]
        public Announce announce
        {
            get { return m_Announce; }
            set { m_Announce = value; }
        }

        /// <summary>
        /// String of MAC and IP
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Modules made by the serializer or the no-argument constructor skip getEntry, so the
            // entry is built lazily on first use.
            if (m_Entry == null)
            {
                m_Entry = getEntry();
            }
            return m_Entry;
        }

        #endregion Properties
    }

    /// <summary>
    /// Event Container: Contains the scan result ( modules on network )
    /// </summary>
    public class GetPreScanResultEventArgs : EventArgs
    {
        #region Fields (1) 
        private clDataScanModule[] m_PreScanResult;
        private string m_MacAddresses = null;
        #endregion Fields 
        #region Constructors (1)

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="macAddresses"></param>
        public GetPreScanResultEventArgs(string macAddresses)
        {
            m_MacAddresses = macAddresses;
        }

        #endregion Constructors 

   
        #region Properties (2) 

        /// <summary>
        /// Get&amp;Set: Saves the current pre-scan result of connected modules
        /// </summary>
        public clDataScanModule[] PreScanResult
        {
            get { return m_PreScanResult; }
            set { m_PreScanResult = value; }
        }

        /// <summary>
        /// Get: A list of specific mac-adresses without delimiter
        /// </summary>
        public string MacAddresses
        {
            get { return m_MacAddresses; }
        }

        #endregion Properties 
    }

    #endregion ScannResult Class
}
