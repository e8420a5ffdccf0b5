/*
 * Holds an ordered list of QxSystemInfo objects tagged with a connector type, and lets a property
 * grid show each element as its own row. Add, Remove and the indexer are typed wrappers over the
 * untyped List of CollectionBase. Through ICustomTypeDescriptor, most questions about the object
 * are passed back to TypeDescriptor with the custom-descriptor lookup turned off. GetProperties
 * builds one clSystemParametersConnectorCollectionDescriptor per element index each time it is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using SELDAVIK.Modules;
using SELDAVIK.XUpdater.Modules;
using System.Xml.Serialization;

namespace SELDAVIK.XUpdater.Data
{
	[TypeConverterAttribute(typeof(SELDAVIKExpandableObjectConverter<clSystemParametersConnectorCollection>))]
	public class clSystemParametersConnectorCollection : CollectionBase, ICustomTypeDescriptor
	{
		public enum eConnectorType
		{
			Undefined,
			AnalogOut,
			AnalogIn,
			Can
		};

		/// <summary>
		/// Stays Undefined unless a type is passed to the constructor or set through ConnectorType.
		/// </summary>
		private eConnectorType m_ConnectorType = eConnectorType.Undefined;

		public clSystemParametersConnectorCollection(eConnectorType type)
		{
			m_ConnectorType = type;
		}
		public clSystemParametersConnectorCollection()
		{
		}

		public eConnectorType ConnectorType
		{
			set
			{
				m_ConnectorType = value;
			}
			get
			{
				return m_ConnectorType;
			}
		}


		public void Add(QxSystemInfo spc)
		{
			List.Add(spc);
		}

		public void Remove(QxSystemInfo spc)
		{
			List.Remove(spc);
		}

		public QxSystemInfo this[int index]
		{
			get
			{
				// Casts the stored object back to QxSystemInfo.
				return (QxSystemInfo)List[index];
			}
		}

		#region ICustomTypeDescriptor-Member
		public String GetClassName()
		{
			// Passing true tells TypeDescriptor not to consult this ICustomTypeDescriptor again,
			// so these delegating calls do not call back into themselves.
			return TypeDescriptor.GetClassName(this, true);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public String GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public Object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// The attribute filter is ignored, so every element is always listed.
			return GetProperties();
		}

		public PropertyDescriptorCollection GetProperties()
		{
			// Create a collection object to hold property descriptors
			PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

			// The descriptors are bound to positions and not to items, so they are rebuilt on each
			// call and describe the list as it is at that moment.
			for (int i = 0; i < List.Count; i++)
			{
				clSystemParametersConnectorCollectionDescriptor pd = new clSystemParametersConnectorCollectionDescriptor(this, i);
				pds.Add(pd);
			}
			return pds;
		}

		#endregion ICustomTypeDescriptor-Member
	}

}
