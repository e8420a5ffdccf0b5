/*
 * Models a SrvParams XML document that lists the host's network adapters, one NetSetting element
 * per adapter. XmlSerializer turns each NetSetting into a clNetSetting in the NetSetting list,
 * reading address from an XML attribute and the other fields from child elements. Each field is
 * kept as the raw text from the document, with no parsing or validation, apart from address, which
 * must be an unsigned number. Reading and writing go through the xmlParse base class, which is
 * typed with this class.
 */
using System;
using System.Collections.Generic;
using SELDAVIK.Modules;
using SELDAVIK.XUpdater.Data;
using System.Xml.Serialization;
using TraceTool;

namespace SELDAVIK.XUpdater.Data
{
   /// <summary>
    /// 
    /// <SrvParams>
    ///     <NetSetting address="2">
    ///         <AdapterName>
    ///             Broadcom NetXtreme Gigabit Ethernet Driver in Slot 1, Port 1 00-00-00-00-00-00
    ///         </AdapterName>
    ///         <Description>
    ///             Broadcom NetXtreme Gigabit Ethernet Driver in Slot 1, Port 1 00-00-00-00-00-00
    ///         </Description>
    ///         <SubMask>
    ///             255.255.255.0
    ///         </SubMask>
    ///         <IpAdr>
    ///             169.254.255.71
    ///         </IpAdr>
    ///         <PhyAdr>
    ///             00-00-00-00-00-00
    ///         </PhyAdr>
    ///         <AdapterType>
    ///             10 MBit
    ///         </AdapterType>
    ///     </NetSetting>
    /// </SrvParams>   

    /// </summary>
    [XmlRootAttribute("SrvParams")]
    public class clNetworkAdapters : xmlParse<clNetworkAdapters>
    {
       /// <summary>
       /// XmlSerializer needs a public parameterless constructor to create the root object.
       /// </summary>
       public clNetworkAdapters()
           : base()
        {
        }

        /// <summary>
        /// One adapter's settings; the public parameterless constructor lets XmlSerializer create
        /// an instance for each NetSetting element.
        /// </summary>
        public class clNetSetting
        {
            public clNetSetting()
            {
            }
            /// <summary>
            /// Read from the address attribute as UInt32, so a negative or non-numeric attribute
            /// makes deserialization of the whole document fail.
            /// </summary>
            private UInt32 m_address;
            [XmlAttributeAttribute("address")]
            public UInt32 address
            {
                get { return m_address; }
                set { m_address = value; }
            }

            private string m_AdapterName;
            [XmlElementAttribute("AdapterName")]
            public string AdapterName
            {
                get { return m_AdapterName; }
                set { m_AdapterName = value; }
            }

            private string m_Description;
            [XmlElementAttribute("Description")]
            public string Description
            {
                get { return m_Description; }
                set { m_Description = value; }
            }

            private string m_SubMask;
            [XmlElementAttribute("SubMask")]
            public string SubMask
            {
                get { return m_SubMask; }
                set { m_SubMask = value; }
            }

            private string m_IpAdr;
            [XmlElementAttribute("IpAdr")]
            public string IpAdr
            {
                get { return m_IpAdr; }
                set { m_IpAdr = value; }
            }

            /// <summary>
            /// Hardware address kept as the hyphenated text from the document.
            /// </summary>
            private string m_PhyAdr;
            [XmlElementAttribute("PhyAdr")]
            public string PhyAdr
            {
                get { return m_PhyAdr; }
                set { m_PhyAdr = value; }
            }

            /// <summary>
            /// Free text such as "10 MBit"; the speed is not parsed into a number.
            /// </summary>
            private string m_AdapterType;
            [XmlElementAttribute("AdapterType")]
            public string AdapterType
            {
                get { return m_AdapterType; }
                set { m_AdapterType = value; }
            }
        }

        /// <summary>
        /// With XmlElement on a List, the entries appear as repeated NetSetting elements directly
        /// under SrvParams, with no wrapping element.
        /// </summary>
        private List<clNetSetting> m_NetSetting;
        [XmlElementAttribute("NetSetting")]
        public List<clNetSetting> NetSetting
        {
            get { return m_NetSetting; }
            set { m_NetSetting = value; }
        }


    }
}
