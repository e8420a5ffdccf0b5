/*
 * Exposes one element of a connector collection as a property, so that code reading properties
 * through PropertyDescriptor sees each collection item as its own entry. The descriptor keeps only
 * the collection and a position in it, and reads the item again on every call to GetValue or
 * PropertyType. The key name is "#" plus the zero-based position, and the shown name is
 * "Controller" plus the one-based position.
 */
using System;
using System.ComponentModel;
using System.Text;

namespace SELDAVIK.XUpdater.Data
{
    public class clSystemParametersConnectorCollectionDescriptor : PropertyDescriptor
    {
        clSystemParametersConnectorCollection m_ConnectorCollection;
        /// <summary>
        /// Zero-based position of the described item in m_ConnectorCollection; the constructor
        /// always overwrites the -1.
        /// </summary>
        int index = -1;

        //constructor
        public clSystemParametersConnectorCollectionDescriptor(clSystemParametersConnectorCollection coll, int idx) : base("#" + idx.ToString(), null)
        {
            this.m_ConnectorCollection = coll;
            this.index = idx;
        }

        public override AttributeCollection Attributes
        {
            get
            {
                return new AttributeCollection(null);
            }
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get
            {
                return this.m_ConnectorCollection.GetType();
            }
        }

        public override string DisplayName
        {
            get
            {
                QxSystemInfo mc = m_ConnectorCollection[index];
                var strbTxt = new StringBuilder();
                strbTxt.Append("Controller ");
                // The "0#" format pads to at least two digits, so index 0 shows as "Controller 01"
                // and index 11 as "Controller 12"; index 123 would show all three digits.
                strbTxt.Append((index + 1).ToString("0#"));
                return strbTxt.ToString();
            }
        }

        public override string Description
        {
            get
            {
                var mc = m_ConnectorCollection[index];
                var strbTxt = new StringBuilder();
                return strbTxt.ToString();
            }
        }

        public override object GetValue(object component)
        {
            // The component argument is ignored; the value comes from the stored collection at the
            // stored position, read at call time.
            return m_ConnectorCollection[index];
        }

        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public override string Name
        {
            get
            {
                return "#" + index.ToString();
            }
        }

        public override Type PropertyType
        {
            get
            {
                // Reports the runtime type of the item currently at this position rather than a
                // fixed type.
                return m_ConnectorCollection[index].GetType();
            }
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        public override void SetValue(object component, object value)
        {
        }
    }  
}
