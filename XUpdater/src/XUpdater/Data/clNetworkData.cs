/*
 * Models the Network XML document: up to three adapter slots (eth0 to eth2) plus gateway, NTP
 * server and TCP/UDP ports. ConvertFromXML builds an instance from a string, and ToXML writes it
 * back as UTF-8 text without namespace attributes. The internal accessors find an adapter by
 * physical position (backplane or front side) rather than by slot name. Every accessor searches
 * eth0, eth1 and eth2 in that order, then falls back to eth0 when it asks for position 0 and eth0
 * has an UNKNOWN position, meaning it had no Description element. Setters change only the first
 * adapter that matches and do nothing when none does.
 */
using System;
using System.Text;
using SELDAVIK.Modules;
using SELDAVIK.XUpdater.Data;
using System.Xml;
using System.Xml.Serialization;
using TraceTool;
using System.IO;
using SELDAVIK.XUpdater.XAPI;

namespace SELDAVIK.XUpdater.Data
{
    /// <summary>
    /// <Network>
    ///   <eth0>
    ///     <Config>1</Config>
    ///     <IpAdr>000.000.000.000</IpAdr> 
    ///     <SubMask>000.000.000.000</SubMask> 
    ///   </eth0>
    ///   <GateWay>000.000.000.000</GateWay> 
    ///   <Ntp>000.000.000.000</Ntp> 
    ///   <TcpPort>12001</TcpPort> 
    ///   <UdpPort>1234</UdpPort> 
    /// </Network>  
    /// </summary>
    [XmlRootAttribute("Network")]
    public class clNetworkData
    {
        public clNetworkData()
        {
        }

        public static clNetworkData ConvertFromXML(string XMLString)
        {
            clNetworkData result = null;
            // An empty string skips parsing and returns null.
            if (XMLString.Length > 0)
            {
                try
                {
                    TextReader textReader;
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(clNetworkData));
                    textReader = new StringReader(XMLString);

                    result = (clNetworkData)xmlSerializer.Deserialize(textReader);

                }
                catch (Exception exception)
                {
                    // Malformed XML or any other serializer error is logged and turned into a null
                    // result.
                    result = null;
                    TTrace.Error.SendValue("Exception clNetworkAdapters:Parse", exception);
                }

            }

            return result;
        }

        public String ToXML()
        {

            XmlSerializer xmlSerializer = new XmlSerializer(this.GetType());
            MemoryStream memoryStream = new MemoryStream();
            // UTF8Encoding(false) writes no byte-order mark, so the decoded string does not start
            // with an invisible BOM character.
            XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, new UTF8Encoding(false));

            XmlSerializerNamespaces  namespaceOmit = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace stops the serializer from adding
            // xmlns:xsi and xmlns:xsd attributes to the root element.
            namespaceOmit.Add("", "");
            xmlSerializer.Serialize(xmlWriter, this,namespaceOmit);
            // Closing flushes the writer's buffer; without it ToArray could return truncated XML.
            xmlWriter.Close();

