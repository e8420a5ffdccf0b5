/*
 * Declares the state of the updater's main ribbon window. It holds the controls for the ribbon,
 * menus, dock sites, status bar, grid and context menu, the receiver, filter and handlers from the
 * device scan namespace, the device and config holders, and a few constants. The only logic here
 * is Dispose, which releases the component container and then hands off to the base form's
 * disposal. The class is partial, so these members are shared with every other declaration of
 * frmMain.
 */
using SELDAVIK.XUpdater.Data.Config;

namespace SELDAVIK.XUpdater.GUI
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Rendering;
    using DevComponents.DotNetBar.Schedule;
    using FarPoint.Win.Spread;
    using SELDAVIK.Framework;
    using SELDAVIK.Framework.Controls;
    using SELDAVIK.Framework.Helpers;
    using SELDAVIK.Language;
    using SELDAVIK.Modules;
    using SELDAVIK.XUpdater.Data;
    using SELDAVIK.XUpdater.Data.Config;
    using SELDAVIK.XUpdater.Data.Data.Reply;
    using SELDAVIK.XUpdater.Data.Requests;
    using SELDAVIK.XUpdater.Helpers;
    using SELDAVIK.XUpdater.Properties;
    using ICSharpCode.SharpZipLib.Zip;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    
    public partial class frmMain : Office2007RibbonForm
    {
        /// <summary>
        /// Container released by Dispose below; it can be null, which Dispose checks before using
        /// it.
        /// </summary>
        private IContainer components;
        private ImageList imglSystem;
        private Office2007StartButton biFileMenu;
        private ItemContainer FileMenuContainer;
        private ItemContainer TwoColumnMenuContainer;
        private ItemContainer MenuColumnOneContainer;
        private ItemContainer MenuBottomContainer;
        private ButtonItem biExit;
        private DotNetBarManager dotNetBarManager1;
        private RibbonControl ribbonControl1;
        private RibbonPanel ribbonPanel1;
        private RibbonTabItem ribbonTabItem1;
        private ButtonItem biOptions;
        private ButtonItem biLanguage;
        private ButtonItem biEnglish;
        private ButtonItem biSystem;
        private ButtonItem biColorScheme;
        private ButtonItem biBlue;
        private ButtonItem biBlack;
        private DockSite barLeftDockSite;
        private DockSite barRightDockSite;
        private DockSite barTopDockSite;
        private DockSite barBottomDockSite;
        private ButtonItem btnAbout;
        private ButtonItem biScanSystem;
        private ButtonItem biWrite;
        /// <summary>
        /// Composite format pattern with a single {0} placeholder; as a const it is fixed at
        /// compile time.
        /// </summary>
        private const string HELPFILE0 = "QXFWUpdateHelp_{0}.chm";
        /// <summary>
        /// Starts as an empty string rather than null, so length or equality checks work before a
        /// help file name is assigned.
        /// </summary>
        private string m_HelpFile = string.Empty;
        private ButtonItem biScan;
        private bool m_IsStatusBarResizing;
        /// <summary>
        /// Explicitly null until a configuration file object is assigned, so any reader must allow
        /// for null.
        /// </summary>
        private clUpdateFile m_ConfigXFile = null;
        private ImageList imglStatus;
        private DockSite leftDockSite;
        private DockSite rightDockSite;
        private DockSite topDockSite;
        private DockSite bottomDockSite;
        private clDevicesHelper m_Devices;
        private frmFlash m_FlashMessage;
        private Bar statusBar1;
        private ButtonItem ConnectionItem;
        private LabelItem statusLabel;
        private Panel panelMain;
        private frmDialogScan frmScan;
        private SuperTooltip superTooltip1;
        private RibbonBar ribbonBar1;
        private SuperTooltip superTooltip2;
        private ButtonItem biSilver;
        /// <summary>
        /// The receiver, filter and register/unregister handler delegates are kept as fields, so
        /// the same instances stay reachable as long as the form is.
        /// </summary>
        private com.seldavik.devices.scan.AnnounceReceiver announceReceiver;
        private com.seldavik.devices.scan.Filter ftFilter;
        private com.seldavik.devices.scan.RegisterDeviceHandler newDeviceHandler;
        private com.seldavik.devices.scan.UnregisterDeviceHandler removeDeviceHandler;
        private FpSpread m_Grid;
        private ImageList imglMenu24;
        private ContextMenuBar contextMenuBar1;
        private ButtonItem bixSetCheckContext;
        private ButtonItem bixSelectMarked;
        private ButtonItem bixSelectAll;
        private ButtonItem bixDeselectAll;
        private ButtonItem bixDeselectMarked;
        private ButtonItem bixGetModuleInfo;
        private ButtonItem bixErrorStatus;
        private ButtonItem biPreferences;
        private Bar dockBarInfo;
        private PanelDockContainer panelDockContainer1;
        private DockContainerItem dockContainerItemInfo;
        private ButtonItem bixSelectModuletype;
        /// <summary>
        /// Fully qualified because both System.Threading and System.Windows.Forms are imported and
        /// each declares a Timer type, so the bare name would be ambiguous.
        /// </summary>
        private System.Windows.Forms.Timer _timerNoPowerOffMessage;
        private Panel panel2;
        private ButtonX btnCollapseAll;
        private ButtonX btnExpandAll;
        private PropertyGrid propertyGrid1;
        private ButtonX btnExportInfo;
        private ImageList imglLines;
        private ButtonItem bixMarkSameType;
        private ButtonItem bixUnMarkSameType;
        private ButtonItem bixExportDiff;
        private RibbonBar ribbonBar2;
        private ButtonItem biExport;
        private ButtonItem biExportDiff;
        private ButtonItem biShowLog;
        private ButtonItem biHelpMenu;
        private TextBoxItem txxModuleName;
        private ButtonItem bixLedFlashing;
        private const int mSnapOffset = 15;
        private ButtonItem bixRebootDevice;
        private ButtonItem btnReboot;
        private DevComponents.DotNetBar.Validator.Highlighter highlighter1;
        private LabelX lblBlink;
        private frmAlert m_frmAlert = null;
        /// <summary>
        /// A SynchronizationContext lets a delegate be posted to the context it belongs to, which
        /// for a Windows Forms form is normally its UI thread.
        /// </summary>
        private SynchronizationContext m_SynchronizationContext;
        /// <summary>
        /// 70 is the Win32 message id 0x46, matching the WM_WINDOWPOSCHANGING name.
        /// </summary>
        private const int WM_WINDOWPOSCHANGING = 70;
        private const int _blinkFrequency = 250;
        
        protected override void Dispose(bool disposing)
        {
            // disposing is true for an explicit Dispose call and false on the finalizer path,
            // where other managed objects must not be touched; components stays null when no
            // component was added to it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths, so the base form always releases its own resources after this
            // class's.
            base.Dispose(disposing);
        }
    }
}
