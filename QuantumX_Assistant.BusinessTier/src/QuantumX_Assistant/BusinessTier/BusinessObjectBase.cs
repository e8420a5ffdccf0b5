using System;
using System.ComponentModel;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
{
    /// <summary>
    /// Base of the business objects shown in lists (scan, test and update rows): tells bound
    /// views which property changed.
    /// </summary>
    [Serializable]
    public abstract class BusinessObjectBase : INotifyPropertyChanged
    {
        #region events

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region protected methods

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
