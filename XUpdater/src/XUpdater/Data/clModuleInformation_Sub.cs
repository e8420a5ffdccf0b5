/*
 * Describes a module topology read from XML by XmlSerializer: a "Topology" root whose repeated
 * "Leaf" and "Node" elements are collected into lists. Each leaf carries a 64-bit unique ID and a
 * 32-bit device type, read from child elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;


namespace SELDAVIK.XUpdater.Data
{
    [XmlRoot("Topology")]
    public class clDataModuleTopology : xmlParse<clDataModuleTopology>
    {
        private List<clDataModuleLeaf> m_Leaf;
        private List<clDataModuleNode> m_Node;
        public clDataModuleTopology()
        {
            // Xml Serialization Infrastructure
        }

        [XmlElement("Leaf")]
        public List<clDataModuleLeaf> Leaf
        {
            get { return m_Leaf; }
            set { m_Leaf = value; }
        }

        [XmlElement("Node")]
        public List<clDataModuleNode> Node
        {
            get { return m_Node; }
            set { m_Node = value; }
        }
    }

    public class clDataModuleLeaf
    {
        private UInt64 m_UUID;
        private UInt32 m_DevType;
        public clDataModuleLeaf()
        {
            // Xml Serialization Infrastructure
        }
        /// <summary>
        /// Read as an unsigned decimal number; a negative or out-of-range value makes
        /// deserialization fail.
        /// </summary>
        [XmlElement("Uuid")]
        public UInt64 UUID
        {
            get { return m_UUID; }
            set { m_UUID = value; }
        }
        [XmlElement("DevType")]
        public UInt32 DevType
        {
            get { return m_DevType; }
            set { m_DevType = value; }
        }
    }
}
