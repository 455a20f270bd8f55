using System.Configuration;

namespace Cyleno.Backup.FileRestore.Properties
{
    /// <summary>
    /// User settings of the wizard, kept by the .NET settings provider in the user's profile.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowBeginPage
        {
            get { return (bool)this[nameof(ShowBeginPage)]; }
            set { this[nameof(ShowBeginPage)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool FlrWizardReasonPageShow
        {
            get { return (bool)this[nameof(FlrWizardReasonPageShow)]; }
            set { this[nameof(FlrWizardReasonPageShow)] = value; }
        }
    }
}
