using System.Configuration;

namespace HFWizard.Properties
{
    /// <summary>
    /// Application settings; HFWizard.exe.config (App.config) holds their texts.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so that all threads share thread-safe access.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Application-scoped settings are read-only at run time. The config file can replace each
        /// default text.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("HotFix")]
        public string LogFileName
        {
            // The indexer key is the property name, and so is the config key. Renaming the
            // property means renaming both, or the default is used.
            get { return (string)this["LogFileName"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("HotFix.xml")]
        public string SettingsXmlFile
        {
            get { return (string)this["SettingsXmlFile"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("The product this update is for is not installed, or its installed version is not supported by this update.")]
        public string ReqError
        {
            get { return (string)this["ReqError"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("The license component of the installed product failed the signature check. The update cannot be installed.")]
        public string CylenoLicCheckFailed
        {
            get { return (string)this["CylenoLicCheckFailed"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Close all running product applications and start the update again.")]
        public string RunnedAppError
        {
            get { return (string)this["RunnedAppError"]; }
        }

        /// <summary>
        /// {0} is a composite format placeholder. A replacement text needs to keep it and must not
        /// add unescaped braces.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("{0} uses the following files:")]
        public string LockedTplBegin
        {
            get { return (string)this["LockedTplBegin"]; }
        }

        /// <summary>
        /// By default the item is written unchanged.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("{0}")]
        public string LockedTplItem
        {
            get { return (string)this["LockedTplItem"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Close it and click Retry, or click Ignore to go on.")]
        public string LockedTplEnd
        {
            get { return (string)this["LockedTplEnd"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Files in use")]
        public string LockedCaption
        {
            get { return (string)this["LockedCaption"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("HFWizard.ico")]
        public string WizardIcon
        {
            get { return (string)this["WizardIcon"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("HFTop.png")]
        public string TopImage
        {
            get { return (string)this["TopImage"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("HFSide.png")]
        public string SideImage
        {
            get { return (string)this["SideImage"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Installing the update")]
        public string InstallTitle
        {
            get { return (string)this["InstallTitle"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("A restart is required to complete the update. Restart now?")]
        public string RebootRequired
        {
            get { return (string)this["RebootRequired"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Update Setup")]
        public string FormTitle
        {
            get { return (string)this["FormTitle"]; }
        }

        /// <summary>
        /// The names stay spelled as they are, because the config files use them as keys.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("The update is installed. Please note:")]
        public string DefferedMessage
        {
            get { return (string)this["DefferedMessage"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("See the log file for details.")]
        public string DefferedMessage2
        {
            get { return (string)this["DefferedMessage2"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("The installation is still running. Close the wizard anyway?")]
        public string ClosingQuestion
        {
            get { return (string)this["ClosingQuestion"]; }
        }

        /// <summary>
        /// Two placeholders with nothing between them. Any separator has to come from the argument
        /// values.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("This wizard installs the update for {0}.{1}")]
        public string ReadyToInstallTpl
        {
            get { return (string)this["ReadyToInstallTpl"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Click Install to apply the update.")]
        public string ReadyToInstallInfo
        {
            get { return (string)this["ReadyToInstallInfo"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Please wait while the update is installed.")]
        public string InstallInfo
        {
            get { return (string)this["InstallInfo"]; }
        }
    }
}
