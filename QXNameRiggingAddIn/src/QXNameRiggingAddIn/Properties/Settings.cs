//------------------------------------------------------------------------------
// The settings of the name rigging add-in, in the form the settings designer writes. There is no config file
// of its own: the values below are the defaults, the user's values are kept with the main program's.
//------------------------------------------------------------------------------

namespace SELDAVIK.QXNameRiggingAddIn.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the single shared instance so that its values can be read and written
        /// from several threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// User-scoped settings have a setter and are kept per user once saved; until then the
        /// getter returns the default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsTEDSProgramming {
            get {
                // The indexer returns the stored value or the attribute default parsed to the
                // property type, and the cast unboxes it to bool.
                return ((bool)(this["IsTEDSProgramming"]));
            }
            set {
                this["IsTEDSProgramming"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ChannelNameUpperCase {
            get {
                return ((bool)(this["ChannelNameUpperCase"]));
            }
            set {
                this["ChannelNameUpperCase"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public int ResultSignalingTime {
            get {
                return ((int)(this["ResultSignalingTime"]));
            }
            set {
                this["ResultSignalingTime"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped settings have no setter, so the add-in cannot change this value at
        /// run time.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public uint BeepDuration {
            get {
                return ((uint)(this["BeepDuration"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("880")]
        public uint BeepFrequencyNext {
            get {
                return ((uint)(this["BeepFrequencyNext"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("440")]
        public uint BeepFrequencyError {
            get {
                return ((uint)(this["BeepFrequencyError"]));
            }
        }
    }
}
