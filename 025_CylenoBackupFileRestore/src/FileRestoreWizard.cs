/*
 * A Windows Forms wizard that walks through picking a backed-up machine, a restore point, a
 * restore reason and appliance settings, and turns them into a Linux file-level restore spec. The
 * constructor overloads decide which pages are shown and where the wizard starts, using the
 * arranger to reorder or drop pages once a selection is known. Moving between pages runs
 * validation of the page being left, but only when moving forward, then Update, which refreshes
 * whichever page is being entered. On the HP SAN path the mount log page builds its spec through
 * GetSpecFlrForHp and raises start and done events that lock and unlock the form.
 * SetRestoreSessionUid has to be called before that spec is first built, because the spec is
 * cached together with the session uid and lease id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Model;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.UI.Common;
using Cyleno.Controls;
using Cyleno.Backup.Core.Explorers;
using Cyleno.Backup.FileRestore.Properties;
using Cyleno.Backup.UI;
using Cyleno.Backup.Core.Restore.Linux;

namespace Cyleno.Backup.FileRestore
{
    public partial class FileRestoreWizard : Form
    {
        /// <summary>
        /// Page to select when the form loads; InitWizard sets it only when a machine or restore
        /// point was supplied, otherwise the wizard keeps its default selection.
        /// </summary>
        private WizardPage _firstPage;
        /// <summary>
        /// Built once from the seven page fields; Arrange and RemoveFirstPages reorder or remove
        /// entries in the wizard's page list.
        /// </summary>
        private readonly LinuxFlrWizardArranger _arranger;

        /// <summary>
        /// Cached spec for the HP SAN path, created on the first GetSpecFlrForHp call and reused
        /// afterwards, so later edits on the pages do not reach it.
        /// </summary>
        private CLinuxFlrSpec _flrSpec;
        
        /// <summary>
        /// Set together with _leaseId by SetRestoreSessionUid and copied into the cached spec.
        /// </summary>
        private CRestoreSessionUid _restoreSessionUid;
        
        private Guid _leaseId;

        /// <summary>
        /// Stays empty unless startup parameters supply an id or the restore point credentials
        /// check updates it by reference.
        /// </summary>
        private Guid _shareCredsId = Guid.Empty;

        /// <summary>
        /// Cleared while a restore runs; FormClosing cancels every close attempt while it is false.
        /// </summary>
        private bool _allowedClose = true;
        
        private FileRestoreWizard()
        {
            // Must run first because CreateArranger passes the page fields that
            // InitializeComponent creates; before it they are null.
            this.InitializeComponent();
            
            CAccessChecker.Init(CRemoteAclPermissions.Instance);

            LinuxFlrHelper.SetCache(new CHierarchyCache(new CLinFlrCacheInitializer()));

            _arranger = this.CreateArranger();

            // Settings are saved on every close; the overloads reach this through ": this()", so
            // each instance gets the same setup.
            this.Closing += this.FileRestoreWizard_Closing;
        }

        private void FileRestoreWizard_Closing(object sender, 
                                                System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // A failed save is only logged, so it never stops the form from closing.
                this.SaveWizardSettings();
            }
            catch (Exception ex)
            {
                Cyleno.Backup.Common.Log.Exception(ex);
            }
        }

        /// <summary>
        /// Preselects the machine and optionally one restore point; isReplica is passed on to the
        /// backups page.
        /// </summary>
        private FileRestoreWizard(CObjectOibs objectOibs, COib oib = null, bool isReplica = false)
            : this()
        {
            this.InitWizard(objectOibs, oib, isReplica);
        }

        private FileRestoreWizard(CStartupParams startup)
            : this()
        {
            // Without ObjectOibs nothing is preselected and the wizard keeps the full page list.
            if (startup.ObjectOibs != null)
            {
                // The caller's credentials id becomes the starting value that the restore point
                // credentials check may replace.
                _shareCredsId = startup.CredentialsId;

                var objOibs = startup.ObjectOibs;

                InitWizard(objOibs, startup.Oib, startup.IsReplica);

                // The machine is already chosen, so the welcome, backups and reason pages are
                // dropped; each removal is guarded by Contains so a page no longer in the list is
                // skipped.
                if (_wizard.WizardPages.Contains(_wpBegin))
                    _wizard.WizardPages.Remove(_wpBegin);

                if (_wizard.WizardPages.Contains(_wpBrowseBackups))
                    _wizard.WizardPages.Remove(_wpBrowseBackups);

                if (_wizard.WizardPages.Contains(_wpReason))
                    _wizard.WizardPages.Remove(_wpReason);
            }
        }

        public bool IsHpSan
        {
            // True only when a backup is selected and its job target type is HP SAN;
            // IsHpSanRestore checks the job type instead, so the two can differ.
            get { return _wpcBrowseBackups.VMBackups != null &&
                    _wpcBrowseBackups.VMBackups.Backup.JobTargetType == CDbBackupJobInfo.ETargetType.EHpSanBackup; }
        }

        // -----------------------------------------------------------------------------------------

        private void formLinuxFileRestoreWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_allowedClose)
            {
                // Blocks closing while the mount log reports a restore in progress.
                e.Cancel = true;
                return;
            }
            
            Cursor = Cursor.Current;
        }

        private void wizard_WizardLoaded(object sender, EventArgs e)
        {
            try
            {
                // Runs when the wizard control loads, so the welcome page setting is applied after
                // the constructors have shaped the page list.
                this.CheckBeginPage();
                
                this.SetTapStop(); // In case of blocked UI fist page TabStop setting is not performed. We need hook after OnLoad().
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        private void wizard_Finish(object sender, EventArgs e)
        {
        }

        private void wizard_BeforeSwitchPages(object sender, Wizard.BeforeSwitchPagesEventArgs e)
        {
            try
            {
                // Only forward moves are validated; going back is never blocked. Any exception
                // also cancels the switch.
                if (e.OldIndex < e.NewIndex)
                {
                    e.Cancel = !Validate(e.OldIndex);
                }
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
                e.Cancel = true;
            }
        }

        private void wizard_AfterSwitchPages(object sender, Wizard.AfterSwitchPagesEventArgs e)
        {
            try
            {
                // SetTapStop follows Update because Update can change the page list.
                Update(e.OldIndex, e.NewIndex);

                SetTapStop();
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        private void SetTapStop()
        {
            var selectedPageIndex = _wizard.WizardPages.IndexOf(_wizard.SelectedPage);
            // IndexOf gives -1 when no page is selected; clamping to 0 makes the first page the
            // one that keeps tab stops.
            selectedPageIndex = selectedPageIndex < 0 ? 0 : selectedPageIndex;

            foreach (WizardPage page in _wizard.WizardPages)
            {
                var isCurrentPage = selectedPageIndex == _wizard.WizardPages.IndexOf(page);

                // Only direct children of each page are switched; controls nested deeper keep
                // their own TabStop.
                foreach (Control control in page.Controls)
                {
                    control.TabStop = isCurrentPage;
                }
            }
        }

        private void _wpcEnd_ApplianceHostSelected(object sender, EventArgs e)
        {
            try
            {
                // Update disables Cancel on entering the end page, and choosing an appliance host
                // re-enables it.
                _wizard.CancelEnabled = true;
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        private void FileRestoreWizard_Load(object sender, EventArgs e)
        {
            try
            {
                // The preselected first page is applied here, after the constructor has already
                // arranged the pages.
                if (_firstPage != null)
                {
                    _wizard.SelectedPage = _firstPage;
                    _wizard.ActiveControl = _firstPage;
                    SetTapStop();
                }

                // Runs even without a first page so the help topic matches whatever page is shown.
                UpdateHelpLinks(_wizard.SelectedPage);
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        private void _wpcBrowseBackups_VmSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Update help link if necessary
                UpdateHelpLinks(_wpBrowseBackups);
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        // -----------------------------------------------------------------------------------------

        #region Wizard Pages

        public CLinuxFlrSpec ComposeFlrSpec(CRestoreSessionUid restoreSessionUid, CLeaseUid leaseUid)
        {
            // Reads appliance settings from the end page and unwraps the lease uid;
            // GetSpecFlrForHp builds the same kind of spec from the ready-to-apply page instead.
            return new CLinuxFlrSpec(_wpcEnd.ApplianceHost.Name,
                                    _wpcEnd.ApplianceHost.Id,
                                    _wpcEnd.ApplianceNetworkInfo,
                                    _wpcEnd.ProductionNetworkVlanId,
                                    _wpcEnd.ApplianceResourcePoolRef,
                                    _wpcBrowseRestorePoints.RestorePointId,
                                    _wpcReason.Reason, 
                                    _wpcEnd.UseStaticIp,
                                    _wpcEnd.StaticIp, 
                                    _wpcEnd.SubnetworkMask, 
                                    _wpcEnd.DefaultGateway, 
                                    _wpcEnd.StartFtp, 
                                    _shareCredsId, 
                                    _wpcEnd.UseNovell,
                                    restoreSessionUid, 
                                    leaseUid.Uid);
        }

        public Guid RestorePointId
        {
            // Requires a restore point to be selected on the restore points page.
            get { return _wpcBrowseRestorePoints.RestorePoint.Id; }
        }

        public string Reason
        {
            get { return _wpcReason.Reason; }
        }

        public Guid ShareCredsId
        {
            get { return _shareCredsId; }
        }

        private CObjectOibs VMBackups
        {
            get { return _wpcBrowseBackups.VMBackups; }
        }

        private CStorage GetSourceStorage()
        {
            // Storage of the selected restore point, passed to the end page when its appliance
            // settings load.
            return _wpcBrowseRestorePoints.RestorePoint.GetStorage();
        }

        #endregion

        // -----------------------------------------------------------------------------------------

        private void CheckBeginPage()
        {
            // When the setting is off the welcome page is removed as the wizard loads.
            if (!Settings.Default.ShowBeginPage)
            {
                _wizard.WizardPages.Remove(_wpBegin);
                Cyleno.Backup.Common.Log.Message("Begin page was skipped.");
            }
        }

        private void SaveWizardSettings()
        {
            // The setting can only go from shown to hidden: once false, the checkbox is no longer
            // read.
            if (Settings.Default.ShowBeginPage)
                Settings.Default.ShowBeginPage = !cbHideFirstStep.Checked;

            Settings.Default.Save();
        }

        private bool Validate(int oldPageIndex)
        {
            // The previous cursor is restored in finally, so early returns and exceptions still
            // reset the wait cursor.
            var cursor = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                var oldPage = _wizard.WizardPages[oldPageIndex];

                // The backups and restore points pages use their own validators and skip the
                // generic page validation below.
                if (oldPage == _wpBrowseBackups)
                {
                    return BrowseBackupsValidate();
                }
                else if (oldPage == _wpBrowseRestorePoints)
                {
                    return BrowseRestorePointsValidate();
                }

                var prevValidate = CWizardPageHelper.Validate(oldPage);
                if (!prevValidate)
                    return false;

                // Leaving the review page with a Hyper-V restore point also checks that the chosen
                // appliance host is compatible with it.
                if (oldPage == _wpReadyToApply)
                {
                    var restorePoint = _wpcBrowseRestorePoints.GetRestorePoint();
                    if (restorePoint.Type == COibInfo.EType.EHvOib)
                    {
                        var applianceHost = _wpcReadyToApply.GetApplianceHost();
                        var host = new CHost(applianceHost);
                        return CRestoreWizardController.CheckHostCompatibilityVmVmfs(host, restorePoint, LinuxFlrHelper.ViHierarchyCache);
                    }
                }

                return true;
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        private bool BrowseBackupsValidate()
        {
            string error;
            if (!_wpcBrowseBackups.Validate(out error))
            {
                // An empty error blocks the move without showing a message.
                if (!string.IsNullOrEmpty(error))
                    Cyleno.Backup.Common.Informer.Error(error);
                
                return false;
            }

            return true;
        }

        private bool BrowseRestorePointsValidate()
        {
            string error;
            if (!_wpcBrowseRestorePoints.Validate(out error))
            {
                if (!string.IsNullOrEmpty(error))
                    Cyleno.Backup.Common.Informer.Error(error);

                return false;
            }

            // For Hyper-V backups the compatible generation comes from the service and is pushed
            // to the end page before that page loads its settings.
            if (GetTypeFlr() == ELinuxFlrType.Hv)
            {
                _wpcEnd.RecommendedGenerationForHvOib = (EHvGeneration)SCylenoBackupService.Instance.Session.GetHierarchyManagementService().GetHvHierarchyManagementService().GetCompatibleGenerationForOib(_wpcBrowseRestorePoints.RestorePoint.Id);
            }
            
            // May ask for share credentials and updates _shareCredsId by reference; a false result
            // keeps the wizard on this page.
            if (!CRestoreCredentialsHelper.OibPathCredentialsValidateWithRequest(_wpcBrowseRestorePoints.RestorePoint, ref _shareCredsId))
            {
                return false;
            }
            
            return true;
        }

        private void Update(int oldPageIndex, int newPageIndex)
        {
            var cursor = Cursor.Current;
            
            try
            {
                var oldPage = _wizard.WizardPages[oldPageIndex];
                var newPage = _wizard.WizardPages[newPageIndex];

                // Going from review to the mount log relabels Cancel as Finish and refreshes the
                // log view.
                if (oldPage == _wpReadyToApply && newPage == _wpMountLog)
                {
                    _wizard.CancelText = "Finish";
                    _wpcMountLog.UpdateView();
                }

                // Only on forward moves from the backups page: pages are rearranged for HP SAN or
                // not, and restore points reload for the current machine, so a changed selection
                // refreshes the list.
                if (oldPage == _wpBrowseBackups && oldPageIndex < newPageIndex)
                {
                    _arranger.Arrange(_wizard.WizardPages, IsHpSan);

                    BrowseRestorePointsUpdate();
                }

                // Re-initialised with the machine name on each forward entry; VMBackups must be
                // set by then or this throws.
                if (oldPageIndex < newPageIndex && newPage == this._wpReadyToApply)
                {
                    this._wpcReadyToApply.Init(this.VMBackups.Obj.Name);
                    this._wpcReadyToApply.UpdateView();
                }

                if (newPage == _wpEnd)
                {
                    // Cancel stays off on the end page until an appliance host is selected; every
                    // other page turns it back on.
                    _wizard.CancelEnabled = false;
                    UpdateEndPage();
                }
                else
                    _wizard.CancelEnabled = true;
                
                UpdateHelpLinks(newPage);
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        private void UpdateEndPage()
        {
            try
            {
                var typeFlr = GetTypeFlr();
                // Load failures are shown with this form as owner and not rethrown, so the page
                // switch still completes.
                _wpcEnd.LoadApplianceSettings(typeFlr, GetSourceStorage());
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex, this);
            }
        }

        private ELinuxFlrType GetTypeFlr()
        {
            // Any platform other than Hyper-V is treated as VMware.
            return VMBackups.Backup.BackupPlatform != EPlatform.EHyperV ?
                ELinuxFlrType.VMware : ELinuxFlrType.Hv;
        }

        private void BrowseRestorePointsUpdate()
        {
            Cyleno.Backup.Common.Log.Message("Refreshing restore points."); // For successfull scenario.
            _wpcBrowseRestorePoints.Update(VMBackups);
        }

        private void UpdateHelpLinks(WizardPage page)
        {
            // Detect scenario
            bool isHpSanRestore = IsHpSanRestore();

            // A null page, as InitWizard passes before any page is chosen, gets the same topic as
            // the welcome page.
            if (page == null || page == _wpBegin)
            {
                CProductHelper.SetHelpTopic(this, SBackupOptions.IsFullMode(), "437");

                return;
            }
            // The backups, restore points and reason pages choose a separate topic when the backup
            // is an HP SAN sync job; a page matching no branch leaves the topic unchanged.
            if (page == _wpBrowseBackups)
            {
                if (isHpSanRestore)
                {
                    CProductHelper.SetHelpTopic(this, SBackupOptions.IsFullMode(), "323");
                    
                    return;
                }

                CProductHelper.SetHelpTopic(this, SBackupOptions.IsFullMode(), "444");

                return;
            }
            if (page == _wpBrowseRestorePoints)
            {
                if (isHpSanRestore)
                {
                    CProductHelper.SetHelpTopic(this, SBackupOptions.IsFullMode(), "320");

                    return;
                }

                CProductHelper.SetHelpTopic(this, SBackupOptions.IsFullMode(), "438");

                return;
            }
            if (page == _wpReason)
            {
                if (isHpSanRestore)
                {
                    CProductHelper.SetHelpTopic(this, SBackupOptions.IsFullMode(), "706");

                    return;
                }
                else
                {
                    CProductHelper.SetHelpTopic(this, SBackupOptions.IsFullMode(), "440");

                    return;
                }
            }
            if (page == _wpReadyToApply)
            {
                CProductHelper.SetHelpTopic(this, SBackupOptions.IsFullMode(), "321");

                return;
            }
            if (page == _wpMountLog)
            {
                CProductHelper.SetHelpTopic(this, SBackupOptions.IsFullMode(), "321");

                return;
            }
            if (page == _wpEnd)
            {
                CProductHelper.SetHelpTopic(this, SBackupOptions.IsFullMode(), "441");

                return;
            }
        }

        private bool IsHpSanRestore()
        {
            var backups = _wpcBrowseBackups.VMBackups;

            // No selected backup counts as not HP SAN.
            if (backups == null)
            {
                return false;
            }

            if (backups.Backup.Info.JobType == EDbJobType.EHpSanBackupSync)
            {
                return true;
            }

            return false;
        }

        // -----------------------------------------------------------------------------------------

        internal static FileRestoreWizard CreateWizard(CStartupParams startup)
        {
            // Free context uses the startup overload that drops the leading pages; the non-HP SAN
            // path ignores startup.Oib, and the HP SAN path passes the Oib but not isReplica.
            if (startup.IsFreeContext)
                return new FileRestoreWizard(startup);
            else if (!startup.IsHpSan)
                return new FileRestoreWizard(startup.ObjectOibs, isReplica:startup.IsReplica);

            return new FileRestoreWizard(startup.ObjectOibs, startup.Oib);
        }

        private LinuxFlrWizardArranger CreateArranger()
        {
            return new LinuxFlrWizardArranger(_wpBegin, _wpBrowseBackups, _wpBrowseRestorePoints, _wpReason, _wpReadyToApply, _wpMountLog, _wpEnd);
        }

        private void InitWizard(CObjectOibs objectOibs = null, COib oib = null, bool isReplica = false)
        {
            // Set before pages exist, using the null-page topic.
            UpdateHelpLinks(null);

            InitPages(objectOibs, oib, isReplica);

            // A given restore point on HP SAN removes the leading pages and starts at review; any
            // other preselected machine starts at restore points; with neither, no arranging and
            // no first page.
            if (oib != null && IsHpSan)
            {
                _arranger.Arrange(_wizard.WizardPages, true);
                _arranger.RemoveFirstPages(true, _wizard.WizardPages);
                this._firstPage = _wpReadyToApply;

                return;
            }
            else if (objectOibs != null)
            {
                _arranger.Arrange(_wizard.WizardPages, IsHpSan);
                _firstPage = _wpBrowseRestorePoints;
            }
        }

        private void InitPages(CObjectOibs objectOibs = null, COib oib = null, bool isReplica = false)
        {
            // Must run first because VMBackups reads its value back from this control.
            _wpcBrowseBackups.Init(objectOibs, isReplica);
            
            // The mount log gets a factory instead of a spec, so the spec is only built when the
            // mount log asks for it.
            _wpcMountLog.Init(GetSpecFlrForHp);
            _wpcMountLog.StartingRestore += StartingRestore;
            _wpcMountLog.RestoreDone += RestoreDone;

            // VMBackups is null when no machine was supplied, and the pages stay empty until the
            // user picks one.
            if (VMBackups != null)
            {
                _wpcBrowseRestorePoints.Update(VMBackups);
                if (oib != null)
                {
                    // A given restore point is preselected and its machine name handed to the
                    // review page.
                    _wpcReadyToApply.Init(oib.VmName);
                    _wpcBrowseRestorePoints.SelectOib(oib);
                }
            }
        }

        #region Hp san wizard support
        private void StartingRestore(object sender, EventArgs e)
        {
            BlockCurrentPage();
        }

        private void RestoreDone(object sender, EventArgs e)
        {
            EnabledCancelButton();
        }

        private void BlockCurrentPage()
        {
            // The restore events may arrive off the UI thread; Invoke reruns this method on the UI
            // thread and waits for it.
            if (this.InvokeRequired)
            {
                this.Invoke((Action)BlockCurrentPage);
                return;
            }

            // Navigation, Cancel and closing stay locked until RestoreDone.
            _wizard.CancelEnabled = false;
            _wizard.NextEnabled = false;
            _wizard.BackEnabled = false;
            _allowedClose = false;
        }

        private void EnabledCancelButton()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Action)EnabledCancelButton);
                return;
            }

            // Only Cancel and closing come back; Next and Back stay disabled, so the wizard can
            // only be left.
            _wizard.CancelEnabled = true;
            _wizard.NextEnabled = false;
            _wizard.BackEnabled = false;
            _allowedClose = true;
        }

        private CLinuxFlrSpec GetSpecFlrForHp()
        {
            // Built once on first call; the VLAN id is fixed at 0 and appliance settings come from
            // the review page rather than the end page.
            return _flrSpec ?? (_flrSpec = new CLinuxFlrSpec(_wpcReadyToApply.ApplianceHost.Name,
                                _wpcReadyToApply.ApplianceHost.Id,
                                _wpcReadyToApply.ApplianceNetworkInfo,
                                0,
                                _wpcReadyToApply.ApplianceResourcePoolRef,
                                _wpcBrowseRestorePoints.RestorePointId,
                                _wpcReason.Reason,
                                _wpcReadyToApply.UseStaticIp,
                                _wpcReadyToApply.StaticIp,
                                _wpcReadyToApply.SubnetworkMask,
                                _wpcReadyToApply.DefaultGateway,
                                _wpcReadyToApply.StartFtp,
                                _shareCredsId,
                                _wpcReadyToApply.UseNovell,
                                _restoreSessionUid,
                                _leaseId));
        }
        #endregion

        #region Linux FLR init support
        internal void SetRestoreSessionUid(CRestoreSessionUid restoreSessionUid, System.Guid leaseId)
        {
            // Only reaches the spec if called before the mount log first asks for it, because the
            // spec is cached.
            _restoreSessionUid = restoreSessionUid;
            _leaseId = leaseId;
        }
        #endregion
    }
}
