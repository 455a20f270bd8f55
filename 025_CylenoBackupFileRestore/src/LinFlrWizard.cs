/*
 * Hosts the guest file restore wizard for Linux machines: Get builds the form and hands it a
 * controller, and Init wires that controller into the page controls and picks a page layout from
 * what is already selected. The arranger removes and inserts the pages created by
 * InitializeComponent, so a page's index differs between layouts and the handlers compare pages
 * rather than fixed positions. A forward switch validates the page being left and then prepares
 * the page being entered, while a backward switch does neither. The log page reports restore start
 * and end, which blocks the wizard and sets the in-progress flag that the closing check reads.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Wizard;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Interaction.DataCollector;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Common;
using Cyleno.Backup.UI.Explorer;
using Cyleno.Backup.FileRestore.Properties;

namespace Cyleno.Backup.FileRestore
{
    public class LinFlrWizard : Form
    {
        /// <summary>
        /// Set by Finish so that FormClosing lets the form close without asking the user.
        /// </summary>
        private bool _closeImmediately;
        private LinFlrController _controller;
        private LinFlrWizardArranger _arranger;
        /// <summary>
        /// True between the log page's StartingRestore and RestoreDone events; while it is true on
        /// the log page, closing is refused.
        /// </summary>
        private bool _isInProgress;

        public LinFlrWizard()
        {
            InitializeComponent();
        }

        /// <summary>Layouts with the log page restore in the wizard; the others after Finish.</summary>
        internal bool HasLogPage => _wizard.WizardPages.Contains(_wpLog);

        public string Reason
        {
            get
            {
                return _wpcRestoreReason.Reason;
            }
        }

        /// <summary>
        /// The constructor only builds the designer controls, so Init must run before the form is
        /// used, or the handlers would reach a null controller.
        /// </summary>
        public static LinFlrWizard Get(CStartupParams startup)
        {
            var wiz = new LinFlrWizard();
            wiz.Init(LinuxFlrHelper.CreateController(startup));
            return wiz;
        }

        public void Init(LinFlrController controller)
        {
            _controller = controller;
            _controller.SetOwner(this);
            // Needs the page objects from InitializeComponent, which the constructor already ran;
            // the arranger keeps these references and later moves them in and out of
            // _wizard.WizardPages.
            _arranger = new LinFlrWizardArranger(_wpVirtualMachine, _wpRestorePoint, _wpReason, _wpApplienceConfig, _wpLog, _wpReadyToApply);
            _wizard.UseAdvancedHelp = !CUIManager.IsFullMode;
            _wizard.Init();
            _wizard.ChangePassType(WizardCtrl.EPassType.PASSTYPE_OK);
            // Runs after the wizard is initialised, because it reorders the wizard's pages and may
            // change its current page.
            InitPages();
        }

        private CLinuxFlrSpec GetSpec()
        {
            return _controller.ComposeFlrSpec(_wpcRestoreReason.Reason);
        }

        private void InitPages()
        {
            // This event wiring happens whatever the selection is; the branches below differ only
            // in layout, page setup and start page.
            _wpcVirtualMachines.OnSelectedBackuoChanged += _wpcBackups_OnSelectedBackuoChanged;
            _wpcRestorePoints.Init(_controller);
            _wpcAppliancePlatformCtrl.Init(_controller, _wizard);
            _wpcLog.StartingRestore += _wpcLog_StartingRestore;
            _wpcLog.RestoreDone += _wpcLog_RestoreDone;
            // With no VM preselected, Ready and Log are dropped, so the designer order VM, Restore
            // Point, Reason, Helper Appliance remains and the user starts by picking a VM.
            if (_controller.SelectedVm is null)
            {
                _arranger.ArrangeCommon(_wizard.WizardPages);
                _wpcVirtualMachines.Init(_controller, _wizard);
                _wpcRestorePoints.Init(_controller);
                _wpcRestorePoints.UpdateView();
                _wpcHpReadyToApplyPage.Init(_controller);
            }
            else if (!(_controller.SelectedRestorePoint is null) && _controller.SelectedRestorePoint.IsSanSnapshot())
            {
                // A SAN snapshot restore point is already chosen: only Reason, Ready and Log
                // remain, and the wizard jumps straight to Ready.
                _arranger.ArrangeForHPSnapshot(_wizard.WizardPages);
                _wpcHpReadyToApplyPage.Init(_controller);
                _arranger.SetStartPageForSnapshot(_wizard);
                _wpcHpReadyToApplyPage.UpdateView();
            }
            else
            {
                // A VM is chosen but no SAN snapshot point: its last restore point decides whether
                // the helper appliance page is needed.
                var oib = _controller.SelectedVm.LastOib;
                if (!(oib is null) && oib.IsSanSnapshot())
                {
                    // SAN layout: Restore Point, Reason, Ready, Log, starting on Restore Point.
                    _arranger.ArrangeForSanVM(_wizard.WizardPages);
                    _wpcRestorePoints.UpdateView();
                    _wpcHpReadyToApplyPage.Init(_controller);
                    _arranger.SetStartPageForVM(_wizard);
                }
                else
                {
                    // Non-SAN layout: Restore Point, Reason, Helper Appliance; Ready and Log are
                    // only put back through ArrangeForBackupSelection.
                    _arranger.ArrangeForVM(_wizard.WizardPages);
                    _wpcRestorePoints.UpdateView();
                    _wpcHpReadyToApplyPage.Init(_controller);
                    _arranger.SetStartPageForVM(_wizard);
                }
            }

            // The user setting is applied on top of the chosen layout: a missing reason page goes
            // back at position 1, and a disabled one is removed.
            if (Settings.Default.FlrWizardReasonPageShow)
            {
                if (!_wizard.WizardPages.Contains(_wpReason))
                    _wizard.WizardPages.Insert(1, _wpReason);
            }
            else if (_wizard.WizardPages.Contains(_wpReason))
                _wizard.WizardPages.Remove(_wpReason);
        }

        /// <summary>
        /// Raised by the VM page when another backup is picked; it swaps between the SAN pages
        /// (Ready, Log) and the Helper Appliance page and tells the controller to refresh.
        /// </summary>
        private void _wpcBackups_OnSelectedBackuoChanged(object sender, EventArgs e)
        {
            _arranger.ArrangeForBackupSelection(_wizard.WizardPages, _controller.IsSanSnapshot);
            _controller.RefreshNeeded = true;
        }

        private void _wizard_AfterSwitchPages(object sender, WizardCtrl.AfterSwitchPagesEventArgs e)
        {
            // Runs after the switch, so e.NewIndex already refers to the page now shown.
            CWizardPageHelper.SafeCommandExecute(() => Update(e.OldIndex, e.NewIndex));
        }

        private void _wizard_BeforeSwitchPages(object sender, WizardCtrl.BeforeSwitchPagesEventArgs e)
        {
            try
            {
                // Only Next is validated; going Back never checks the page being left.
                if (e.OldIndex < e.NewIndex)
                    e.Cancel = !Validate(e.OldIndex);
            }
            catch (Exception ex)
            {
                // An exception during validation is shown and keeps the wizard on the current
                // page.
                CCatcher.Show(ex);
                e.Cancel = true;
            }
        }

        private void _wizard_Cancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void _wizard_Finish(object sender, EventArgs e)
        {
            // Set before DialogResult because assigning DialogResult closes the modal form, and
            // FormClosing must see this flag to skip the exit prompt.
            _closeImmediately = true;
            CWizardPageHelper.SafeCommandExecute(SaveSettings);
            DialogResult = DialogResult.OK;
        }

        private void EpFLRWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Cancel and the title-bar close both go through ResolveClosing; an exception
                // there is shown and leaves e.Cancel unchanged.
                if (_closeImmediately)
                {
                    e.Cancel = false;
                }
                else if (!ResolveClosing())
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        private void _wpcLog_RestoreDone(object sender, EventArgs e)
        {
            ChangeBlockingState(false);
        }

        private void _wpcLog_StartingRestore(object sender, EventArgs e)
        {
            ChangeBlockingState(true);
        }

        private void ChangeBlockingState(bool block)
        {
            // Restore events may arrive on another thread; BeginInvoke re-enters this method on
            // the UI thread without waiting for it.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => ChangeBlockingState(block)));
                return;
            }

            if (block)
                _wizard.BlockOnCurrentPage();
            else
                _wizard.UnblockOnCurrentPage();
            // ResolveClosing reads this flag to refuse closing while a mount runs.
            _isInProgress = block;
        }

        private bool Validate(int oldPageIndex)
        {
            var page = _wizard.WizardPages[oldPageIndex];
            // The restore point page has its own checks; every other page uses the shared page
            // validation.
            return page == _wpRestorePoint ? RestorePointValidate() : CWizardPageHelper.Validate(page);
        }

        private void Update(int oldIndex, int newIndex)
        {
            using (var cursor = new CWaitCursor(this))
            {
                var page = _wizard.WizardPages[newIndex];
                // Pages are prepared only when entered with Next; going Back shows them as they
                // were left.
                if (oldIndex < newIndex)
                {
                    if (page == _wpReadyToApply)
                        _wpcHpReadyToApplyPage.Init(_controller.VmName);
                    if (page == _wpLog)
                    {
                        // GetSpec is passed as a method, so the spec is built from the reason text
                        // at the moment the log page calls it; from here on, Back is disabled.
                        _wpcLog.Init(GetSpec);
                        _wizard.DisallowBackward();
                    }

                    // Finish is turned off once the helper appliance page is reached.
                    if (page == _wpApplienceConfig)
                        _wizard.DisallowFinish();
                    CWizardPageHelper.UpdateView(page);
                }
            }
        }

        /// <summary>
        /// The setting is saved only while the page is enabled. Once the user turns it off, this
        /// wizard never turns it back on. A layout with the appliance page keeps its appliance
        /// settings for the next run.
        /// </summary>
        private void SaveSettings()
        {
            if (Settings.Default.FlrWizardReasonPageShow)
            {
                // The reason control's ShowPage becomes the new setting and is written at once; a
                // save failure is shown rather than thrown, so Finish still completes.
                Settings.Default.FlrWizardReasonPageShow = _wpcRestoreReason.ShowPage;
                SaveUserSettings();
            }
            if (_wizard.WizardPages.Contains(_wpApplienceConfig))
                _wpcAppliancePlatformCtrl.SaveSettings();
            DialogResult = DialogResult.OK;
        }

        private void SaveUserSettings()
        {
            try
            {
                // The lock serialises saves with any other code that locks the same settings
                // object.
                lock (Settings.Default)
                    Settings.Default.Save();
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }

        private bool ResolveClosing()
        {
            // During a mount on the log page the user cannot leave; otherwise leaving needs a Yes
            // answer.
            if (_wizard.WizardPages[_wizard.CurrentPageIndex] == _wpLog && _isInProgress)
            {
                Informer.Error("Please wait until backup is mounted.");
                return false;
            }

            return Informer.AskYesNo("Exit without restoring?") == Answer.Yes;
        }

        private bool RestorePointValidate()
        {
            // With an empty error text the switch is still refused, but no message is shown.
            if (!_wpcRestorePoints.Validate(out var err))
            {
                if (!string.IsNullOrEmpty(err))
                    Informer.Error(err);
                return false;
            }

            // For the EFT_HV_IP_HELPER_APPLIENCE type, the generation compatible with the chosen
            // restore point is fetched from the service and stored on the controller before the
            // next page opens.
            if (_controller.FlrType == ELinuxFlrType.EFT_HV_IP_HELPER_APPLIENCE)
                _controller.RecommendedGenerationForHvOib = (EHvGeneration)SCylenoBackupService.Instance.Session.GetHierarchyManagementService()
                 .GetHvHierarchyManagementService().GetCompatibleGenerationForOib(_controller.SelectedRestorePoint.Id);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components is not null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinFlrWizard));
            _wizard = new Cyleno.Backup.Common.Wizard.WizardCtrl();
            _wpVirtualMachine = new Cyleno.Backup.Common.Wizard.WizardPage();
            _wpcVirtualMachines = new Cyleno.Backup.UI.Explorer.ExplorerVMPage();
            _wpRestorePoint = new Cyleno.Backup.Common.Wizard.WizardPage();
            _wpcRestorePoints = new Cyleno.Backup.UI.Explorer.FexRestorePointPage();
            _wpReason = new Cyleno.Backup.Common.Wizard.WizardPage();
            _wpcRestoreReason = new Cyleno.Backup.UI.RestoreReasonCtrl();
            _wpApplienceConfig = new Cyleno.Backup.Common.Wizard.WizardPage();
            _wpcAppliancePlatformCtrl = new AppliancePlatformCtrl();
            _wpReadyToApply = new Cyleno.Backup.Common.Wizard.WizardPage();
            _wpcHpReadyToApplyPage = new Cyleno.Backup.UI.HpReadyToApplyPage();
            _wpLog = new Cyleno.Backup.Common.Wizard.WizardPage();
            _wpcLog = new Cyleno.Backup.UI.MountLogPage();
            _wpVirtualMachine.SuspendLayout();
            _wpRestorePoint.SuspendLayout();
            _wpReason.SuspendLayout();
            _wpApplienceConfig.SuspendLayout();
            _wpReadyToApply.SuspendLayout();
            _wpLog.SuspendLayout();
            SuspendLayout();
            // 
            // _wizard
            // 
            _wizard.BackColor = System.Drawing.SystemColors.Window;
            _wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            _wizard.HeaderImage = Cyleno.Backup.FileRestore.Properties.Resources.linux_restore_64;
            _wizard.HelpLink = null;
            _wizard.IsDpiAware = true;
            _wizard.Location = new System.Drawing.Point(0, 0);
            _wizard.MinimumSize = new System.Drawing.Size(720, 489);
            _wizard.Name = "_wizard";
            _wizard.NextButtonText = "&Next >";
            _wizard.Size = new System.Drawing.Size(720, 489);
            _wizard.TabIndex = 2;
            _wizard.WizardPages.Add(_wpVirtualMachine);
            _wizard.WizardPages.Add(_wpRestorePoint);
            _wizard.WizardPages.Add(_wpReason);
            _wizard.WizardPages.Add(_wpApplienceConfig);
            _wizard.WizardPages.Add(_wpReadyToApply);
            _wizard.WizardPages.Add(_wpLog);
            _wizard.BeforeSwitchPages += _wizard_BeforeSwitchPages;
            _wizard.AfterSwitchPages += _wizard_AfterSwitchPages;
            _wizard.Finish += _wizard_Finish;
            _wizard.Cancel += _wizard_Cancel;
            // 
            // _wpVirtualMachine
            // 
            _wpVirtualMachine.AdvancedHelpLink = null;
            _wpVirtualMachine.Controls.Add(_wpcVirtualMachines);
            _wpVirtualMachine.Description = "Choose the virtual machine you would like to perform file-level restore for. Note that you can only choose from backups registered in the Cyleno Backup console.";
            _wpVirtualMachine.Dock = System.Windows.Forms.DockStyle.Fill;
            _wpVirtualMachine.HelpLink = null;
            _wpVirtualMachine.HelpTopicId = "444";
            _wpVirtualMachine.Location = new System.Drawing.Point(10, 10);
            _wpVirtualMachine.Margin = new System.Windows.Forms.Padding(0);
            _wpVirtualMachine.Name = "_wpVirtualMachine";
            _wpVirtualMachine.Size = new System.Drawing.Size(529, 360);
            _wpVirtualMachine.TabIndex = 0;
            _wpVirtualMachine.Title = "Virtual Machine";
            // 
            // _wpcVirtualMachines
            // 
            _wpcVirtualMachines.ApplicationVmsEnabled = false;
            _wpcVirtualMachines.Dock = System.Windows.Forms.DockStyle.Fill;
            _wpcVirtualMachines.Location = new System.Drawing.Point(0, 0);
            _wpcVirtualMachines.Name = "_wpcVirtualMachines";
            _wpcVirtualMachines.Size = new System.Drawing.Size(529, 360);
            _wpcVirtualMachines.TabIndex = 0;
            _wpcVirtualMachines.Title = "Virtual machine:";
            // 
            // _wpRestorePoint
            // 
            _wpRestorePoint.AdvancedHelpLink = null;
            _wpRestorePoint.Controls.Add(_wpcRestorePoints);
            _wpRestorePoint.Description = "Choose the restore point you would like to restore files from.";
            _wpRestorePoint.Dock = System.Windows.Forms.DockStyle.Fill;
            _wpRestorePoint.HelpLink = null;
            _wpRestorePoint.HelpTopicId = "438";
            _wpRestorePoint.Location = new System.Drawing.Point(10, 10);
            _wpRestorePoint.Margin = new System.Windows.Forms.Padding(0);
            _wpRestorePoint.Name = "_wpRestorePoint";
            _wpRestorePoint.Size = new System.Drawing.Size(529, 360);
            _wpRestorePoint.TabIndex = 0;
            _wpRestorePoint.Title = "Restore Point";
            // 
            // _wpcRestorePoints
            // 
            _wpcRestorePoints.Dock = System.Windows.Forms.DockStyle.Fill;
            _wpcRestorePoints.Location = new System.Drawing.Point(0, 0);
            _wpcRestorePoints.Name = "_wpcRestorePoints";
            _wpcRestorePoints.Size = new System.Drawing.Size(529, 360);
            _wpcRestorePoints.TabIndex = 0;
            // 
            // _wpReason
            // 
            _wpReason.AdvancedHelpLink = null;
            _wpReason.Controls.Add(_wpcRestoreReason);
            _wpReason.Description = "Provide the reason for performing this restore. This information will be saved i" + "n the restore sessions history for later reference.";
            _wpReason.Dock = System.Windows.Forms.DockStyle.Fill;
            _wpReason.HelpLink = null;
            _wpReason.HelpTopicId = "440";
            _wpReason.Location = new System.Drawing.Point(10, 10);
            _wpReason.Margin = new System.Windows.Forms.Padding(0);
            _wpReason.Name = "_wpReason";
            _wpReason.Size = new System.Drawing.Size(529, 360);
            _wpReason.TabIndex = 0;
            _wpReason.Title = "Reason";
            // 
            // _wpcRestoreReason
            // 
            _wpcRestoreReason.Dock = System.Windows.Forms.DockStyle.Fill;
            _wpcRestoreReason.Location = new System.Drawing.Point(0, 0);
            _wpcRestoreReason.Name = "_wpcRestoreReason";
            _wpcRestoreReason.Size = new System.Drawing.Size(529, 360);
            _wpcRestoreReason.TabIndex = 2;
            // 
            // _wpApplienceConfig
            // 
            _wpApplienceConfig.AdvancedHelpLink = null;
            _wpApplienceConfig.Controls.Add(_wpcAppliancePlatformCtrl);
            _wpApplienceConfig.Description = "We have gathered all the required information to start the helper appliance.";
            _wpApplienceConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            _wpApplienceConfig.HelpLink = null;
            _wpApplienceConfig.HelpTopicId = "439";
            _wpApplienceConfig.Location = new System.Drawing.Point(10, 10);
            _wpApplienceConfig.Margin = new System.Windows.Forms.Padding(0);
            _wpApplienceConfig.Name = "_wpApplienceConfig";
            _wpApplienceConfig.Size = new System.Drawing.Size(529, 360);
            _wpApplienceConfig.TabIndex = 0;
            _wpApplienceConfig.Title = "Helper Appliance";
            // 
            // _wpcAppliancePlatformCtrl
            // 
            _wpcAppliancePlatformCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            _wpcAppliancePlatformCtrl.Location = new System.Drawing.Point(0, 0);
            _wpcAppliancePlatformCtrl.Name = "_wpcAppliancePlatformCtrl";
            _wpcAppliancePlatformCtrl.Size = new System.Drawing.Size(529, 360);
            _wpcAppliancePlatformCtrl.TabIndex = 0;
            // 
            // _wpReadyToApply
            // 
            _wpReadyToApply.AdvancedHelpLink = null;
            _wpReadyToApply.Controls.Add(_wpcHpReadyToApplyPage);
            _wpReadyToApply.Description = "Review the restore settings, and click Next to continue.";
            _wpReadyToApply.Dock = System.Windows.Forms.DockStyle.Fill;
            _wpReadyToApply.HelpLink = null;
            _wpReadyToApply.HelpTopicId = "319";
            _wpReadyToApply.Location = new System.Drawing.Point(10, 10);
            _wpReadyToApply.Margin = new System.Windows.Forms.Padding(0);
            _wpReadyToApply.Name = "_wpReadyToApply";
            _wpReadyToApply.Size = new System.Drawing.Size(529, 360);
            _wpReadyToApply.TabIndex = 0;
            _wpReadyToApply.Title = "Ready";
            // 
            // _wpcHpReadyToApplyPage
            // 
            _wpcHpReadyToApplyPage.Dock = System.Windows.Forms.DockStyle.Fill;
            _wpcHpReadyToApplyPage.Location = new System.Drawing.Point(0, 0);
            _wpcHpReadyToApplyPage.Name = "_wpcHpReadyToApplyPage";
            _wpcHpReadyToApplyPage.Size = new System.Drawing.Size(529, 360);
            _wpcHpReadyToApplyPage.TabIndex = 0;
            _wpcHpReadyToApplyPage.VmName = null;
            // 
            // _wpLog
            // 
            _wpLog.AdvancedHelpLink = null;
            _wpLog.Controls.Add(_wpcLog);
            _wpLog.Description = "Please wait while backup file is being mounted.";
            _wpLog.Dock = System.Windows.Forms.DockStyle.Fill;
            _wpLog.HelpLink = null;
            _wpLog.HelpTopicId = "321";
            _wpLog.Location = new System.Drawing.Point(10, 10);
            _wpLog.Margin = new System.Windows.Forms.Padding(0);
            _wpLog.Name = "_wpLog";
            _wpLog.Size = new System.Drawing.Size(529, 360);
            _wpLog.TabIndex = 0;
            _wpLog.Title = "Restore";
            // 
            // _wpcLog
            // 
            _wpcLog.Dock = System.Windows.Forms.DockStyle.Fill;
            _wpcLog.Location = new System.Drawing.Point(0, 0);
            _wpcLog.Name = "_wpcLog";
            _wpcLog.Size = new System.Drawing.Size(529, 360);
            _wpcLog.TabIndex = 0;
            // 
            // LinFlrWizard
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(720, 489);
            Controls.Add(_wizard);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LinFlrWizard";
            ShowIcon = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Guest File Restore Wizard";
            FormClosing += EpFLRWizard_FormClosing;
            _wpVirtualMachine.ResumeLayout(false);
            _wpRestorePoint.ResumeLayout(false);
            _wpReason.ResumeLayout(false);
            _wpApplienceConfig.ResumeLayout(false);
            _wpReadyToApply.ResumeLayout(false);
            _wpLog.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// _wizard owns the page list that the arranger reorders; the _wp fields are the pages and
        /// the _wpc fields are the controls placed inside them.
        /// </summary>
        private Common.Wizard.WizardCtrl _wizard;
        private Common.Wizard.WizardPage _wpVirtualMachine;
        private Common.Wizard.WizardPage _wpRestorePoint;
        private Common.Wizard.WizardPage _wpReadyToApply;
        private Common.Wizard.WizardPage _wpApplienceConfig;
        private Common.Wizard.WizardPage _wpReason;
        private Common.Wizard.WizardPage _wpLog;
        private AppliancePlatformCtrl _wpcAppliancePlatformCtrl;
        private ExplorerVMPage _wpcVirtualMachines;
        private FexRestorePointPage _wpcRestorePoints;
        private MountLogPage _wpcLog;
        private HpReadyToApplyPage _wpcHpReadyToApplyPage;
        private RestoreReasonCtrl _wpcRestoreReason;
    }
}
