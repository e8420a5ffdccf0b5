// Stand-in for the maker's module libraries (not available): namespaces that the callers name in
// using lines without using anything from them.
namespace SELDAVIK.QuantumX.XDevice.Helper { internal static class NamespaceMarker { } }
namespace Quantum.XDevice { internal static class NamespaceMarker { } }
namespace Quantum.XDevice.Util { internal static class NamespaceMarker { } }
namespace XDevice.Firmware.UpdateModule { internal static class NamespaceMarker { } }
namespace XDevice.FirmwareCache.Lib { internal static class NamespaceMarker { } }
namespace XDevice.FirmwareCache.Lib.ClocalStrings { internal static class NamespaceMarker { } }
namespace XDevice.Legacy.FirmwareCache { internal static class NamespaceMarker { } }
namespace XDevice.Legacy.FirmwareCache.ExternFiles { internal static class NamespaceMarker { } }
