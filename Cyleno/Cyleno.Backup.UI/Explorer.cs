using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Backup.Common.Wizard;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI.Common;

namespace Cyleno.Backup.UI.Explorer
{
    /// <summary>What the backup explorer pages read and set.</summary>
    public interface IVEController
    {
        List<CBackup> GetVms(bool includeAll);
        CObjectOibs SelectedVm { get; set; }
        List<COib> RestorePoints { get; }
        COib SelectedRestorePoint { get; set; }
        bool RefreshNeeded { get; set; }
        bool Validate(out string error);
    }

    /// <summary>Which backups the explorer searches: platforms and target types.</summary>
    public class FileExplorerCache
    {
        public FileExplorerCache(EPlatformFlags platform, CDbBackupJobInfo.ETargetTypeFlags targetTypeFlags, bool includeAll)
        {
            Platform = platform;
            TargetTypeFlags = targetTypeFlags;
        }

        public EPlatformFlags Platform { get; }
        public CDbBackupJobInfo.ETargetTypeFlags TargetTypeFlags { get; }
    }

    /// <summary>
    /// Browses the backups of the backup server: the backed-up VMs of the searched platforms, the
    /// selected VM and its restore points.
    /// </summary>
    public class ExplorerController
    {
        public const string VmNotSelected = "Please select a virtual machine to restore guest files from.";
        public const string RpNotSelected = "Please select a restore point.";

        private readonly FileExplorerCache _cache;
        private CObjectOibs _selectedVm;
        private Form _owner;

        private ExplorerController(CObjectOibs objectOibs, EPlatformFlags platform, CDbBackupJobInfo.ETargetTypeFlags targetType, FileExplorerCache cache)
        {
            _selectedVm = objectOibs;
            Platform = platform;
            TargetTypeFlags = targetType;
            _cache = cache;
        }

        public static ExplorerController Get(CObjectOibs objectOibs, EPlatformFlags platform, CDbBackupJobInfo.ETargetTypeFlags targetType, FileExplorerCache cache)
        {
            return new ExplorerController(objectOibs, platform, targetType, cache);
        }

        public EPlatformFlags Platform { get; }
        public CDbBackupJobInfo.ETargetTypeFlags TargetTypeFlags { get; }
        public Guid CredentialsId { get; set; }
        public bool RefreshNeeded { get; set; }
        public CHpFlrOptions Options { get; } = new CHpFlrOptions();

        /// <summary>Backups of the searched platforms (all of them when no hypervisor flag is set).</summary>
        public List<CBackup> GetVms(bool includeAll)
        {
            // Only the hypervisor bits of the platform take part. With none set, every server
            // backup is listed.
            var flags = _cache.Platform & EPlatformFlags.EListPlatforms;
            return CBackup.GetServerBackups().Where(b => flags == 0 || (flags & ToFlags(b.BackupPlatform)) != 0).ToList();
        }

        /// <summary>
        /// Any platform other than Hyper-V and physical maps to the VMware flag.
        /// </summary>
        private static EPlatformFlags ToFlags(EPlatform platform)
        {
            switch (platform)
            {
                case EPlatform.EHyperV:
                    return EPlatformFlags.EHyperVEx;
                case EPlatform.EPhysical:
                    return EPlatformFlags.EPhysical;
                default:
                    return EPlatformFlags.EVmware;
            }
        }

        /// <summary>Choosing another VM clears the chosen restore point.</summary>
        public CObjectOibs SelectedVm
        {
            get { return _selectedVm; }
            set
            {
                // Compared by Id, so another instance of the same VM keeps the chosen point. Null
                // to null also keeps it; any other change clears it.
                if (_selectedVm?.Id != value?.Id)
                    SelectedRestorePoint = null;
                _selectedVm = value;
            }
        }

        /// <summary>Restore points of the selected VM, newest first.</summary>
        public List<COib> RestorePoints => _selectedVm == null ? new List<COib>() : _selectedVm.Oibs.OrderByDescending(o => o.CreationTime).ToList();

        public COib SelectedRestorePoint { get; set; }

        /// <summary>
        /// Falls back to the restore point's VM name when no VM is selected.
        /// </summary>
        public string VmName => _selectedVm?.Name ?? SelectedRestorePoint?.VmName;

        /// <summary>A restore from a storage snapshot: the chosen point's, else the VM's last point's kind.</summary>
        public bool IsSanSnapshot => SelectedRestorePoint != null ? SelectedRestorePoint.IsSanSnapshot() : _selectedVm?.LastOib?.IsSanSnapshot() ?? false;

