using System;
using System.Xml;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
{
    /// <summary>
    /// Reads an XML text and selects nodes in it by XPath.
    /// </summary>
    internal class XMLTool2 : IDisposable
    {
        private readonly XmlDocument m_XmlDocument = new XmlDocument();
        private XmlNode m_SelectedNode;

        public XMLTool2(string xml)
        {
            m_XmlDocument.XmlResolver = null;
            m_XmlDocument.LoadXml(xml);
        }

        /// <summary>The node selected last (null if none was found).</summary>
        public XmlNode SelectedNode
        {
            get { return m_SelectedNode; }
        }

        /// <summary>The document as XML text, with any changes made to the selected nodes.</summary>
        public string XMLDocument
        {
            get { return m_XmlDocument.OuterXml; }
        }

        /// <summary>Selects the first node matching the XPath.</summary>
        /// <returns>False if no node matches.</returns>
        public bool SelectSurroundingNode(string xPath)
        {
            m_SelectedNode = m_XmlDocument.SelectSingleNode(xPath);
            return m_SelectedNode != null;
        }

        /// <summary>The child nodes of the selected node with the given name (null without a selection).</summary>
        public XmlNodeList GetNodeList(string name)
        {
            return m_SelectedNode?.SelectNodes(name);
        }

        public void Dispose()
        {
            m_SelectedNode = null;
        }
    }
}
