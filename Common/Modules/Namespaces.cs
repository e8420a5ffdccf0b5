// Namespaces that shared files name in using lines without using anything from them (frmMsgBox,
// SingleAppInstanceController, RecentHelper); a using line needs its namespace to exist.
namespace SELDAVIK.QuantumX.Lib.Base.Localization { internal static class NamespaceMarker { } }
namespace SELDAVIK.QuantumX.Assistant.Framework { internal static class NamespaceMarker { } }
namespace SELDAVIK.Framework { internal static class NamespaceMarker { } }
