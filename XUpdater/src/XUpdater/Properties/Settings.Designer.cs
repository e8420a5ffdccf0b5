namespace SELDAVIK.XUpdater.Properties {
    
    
    /// <summary>
    ///   The user settings of the updater: paths, culture and colour, scan memory, LED and reboot,
    ///   tracing and window state. The defaults stand only here: Mono saves no user
    ///   settings when app.config lists them as well.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Auto_Connect {
            get {
                return ((bool)(this["Auto_Connect"]));
            }
            set {
                this["Auto_Connect"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Auto_ScanModule {
            get {
                return ((bool)(this["Auto_ScanModule"]));
            }
            set {
                this["Auto_ScanModule"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CallUpgrade {
            get {
                return ((bool)(this["CallUpgrade"]));
            }
            set {
                this["CallUpgrade"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckControllerVersion {
            get {
                return ((bool)(this["CheckControllerVersion"]));
            }
            set {
                this["CheckControllerVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("blue")]
        public string ColorScheme {
            get {
                return ((string)(this["ColorScheme"]));
            }
            set {
                this["ColorScheme"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CultureInfoName {
            get {
                return ((string)(this["CultureInfoName"]));
            }
            set {
                this["CultureInfoName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CurrentDirForFirmwareFiles {
            get {
                return ((string)(this["CurrentDirForFirmwareFiles"]));
            }
            set {
                this["CurrentDirForFirmwareFiles"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DontScan {
            get {
                return ((bool)(this["DontScan"]));
            }
            set {
                this["DontScan"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Firmware")]
        public string DownloadPath {
            get {
                return ((string)(this["DownloadPath"]));
            }
            set {
                this["DownloadPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FileIPList {
            get {
                return ((string)(this["FileIPList"]));
            }
            set {
                this["FileIPList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("FirmwareUpdate.xml")]
        public string FirmwareConditionsFiles {
            get {
                return ((string)(this["FirmwareConditionsFiles"]));
            }
            set {
                this["FirmwareConditionsFiles"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ForceLedFlashing {
            get {
                return ((bool)(this["ForceLedFlashing"]));
            }
            set {
                this["ForceLedFlashing"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IPList {
            get {
                return ((string)(this["IPList"]));
            }
            set {
                this["IPList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IPRegEx {
            get {
                return ((string)(this["IPRegEx"]));
            }
            set {
                this["IPRegEx"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-US;de-DE;fr-FR;it-IT;es-ES;ja-JP;ko-KR")]
        public string KnownSpecificCultures {
            get {
                return ((string)(this["KnownSpecificCultures"]));
            }
            set {
                this["KnownSpecificCultures"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("all")]
        public string LastScanMode {
            get {
                return ((string)(this["LastScanMode"]));
            }
            set {
                this["LastScanMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedMacAddresses {
            get {
                return ((string)(this["LastUsedMacAddresses"]));
            }
            set {
                this["LastUsedMacAddresses"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blink_Orange")]
        public string LedMode {
            get {
                return ((string)(this["LedMode"]));
            }
            set {
                this["LedMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AutoReboot")]
        public string RebootAfterUpdate {
            get {
                return ((string)(this["RebootAfterUpdate"]));
            }
            set {
                this["RebootAfterUpdate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public uint RebootFirstConnect {
            get {
                return ((uint)(this["RebootFirstConnect"]));
            }
            set {
                this["RebootFirstConnect"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("180")]
        public int RebootTimeout {
            get {
                return ((int)(this["RebootTimeout"]));
            }
            set {
                this["RebootTimeout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ALL_APPLICATION")]
        public string SelectedProgram {
            get {
                return ((string)(this["SelectedProgram"]));
            }
            set {
                this["SelectedProgram"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowNewScanModules {
            get {
                return ((bool)(this["ShowNewScanModules"]));
            }
            set {
                this["ShowNewScanModules"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StoredUUIDList {
            get {
                return ((string)(this["StoredUUIDList"]));
            }
            set {
                this["StoredUUIDList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int TimeWaitAfterFactorySetting {
            get {
                return ((int)(this["TimeWaitAfterFactorySetting"]));
            }
            set {
                this["TimeWaitAfterFactorySetting"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Trace_DebugEnabled {
            get {
                return ((bool)(this["Trace_DebugEnabled"]));
            }
            set {
                this["Trace_DebugEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Trace_ErrorEnabled {
            get {
                return ((bool)(this["Trace_ErrorEnabled"]));
            }
            set {
                this["Trace_ErrorEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Trace_WarningEnabled {
            get {
                return ((bool)(this["Trace_WarningEnabled"]));
            }
            set {
                this["Trace_WarningEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UUIDList {
            get {
                return ((string)(this["UUIDList"]));
            }
            set {
                this["UUIDList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UUIDs {
            get {
                return ((string)(this["UUIDs"]));
            }
            set {
                this["UUIDs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\XUpdaterConfig.xml")]
        public string UpdateConfigFile {
            get {
                return ((string)(this["UpdateConfigFile"]));
            }
            set {
                this["UpdateConfigFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 450")]
        public global::System.Drawing.Size frmDialogObjectInfo_Size {
            get {
                return ((global::System.Drawing.Size)(this["frmDialogObjectInfo_Size"]));
            }
            set {
                this["frmDialogObjectInfo_Size"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("180")]
        public int frmDialogObjectInfo_Splitter {
            get {
                return ((int)(this["frmDialogObjectInfo_Splitter"]));
            }
            set {
                this["frmDialogObjectInfo_Splitter"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200;90;80;18;200;260")]
        public string frmMainGridColumnWidths {
            get {
                return ((string)(this["frmMainGridColumnWidths"]));
            }
            set {
                this["frmMainGridColumnWidths"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string frmMain_BarsDefinition {
            get {
                return ((string)(this["frmMain_BarsDefinition"]));
            }
            set {
                this["frmMain_BarsDefinition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-999, 0")]
        public global::System.Drawing.Point frmMain_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmMain_Location"]));
            }
            set {
                this["frmMain_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1200, 760")]
        public global::System.Drawing.Size frmMain_Size {
            get {
                return ((global::System.Drawing.Size)(this["frmMain_Size"]));
            }
            set {
                this["frmMain_Size"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmMain_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmMain_WindowState"]));
            }
            set {
                this["frmMain_WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int frmOptions_Splitter {
            get {
                return ((int)(this["frmOptions_Splitter"]));
            }
            set {
                this["frmOptions_Splitter"] = value;
            }
        }
    }
}
