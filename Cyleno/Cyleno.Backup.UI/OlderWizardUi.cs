using System;
using System.Windows.Forms;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.Model;

// What the older file restore wizard of 025 (FileRestoreWizard) reads from the product UI.
namespace Cyleno.Backup.UI
{
    /// <summary>
    /// The ready page of the older wizard reads the helper appliance from the saved settings.
    /// </summary>
    public partial class HpReadyToApplyPage
    {
        private ILinuxFlrOptions SavedOptions => CLinuxFlrSettingsHelper.FindOrEmpty(ELinuxFlrType.Vmware, null, null);

        public CDBHost ApplianceHost => SavedOptions.Host;
        public INetInfo ApplianceNetworkInfo => SavedOptions.NetInfo;
        public string ApplianceResourcePoolRef => (SavedOptions as ViLinuxFlrOptions)?.ResourcePoolRef;
        public bool UseStaticIp => SavedOptions.IPProps.UseStaticIp;
        public string StaticIp => SavedOptions.IPProps.StaticIp;
        public string SubnetworkMask => SavedOptions.IPProps.SubnetworkMask;
        public string DefaultGateway => SavedOptions.IPProps.DefaultGateway;
        public bool StartFtp => SavedOptions.IPProps.StartFtp;
        public bool UseNovell => SavedOptions.UseNovellAppliance;

        public CDBHost GetApplianceHost()
        {
            return ApplianceHost ?? throw new InvalidOperationException("Helper appliance host isn't selected.");
        }
    }
}

namespace Cyleno.Backup.UI.Common
{
    public static class SBackupOptions
    {
        public static bool IsFullMode() => CUIManager.IsFullMode;
    }

    /// <summary>Points F1 on a window at a topic of the product help.</summary>
    public static class CProductHelper
    {
        private static readonly HelpProvider _help = new HelpProvider();

        public static void SetHelpTopic(Control control, bool isFullMode, string topicId)
        {
            _help.SetHelpNavigator(control, HelpNavigator.TopicId);
            _help.SetHelpKeyword(control, topicId);
        }
    }
}
