namespace SELDAVIK.XUpdater.Properties {
    
    
    internal sealed partial class Settings {
        
        public Settings() {
            // Mono saves a setting that still has its default as an empty value, which then replaces
            // the default at the next start; every value is set again before saving so it is written.
            this.SettingsSaving += delegate(object sender, global::System.ComponentModel.CancelEventArgs e) {
                foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                    this[property.Name] = this[property.Name];
                }
            };
        }
    }
}
