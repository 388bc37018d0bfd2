namespace MobileDeployment.Properties {
    
    /// <summary>
    /// The program's options (Settings.settings), kept per user by the settings provider:
    /// where projects are stored, the device time-out, the start-up quick menu, logging and
    /// messages, the interface language, and the password protection of the jobs
    /// (ProtectedItem1..7: New, Open, Upload, OS, partition, splash, Config).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ApplicationVersion {
            get { return ((string)(this["ApplicationVersion"])); }
            set { this["ApplicationVersion"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\CYVATRA")]
        public string StoredPath {
            get { return ((string)(this["StoredPath"])); }
            set { this["StoredPath"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("15000")]
        public int Timeout {
            get { return ((int)(this["Timeout"])); }
            set { this["Timeout"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool QuickMenu {
            get { return ((bool)(this["QuickMenu"])); }
            set { this["QuickMenu"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LogFile {
            get { return ((bool)(this["LogFile"])); }
            set { this["LogFile"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowMessage {
            get { return ((bool)(this["ShowMessage"])); }
            set { this["ShowMessage"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en")]
        public global::System.Globalization.CultureInfo DefaultCulture {
            get { return ((global::System.Globalization.CultureInfo)(this["DefaultCulture"])); }
            set { this["DefaultCulture"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsHasPassword {
            get { return ((bool)(this["IsHasPassword"])); }
            set { this["IsHasPassword"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CurrentPassword {
            get { return ((string)(this["CurrentPassword"])); }
            set { this["CurrentPassword"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProtectedItem1 {
            get { return ((bool)(this["ProtectedItem1"])); }
            set { this["ProtectedItem1"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProtectedItem2 {
            get { return ((bool)(this["ProtectedItem2"])); }
            set { this["ProtectedItem2"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProtectedItem3 {
            get { return ((bool)(this["ProtectedItem3"])); }
            set { this["ProtectedItem3"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProtectedItem4 {
            get { return ((bool)(this["ProtectedItem4"])); }
            set { this["ProtectedItem4"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProtectedItem5 {
            get { return ((bool)(this["ProtectedItem5"])); }
            set { this["ProtectedItem5"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProtectedItem6 {
            get { return ((bool)(this["ProtectedItem6"])); }
            set { this["ProtectedItem6"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProtectedItem7 {
            get { return ((bool)(this["ProtectedItem7"])); }
            set { this["ProtectedItem7"] = value; }
        }
    }
}
