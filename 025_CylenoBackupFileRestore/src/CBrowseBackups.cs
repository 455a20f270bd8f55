/*
 * A WinForms user control that lets the user pick one backed-up virtual machine from a tree of
 * backups and reports that choice to its host. Init stores the machine to preselect and the
 * replica flag, then reloads the tree from CBackup.GetBaskups4LinFlr and reselects that machine.
 * Selection changes from the tree are copied into _objectOibs and forwarded through the public
 * VmSelectionChanged event. The host reads the result through VMBackups and checks it with
 * Validate before going on.
 */
#region

using System;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.HierarchyObjectsSelectors.ObjectOibsSelector;
using Cyleno.Controls.TreeListView;

#endregion


namespace Cyleno.Backup.FileRestore
{
    public partial class CBrowseBackups : UserControl
    {
        #region Fields

        /// <summary>
        /// Holds the parent form's AcceptButton while the tree's searcher has focus, so the leave
        /// handler can put it back.
        /// </summary>
        private IButtonControl _prevAcceptButton;
        /// <summary>
        /// Set by Init and by every tree selection change, and reselected in the tree after each
        /// refresh.
        /// </summary>
        private CObjectOibs _objectOibs;
        private bool _isReplica;

        #endregion


        #region Constructors

        public CBrowseBackups()
        {
            InitializeComponent();
            _tlvBackups.MultiSelect = EMultiSelect.Disabled;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Returns _objectOibs when it is set, otherwise the first object selected in the tree, or
        /// null when nothing is selected.
        /// </summary>
        public CObjectOibs VMBackups
        {
            get
            {
                // Because the tree allows only single selection, the array here holds at most one
                // element in normal use.
                CObjectOibs[] selected = (_objectOibs == null)
                    ? _tlvBackups.GetSelectedObjs()
                    : new[] {_objectOibs};

                return (selected.Length == 0)
                    ? null
                    : selected[0];
            }
        }

        #endregion


        #region Methods

        public void Init(CObjectOibs objectOibs, bool isReplica)
        {
            _objectOibs = objectOibs;
            _isReplica = isReplica;

            BrowseBackupsRefresh();
        }

        /// <summary>
        /// Returns true only when a machine is selected and IsFailoved reports false for it.
        /// Otherwise it returns false and error carries the matching resource message.
        /// </summary>
        public bool Validate(out string error)
        {
            error = null;

            CObjectOibs objBackup = VMBackups;
            if (objBackup == null)
            {
                error = Properties.Resources.e_VMNotSelected;
            }
            else if (objBackup.IsFailoved())
            {
                error = Properties.Resources.e_VMIsOccupied;
            }

            return (error == null);
        }

        /// <summary>
        /// Rebuilds the tree each time it runs. Reselecting _objectOibs afterwards keeps the user's
        /// choice across a refresh.
        /// </summary>
        private void FillBackups()
        {
            CBackup[] backupOibs = CBackup.GetBaskups4LinFlr(_isReplica);
            _tlvBackups.Init(backupOibs, CBackedUpSearcherGroup.Create4ViAndHvVms(), EBackedUpObjectsSelectorMode.Default);

            if (_objectOibs != null)
            {
                _tlvBackups.SelectVm(_objectOibs);
            }
        }

        /// <summary>
        /// The finally block puts the saved cursor back even when loading throws, so the wait
        /// cursor is never left showing.
        /// </summary>
        private void BrowseBackupsRefresh()
        {
            Cursor savedCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                Log.Message("Refreshing backups browser.");
                FillBackups();
            }
            finally
            {
                Cursor.Current = savedCursor;
            }
        }
        #endregion


        #region Event handlers

        /// <summary>
        /// Each event handler catches its own exceptions and shows them through CCatcher, so a
        /// failed refresh does not leave the handler with an unhandled exception.
        /// </summary>
        private void _btnBackupsRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                BrowseBackupsRefresh();
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        private void _tlvBackups_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F5)
                {
                    BrowseBackupsRefresh();
                }
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        private void _tlvBackups_SearcherFocusEnter(object sender, EventArgs e)
        {
            try
            {
                if (ParentForm == null)
                {
                    return;
                }
                // This relies on the enter handler running before the leave handler. If leave ran
                // first, it would restore whatever is saved here, possibly null.
                _prevAcceptButton = ParentForm.AcceptButton;
                ParentForm.AcceptButton = null; //necessary for enter key handling in searcher
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        private void _tlvBackups_SearcherFocusLeave(object sender, EventArgs e)
        {
            try
            {
                if (ParentForm == null)
                {
                    return;
                }
                ParentForm.AcceptButton = _prevAcceptButton;
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        private void _tlvBackups_VmSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                var oibs = _tlvBackups.GetSelectedObjs();
                // An empty selection clears _objectOibs, so VMBackups then falls back to querying
                // the tree again.
                _objectOibs = oibs.Length > 0 ? oibs[0] : null;
                OnVmSelectionChanged();
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        #endregion


        #region Events

        public event EventHandler VmSelectionChanged;

        private void OnVmSelectionChanged()
        {
            // Copying the delegate to a local first means the null check and the call use the same
            // delegate, even if a handler unsubscribes between them.
            EventHandler temp = VmSelectionChanged;
            if (temp != null)
            {
                temp(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
