//------------------------------------------------------------------------------
// The settings of the main program, in the form the settings designer writes. The defaults stand only
// here: Mono saves no user settings when app.config lists them as well. The <dialog>_Location and
// _WindowState keys are read by name through the indexer (frmDialogTemplate); a location of -32768
// means "not set yet, center the dialog".
//------------------------------------------------------------------------------

namespace SELDAVIK.QuantumX_Assistant.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Built once when the type is first used. Synchronized marks the instance so that access
        /// to its values is locked, and hands the same object back, which is why the cast to
        /// Settings holds. Every reader and writer in the program shares this one object. A value
        /// set in one dialog is therefore seen by all others at once, and a single Save writes
        /// every setting together.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Always returns the instance built at type initialization and never a new one. Code that
        /// calls new Settings() instead gets a separate object with its own values and its own save
        /// handler, kept apart from what Default holds.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Runs for Default and for any further instance created with new. Each instance adds the
        /// handler below only to itself, so saving one instance never rewrites the values of
        /// another.
        /// </summary>
        public Settings() {
            // Mono saves a setting that still has its default as an empty value, which then replaces
            // the default at the next start; every value is set again before saving so it is written.
            this.SettingsSaving += delegate(object sender, global::System.ComponentModel.CancelEventArgs e) {
                // Properties holds one SettingsProperty for each attributed property of this
                // class. A setting added to the class is therefore covered by this loop without
                // any change here. The collection must not be altered while the loop runs.
                foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                    // Reading through the indexer yields the stored value, or the attribute
                    // default parsed to the property type if nothing was stored. Writing it back
                    // marks it as changed, so the provider writes it. Each write also raises
                    // SettingChanging and PropertyChanged, so handlers of those events run once
                    // for every setting on every save. This handler is added in the constructor,
                    // so it runs before any handler added later; if a later one sets Cancel,
                    // nothing is written despite the marks.
                    this[property.Name] = this[property.Name];
                }
            };
        }
        
        /// <summary>
        /// Every property here follows one pattern. The key string must match the property name
        /// exactly, because the indexer looks settings up by that name and throws
        /// SettingsPropertyNotFoundException for an unknown one. The getter's cast unboxes, so the
        /// stored object must be exactly a bool. Being user scoped, the value may be changed at run
        /// time, and Save writes it to the current user's own config.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ActivateTedsAfterWritingFromDB {
            get {
                return ((bool)(this["ActivateTedsAfterWritingFromDB"]));
            }
            set {
                this["ActivateTedsAfterWritingFromDB"] = value;
            }
        }
        
        /// <summary>
        /// The default text "False" is converted to the property type in invariant form. A profile
        /// that never stored this key therefore reads false, whatever culture the program runs in.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AdaptAOutScaling {
            get {
                return ((bool)(this["AdaptAOutScaling"]));
            }
            set {
                this["AdaptAOutScaling"] = value;
            }
        }
        
        /// <summary>
        /// A plain flag with no link to any other key here. Toggling it changes only its own stored
        /// value, and readers see the new value at once through the shared instance.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AppendPlaceholderInSearchFilter {
            get {
                return ((bool)(this["AppendPlaceholderInSearchFilter"]));
            }
            set {
                this["AppendPlaceholderInSearchFilter"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false. Because the save handler writes every setting, the first Save of a
        /// profile stores false here even if nothing ever changed it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AssignBulkAcrossModuleBoundaries {
            get {
                return ((bool)(this["AssignBulkAcrossModuleBoundaries"]));
            }
            set {
                this["AssignBulkAcrossModuleBoundaries"] = value;
            }
        }
        
        /// <summary>
        /// This flag and the next one are separate keys. Turning one on leaves the other as it was,
        /// so a reader that needs both must check both.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CanBusLoadMonitoringLineChart {
            get {
                return ((bool)(this["CanBusLoadMonitoringLineChart"]));
            }
            set {
                this["CanBusLoadMonitoringLineChart"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CanBusLoadShowFiftyPercentLine {
            get {
                return ((bool)(this["CanBusLoadShowFiftyPercentLine"]));
            }
            set {
                this["CanBusLoadShowFiftyPercentLine"] = value;
            }
        }
        
        /// <summary>
        /// Stored only as a flag. Whatever conversion it selects happens in its readers, and this
        /// property neither checks nor triggers it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ChangeOutputUnitToPhysUnit {
            get {
                return ((bool)(this["ChangeOutputUnitToPhysUnit"]));
            }
            set {
                this["ChangeOutputUnitToPhysUnit"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false. Since every save writes all keys, a later change of this default
        /// reaches only profiles that have never saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CloneNameToSignal2 {
            get {
                return ((bool)(this["CloneNameToSignal2"]));
            }
            set {
                this["CloneNameToSignal2"] = value;
            }
        }
        
        /// <summary>
        /// Read as a bool; the stored object must be a boxed bool, or the getter's cast throws
        /// InvalidCastException.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DeleteLogOnStartup {
            get {
                return ((bool)(this["DeleteLogOnStartup"]));
            }
            set {
                this["DeleteLogOnStartup"] = value;
            }
        }
        
        /// <summary>
        /// A single flag with default false. Nothing here ties it to the AutoScanOnOpenScanDialog
        /// setting below, which defaults to true, so both may be set at once.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DontScan {
            get {
                return ((bool)(this["DontScan"]));
            }
            set {
                this["DontScan"] = value;
            }
        }
        
        /// <summary>
        /// This key and HideDeactivatedOutChannels are independent. Hiding input channels says
        /// nothing about output channels, and the reverse holds too.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideDeactivatedChannels {
            get {
                return ((bool)(this["HideDeactivatedChannels"]));
            }
            set {
                this["HideDeactivatedChannels"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideDeactivatedOutChannels {
            get {
                return ((bool)(this["HideDeactivatedOutChannels"]));
            }
            set {
                this["HideDeactivatedOutChannels"] = value;
            }
        }
        
        /// <summary>
        /// A single flag with default false. Its readers decide what "inactive" means; this
        /// property stores only the choice.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideInactiveCanTransmitMessages {
            get {
                return ((bool)(this["HideInactiveCanTransmitMessages"]));
            }
            set {
                this["HideInactiveCanTransmitMessages"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false, so a fresh profile reads false here until a true value is stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideSecondarySignals {
            get {
                return ((bool)(this["HideSecondarySignals"]));
            }
            set {
                this["HideSecondarySignals"] = value;
            }
        }
        
        /// <summary>
        /// The first of three IPerf flags, all defaulting to false. Each is its own key, and
        /// changing one never touches the others or the IPerf numbers and command texts further
        /// down.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IPerfClearLogBeforeStart {
            get {
                return ((bool)(this["IPerfClearLogBeforeStart"]));
            }
            set {
                this["IPerfClearLogBeforeStart"] = value;
            }
        }
        
        /// <summary>
        /// This key and IPerfServerManually are independent, so a reader can find both true, both
        /// false, or either one set.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IPerfClientManually {
            get {
                return ((bool)(this["IPerfClientManually"]));
            }
            set {
                this["IPerfClientManually"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IPerfServerManually {
            get {
                return ((bool)(this["IPerfServerManually"]));
            }
            set {
                this["IPerfServerManually"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false. Once a user stores true, later starts read true until the value is
        /// set back or the settings are reset to their defaults.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IgnoreTedsCalTableWarning {
            get {
                return ((bool)(this["IgnoreTedsCalTableWarning"]));
            }
            set {
                this["IgnoreTedsCalTableWarning"] = value;
            }
        }
        
        /// <summary>
        /// The first of several Scope flags, each a separate key with its own default. Most default
        /// to false; ScopeShowLegend and ShowOnlyActiveSignalsInScope below default to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ScopeCompressed {
            get {
                return ((bool)(this["ScopeCompressed"]));
            }
            set {
                this["ScopeCompressed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ScopeHorizZoom {
            get {
                return ((bool)(this["ScopeHorizZoom"]));
            }
            set {
                this["ScopeHorizZoom"] = value;
            }
        }
        
        /// <summary>
        /// Stored as a flag only. The threshold it may relate to is kept apart in MinOverflowValue,
        /// so changing one leaves the other unchanged.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ScopeOverflowAsZero {
            get {
                return ((bool)(this["ScopeOverflowAsZero"]));
            }
            set {
                this["ScopeOverflowAsZero"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ScopeShowNumberInLegend {
            get {
                return ((bool)(this["ScopeShowNumberInLegend"]));
            }
            set {
                this["ScopeShowNumberInLegend"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to false. Its readers decide what is logged; this property holds only the
        /// switch.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TedsLogging {
            get {
                return ((bool)(this["TedsLogging"]));
            }
            set {
                this["TedsLogging"] = value;
            }
        }
        
        /// <summary>
        /// The first of three flags defaulting to false. Nothing here stops more than one of them
        /// from being true at once. A reader that allows only one must choose its own order of
        /// precedence.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseCanSigNameAsChanName {
            get {
                return ((bool)(this["UseCanSigNameAsChanName"]));
            }
            set {
                this["UseCanSigNameAsChanName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseSensNameAsChanName {
            get {
                return ((bool)(this["UseSensNameAsChanName"]));
            }
            set {
                this["UseSensNameAsChanName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseSourceNameAsChanName {
            get {
                return ((bool)(this["UseSourceNameAsChanName"]));
            }
            set {
                this["UseSourceNameAsChanName"] = value;
            }
        }
        
        /// <summary>
        /// The first of the flags whose default text is "True". A profile with nothing stored reads
        /// true for each of them until false is saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutomaticTabSwitching {
            get {
                return ((bool)(this["AutomaticTabSwitching"]));
            }
            set {
                this["AutomaticTabSwitching"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true. After false has been saved, later starts of the same profile read
        /// false until the settings are reset to their defaults.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CallUpgrade {
            get {
                return ((bool)(this["CallUpgrade"]));
            }
            set {
                this["CallUpgrade"] = value;
            }
        }
        
        /// <summary>
        /// This key and the next two are independent flags, all defaulting to true. Turning off the
        /// check for one signal name set leaves the other set and the check on exit as they were.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForDoubleSignal1Names {
            get {
                return ((bool)(this["CheckForDoubleSignal1Names"]));
            }
            set {
                this["CheckForDoubleSignal1Names"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForDoubleSignal2Names {
            get {
                return ((bool)(this["CheckForDoubleSignal2Names"]));
            }
            set {
                this["CheckForDoubleSignal2Names"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForDoubleSignalNamesOnExit {
            get {
                return ((bool)(this["CheckForDoubleSignalNamesOnExit"]));
            }
            set {
                this["CheckForDoubleSignalNamesOnExit"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true. Only the chosen display form is stored; the identifiers themselves are
        /// not kept in settings.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayCanIdentifiersInHex {
            get {
                return ((bool)(this["DisplayCanIdentifiersInHex"]));
            }
            set {
                this["DisplayCanIdentifiersInHex"] = value;
            }
        }
        
        /// <summary>
        /// This key and the next one are separate flags, both defaulting to true, so each exclusion
        /// can be turned off without the other.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcludeESIStatusTxPdoEntries {
            get {
                return ((bool)(this["ExcludeESIStatusTxPdoEntries"]));
            }
            set {
                this["ExcludeESIStatusTxPdoEntries"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcludeESITrailingUnusedTxPdos {
            get {
                return ((bool)(this["ExcludeESITrailingUnusedTxPdos"]));
            }
            set {
                this["ExcludeESITrailingUnusedTxPdos"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true. The flag is read as a bool and has no link to the other TEDS keys
        /// here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LockSignalNamesIfFromTEDS {
            get {
                return ((bool)(this["LockSignalNamesIfFromTEDS"]));
            }
            set {
                this["LockSignalNamesIfFromTEDS"] = value;
            }
        }
        
        /// <summary>
        /// This key defaults to true, unlike the other Scope flags. Its position is kept as text in
        /// ScopeLegendPosition, a separate key with default "Right".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ScopeShowLegend {
            get {
                return ((bool)(this["ScopeShowLegend"]));
            }
            set {
                this["ScopeShowLegend"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true. Only the choice to show a placeholder is stored; no placeholder text
        /// is kept in settings.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowEmptyNamesAsUnnamed {
            get {
                return ((bool)(this["ShowEmptyNamesAsUnnamed"]));
            }
            set {
                this["ShowEmptyNamesAsUnnamed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowModuleWarningBox {
            get {
                return ((bool)(this["ShowModuleWarningBox"]));
            }
            set {
                this["ShowModuleWarningBox"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true, so a fresh profile starts by showing only active signals until a user
        /// stores false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowOnlyActiveSignalsInScope {
            get {
                return ((bool)(this["ShowOnlyActiveSignalsInScope"]));
            }
            set {
                this["ShowOnlyActiveSignalsInScope"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseDefaultESINames {
            get {
                return ((bool)(this["UseDefaultESINames"]));
            }
            set {
                this["UseDefaultESINames"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true. It is a separate key from DontScan above, which defaults to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoScanOnOpenScanDialog {
            get {
                return ((bool)(this["AutoScanOnOpenScanDialog"]));
            }
            set {
                this["AutoScanOnOpenScanDialog"] = value;
            }
        }
        
        /// <summary>
        /// Kept as free text with the default "blue". No list of allowed names is checked here, so
        /// any text a caller stores is saved and read back unchanged. Readers must cope with names
        /// they do not know.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("blue")]
        public string ColorScheme {
            get {
                return ((string)(this["ColorScheme"]));
            }
            set {
                this["ColorScheme"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to empty text. The value is a culture name held as a string. It is not checked
        /// against KnownSpecificCultures or against the cultures the platform provides.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CultureInfoName {
            get {
                return ((string)(this["CultureInfoName"]));
            }
            set {
                this["CultureInfoName"] = value;
            }
        }
        
        /// <summary>
        /// The default holds seven culture names separated by semicolons. Splitting on ';' gives
        /// en-US first and ko-KR last. Once a profile has saved, the whole list is stored for it. A
        /// name later added to this default therefore reaches only profiles that have never saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-US;de-DE;fr-FR;it-IT;es-ES;ja-JP;ko-KR")]
        public string KnownSpecificCultures {
            get {
                return ((string)(this["KnownSpecificCultures"]));
            }
            set {
                this["KnownSpecificCultures"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to empty text. The format of the stored widths is set by the code that writes
        /// and reads it; this property keeps the text as given.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DigitalIOsGridColumnWidths {
            get {
                return ((string)(this["DigitalIOsGridColumnWidths"]));
            }
            set {
                this["DigitalIOsGridColumnWidths"] = value;
            }
        }
        
        /// <summary>
        /// Plain text with an empty default. No parsing takes place here, so malformed content is
        /// saved and returned as it was stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FileIPList {
            get {
                return ((string)(this["FileIPList"]));
            }
            set {
                this["FileIPList"] = value;
            }
        }
        
        /// <summary>
        /// A pattern kept as plain text. It is not compiled or checked when stored, so an invalid
        /// pattern surfaces only where it is used.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IPRegEx {
            get {
                return ((string)(this["IPRegEx"]));
            }
            set {
                this["IPRegEx"] = value;
            }
        }
        
        /// <summary>
        /// This key and IPerfCommandsServer hold separate command texts, both empty by default.
        /// Each is stored verbatim, with no splitting or quoting applied here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IPerfCommandsClient {
            get {
                return ((string)(this["IPerfCommandsClient"]));
            }
            set {
                this["IPerfCommandsClient"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IPerfCommandsServer {
            get {
                return ((string)(this["IPerfCommandsServer"]));
            }
            set {
                this["IPerfCommandsServer"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to empty text. The path is not checked for existence when read or stored, so a
        /// folder removed since the last run still comes back here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastDataStoragePath {
            get {
                return ((string)(this["LastDataStoragePath"]));
            }
            set {
                this["LastDataStoragePath"] = value;
            }
        }
        
        /// <summary>
        /// Plain text, empty by default. Any list format inside it is the business of its readers;
        /// this property stores the whole text as one value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedMacAddresses {
            get {
                return ((string)(this["LastUsedMacAddresses"]));
            }
            set {
                this["LastUsedMacAddresses"] = value;
            }
        }
        
        /// <summary>
        /// Like the other grid width keys, it is empty until first written. Each grid has its own
        /// key, so resizing one grid never changes the stored widths of another.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OutputsGridColumnWidths {
            get {
                return ((string)(this["OutputsGridColumnWidths"]));
            }
            set {
                this["OutputsGridColumnWidths"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to empty text. Colors are kept as a single string. This key is independent of
        /// ScopeColorStyle, an int that defaults to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ScopeGraphColors {
            get {
                return ((string)(this["ScopeGraphColors"]));
            }
            set {
                this["ScopeGraphColors"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to empty text. Only a textual reference is stored; no object is kept, so the
        /// reference may name something no longer present at the next start.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ScopeTriggerObject {
            get {
                return ((string)(this["ScopeTriggerObject"]));
            }
            set {
                this["ScopeTriggerObject"] = value;
            }
        }
        
        /// <summary>
        /// The first of three separate text keys for UUID lists, all empty by default. Writing one
        /// never updates the others.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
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
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TedsTemplatesPath {
            get {
                return ((string)(this["TedsTemplatesPath"]));
            }
            set {
                this["TedsTemplatesPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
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
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UUIDs {
            get {
                return ((string)(this["UUIDs"]));
            }
            set {
                this["UUIDs"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to empty text. The whole definition is stored as one string and replaced as a
        /// whole on every write.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string frmMainBarsDefinition {
            get {
                return ((string)(this["frmMainBarsDefinition"]));
            }
            set {
                this["frmMainBarsDefinition"] = value;
            }
        }
        
        /// <summary>
        /// This key and the next one are separate texts for the same grid, one for widths and one
        /// for hidden columns. Each is empty until first written.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string frmMainGridColumnWidths {
            get {
                return ((string)(this["frmMainGridColumnWidths"]));
            }
            set {
                this["frmMainGridColumnWidths"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string frmMainGridHiddenColumns {
            get {
                return ((string)(this["frmMainGridHiddenColumns"]));
            }
            set {
                this["frmMainGridHiddenColumns"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to empty text. The list is stored as one string, so any limit on its length is
        /// set by the code that writes it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string frmMain_RecentFiles {
            get {
                return ((string)(this["frmMain_RecentFiles"]));
            }
            set {
                this["frmMain_RecentFiles"] = value;
            }
        }
        
        /// <summary>
        /// The default names a file without a folder. The folder is kept apart in ExportPath, the
        /// last setting here, which defaults to empty text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Export.xml")]
        public string ExportFile {
            get {
                return ((string)(this["ExportFile"]));
            }
            set {
                this["ExportFile"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "M". It is stored apart from IPerfTestBitrate, which defaults to 100.
        /// Changing the number leaves this letter as it was, and the reverse holds too.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("M")]
        public string IPerfTestBitrateMultiplier {
            get {
                return ((string)(this["IPerfTestBitrateMultiplier"]));
            }
            set {
                this["IPerfTestBitrateMultiplier"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to the text "none". Any text is accepted here; only the readers give the stored
        /// mode its meaning.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("none")]
        public string LastScanMode {
            get {
                return ((string)(this["LastScanMode"]));
            }
            set {
                this["LastScanMode"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to "Right". It is stored as text rather than an enum, so a misspelled value is
        /// saved as given and is not rejected here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Right")]
        public string ScopeLegendPosition {
            get {
                return ((string)(this["ScopeLegendPosition"]));
            }
            set {
                this["ScopeLegendPosition"] = value;
            }
        }
        
        /// <summary>
        /// The first of four CanSourceChoiceSelector keys. ByteSequence and SignalFormat default to
        /// 0, while Choice and SignalLength default to -1, so readers must handle -1 as a stored
        /// value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CanSourceChoiceSelector_ByteSequence {
            get {
                return ((int)(this["CanSourceChoiceSelector_ByteSequence"]));
            }
            set {
                this["CanSourceChoiceSelector_ByteSequence"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int CanSourceChoiceSelector_Choice {
            get {
                return ((int)(this["CanSourceChoiceSelector_Choice"]));
            }
            set {
                this["CanSourceChoiceSelector_Choice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CanSourceChoiceSelector_SignalFormat {
            get {
                return ((int)(this["CanSourceChoiceSelector_SignalFormat"]));
            }
            set {
                this["CanSourceChoiceSelector_SignalFormat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int CanSourceChoiceSelector_SignalLength {
            get {
                return ((int)(this["CanSourceChoiceSelector_SignalLength"]));
            }
            set {
                this["CanSourceChoiceSelector_SignalLength"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 1000 and is read as an int. Only the stored number is kept; its unit is set
        /// by its readers.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int CanBusLoadMonitoringSpeed {
            get {
                return ((int)(this["CanBusLoadMonitoringSpeed"]));
            }
            set {
                this["CanBusLoadMonitoringSpeed"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 100. Together with the multiplier default "M", a fresh profile holds the
        /// pair 100 and "M".
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int IPerfTestBitrate {
            get {
                return ((int)(this["IPerfTestBitrate"]));
            }
            set {
                this["IPerfTestBitrate"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 10 and is read as an int. No range is checked here, so zero or a negative
        /// number is saved as given.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int IPerfTestDuration {
            get {
                return ((int)(this["IPerfTestDuration"]));
            }
            set {
                this["IPerfTestDuration"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 500, as an int with no range check, so zero is stored and returned like any
        /// other value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int ReadingRefresh {
            get {
                return ((int)(this["ReadingRefresh"]));
            }
            set {
                this["ReadingRefresh"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 1 rather than 0. It is read as an int, and no check ties it to the number of
        /// filters a dialog offers.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SaveDialogFilterIndex {
            get {
                return ((int)(this["SaveDialogFilterIndex"]));
            }
            set {
                this["SaveDialogFilterIndex"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 0. It is independent of ScopeGraphColors, so changing the style leaves any
        /// stored color text as it was.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ScopeColorStyle {
            get {
                return ((int)(this["ScopeColorStyle"]));
            }
            set {
                this["ScopeColorStyle"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 100 and is read as an int with no range check.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int ScopeRefreshRate {
            get {
                return ((int)(this["ScopeRefreshRate"]));
            }
            set {
                this["ScopeRefreshRate"] = value;
            }
        }
        
        /// <summary>
        /// The first of several splitter distances. Most default to 0, so a reader sees 0 until a
        /// distance has been stored. frmDialogFireWireTest_SplitterDistance below defaults to 200
        /// instead.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int frmDialogEditEtherCat_SplitterDistance1 {
            get {
                return ((int)(this["frmDialogEditEtherCat_SplitterDistance1"]));
            }
            set {
                this["frmDialogEditEtherCat_SplitterDistance1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int frmDialogEditEtherCat_SplitterDistance2 {
            get {
                return ((int)(this["frmDialogEditEtherCat_SplitterDistance2"]));
            }
            set {
                this["frmDialogEditEtherCat_SplitterDistance2"] = value;
            }
        }
        
        /// <summary>
        /// The first of three splitter distances for the same dialog. Each has its own key, so
        /// storing one leaves the other two unchanged.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int frmDialogEditFunction_SplitterDistance1 {
            get {
                return ((int)(this["frmDialogEditFunction_SplitterDistance1"]));
            }
            set {
                this["frmDialogEditFunction_SplitterDistance1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int frmDialogEditFunction_SplitterDistance2 {
            get {
                return ((int)(this["frmDialogEditFunction_SplitterDistance2"]));
            }
            set {
                this["frmDialogEditFunction_SplitterDistance2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int frmDialogEditFunction_SplitterDistance3 {
            get {
                return ((int)(this["frmDialogEditFunction_SplitterDistance3"]));
            }
            set {
                this["frmDialogEditFunction_SplitterDistance3"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 3 and is read as an int. No range check exists here, so a negative count
        /// would be stored as given.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int frmDialogEditOpticalChannels_Decimals {
            get {
                return ((int)(this["frmDialogEditOpticalChannels_Decimals"]));
            }
            set {
                this["frmDialogEditOpticalChannels_Decimals"] = value;
            }
        }
        
        /// <summary>
        /// Unlike the other splitter keys, this one defaults to 200. A fresh profile therefore
        /// reads 200 here but 0 for the others.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int frmDialogFireWireTest_SplitterDistance {
            get {
                return ((int)(this["frmDialogFireWireTest_SplitterDistance"]));
            }
            set {
                this["frmDialogFireWireTest_SplitterDistance"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int frmDialogLoadSettings_SplitterDistance {
            get {
                return ((int)(this["frmDialogLoadSettings_SplitterDistance"]));
            }
            set {
                this["frmDialogLoadSettings_SplitterDistance"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 0. No check ties the stored index to the tabs that exist, so a reader must
        /// cope with an index beyond them.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int frmMainSelectedTabIndex {
            get {
                return ((int)(this["frmMainSelectedTabIndex"]));
            }
            set {
                this["frmMainSelectedTabIndex"] = value;
            }
        }
        
        /// <summary>
        /// Stored as a short. The cast unboxes, so the stored object must be exactly a short. An
        /// int variable must be cast before assignment, and values stay within -32768 to 32767.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public short ScanReplyWaitTime {
            get {
                return ((short)(this["ScanReplyWaitTime"]));
            }
            set {
                this["ScanReplyWaitTime"] = value;
            }
        }
        
        /// <summary>
        /// The default text "1E+30" is parsed as a double in invariant form, giving 1 followed by
        /// 30 zeros, whatever the UI culture is.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1E+30")]
        public double MinOverflowValue {
            get {
                return ((double)(this["MinOverflowValue"]));
            }
            set {
                this["MinOverflowValue"] = value;
            }
        }
        
        /// <summary>
        /// Stored as a float with default 1. A double must be cast before assignment, and the
        /// getter's unboxing expects exactly a float.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float frmMainGridZoomFactor {
            get {
                return ((float)(this["frmMainGridZoomFactor"]));
            }
            set {
                this["frmMainGridZoomFactor"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to 12, parsed as a float in invariant form. Fractional sizes such as 12.5
        /// therefore round-trip unchanged even when the UI culture uses a comma.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public float frmMainGridDoubleclickFontEmSize {
            get {
                return ((float)(this["frmMainGridDoubleclickFontEmSize"]));
            }
            set {
                this["frmMainGridDoubleclickFontEmSize"] = value;
            }
        }
        
        /// <summary>
        /// SourceLevels is a flags enum. Its Warning value covers the Critical, Error and Warning
        /// bits (7), so events of those three kinds pass, while Information and Verbose do not.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Warning")]
        public global::System.Diagnostics.SourceLevels TraceSourceLevel {
            get {
                return ((global::System.Diagnostics.SourceLevels)(this["TraceSourceLevel"]));
            }
            set {
                this["TraceSourceLevel"] = value;
            }
        }
        
        /// <summary>
        /// The default text is converted to a Point in invariant form, with a comma between X and
        /// Y, giving (-32768, -32768). Point is a struct, so changing X on the value returned here
        /// alters only a copy. The whole Point must be assigned back to store it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmMainLocation {
            get {
                return ((global::System.Drawing.Point)(this["frmMainLocation"]));
            }
            set {
                this["frmMainLocation"] = value;
            }
        }
        
        /// <summary>
        /// Parsed from "1024, 768" into a width of 1024 and a height of 768. Like the location,
        /// Size is a struct and must be assigned back as a whole. The main form alone has a stored
        /// size; the dialogs below keep only location and window state.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024, 768")]
        public global::System.Drawing.Size frmMainSize {
            get {
                return ((global::System.Drawing.Size)(this["frmMainSize"]));
            }
            set {
                this["frmMainSize"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to Normal. The enum is stored by name, so the text read back must be a
        /// FormWindowState name, or conversion fails.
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
        /// From here on, each dialog has a Location key and a WindowState key sharing one prefix.
        /// Because they are read by name, a dialog that uses this scheme needs both keys declared.
        /// A missing name makes the indexer throw SettingsPropertyNotFoundException.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogScan_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogScan_Location"]));
            }
            set {
                this["frmDialogScan_Location"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to Normal, as every dialog window state here does. The stored enum is unboxed,
        /// so it must be a FormWindowState.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogScan_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogScan_WindowState"]));
            }
            set {
                this["frmDialogScan_WindowState"] = value;
            }
        }
        
        /// <summary>
        /// Same pair as every other dialog: the location default below converts to a Point with
        /// both coordinates at -32768.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogFirmwareUpdate_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogFirmwareUpdate_Location"]));
            }
            set {
                this["frmDialogFirmwareUpdate_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogFirmwareUpdate_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogFirmwareUpdate_WindowState"]));
            }
            set {
                this["frmDialogFirmwareUpdate_WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogSelectConnectors_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogSelectConnectors_Location"]));
            }
            set {
                this["frmDialogSelectConnectors_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogSelectConnectors_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogSelectConnectors_WindowState"]));
            }
            set {
                this["frmDialogSelectConnectors_WindowState"] = value;
            }
        }
        
        /// <summary>
        /// Each dialog's location is kept apart from every other dialog's, so moving one dialog
        /// never changes where another opens.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogEditConnectorSources_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogEditConnectorSources_Location"]));
            }
            set {
                this["frmDialogEditConnectorSources_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogEditConnectorSources_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogEditConnectorSources_WindowState"]));
            }
            set {
                this["frmDialogEditConnectorSources_WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogChoice_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogChoice_Location"]));
            }
            set {
                this["frmDialogChoice_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogChoice_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogChoice_WindowState"]));
            }
            set {
                this["frmDialogChoice_WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogCanBusSettings_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogCanBusSettings_Location"]));
            }
            set {
                this["frmDialogCanBusSettings_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogCanBusSettings_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogCanBusSettings_WindowState"]));
            }
            set {
                this["frmDialogCanBusSettings_WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogChoiceSelector_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogChoiceSelector_Location"]));
            }
            set {
                this["frmDialogChoiceSelector_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogChoiceSelector_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogChoiceSelector_WindowState"]));
            }
            set {
                this["frmDialogChoiceSelector_WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogCommonPreferences_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogCommonPreferences_Location"]));
            }
            set {
                this["frmDialogCommonPreferences_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogCommonPreferences_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogCommonPreferences_WindowState"]));
            }
            set {
                this["frmDialogCommonPreferences_WindowState"] = value;
            }
        }
        
        /// <summary>
        /// This dialog also keeps two splitter distances, stored above under the same prefix. Its
        /// settings thus span four keys in all.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogEditEtherCat_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogEditEtherCat_Location"]));
            }
            set {
                this["frmDialogEditEtherCat_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogEditEtherCat_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogEditEtherCat_WindowState"]));
            }
            set {
                this["frmDialogEditEtherCat_WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogEditObject_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogEditObject_Location"]));
            }
            set {
                this["frmDialogEditObject_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogEditObject_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogEditObject_WindowState"]));
            }
            set {
                this["frmDialogEditObject_WindowState"] = value;
            }
        }
        
        /// <summary>
        /// This dialog also keeps a Decimals setting under the same prefix, defaulting to 3, beside
        /// this location and window state pair.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogEditOpticalChannels_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogEditOpticalChannels_Location"]));
            }
            set {
                this["frmDialogEditOpticalChannels_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogEditOpticalChannels_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogEditOpticalChannels_WindowState"]));
            }
            set {
                this["frmDialogEditOpticalChannels_WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogExecuteAndShowInGrid_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogExecuteAndShowInGrid_Location"]));
            }
            set {
                this["frmDialogExecuteAndShowInGrid_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogExecuteAndShowInGrid_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogExecuteAndShowInGrid_WindowState"]));
            }
            set {
                this["frmDialogExecuteAndShowInGrid_WindowState"] = value;
            }
        }
        
        /// <summary>
        /// This dialog also keeps a splitter distance under the same prefix, which defaults to 200
        /// rather than 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogFireWireTest_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogFireWireTest_Location"]));
            }
            set {
                this["frmDialogFireWireTest_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogFireWireTest_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogFireWireTest_WindowState"]));
            }
            set {
                this["frmDialogFireWireTest_WindowState"] = value;
            }
        }
        
        /// <summary>
        /// This dialog also keeps a splitter distance under the same prefix, defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogLoadSettings_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogLoadSettings_Location"]));
            }
            set {
                this["frmDialogLoadSettings_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogLoadSettings_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogLoadSettings_WindowState"]));
            }
            set {
                this["frmDialogLoadSettings_WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogNetworkSettings_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogNetworkSettings_Location"]));
            }
            set {
                this["frmDialogNetworkSettings_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogNetworkSettings_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogNetworkSettings_WindowState"]));
            }
            set {
                this["frmDialogNetworkSettings_WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogShowLog_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogShowLog_Location"]));
            }
            set {
                this["frmDialogShowLog_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogShowLog_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogShowLog_WindowState"]));
            }
            set {
                this["frmDialogShowLog_WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmDialogStartSlotSelector_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmDialogStartSlotSelector_Location"]));
            }
            set {
                this["frmDialogStartSlotSelector_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmDialogStartSlotSelector_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmDialogStartSlotSelector_WindowState"]));
            }
            set {
                this["frmDialogStartSlotSelector_WindowState"] = value;
            }
        }
        
        /// <summary>
        /// The last location and window state pair. Its prefix does not start with frmDialog, but
        /// the key names follow the same _Location and _WindowState pattern.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-32768, -32768")]
        public global::System.Drawing.Point frmShowPdf_Location {
            get {
                return ((global::System.Drawing.Point)(this["frmShowPdf_Location"]));
            }
            set {
                this["frmShowPdf_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState frmShowPdf_WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["frmShowPdf_WindowState"]));
            }
            set {
                this["frmShowPdf_WindowState"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to empty text and holds only a folder; the file name lives in ExportFile. Like
        /// every key here, it is written on each save, even if it was never changed.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExportPath {
            get {
                return ((string)(this["ExportPath"]));
            }
            set {
                this["ExportPath"] = value;
            }
        }
    }
}
