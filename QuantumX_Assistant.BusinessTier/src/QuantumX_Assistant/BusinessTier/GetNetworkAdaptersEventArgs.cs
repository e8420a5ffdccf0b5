/*
 * Carries an array of network adapters in an event for its handlers; the array is stored by
 * reference and can be replaced later through the NetworkAdapters property.
 */
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using System;
using static SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers.DeviceHelper;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
{
    public class GetNetworkAdaptersEventArgs : EventArgs
    {
        #region Construction

        public GetNetworkAdaptersEventArgs()
        {
            // Starts with an empty array rather than null, so handlers can enumerate the adapters
            // without a null check.
            m_NetworkAdapters = Array.Empty<CNetworkAdapter>();
        }
        public GetNetworkAdaptersEventArgs(CNetworkAdapter[] networkAdapters)
        {
            m_NetworkAdapters = networkAdapters;
        }

        #endregion

        #region Logistics

        public CNetworkAdapter[] NetworkAdapters
        {
            get { return m_NetworkAdapters; }
            set { m_NetworkAdapters = value; }
        }

        #endregion

        #region Fields

        private CNetworkAdapter[] m_NetworkAdapters;

        #endregion
    }
}