            return Encoding.UTF8.GetString(memoryStream.ToArray()).Trim();
        }

        #region internal methods
        /// <summary>
        /// The enums differ in type, so both sides are cast to int; position == 0 means
        /// BackplaneSide. For example, eth0 without a Description has position UNKNOWN, so a
        /// BackplaneSide query returns true through the last check, but a FrontSide query returns
        /// false.
        /// </summary>
        internal Boolean HasSpecificAdapter(clEth.eAdapterPosition position)
        {
            if (m_eth0 != null && (int)m_eth0.ConnectorPosition == (int)position) return true;
            if (m_eth1 != null && (int)m_eth1.ConnectorPosition == (int)position) return true;
            if (m_eth2 != null && (int)m_eth2.ConnectorPosition == (int)position) return true;
            if (m_eth0 != null && position == 0 && m_eth0.ConnectorPosition == SELDAVIK.XUpdater.XAPI.Enums.eEthPosition.UNKNOWN) return true;
            return false;
        }

        /// <summary>
        /// The first adapter whose position matches decides the result, even when it is not DHCP
        /// and a later slot is; false is also returned when no adapter matches, which callers
        /// cannot tell apart from a fixed configuration.
        /// </summary>
        internal Boolean GetIsDhcp(clEth.eAdapterPosition position)
        {
            if (m_eth0 != null && (int)m_eth0.ConnectorPosition == (int)position) return ((SELDAVIK.XUpdater.XAPI.Enums.enCommConfig)m_eth0.ProtocolType()) == XAPI.Enums.enCommConfig.DHCP ;
            if (m_eth1 != null && (int)m_eth1.ConnectorPosition == (int)position) return ((SELDAVIK.XUpdater.XAPI.Enums.enCommConfig)m_eth1.ProtocolType()) == XAPI.Enums.enCommConfig.DHCP ;
            if (m_eth2 != null && (int)m_eth2.ConnectorPosition == (int)position) return ((SELDAVIK.XUpdater.XAPI.Enums.enCommConfig)m_eth2.ProtocolType()) == XAPI.Enums.enCommConfig.DHCP ;
            if (m_eth0 != null && position == 0 && m_eth0.ConnectorPosition == SELDAVIK.XUpdater.XAPI.Enums.eEthPosition.UNKNOWN)
                return (SELDAVIK.XUpdater.XAPI.Enums.enCommConfig)m_eth0.ProtocolType() == XAPI.Enums.enCommConfig.DHCP;
            return false;
        }

        internal void SetIsDhcp(clEth.eAdapterPosition position, Boolean isDhcp)
        {
            // Writes the raw Config numbers 1 and 2, which ProtocolType and IsDhcp later read
            // through enCommConfig; because of the else chain only the first matching adapter
            // changes, and when none matches the call does nothing.
            if (m_eth0 != null && (int)m_eth0.ConnectorPosition == (int)position) m_eth0.Config = isDhcp ? 1 : 2; else
            if (m_eth1 != null && (int)m_eth1.ConnectorPosition == (int)position) m_eth1.Config = isDhcp ? 1 : 2; else
            if (m_eth2 != null && (int)m_eth2.ConnectorPosition == (int)position) m_eth2.Config = isDhcp ? 1 : 2; else
                if (m_eth0 != null && position == 0 && m_eth0.ConnectorPosition == SELDAVIK.XUpdater.XAPI.Enums.eEthPosition.UNKNOWN)
                m_eth0.Config = isDhcp ? 1 : 2;
        }

        /// <summary>
        /// Returns null both when no adapter matches and when the matching adapter has no IpAdr
        /// element.
        /// </summary>
        internal String GetIpAddress(clEth.eAdapterPosition position)
        {
            if (m_eth0 != null && (int)m_eth0.ConnectorPosition == (int)position) return m_eth0.IpAdr; else
            if (m_eth1 != null && (int)m_eth1.ConnectorPosition == (int)position) return m_eth1.IpAdr; else
            if (m_eth2 != null && (int)m_eth2.ConnectorPosition == (int)position) return m_eth2.IpAdr; else
                if (m_eth0 != null && position == 0 && m_eth0.ConnectorPosition == SELDAVIK.XUpdater.XAPI.Enums.eEthPosition.UNKNOWN)
                return m_eth0.IpAdr;
            return null;
        }
        
        internal void SetIpAddress(clEth.eAdapterPosition position, String ipAddress)
        {
            // Same search order as GetIpAddress, so a value written here is read back by
            // GetIpAddress for the same position.
            if (m_eth0 != null && (int)m_eth0.ConnectorPosition == (int)position) m_eth0.IpAdr = ipAddress; else
            if (m_eth1 != null && (int)m_eth1.ConnectorPosition == (int)position) m_eth1.IpAdr = ipAddress; else
            if (m_eth2 != null && (int)m_eth2.ConnectorPosition == (int)position) m_eth2.IpAdr = ipAddress; else
                if (m_eth0 != null && position == 0 && m_eth0.ConnectorPosition == SELDAVIK.XUpdater.XAPI.Enums.eEthPosition.UNKNOWN)
                m_eth0.IpAdr = ipAddress;
        }

        internal String GetSubnetMask(clEth.eAdapterPosition position)
        {
            // Uses the same lookup and null result as GetIpAddress, but reads the SubMask element.
            if (m_eth0 != null && (int)m_eth0.ConnectorPosition == (int)position) return m_eth0.SubMask; else
            if (m_eth1 != null && (int)m_eth1.ConnectorPosition == (int)position) return m_eth1.SubMask; else
            if (m_eth2 != null && (int)m_eth2.ConnectorPosition == (int)position) return m_eth2.SubMask; else
                if (m_eth0 != null && position == 0 && m_eth0.ConnectorPosition == SELDAVIK.XUpdater.XAPI.Enums.eEthPosition.UNKNOWN)
                return m_eth0.SubMask;
            return null;
        }
        
        internal void SetSubnetMask(clEth.eAdapterPosition position, String subnetMask)
        {
            // Same lookup as SetIpAddress: only the first match is updated, and nothing happens
            // when no adapter matches.
            if (m_eth0 != null && (int)m_eth0.ConnectorPosition == (int)position) m_eth0.SubMask = subnetMask; else
            if (m_eth1 != null && (int)m_eth1.ConnectorPosition == (int)position) m_eth1.SubMask = subnetMask; else
            if (m_eth2 != null && (int)m_eth2.ConnectorPosition == (int)position) m_eth2.SubMask = subnetMask; else
                if (m_eth0 != null && position == 0 && m_eth0.ConnectorPosition == SELDAVIK.XUpdater.XAPI.Enums.eEthPosition.UNKNOWN)
                    m_eth0.SubMask = subnetMask;
        }
        #endregion

        /// <summary>
        /// Each slot is optional; a missing eth element leaves it null, which is why every accessor
        /// checks for null first.
        /// </summary>
        private clEth m_eth0;
        [XmlElement(ElementName = "eth0")]
        public clEth eth0
        {
            get { return m_eth0; }
            set { m_eth0 = value; }
        }
        
        private clEth m_eth1;
        [XmlElement(ElementName = "eth1")]
        public clEth eth1
        {
            get { return m_eth1; }
            set { m_eth1 = value; }
        }
        
        private clEth m_eth2;
        [XmlElement(ElementName = "eth2")]
        public clEth eth2
        {
            get { return m_eth2; }
            set { m_eth2 = value; }
        }
        
        private String m_GateWay;
        [XmlElement(ElementName = "GateWay")]
        public String GateWay
        {
            get { return m_GateWay; }
            set { m_GateWay = value; }
        }
        
        private string m_Ntp;
        [XmlElement(ElementName = "Ntp")]
        public string Ntp
        {
            get { return m_Ntp; }
            set { m_Ntp = value; }
        }
        
        /// <summary>
        /// Read as UInt32, so a negative or non-numeric TcpPort value makes the whole document fail
        /// to parse.
        /// </summary>
        private UInt32 m_TcpPort;
        [XmlElement(ElementName = "TcpPort")]
        public UInt32 TcpPort
        {
            get { return m_TcpPort; }
            set { m_TcpPort = value; }
        }

        private UInt32 m_UdpPort;
        [XmlElement(ElementName = "UdpPort")]
        public UInt32 UdpPort
        {
            get { return m_UdpPort; }
            set { m_UdpPort = value; }
        }
    }
}