        public bool Validate(out string error)
        {
            // The VM is checked first, so with neither chosen the VM message is returned.
            error = _selectedVm == null ? VmNotSelected : SelectedRestorePoint == null ? RpNotSelected : null;
            return error == null;
        }

        public void SaveOptions()
        {
        }

        public bool CustomizeOptions() => false;

        public void LoadOptions()
        {
        }

        public void SetOwner(Form owner)
        {
            _owner = owner;
        }
    }

    /// <summary>
    /// Lists the backups and their VMs; choosing a VM sets it on the controller.
    /// </summary>
    public class ExplorerVMPage : UserControl, IWizardPageValidator
    {
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private IVEController _controller;

        public event EventHandler OnSelectedBackuoChanged;

        public ExplorerVMPage()
        {
            // The fill tree is added before the top label, so the label docks first and keeps its
            // strip.
            Controls.Add(_tree);
            Controls.Add(_title);
            // Backup nodes carry no Tag, so clicking one gives null, which SelectVm ignores. Only
            // VM nodes change the selection.
            _tree.AfterSelect += (s, e) => SelectVm(e.Node.Tag as CObjectOibs);
        }

        public string Title
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        public bool ApplicationVmsEnabled { get; set; }

        /// <summary>
        /// Rebuilds the whole tree on each call: one node per backup, with its VMs as children.
        /// </summary>
        public void Init(IVEController controller, WizardCtrl wizard)
        {
            _controller = controller;
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            foreach (var backup in controller.GetVms(true))
            {
                var node = _tree.Nodes.Add(backup.Name);
                foreach (var vm in CObjectOibs.GetByBackup(backup))
                    node.Nodes.Add(new TreeNode(vm.Name) { Tag = vm });
            }
            _tree.ExpandAll();
            _tree.EndUpdate();
        }

        /// <summary>Selects the VM as a user click does (null selects nothing).</summary>
        public void SelectVm(CObjectOibs vm)
        {
            // Reselecting the current VM neither touches the controller nor raises
            // OnSelectedBackuoChanged.
            if (vm == null || vm.Id == _controller.SelectedVm?.Id)
                return;
            // The controller is updated before the event, so handlers see the new VM.
            _controller.SelectedVm = vm;
            OnSelectedBackuoChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool Validate(out string error)
        {
            error = _controller.SelectedVm == null ? ExplorerController.VmNotSelected : null;
            return error == null;
        }
    }

    /// <summary>
    /// Lists the restore points of the chosen VM; choosing one sets it on the controller.
    /// </summary>
    public class FexRestorePointPage : UserControl, IWizardPageView
    {
        private readonly Label _vm = new Label { Dock = DockStyle.Top, Height = 20 };
        /// <summary>
        /// MultiSelect is off, so at most one point is selected and SelectedItems[0] is it.
        /// </summary>
        private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
        private IVEController _controller;

        public FexRestorePointPage()
        {
            _list.Columns.Add("Created", 200);
            _list.Columns.Add("Type", 150);
            Controls.Add(_list);
            Controls.Add(_vm);
            _list.SelectedIndexChanged += (s, e) =>
            {
                // An emptied selection leaves the controller's point as it was.
                if (_list.SelectedItems.Count > 0)
                    _controller.SelectedRestorePoint = (COib)_list.SelectedItems[0].Tag;
            };
        }

        public void Init(IVEController controller)
        {
            _controller = controller;
        }

        public void UpdateView()
        {
            // The point is read before the rebuild. Marking the matching item selected in the loop
            // fires the handler, which writes that same point back.
            var selected = _controller.SelectedRestorePoint;
            _vm.Text = "VM: " + _controller.SelectedVm?.Name;
            _list.BeginUpdate();
            _list.Items.Clear();
            foreach (var oib in _controller.RestorePoints)
            {
                var item = new ListViewItem(new[] { oib.FormatCreationTime(), oib.IsSanSnapshot() ? "Storage snapshot" : "Backup" }) { Tag = oib };
                _list.Items.Add(item);
                item.Selected = selected != null && selected.Id == oib.Id;
            }
            _list.EndUpdate();
            // Clears RefreshNeeded once the list reflects the controller.
            _controller.RefreshNeeded = false;
        }

        public bool Validate(out string error)
        {
            error = _controller.SelectedRestorePoint == null ? ExplorerController.RpNotSelected : null;
            return error == null;
        }
    }
}
