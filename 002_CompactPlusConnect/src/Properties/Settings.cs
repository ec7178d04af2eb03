namespace CompactPlusConnect.Properties {
    
    
    // Diese Klasse ermöglicht die Anwendung von speziellen Ereignissen für die Einstellungsklasse:
    //  Das SettingChanging-Ereignis wird ausgelöst, bevor sich ein Einstellungswert ändert.
    //  Das PropertyChanged-Ereignis wird ausgelöst, nachdem sich ein Einstellungswert geändert hat.
    //  Das SettingsLoaded-Ereignis wird ausgelöst, nachdem die Einstellungswerte geladen wurden.
    //  Das SettingsSaving-Ereignis wird ausgelöst, bevor die Einstellungswerte gespeichert werden.
    // Under Mono the framework's provider reads back none of the saved settings (see stubs/).
    [global::System.Configuration.SettingsProvider(typeof(UserSettingsProvider))]
    public sealed partial class Settings {
        
        /// <summary>
        /// The application reaches this type through Settings.Default, a synchronized instance
        /// created once.
        /// </summary>
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        /// <summary>
        /// A handler can set e.Cancel to stop the settings from being saved.
        /// </summary>
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
