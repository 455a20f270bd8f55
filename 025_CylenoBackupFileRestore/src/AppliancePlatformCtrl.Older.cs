using System;
using System.Linq;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.FileRestore
{
    /// <summary>
    /// The end page of the older FileRestoreWizard: the appliance settings as the controls hold them.
    /// </summary>
    public partial class AppliancePlatformCtrl
    {
        public event EventHandler ApplianceHostSelected;

        public EHvGeneration RecommendedGenerationForHvOib { get; set; }

        public CDBHost ApplianceHost => (CDBHost)_host.SelectedItem;
        public INetInfo ApplianceNetworkInfo => (INetInfo)_network.SelectedItem;
        public int ProductionNetworkVlanId => 0;
        public string ApplianceResourcePoolRef => _pool.ResourcePoolRef;
        public bool UseStaticIp => _useStaticIp.Checked;
        public string StaticIp => _ip.Text;
        public string SubnetworkMask => _mask.Text;
        public string DefaultGateway => _gateway.Text;
        public bool StartFtp => false;
        public bool UseNovell => false;

        /// <summary>Lists the hosts of the platform and selects the saved appliance host.</summary>
        public void LoadApplianceSettings(ELinuxFlrType type, CStorage storage)
        {
            var options = CLinuxFlrSettingsHelper.FindOrEmpty(type, storage, LinuxFlrHelper.ViHierarchyCache);
            // HyperV uses the Hyper-V host browser; every other restore type uses VMware.
            var hosts = LinuxFlrHelper.GetHostBrowser(type == ELinuxFlrType.HyperV ? EPlatform.EHyperV : EPlatform.EVmware, null)?.GetHosts();
            // While _loading is set, the host list's change handler does nothing, so refilling it
            // writes nothing to the controller. The event below then fires once, and only if the
            // saved host is still listed.
            _loading = true;
            _host.Items.Clear();
            _host.Items.AddRange(hosts?.Cast<object>().ToArray() ?? new object[0]);
            // Hosts are matched by Id. No match, or no hosts at all, leaves no host selected.
            _host.SelectedItem = hosts?.FirstOrDefault(h => h.Id == options.Host?.Id);
            _loading = false;
            if (ApplianceHost != null)
                ApplianceHostSelected?.Invoke(this, EventArgs.Empty);
        }
    }
}
