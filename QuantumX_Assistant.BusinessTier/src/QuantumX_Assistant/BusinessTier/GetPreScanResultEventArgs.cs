/*
 * Event arguments that carry a MAC address string from the constructor and a settable
 * PreScanResults array, which stays null until assigned.
 */
using System;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
{
  public class GetPreScanResultEventArgs : EventArgs
  {
    private string m_MacAddresses;
    private PreScanResult[] m_PreScanResults;

    public GetPreScanResultEventArgs(string macAddresses)
    {
      m_MacAddresses = macAddresses;
    }

    public string MacAddresses
    {
      get { return m_MacAddresses; }
    }

    public PreScanResult[] PreScanResults
    {
      get { return m_PreScanResults; }
      set { m_PreScanResults = value; }
    }
  }
}
