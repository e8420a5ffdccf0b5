/*
 * Delegate signatures for unit conversion, edit-rights and signal-row callbacks, plus an adapter
 * position enum in which ETH0 and ETH1 are aliases of the backplane and front sides.
 */
using System.IO.Compression;
using System.Windows.Forms;
using SELDAVIK.DeviceComponents;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using static SELDAVIK.QuantumX_Assistant.BusinessTier.Modules.Profinet2GSD;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
    {
    /// <summary>
    /// offset and factor are passed by ref so that one call returns both conversion values.
    /// </summary>
    public delegate void GetUnitConversionParametersDelegate(int unitIdFrom, int unitIdTo, ref double offset, ref double factor);

    public delegate void SetAccessRightsDelegate(bool isEditable);

    public delegate void SetSignalDataDelegate(int rowNo, SignalData signalData);

    /// <summary>
    /// UNKNOWN is -1, which keeps 0 and 1 free for the two real sides.
    /// </summary>
    public enum eAdapterPosition
        {
        UNKNOWN = -1,
        BackplaneSide = 0,
        ETH0 = BackplaneSide,
        FrontSide = 1,
        ETH1 = FrontSide
        }
    }
