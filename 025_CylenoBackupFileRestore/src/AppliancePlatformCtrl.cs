using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Backup.Common.Wizard;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI.Common;

namespace Cyleno.Backup.FileRestore
{
    /// <summary>
    /// Helper appliance settings: host, resource pool (VMware), network and addressing. Every
    /// change but the pool goes straight to the controller's appliance options, the pool when they
    /// are saved; the wizard can finish once a host is chosen.
    /// </summary>
    public partial class AppliancePlatformCtrl : UserControl, IWizardPageView
    {
        private readonly ComboBox _host = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox _network = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ResourcePoolCtrl _pool = new ResourcePoolCtrl();
        private readonly CheckBox _useStaticIp = new CheckBox { Text = "Use static IP address" };
        private readonly TextBox _ip = new TextBox();
        private readonly TextBox _mask = new TextBox();
        private readonly TextBox _gateway = new TextBox();
        private LinFlrController _controller;
        private WizardCtrl _wizard;
        /// <summary>
        /// True while the controls are filled from saved settings. Apply then does nothing, so
        /// filling never writes back to the controller.
        /// </summary>
        private bool _loading;

        public AppliancePlatformCtrl()
        {
            int y = 0;
            Row("Host:", _host, ref y);
            _pool.SetBounds(0, y, 400, 46);
            Controls.Add(_pool);
            y += 50;
            Row("Network:", _network, ref y);
            _useStaticIp.SetBounds(0, y, 300, 22);
            Controls.Add(_useStaticIp);
            y += 26;
            Row("IP address:", _ip, ref y);
            Row("Subnet mask:", _mask, ref y);
            Row("Default gateway:", _gateway, ref y);

            // A new host refills pools and networks. Outside loading, the network reselected there
            // goes back to the controller through the network handler.
            _host.SelectedIndexChanged += (s, e) => Apply(() => { _controller.ApplianceHost = (CDBHost)_host.SelectedItem; FillHostObjects(); });
            _network.SelectedIndexChanged += (s, e) => Apply(() => _controller.ApplianceNetworkInfo = (INetInfo)_network.SelectedItem);
            _useStaticIp.CheckedChanged += (s, e) => Apply(() => _controller.UseStaticIp = _useStaticIp.Checked);
            _ip.TextChanged += (s, e) => Apply(() => _controller.StaticIp = _ip.Text);
            _mask.TextChanged += (s, e) => Apply(() => _controller.SubnetworkMask = _mask.Text);
            _gateway.TextChanged += (s, e) => Apply(() => _controller.DefaultGateway = _gateway.Text);
        }

        /// <summary>
        /// Puts a label and its control on one 28-pixel row and moves y down. For example, a row at
        /// y=0 puts the label at 3 and leaves y at 28.
        /// </summary>
        private void Row(string label, Control control, ref int y)
        {
            var lbl = new Label { Text = label };
            lbl.SetBounds(0, y + 3, 110, 20);
            control.SetBounds(115, y, 285, 22);
            Controls.Add(lbl);
            Controls.Add(control);
            y += 28;
        }

        /// <summary>
        /// Applies a user edit. It is skipped while loading, and afterwards the address boxes
        /// follow the static-IP check box.
        /// </summary>
        private void Apply(Action action)
        {
            if (_loading)
                return;
            action();
            UpdateIpFields();
        }

        /// <summary>
        /// Must be called before UpdateView or any edit, because the handlers use _controller and
        /// _wizard.
        /// </summary>
        public void Init(LinFlrController controller, WizardCtrl wizard)
        {
            _controller = controller;
            _wizard = wizard;
        }

        /// <summary>Loads the saved appliance settings of the restore's platform and shows them.</summary>
        public void UpdateView()
        {
            // The finally block clears the flag even if loading throws, so the controls keep
            // passing edits to the controller.
            _loading = true;
            try
            {
                _controller.LoadApplianceSettings(_controller.FlrType);
                var hosts = LinuxFlrHelper.GetHostBrowser(_controller.AppliencePlatform, null)?.GetHosts();
                _host.Items.Clear();
                _host.Items.AddRange(hosts?.Cast<object>().ToArray() ?? new object[0]);
                // Hosts are matched by Id. No match leaves no host selected.
                _host.SelectedItem = hosts?.FirstOrDefault(h => h.Id == _controller.ApplianceHost?.Id);
                _useStaticIp.Checked = _controller.UseStaticIp;
                _ip.Text = _controller.StaticIp;
                _mask.Text = _controller.SubnetworkMask;
                _gateway.Text = _controller.DefaultGateway;
                FillHostObjects();
            }
            finally
            {
                _loading = false;
            }
            // Runs after loading ends, so the enabled state follows the loaded check box.
            UpdateIpFields();
        }

        /// <summary>Saves the controller's appliance settings, with the pool chosen here, for the next run.</summary>
        public void SaveSettings()
        {
            // The pool is not written on each change like the other fields, so it is taken here
            // just before saving.
            _controller.ApplianceResourcePoolRef = _pool.ResourcePoolRef;
            _controller.SaveSettings();
        }

        /// <summary>The pools and networks of the chosen host.</summary>
        private void FillHostObjects()
        {
            var host = _controller.ApplianceHost;
            // Finishing is allowed as soon as a host is set.
            if (host != null)
                _wizard.AllowFinish();
            // The pool control is shown only for VMware. On other platforms it is hidden and not
            // initialised.
            _pool.Visible = _controller.AppliencePlatform == EPlatform.Vmware;
            if (host != null && _pool.Visible)
                _pool.Init(host, _controller.GetResourcePoolName, _controller.ApplianceResourcePoolRef, LinuxFlrHelper.ViHierarchyCache);
            // A null browser or a null result leaves the network list empty.
            var networks = LinuxFlrHelper.GetNetworkBrowser(_controller.AppliencePlatform, _controller.ApplianceNetworkInfo)?.GetNetworks(host);
            _network.Items.Clear();
            _network.Items.AddRange(networks?.Cast<object>().ToArray() ?? new object[0]);
            // Networks are matched by name. No match leaves none selected.
            _network.SelectedItem = networks?.FirstOrDefault(n => n.Name == _controller.ApplianceNetworkInfo?.Name);
        }

        private void UpdateIpFields()
        {
            // The address boxes are editable only for a static IP. Their text stays when they are
            // disabled.
            _ip.Enabled = _mask.Enabled = _gateway.Enabled = _useStaticIp.Checked;
        }
    }
}
