/*
 * A WinForms user control that lists the restore points of one backed-up machine, lets the user
 * choose one, and shows a summary of that choice. Update fills the list from
 * CObjectOibs.GetSortedOibs, skipping corrupted points, then selects an item. The list's selection
 * handler stores the chosen point in _selectedOib and refreshes the summary labels. Callers read
 * the result through RestorePoint, RestorePointId or GetRestorePoint, after calling Validate.
 */
#region

using System;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.UI;

#endregion


namespace Cyleno.Backup.FileRestore
{
    public partial class CBrowseRestorePoints : UserControl
    {
        #region Fields

        /// <summary>
        /// Changed only by the selection handler, and only when an item is actually selected.
        /// Because of this it survives Items.Clear in Update, which is how the previous choice can
        /// be selected again.
        /// </summary>
        private COib _selectedOib;

        #endregion


        #region Constructors

        public CBrowseRestorePoints()
        {
            InitializeComponent();
        }

        #endregion


        #region Methods

        public COib RestorePoint
        {
            get { return _selectedOib; }
        }

        /// <summary>
        /// Returns Guid.Empty when no restore point has been chosen.
        /// </summary>
        public Guid RestorePointId
        {
            get { return _selectedOib != null ? _selectedOib.Id : Guid.Empty; }
        }

        /// <summary>
        /// Unlike RestorePoint, this throws instead of returning null when nothing is selected.
        /// </summary>
        public COib GetRestorePoint()
        {
            COib result = RestorePoint;
            if (result != null)
                return result;

            throw ExceptionFactory.Create("Restore point isn't selected.");
        }
        #endregion


        #region Methods

        public void Update(CObjectOibs vmBackups)
        {
            if (vmBackups == null)
            {
                throw new ArgumentNullException("vmBackups");
            }

            // Clear last result
            lstRestorePoints.Items.Clear();

            // Add new results
            COib[] oibs = vmBackups.GetSortedOibs();

            // The sorted order from GetSortedOibs becomes the row order in the list.
            foreach (COib objOib in oibs)
            {
                // Skip corrupted restore points
                if ( objOib.IsCorrupted )
                    continue;

                ListViewItem lvi = CreateLvi(objOib);
                lstRestorePoints.Items.Add(lvi);
            }

            // Select the previous or the first item
            if (lstRestorePoints.Items.Count > 0)
            {
                // The first row is used when nothing was chosen before. When the previous point is
                // missing from the new list, SelectOib falls back to that same first row.
                COib oibSelect = _selectedOib ?? (COib) lstRestorePoints.Items[0].Tag;
                SelectOib(oibSelect);
            }
        }

        /// <summary>
        /// Items are matched by Id rather than by reference, because a refresh fills the list with
        /// new objects. The list must hold at least one item and oib must not be null. Setting
        /// Selected is what lets the selection handler update _selectedOib and the labels.
        /// </summary>
        public void SelectOib(COib oib)
        {
            foreach (ListViewItem item in lstRestorePoints.Items)
            {
                var temp = (COib) item.Tag;
                if (temp.Id == oib.Id)
                {
                    item.Selected = true;
                    return;
                }
            }

            lstRestorePoints.Items[0].Selected = true;
        }

        private static ListViewItem CreateLvi(COib oib)
        {
            // The first column shows the creation time and the second shows the type. Tag keeps
            // the COib so that SelectOib and the selection handler can cast it back.
            var result = new ListViewItem(oib.FormatCreationTime())
                                      {
                                          Tag = oib,
                                          SubItems = {oib.Type.ToString()}
                                      };
            return result;
        }

        #endregion


        #region Validation

        /// <summary>
        /// The check runs in two steps: first that a point is chosen, then that
        /// CCommonRestoreSourceValidator accepts it. Any exception turns into a false result, with
        /// its formatted message in error.
        /// </summary>
        public bool Validate(out string error)
        {
            try
            {
                error = null;

                COib objRp = RestorePoint;
                if (objRp == null)
                {
                    error = Properties.Resources.e_RPNotSelected;
                }

                bool isValid = (error == null);
                if (isValid)
                {
                    COibViewModelIrRestore viewModelIrRestore = new COibViewModelIrRestore(objRp);
                    isValid = CCommonRestoreSourceValidator.ValidateSource(viewModelIrRestore, out error);
                }

                return isValid;
            }
            catch (Exception ex)
            {
                error = CCatcher.FormatMessage(ex);
                return false;
            }
        }
        #endregion


        #region UI Utility Methods

        /// <summary>
        /// The labels are cleared first, so they stay blank when no point is chosen.
        /// </summary>
        private void UpdateControls()
        {
            m_lbVMName.Text = "";
            m_lbSourceHostName.Text = "";
            m_lbRestorePointDT.Text = "";

            COib objRestorePoint = RestorePoint;
            if (objRestorePoint != null)
            {
                // The host name stays empty when the lookup by ObjectId finds no object.
                var vm = SDbMethodsInterceptorThreadRouter.DbMethodsInterceptorInstance.FindObject(objRestorePoint.ObjectId);

                string sourceHostName = String.Empty;
                if (vm != null)
                {
                    sourceHostName = ((IObject) vm.Host).Name;
                }

                m_lbVMName.Text = objRestorePoint.DisplayName;
                m_lbSourceHostName.Text = sourceHostName;
                m_lbRestorePointDT.Text = objRestorePoint.FormatCreationTime();
            }
        }
        #endregion


        #region Events

        private void lstRestorePoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (lstRestorePoints.SelectedItems.Count > 0)
                {
                    _selectedOib = ((COib) lstRestorePoints.SelectedItems[0].Tag);
                }
                UpdateControls();
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        #endregion
    }
}
