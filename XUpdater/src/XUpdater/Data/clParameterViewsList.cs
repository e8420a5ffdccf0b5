/*
 * Describes, for XmlSerializer, the XML shape of a list of parameter views. A ParViews root holds
 * repeated View elements, and each view has an id, a description, a RealDiffersFromReq number and
 * repeated DefaultSetting entries that each pair an Xpath with a description. ParameterViewsList
 * inherits the static Parse methods of xmlParse, so ParameterViewsList.Parse turns an XML string
 * or byte array into this object graph. Both item types implement Clone through their value
 * constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SELDAVIK.XUpdater.Data
{
    [XmlRoot("ParViews")]
    public class ParameterViewsList : xmlParse<ParameterViewsList>
    {
        /// <summary>
        /// Null until set; the serializer fills it from the View elements in document order.
        /// </summary>
        List<ViewItem> m_View;

        [XmlElement("View")]
        public List<ViewItem> View
        {
            get
            {
                return this.m_View;
            }
            set
            {
                this.m_View = value;
            }
        }
    }

    public class ViewItem : ICloneable
    {
        int m_Id;
        string m_Description;
        int m_RealDiffersFromReq;
        List<FactoryDefaultSetting> m_FactoryDefaultSetting;

        public ViewItem()
        {
        }

        /// <summary>
        /// Copies the entries of defaultSettings into a new list, so adding to or removing from
        /// either list later does not affect the other, while the FactoryDefaultSetting objects
        /// themselves are shared; defaultSettings must be non-null, because AddRange throws
        /// ArgumentNullException on null.
        /// </summary>
        public ViewItem(int id, string description, List<FactoryDefaultSetting> defaultSettings)
        {
            this.m_Id = id;
            this.m_Description = description;

            if (this.m_FactoryDefaultSetting != null)
            {
                this.m_FactoryDefaultSetting.Clear();
            }
            else
            {
                this.m_FactoryDefaultSetting = new List<FactoryDefaultSetting>();
            }

            this.m_FactoryDefaultSetting.AddRange(defaultSettings);
        }

        [XmlElement("Id")]
        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                this.m_Id = value;
            }
        }

        [XmlElement("Description")]
        public string Description
        {
            get
            {
                return this.m_Description;
            }
            set
            {
                this.m_Description = value;
            }
        }

        [XmlElement("RealDiffersFromReq")]
        public int RealDiffersFromReq
        {
            get
            {
                return this.m_RealDiffersFromReq;
            }
            set
            {
                this.m_RealDiffersFromReq = value;
            }
        }

        /// <summary>
        /// Each DefaultSetting element becomes one entry; the XML element name differs from the
        /// property name.
        /// </summary>
        [XmlElement("DefaultSetting")]
        public List<FactoryDefaultSetting> FactoryDefaultSettings
        {
            get
            {
                return this.m_FactoryDefaultSetting;
            }
            set
            {
                this.m_FactoryDefaultSetting = value;
            }
        }


        /// <summary>
        /// Builds the copy through the value constructor, so the clone gets its own list holding
        /// the same setting objects; the list must be non-null here.
        /// </summary>
        public object Clone()
        {
            return new ViewItem(this.m_Id, this.m_Description, this.m_FactoryDefaultSetting);
        }

        public override string ToString()
        {
            // Example: Id 3, Description "Main" and RealDiffersFromReq 1 give "View: 3 - Main
            // (1)".
            return string.Concat("View: ", this.Id, " - ", this.Description, " (", this.RealDiffersFromReq, ")");
        }
    }

    public class FactoryDefaultSetting : ICloneable
    {
        string m_Xpath;
        string m_Description;
        public FactoryDefaultSetting()
        {
        }

        public FactoryDefaultSetting(string xpath, string description)
        {
            this.Xpath = xpath;
            this.Description = description;
        }

        [XmlElement("Xpath")]
        public string Xpath
        {
            get
            {
                return this.m_Xpath;
            }
            set
            {
                this.m_Xpath = value;
            }
        }

        [XmlElement("Description")]
        public string Description
        {
            get
            {
                return this.m_Description;
            }
            set
            {
                this.m_Description = value;
            }
        }

        /// <summary>
        /// Both fields are strings, so the copy shares nothing mutable with the original.
        /// </summary>
        public object Clone()
        {
            return new FactoryDefaultSetting(this.Xpath, this.Description);
        }
    }
}
