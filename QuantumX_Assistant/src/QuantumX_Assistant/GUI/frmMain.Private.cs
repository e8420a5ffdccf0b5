/*
 * Helpers for the main form: XML checks and edits of the saved docking layout, used by
 * LoadBarsLayout and SaveSettings, and conversion of colour scheme names and styles.
 */
namespace SELDAVIK.QuantumX_Assistant.GUI
{
    #region Used namespaces

    using System;
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.XPath;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Rendering;
    using SELDAVIK.QuantumX_Assistant.Properties;

    #endregion

    public partial class frmMain
    {
        /// <summary>
        /// Returns true when any docksite whose size attribute is '0' holds a dockcontainer child.
        /// LoadXml throws XmlException on malformed text.
        /// </summary>
        private static bool HasZeroSizeDockContainer(string frmMainBarsDefinition)
        {
            XmlDocument barsXmlDoc = new XmlDocument();
            barsXmlDoc.LoadXml(frmMainBarsDefinition);
            XmlNodeList zeroSizeDockContainerNodes = barsXmlDoc.DocumentElement.SelectNodes("//docksite[@size='0']/dockcontainer");
            return (zeroSizeDockContainerNodes != null) && (zeroSizeDockContainerNodes.Count > 0);
        }

        /// <summary>
        /// Parses the layout, removes the zorder attribute from the first dotnetbarlayout element
        /// if it has one, and returns the serialized XML.
        /// </summary>
        private string RemoveZOrderAttribute(string frmMainBarsDefinition)
        {
            XmlDocument barsXmlDoc = new XmlDocument();
            barsXmlDoc.LoadXml(frmMainBarsDefinition);
            XmlElement dotNetBarLayout = barsXmlDoc.DocumentElement.SelectSingleNode("//dotnetbarlayout") as XmlElement;                       

            if (dotNetBarLayout != null && dotNetBarLayout.HasAttribute("zorder"))
            {
                dotNetBarLayout.RemoveAttribute("zorder");
            }

            return barsXmlDoc.OuterXml;
        }

        /// <summary>
        /// SetColorScheme
        /// </summary>
        private void SetColorScheme(string schemeName)
        {
            // The TypeConverter turns the name into an eColorScheme value. A name it cannot
            // convert throws.
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(eColorScheme));
            SetColorScheme((eColorScheme)converter.ConvertFrom(schemeName));
        }

        /// <summary>
        /// GetColorScheme
        /// </summary>
        private static eOffice2010ColorScheme GetColorScheme(eStyle style)
        {
            // Matches the style name case-insensitively: a name containing "blue" gives Blue,
            // otherwise one containing "silver" gives Silver, and anything else stays Black.
            eOffice2010ColorScheme theScheme = eOffice2010ColorScheme.Black;
            string temp = style.ToString().ToLowerInvariant();

            if (temp.Contains("blue"))
            {
                theScheme = eOffice2010ColorScheme.Blue;
            }
            else if (temp.Contains("silver"))
            {
                theScheme = eOffice2010ColorScheme.Silver;
            }

            return theScheme;
        }
    }
}
