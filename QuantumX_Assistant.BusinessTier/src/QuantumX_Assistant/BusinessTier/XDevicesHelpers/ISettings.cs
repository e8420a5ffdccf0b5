 /*
  * Read-only chart display options plus a polling interval.
  */
 namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
    {
    public interface ISettings
        {
        bool IsLineChart { get; }

        bool IsFiftyPercentLineVisible { get; }

        int PollingInterval { get; }
        }
    }
