// Stand-in for the maker's SELDAVIK.DeviceComponents library (not available): namespaces that the
// callers name in using lines without using anything from them.
namespace SELDAVIK.DeviceComponents.Tims { internal static class NamespaceMarker { } }
namespace SELDAVIK.DeviceComponents.Tims.Logging { internal static class NamespaceMarker { } }
namespace SELDAVIK.DeviceComponents.Tools { internal static class NamespaceMarker { } }
namespace SELDAVIK.DeviceComponents.Units { internal static class NamespaceMarker { } }
