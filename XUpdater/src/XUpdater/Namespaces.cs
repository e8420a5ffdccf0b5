// Namespaces that files of the updater name in using lines only: nothing of them is used, so they are
// declared here without members to let those using lines stand.
namespace SELDAVIK.XUpdater.Data.Data.Reply { }
namespace SELDAVIK.XUpdater.Data.Requests { }
namespace SELDAVIK.XUpdater.Data.NecDestinationLdrIsp { }
namespace SELDAVIK.XUpdater.Helpers { }
namespace SELDAVIK.XUpdater.Network { }
namespace SELDAVIK.XUpdater.XAPI.Network { }
namespace SELDAVIK.Framework { }
namespace SELDAVIK.Framework.Controls { }
namespace SELDAVIK.Framework.Helpers { }
namespace SELDAVIK.Language { }
namespace SELDAVIK.Modules.Remoting { }
namespace SELDAVIK.Modules.Renderer { }
namespace SELDAVIK.Modules.Trace { }
namespace SELDAVIK.Modules.Utilities { }
namespace SELDAVIK.QX.Firmware.XAPI { }
namespace SELDAVIK.Runtimes { }
namespace COMMON { }
