/*
 * Enumerations for Ethernet port position, address configuration, device type flags, reply kinds,
 * background service codes, value kinds and parameter view access levels.
 */
using System;
using SELDAVIK.Modules;
using System.ComponentModel;

namespace SELDAVIK.XUpdater.XAPI.Enums
{
    public enum eEthPosition { UNKNOWN = -1, BackplaneSide = 0, FrontSide = 1 };

    /// <summary>
    /// The converter is generic over this same enum, and Browsable(false) keeps UNKNOWN out of
    /// property grids; its value -1 lies outside the selectable values 1 and 2.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter<enCommConfig>))]
    public enum enCommConfig
    {
        [Browsable(false)]
        UNKNOWN = -1,
        DHCP = 1,
        FIXED = 2,
    };

    public enum enDeviceType : UInt32
    {
        DEVTYPE_ROUTER = 0x00000001,
        DEVTYPE_LEAF = 0x00000002,
        /// <summary>
        /// The high bit is a flag ORed onto a base type, so DEVTYPE_LEAF_VIAROUTER is 0x80000002;
        /// UInt32 is the underlying type because 0x80000000 does not fit in Int32.
        /// </summary>
        DEVTYPE_VIAROUTER_FLAG = 0x80000000,
        DEVTYPE_ROUTER_VIAROUTER = DEVTYPE_ROUTER | DEVTYPE_VIAROUTER_FLAG,
        DEVTYPE_LEAF_VIAROUTER = DEVTYPE_LEAF | DEVTYPE_VIAROUTER_FLAG,
        DEVTYPE_UNKNOWN = 0
    };

    public enum enReplyType { warning, error, updater };

    public enum enBgService
    {
        BG_FLASHRESULT = 0x0001,     
    };
    public enum enValueKind { newValue, oldValue };

    /// <summary>
    /// Access level for reading a parameter view section.
    /// </summary>
    public enum enParViewAccessType : uint { PV_ACCESS_USER = 0, PV_ACCESS_ADMIN = 1 };
}
