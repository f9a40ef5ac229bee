namespace GDPR_Tool.Properties
{
    /// <summary>
    /// The program's user-scoped settings. Defaults live in the attributes only.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default")]
        public string SettingsXML
        {
            get { return ((string)(this["SettingsXML"])); }
            set { this["SettingsXML"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default")]
        public string SettingsXMLPath
        {
            get { return ((string)(this["SettingsXMLPath"])); }
            set { this["SettingsXMLPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.0.3.00")]
        public string VersionNum
        {
            get { return ((string)(this["VersionNum"])); }
            set { this["VersionNum"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Reports")]
        public string ReportsPath
        {
            get { return ((string)(this["ReportsPath"])); }
            set { this["ReportsPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Logs")]
        public string LogsPath
        {
            get { return ((string)(this["LogsPath"])); }
            set { this["LogsPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ReportsRetention
        {
            get { return ((int)(this["ReportsRetention"])); }
            set { this["ReportsRetention"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LogsRetention
        {
            get { return ((int)(this["LogsRetention"])); }
            set { this["LogsRetention"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GenerateReports
        {
            get { return ((bool)(this["GenerateReports"])); }
            set { this["GenerateReports"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KeepMetaData
        {
            get { return ((bool)(this["KeepMetaData"])); }
            set { this["KeepMetaData"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("365")]
        public int RetentionDays
        {
            get { return ((int)(this["RetentionDays"])); }
            set { this["RetentionDays"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExternalDelete
        {
            get { return ((bool)(this["ExternalDelete"])); }
            set { this["ExternalDelete"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastDateRun
        {
            get { return ((string)(this["LastDateRun"])); }
            set { this["LastDateRun"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastRetention
        {
            get { return ((string)(this["LastRetention"])); }
            set { this["LastRetention"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastChatsRemoved
        {
            get { return ((string)(this["LastChatsRemoved"])); }
            set { this["LastChatsRemoved"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0001-01-01T00:00:00")]
        public global::System.DateTime AppOpened
        {
            get { return ((global::System.DateTime)(this["AppOpened"])); }
            set { this["AppOpened"] = value; }
        }
    }
}
