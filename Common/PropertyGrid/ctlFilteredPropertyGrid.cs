using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SELDAVIK.GUI.UserControls
{
	/// <summary>
	/// Property grid that leaves out the properties of the selected object which carry one of the
	/// HiddenAttributes (e.g. a CategoryAttribute: the whole category is left out).
	/// </summary>
	public class ctlFilteredPropertyGrid : PropertyGrid
	{
		private AttributeCollection m_HiddenAttributes = AttributeCollection.Empty;
		private object m_SelectedObject;

		public AttributeCollection HiddenAttributes
		{
			get { return m_HiddenAttributes; }
			set
			{
				m_HiddenAttributes = value ?? AttributeCollection.Empty;
				ShowSelectedObject();
			}
		}

		/// <summary>The object shown (not the filtering wrapper the grid holds).</summary>
		public new object SelectedObject
		{
			get { return m_SelectedObject; }
			set
			{
				m_SelectedObject = value;
				ShowSelectedObject();
			}
		}

		private void ShowSelectedObject()
		{
			if (m_SelectedObject == null || m_HiddenAttributes.Count == 0)
				base.SelectedObject = m_SelectedObject;
			else
				base.SelectedObject = new FilteredObject(m_SelectedObject, m_HiddenAttributes);
		}

		/// <summary>
		/// The selected object as the grid sees it: its own type description without the hidden
		/// properties; edits go to the object itself.
		/// </summary>
		internal sealed class FilteredObject : ICustomTypeDescriptor
		{
			private readonly object m_Target;
			private readonly AttributeCollection m_Hidden;

			public FilteredObject(object target, AttributeCollection hidden)
			{
				m_Target = target;
				m_Hidden = hidden;
			}

			public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
			{
				List<PropertyDescriptor> shown = new List<PropertyDescriptor>();
				foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(m_Target, attributes))
					if (!IsHidden(pd))
						shown.Add(pd);
				return new PropertyDescriptorCollection(shown.ToArray());
			}

			private bool IsHidden(PropertyDescriptor pd)
			{
				foreach (Attribute hidden in m_Hidden)
					foreach (Attribute attribute in pd.Attributes)
						if (hidden.GetType().IsInstanceOfType(attribute) && hidden.Equals(attribute))
							return true;
				return false;
			}

			public PropertyDescriptorCollection GetProperties() { return GetProperties(null); }
			public object GetPropertyOwner(PropertyDescriptor pd) { return m_Target; }
			public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(m_Target); }
			public string GetClassName() { return TypeDescriptor.GetClassName(m_Target); }
			public string GetComponentName() { return TypeDescriptor.GetComponentName(m_Target); }
			public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(m_Target); }
			public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(m_Target); }
			public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(m_Target); }
			public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(m_Target, editorBaseType); }
			public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(m_Target, attributes); }
			public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(m_Target); }
		}
	}
}
