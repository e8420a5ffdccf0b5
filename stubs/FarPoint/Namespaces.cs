// Stand-in for the FarPoint Spread library: namespaces the suite imports without using a type of them.
namespace FarPoint.Win.Spread.UI { internal static class NamespaceMarker { } }
namespace FarPoint.Win.Spread.Tips { internal static class NamespaceMarker { } }
namespace FarPoint.Win.Spread.UserDataModel { internal static class NamespaceMarker { } }
