using System;
using System.Drawing;
using System.Windows.Forms;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI.Common;

namespace Cyleno.Backup.UI
{
    /// <summary>What the ready page of a restore shows.</summary>
    public interface IHpSourceController
    {
        string VmName { get; }
        COib SelectedRestorePoint { get; }
        CDBHost ApplianceHost { get; }
        ELinuxFlrType FlrType { get; }
        void LoadApplianceSettings(ELinuxFlrType type);
    }

    /// <summary>What the helper appliance page reads and sets.</summary>
    public interface IApplienceConfigControler
    {
        ELinuxFlrType FlrType { get; }
        EPlatform AppliencePlatform { get; }
        void LoadApplianceSettings(ELinuxFlrType type);
        void SaveSettings();
        CDBHost ApplianceHost { get; set; }
        INetInfo ApplianceNetworkInfo { get; set; }
        string ApplianceResourcePoolRef { get; set; }
        string GetResourcePoolName { get; }
        bool UseStaticIp { get; set; }
        string StaticIp { get; set; }
        string SubnetworkMask { get; set; }
        string DefaultGateway { get; set; }
        bool StartFtp { get; set; }
    }

    /// <summary>The restore reason and whether to show this page next time.</summary>
    public class RestoreReasonCtrl : UserControl
    {
        private readonly Label _label = new Label { Dock = DockStyle.Top, Text = "Restore reason:", Height = 20 };
        private readonly TextBox _reason = new TextBox { Dock = DockStyle.Fill, Multiline = true };
        private readonly CheckBox _hide = new CheckBox { Dock = DockStyle.Bottom, Text = "Do not show me this page again", Height = 24 };

        public RestoreReasonCtrl()
        {
            // The fill box is added first, so the top label and the bottom check box dock before
            // it.
            Controls.Add(_reason);
            Controls.Add(_label);
            Controls.Add(_hide);
        }

        public string Reason
        {
            get { return _reason.Text; }
            set { _reason.Text = value; }
        }

        /// <summary>
        /// True unless the user ticked the "do not show" box.
        /// </summary>
        public bool ShowPage => !_hide.Checked;
    }

    /// <summary>
    /// Summary of a restore before it starts: VM, restore point and the helper appliance host
    /// (loaded from the saved appliance settings).
    /// </summary>
    public partial class HpReadyToApplyPage : UserControl, IWizardPageView
    {
        private readonly Label _summary = new Label { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f) };
        private IHpSourceController _controller;

        public HpReadyToApplyPage()
        {
            Controls.Add(_summary);
        }

        public string VmName { get; set; }

        public void Init(IHpSourceController controller)
        {
            _controller = controller;
        }

        /// <summary>
        /// A name set here overrides the controller's VmName in the summary.
        /// </summary>
        public void Init(string vmName)
        {
            VmName = vmName;
        }

        public void UpdateView()
        {
            // Appliance settings are reloaded on every view update, so the mount host matches the
            // current FlrType.
            _controller.LoadApplianceSettings(_controller.FlrType);
            var point = _controller.SelectedRestorePoint;
            // With no restore point, the text after that label stays empty. A storage-snapshot
            // point is marked as such.
            _summary.Text = "Virtual machine: " + (VmName ?? _controller.VmName) + Environment.NewLine +
                            "Restore point:   " + point?.FormatCreationTime() + (point != null && point.IsSanSnapshot() ? " (storage snapshot)" : string.Empty) + Environment.NewLine +
                            "Mount host:      " + _controller.ApplianceHost?.Name + Environment.NewLine + Environment.NewLine +
                            "Click Next to mount the restore point and browse its files.";
        }
    }

    /// <summary>A small window that shows progress while the restore point is being mounted.</summary>
    public class WaitingForm : Form
    {
        private readonly Label _message = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public WaitingForm()
        {
            Text = "Please wait";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Without a control box the user cannot close the window while the mount runs.
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 110);
            Controls.Add(_message);
        }

        public string Message
        {
            get { return _message.Text; }
            set { _message.Text = value; }
        }

        /// <summary>Hiding the modal form ends its ShowDialog.</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Only a modal form is affected. A modeless one just hides and keeps its DialogResult.
            if (!Visible && Modal)
                DialogResult = DialogResult.Cancel;
        }

        /// <summary>Shows the form modally until done() holds (checked every 200 ms) or it is hidden.</summary>
        public void ShowDialogUntil(Func<bool> done)
        {
            // This WinForms timer ticks on the UI thread inside the dialog's message loop, so
            // done() runs there and should return quickly.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) => { if (done()) Hide(); };
                timer.Start();
                // done() is checked once before showing, so already finished work never opens the
                // window.
                if (!done())
                    ShowDialog();
            }
        }
    }
}
