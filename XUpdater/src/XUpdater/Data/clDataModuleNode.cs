using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SELDAVIK.XUpdater.Data
{
    /// <summary>
    /// A module in the topology that other modules are connected through (a router), with the
    /// leaves reached through it. Uuid and DevType are parsed like those of clDataModuleLeaf.
    /// </summary>
    public class clDataModuleNode
    {
        private UInt64 m_UUID;
        private UInt32 m_DevType;
        private List<clDataModuleLeaf> m_Leaf = new List<clDataModuleLeaf>();
        public clDataModuleNode()
        {
            // Xml Serialization Infrastructure
        }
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
        [XmlElement("Leaf")]
        public List<clDataModuleLeaf> Leaf
        {
            get { return m_Leaf; }
            set { m_Leaf = value; }
        }
    }
}
