using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Backup.Model;
using Cyleno.Controls.TreeListView;

namespace Cyleno.Backup.UI.HierarchyObjectsSelectors.ObjectOibsSelector
{
    public enum EBackedUpObjectsSelectorMode
    {
        Default
    }

    /// <summary>Which backed-up objects the selector's search finds.</summary>
    public class CBackedUpSearcherGroup
    {
        public static CBackedUpSearcherGroup Create4ViAndHvVms() => new CBackedUpSearcherGroup();
    }

    /// <summary>
    /// The VMs of the given backups, grouped by backup, with a search box above them.
    /// </summary>
    public class BackedUpObjectsSelectorCtrl : UserControl
    {
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 18 };
        private readonly TextBox _search = new TextBox { Dock = DockStyle.Top };
        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private CBackup[] _backups = new CBackup[0];

        public event EventHandler SearcherFocusEnter;
        public event EventHandler SearcherFocusLeave;
        public event EventHandler VmSelectionChanged;

        public BackedUpObjectsSelectorCtrl()
        {
            // Docked controls are laid out last-added first, so the tree, added first, fills the
            // space left under the title and search box.
            Controls.Add(_tree);
            Controls.Add(_search);
            Controls.Add(_title);
            _search.Enter += (s, e) => SearcherFocusEnter?.Invoke(this, e);
            _search.Leave += (s, e) => SearcherFocusLeave?.Invoke(this, e);
            // Every keystroke rebuilds the whole tree, which drops the current selection.
            _search.TextChanged += (s, e) => Fill();
            _tree.AfterSelect += (s, e) => VmSelectionChanged?.Invoke(this, EventArgs.Empty);
            _tree.KeyUp += (s, e) => OnKeyUp(e);
        }

        public string Title
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        public EMultiSelect MultiSelect { get; set; }

        public void Init(CBackup[] backups, CBackedUpSearcherGroup searchers, EBackedUpObjectsSelectorMode mode)
        {
            // Replaces the backups and rebuilds the tree, filtered by the current search text.
            _backups = backups;
            Fill();
        }

        public CObjectOibs[] GetSelectedObjs()
        {
            // Backup nodes carry no tag, so selecting one gives an empty array. At most one VM is
            // ever returned.
            var vm = _tree.SelectedNode?.Tag as CObjectOibs;
            return vm == null ? new CObjectOibs[0] : new[] { vm };
        }

        public void SelectVm(CObjectOibs objectOibs)
        {
            // Only second-level VM nodes are searched. A VM hidden by the search text is not
            // found, and the selection is cleared.
            _tree.SelectedNode = _tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>())
                .FirstOrDefault(n => ((CObjectOibs)n.Tag).Id == objectOibs.Id);
        }

        private void Fill()
        {
            // BeginUpdate and EndUpdate keep the tree from repainting for each node.
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            foreach (var backup in _backups)
            {
                var node = _tree.Nodes.Add(backup.Name);
                // Case-insensitive substring match, so an empty search text matches every name. A
                // backup with no match still gets its node.
                foreach (var vm in CObjectOibs.GetByBackup(backup).Where(v => v.Name.IndexOf(_search.Text, StringComparison.OrdinalIgnoreCase) >= 0))
                    node.Nodes.Add(new TreeNode(vm.Name) { Tag = vm });
            }
            _tree.ExpandAll();
            _tree.EndUpdate();
        }
    }
}
