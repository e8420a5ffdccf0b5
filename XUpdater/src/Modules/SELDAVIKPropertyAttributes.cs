/*
 * Holds a property's name, display name, read-only flag and sort order, and makes these objects
 * sortable through the non-generic IComparable. Lower Order sorts first, and the display name
 * breaks ties. The display name has no getter and is used only by the comparison.
 */
using System;
using System.Windows.Forms;

namespace SELDAVIK.Modules
{
   #region SELDAVIKPropertyAttributes

   internal class SELDAVIKPropertyAttributes : IComparable
   {
      private string m_Name;
      private string m_DisplayName;
      private bool m_IsReadOnly;
      /// <summary>
      /// Defaults to zero, so instances whose Order is never set sort as equals and end up ordered
      /// by display name alone.
      /// </summary>
      private int m_Order;

      public SELDAVIKPropertyAttributes(string name, string displayName)
      {
         m_Name = name;
         m_DisplayName = displayName;
      }

      public string Name
      {
         get { return m_Name; }
      }

      public bool IsReadOnly
      {
         get { return m_IsReadOnly; }
         set { m_IsReadOnly = value; }
      }

      public int Order
      {
         get { return m_Order; }
         set { m_Order = value; }
      }
      #region IComparable Members

       /// <summary>
       /// Expects another SELDAVIKPropertyAttributes; any other object makes other null and throws
       /// here. Equal Order falls through to a string compare of display names.
       /// </summary>
       int IComparable.CompareTo(object obj)
      {
          SELDAVIKPropertyAttributes other = obj as SELDAVIKPropertyAttributes;
          if (m_Order == other.m_Order)
              return String.Compare(m_DisplayName, other.m_DisplayName);
          else if (m_Order >= other.m_Order)
              return 1;
          else
              return -1;
      }

      #endregion
   }
   #endregion
}
