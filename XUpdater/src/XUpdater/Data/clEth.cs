/*
 * Holds one Ethernet adapter entry (protocol config number, IP address, subnet mask and
 * description) that XmlSerializer maps to and from child elements. ConvertFromXML turns an XML
 * string into an instance and returns null when the input is empty or parsing fails. Setting
 * Description is the only way ConnectorPosition changes, so an entry read without a Description
 * element keeps the UNKNOWN position. ProtocolType and IsDhcp read the raw Config number through
 * the enCommConfig enum.
 */
using System;
using SELDAVIK.Modules;
using SELDAVIK.XUpdater.Data;
using System.Xml.Serialization;
using TraceTool;
using System.IO;
using SELDAVIK.XUpdater.XAPI;

namespace SELDAVIK.XUpdater.Data
{
    /// <summary>
    /// 
    /// <eth0>
    ///     <Config>1</Config>
    ///     <IpAdr>000.000.000.000</IpAdr> 
    ///     <SubMask>000.000.000.000</SubMask> 
    /// </eth0>
    /// </summary>
    public class clEth
    {
        /// <summary>
        /// clNetworkData casts both this enum and ConnectorPosition's eEthPosition to int before
        /// comparing them, so these numbers must stay equal to the matching eEthPosition values.
        /// </summary>
        public enum eAdapterPosition
        {
            UNKNOWN = -1,
            BackplaneSide = 0,
            FrontSide = 1
        }
        private const string cBackplaneSide = "backplane side";
        private const string cFrontSide = "front side";
        public clEth()
        {
        }
        /// <summary>
        /// Config stores the enum's integer value, so ProtocolType returns the same member that was
        /// passed in here.
        /// </summary>
        public clEth(SELDAVIK.XUpdater.XAPI.Enums.enCommConfig protocolType, String IpAdr, String SubMask)
        {
            this.Config = (int)protocolType;
            this.IpAdr = IpAdr;
            this.SubMask = SubMask;
        }

        private int configField;
        [XmlElementAttribute("Config")]
        public int Config
        {
            get { return configField; }
            set { configField = value; }
        }

        private string ipAdrField;
        [XmlElementAttribute("IpAdr")]
        public string IpAdr
        {
            get { return ipAdrField; }
            set { ipAdrField = value; }
        }

        private string subMaskField;
        [XmlElementAttribute("SubMask")]
        public string SubMask
        {
            get { return subMaskField; }
            set { subMaskField = value; }
        }

        private string m_Description;
        [XmlElementAttribute("Description")]
        public string Description
        {
            get { return m_Description; }
            set
            {
                 // The match is exact and case sensitive: "front side" gives FrontSide, while
                 // "Front side" or "front side " counts as unrecognised.
                 m_Description = value;
                 if (m_Description.Equals(cBackplaneSide))
                     m_ConnectorPosition = SELDAVIK.XUpdater.XAPI.Enums.eEthPosition.BackplaneSide;
                 else if (m_Description.Equals(cFrontSide))
                     m_ConnectorPosition = SELDAVIK.XUpdater.XAPI.Enums.eEthPosition.FrontSide;

                 // An unrecognised description on a still-UNKNOWN entry defaults to BackplaneSide,
                 // so after any Description set the position is never UNKNOWN; if an earlier set
                 // already chose FrontSide, an unrecognised value leaves FrontSide in place.
                 if (m_ConnectorPosition == SELDAVIK.XUpdater.XAPI.Enums.eEthPosition.UNKNOWN) m_ConnectorPosition = SELDAVIK.XUpdater.XAPI.Enums.eEthPosition.BackplaneSide;
            }
        }

        /// <summary>
        /// Starts as UNKNOWN and is excluded from XML, so it exists only as a value derived from
        /// Description.
        /// </summary>
        private SELDAVIK.XUpdater.XAPI.Enums.eEthPosition m_ConnectorPosition = SELDAVIK.XUpdater.XAPI.Enums.eEthPosition.UNKNOWN;
        [XmlIgnore()]
        public SELDAVIK.XUpdater.XAPI.Enums.eEthPosition ConnectorPosition
        {
            get { return m_ConnectorPosition; }
        }

        public static clEth ConvertFromXML(string XMLString)
        {
            clEth result = null;
            // An empty string returns null without creating a serializer.
            if (XMLString.Length > 0)
            {
                try
                {
                    TextReader textReader;
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(clEth));
                    textReader = new StringReader(XMLString);

                    result = (clEth)xmlSerializer.Deserialize(textReader);

                }
                catch (Exception exception)
                {
                    // Any deserialization error, such as malformed XML, is logged and reported to
                    // the caller only as a null result.
                    result = null;
                    TTrace.Error.SendValue("Exception clNetworkAdapters:Parse", exception);
                }

            }

            return result;
        }

        public SELDAVIK.XUpdater.XAPI.Enums.enCommConfig ProtocolType()
        {
            // The cast is unchecked, so a Config number outside enCommConfig becomes an undefined
            // enum value rather than an error.
            return (SELDAVIK.XUpdater.XAPI.Enums.enCommConfig)this.Config;
        }

        public Boolean IsDhcp()
        {
            Boolean rV = false;

            // Only DHCP yields true; UNKNOWN, FIXED and any undefined number all yield false.
            switch ( this.ProtocolType() )
            {
                case SELDAVIK.XUpdater.XAPI.Enums.enCommConfig.DHCP:
                    { rV = true; break; }
                 case SELDAVIK.XUpdater.XAPI.Enums.enCommConfig.UNKNOWN:
                 case SELDAVIK.XUpdater.XAPI.Enums.enCommConfig.FIXED:
                    { rV = false; break; }
                 default :
                    { rV = false; break; }
            }
            
            return rV;
        }
    }
}
