//------------------------------------------------------------------------------
// The settings of the sensor database, in the form the settings designer writes, with their
// defaults (app.config lists only the application setting, see there). The colour scheme defaults
// to black, the scheme SetColorScheme falls back to.
//------------------------------------------------------------------------------

namespace SELDAVIK.SensorDatabase.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// The single instance is wrapped by ApplicationSettingsBase.Synchronized, so access to its
        /// values from several threads is serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Every caller gets the same instance, so a value set in one place is seen everywhere; it
        /// is stored only when Save is called on it.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// User-scoped with a default of true, which applies as long as no value is stored for the
        /// user.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CallUpgrade {
            get {
                // The indexer returns the stored user value or, failing that, the default
                // attribute converted to the property type; the cast needs that type to be bool.
                return ((bool)(this["CallUpgrade"]));
            }
            set {
                this["CallUpgrade"] = value;
            }
        }
        
        /// <summary>
        /// Empty by default, so a caller must treat an empty language as not chosen.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UILanguage {
            get {
                return ((string)(this["UILanguage"]));
            }
            set {
                this["UILanguage"] = value;
            }
        }
        
        /// <summary>
        /// Kept as a free string, so any value can be stored; "black" is the default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("black")]
        public string ColorScheme {
            get {
                return ((string)(this["ColorScheme"]));
            }
            set {
                this["ColorScheme"] = value;
            }
        }
        
        /// <summary>
        /// False by default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExpandAllProperties {
            get {
                return ((bool)(this["ExpandAllProperties"]));
            }
            set {
                this["ExpandAllProperties"] = value;
            }
        }
        
        /// <summary>
        /// Empty until a node path has been stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FullPathOfLastSelectedNode {
            get {
                return ((string)(this["FullPathOfLastSelectedNode"]));
            }
            set {
                this["FullPathOfLastSelectedNode"] = value;
            }
        }
        
        /// <summary>
        /// Empty until a path has been stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OpenCANDataBasePath {
            get {
                return ((string)(this["OpenCANDataBasePath"]));
            }
            set {
                this["OpenCANDataBasePath"] = value;
            }
        }
        
        /// <summary>
        /// Empty until a path has been stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SaveUserSensorDataBasePath {
            get {
                return ((string)(this["SaveUserSensorDataBasePath"]));
            }
            set {
                this["SaveUserSensorDataBasePath"] = value;
            }
        }
        
        /// <summary>
        /// The sort key is a plain string with "PositionIndex" as default; nothing here checks that
        /// a stored value is a valid key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PositionIndex")]
        public string SortUserSensorDatabaseBy {
            get {
                return ((string)(this["SortUserSensorDatabaseBy"]));
            }
            set {
                this["SortUserSensorDatabaseBy"] = value;
            }
        }
        
        /// <summary>
        /// The user databases open in the tree, as full paths separated by ';'.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OpenUserSensorDataBases {
            // An empty string means no databases are open.
            get {
                return ((string)(this["OpenUserSensorDataBases"]));
            }
            set {
                this["OpenUserSensorDataBases"] = value;
            }
        }
        
        /// <summary>
        /// The CAN databases (.dbc) open in the tree, as full paths separated by ';'.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OpenCANDataBases {
            // An empty string means no CAN databases are open.
            get {
                return ((string)(this["OpenCANDataBases"]));
            }
            set {
                this["OpenCANDataBases"] = value;
            }
        }
        
        /// <summary>
        /// The recent files and places list, in the format of RecentHelper.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecentFiles {
            // Empty by default, meaning an empty list.
            get {
                return ((string)(this["RecentFiles"]));
            }
            set {
                this["RecentFiles"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 300.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int SplitterDistance {
            get {
                return ((int)(this["SplitterDistance"]));
            }
            set {
                this["SplitterDistance"] = value;
            }
        }
        
        /// <summary>
        /// The default text "100, 100" is converted to Point(100, 100).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
        public global::System.Drawing.Point frmMainLocation {
            get {
                return ((global::System.Drawing.Point)(this["frmMainLocation"]));
            }
            set {
                this["frmMainLocation"] = value;
            }
        }
        
        /// <summary>
        /// The default text "1000, 700" is converted to a Size of 1000 by 700.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000, 700")]
        public global::System.Drawing.Size frmMainSize {
            get {
                return ((global::System.Drawing.Size)(this["frmMainSize"]));
            }
            set {
                this["frmMainSize"] = value;
            }
        }
        
        /// <summary>
        /// The default text "Normal" is converted to FormWindowState.Normal.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmMainWindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmMainWindowState"]));
            }
            set {
                this["frmMainWindowState"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, so it has no setter and can't be changed at run time; the text ends
        /// with "Data Source=", and a database file path must be appended to form a full connection
        /// string.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=")]
        public string UserSensorDataBaseConnectionStingWithoutPath {
            get {
                return ((string)(this["UserSensorDataBaseConnectionStingWithoutPath"]));
            }
        }
    }
}
