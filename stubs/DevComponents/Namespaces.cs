// Stand-in for the DevComponents control library: namespaces the code imports without using a type of them.
namespace DevComponents.DotNetBar.SuperGrid { internal class NamespaceMarker { } }
namespace DevComponents.DotNetBar.SuperGrid.Style { internal class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Schedule { internal class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Layout { internal class NamespaceMarker { } }
namespace DevComponents.DotNetBar.WinForms { internal class NamespaceMarker { } }
namespace DevComponents.Editors.DateTimeAdv { internal class NamespaceMarker { } }
namespace DevComponents.Instrumentation { internal class NamespaceMarker { } }
namespace DevComponents.Tree { internal class NamespaceMarker { } }
