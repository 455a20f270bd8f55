using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Controls;
using Cyleno.Backup.UI;

namespace Cyleno.Backup.FileRestore
{
    partial class FileRestoreWizard : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Wizard _wizard;
        private WizardPage _wpBrowseBackups;
        private WizardPage _wpBegin;
        private WizardPage _wpBrowseRestorePoints;
        private WizardPage _wpEnd;
        private CheckBox cbHideFirstStep;
        private Label label2;
        private Label label6;
        private CBrowseBackups _wpcBrowseBackups;
        private CBrowseRestorePoints _wpcBrowseRestorePoints;
        private AppliancePlatformCtrl _wpcEnd;
        private WizardPage _wpReason;
        private RestoreReasonCtrl _wpcReason;
        private WizardPage _wpReadyToApply;
        private HpReadyToApplyPage _wpcReadyToApply;
        private WizardPage _wpMountLog;
        private MountLogPage _wpcMountLog;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileRestoreWizard));
            this._wizard = new Cyleno.Controls.Wizard();
            this._wpBegin = new Cyleno.Controls.WizardPage();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbHideFirstStep = new System.Windows.Forms.CheckBox();
            this._wpBrowseBackups = new Cyleno.Controls.WizardPage();
            this._wpcBrowseBackups = new Cyleno.Backup.FileRestore.CBrowseBackups();
            this._wpBrowseRestorePoints = new Cyleno.Controls.WizardPage();
            this._wpcBrowseRestorePoints = new Cyleno.Backup.FileRestore.CBrowseRestorePoints();
            this._wpReason = new Cyleno.Controls.WizardPage();
            this._wpcReason = new Cyleno.Backup.UI.RestoreReasonCtrl();
            this._wpReadyToApply = new Cyleno.Controls.WizardPage();
            this._wpcReadyToApply = new Cyleno.Backup.UI.HpReadyToApplyPage();
            this._wpMountLog = new Cyleno.Controls.WizardPage();
            this._wpcMountLog = new Cyleno.Backup.UI.MountLogPage();
            this._wpEnd = new Cyleno.Controls.WizardPage();
            this._wpcEnd = new AppliancePlatformCtrl();
            this._wizard.SuspendLayout();
            this._wpBegin.SuspendLayout();
            this._wpBrowseBackups.SuspendLayout();
            this._wpBrowseRestorePoints.SuspendLayout();
            this._wpReason.SuspendLayout();
            this._wpReadyToApply.SuspendLayout();
            this._wpMountLog.SuspendLayout();
            this._wpEnd.SuspendLayout();
            this.SuspendLayout();
            // 
            // _wizard
            // 
            this._wizard.Controls.Add(this._wpBrowseBackups);
            this._wizard.Controls.Add(this._wpBegin);
            this._wizard.Controls.Add(this._wpBrowseRestorePoints);
            this._wizard.Controls.Add(this._wpReason);
            this._wizard.Controls.Add(this._wpReadyToApply);
            this._wizard.Controls.Add(this._wpMountLog);
            this._wizard.Controls.Add(this._wpEnd);
            this._wizard.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._wizard.HeaderImage = global::Cyleno.Backup.FileRestore.Properties.Resources.linux_restore_64;
            this._wizard.HeaderTitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._wizard.Location = new System.Drawing.Point(0, 0);
            this._wizard.Name = "_wizard";
            this._wizard.Size = new System.Drawing.Size(536, 367);
            this._wizard.SizeWizard = new System.Drawing.Size(552, 405);
            this._wizard.TabIndex = 5;
            this._wizard.TabStop = false;
            this._wizard.WelcomeImage = global::Cyleno.Backup.FileRestore.Properties.Resources.side_wizards;
            this._wizard.WelcomeTitleFont = new System.Drawing.Font("Verdana", 12.25F, System.Drawing.FontStyle.Bold);
            this._wizard.WizardPages.AddRange(new Cyleno.Controls.WizardPage[] {
            this._wpBegin,
            this._wpBrowseBackups,
            this._wpBrowseRestorePoints,
            this._wpReason,
            this._wpReadyToApply,
            this._wpMountLog,
            this._wpEnd});
            this._wizard.BeforeSwitchPages += new Cyleno.Controls.Wizard.BeforeSwitchPagesEventHandler(this.wizard_BeforeSwitchPages);
            this._wizard.AfterSwitchPages += new Cyleno.Controls.Wizard.AfterSwitchPagesEventHandler(this.wizard_AfterSwitchPages);
            this._wizard.Finish += new System.EventHandler(this.wizard_Finish);
            this._wizard.Load += new System.EventHandler(this.wizard_WizardLoaded);
            // 
            // _wpBegin
            // 
            this._wpBegin.Controls.Add(this.label6);
            this._wpBegin.Controls.Add(this.label2);
            this._wpBegin.Controls.Add(this.cbHideFirstStep);
            this._wpBegin.Description = "This wizard will guide you through performing file-level restore from image-level" +
                " VM backup created by Cyleno Backup.";
            this._wpBegin.Location = new System.Drawing.Point(0, 0);
            this._wpBegin.Name = "_wpBegin";
            this._wpBegin.Size = new System.Drawing.Size(536, 319);
            this._wpBegin.Style = Cyleno.Controls.WizardPageStyle.Begin;
            this._wpBegin.TabIndex = 0;
            this._wpBegin.Title = "Welcome to the Multi-OS File Level Restore Wizard";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.SystemColors.Window;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(171, 90);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(319, 40);
            this.label6.TabIndex = 1;
            this.label6.Text = "Please note that for Windows guests, you can perform instant file-level restores d" +
                "irectly from Cyleno Backup user interface, without employing the virtual applianc" +
                "e.";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Window;
            this.label2.Location = new System.Drawing.Point(171, 140);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(318, 28);
            this.label2.TabIndex = 1;
            this.label2.Text = "Refer to the Cyleno Backup release notes document for the most up-to-date informati" +
                "on on supported guest file systems.";
            // 
            // cbHideFirstStep
            // 
            this.cbHideFirstStep.AutoSize = true;
            this.cbHideFirstStep.BackColor = System.Drawing.SystemColors.Window;
            this.cbHideFirstStep.Location = new System.Drawing.Point(174, 305);
            this.cbHideFirstStep.Name = "cbHideFirstStep";
            this.cbHideFirstStep.Size = new System.Drawing.Size(150, 17);
            this.cbHideFirstStep.TabIndex = 0;
            this.cbHideFirstStep.Text = "Don\'t show this step again";
            this.cbHideFirstStep.UseVisualStyleBackColor = false;
            // 
            // _wpBrowseBackups
            // 
            this._wpBrowseBackups.Controls.Add(this._wpcBrowseBackups);
            this._wpBrowseBackups.Description = "Choose the virtual machine you would like to perform file-level restore for. Not" +
                "e that you can only choose from backups registered in the Cyleno Backup console.";
            this._wpBrowseBackups.Location = new System.Drawing.Point(0, 0);
            this._wpBrowseBackups.Name = "_wpBrowseBackups";
            this._wpBrowseBackups.Size = new System.Drawing.Size(536, 319);
            this._wpBrowseBackups.TabIndex = 12;
            this._wpBrowseBackups.Title = "Virtual Machine";
            // 
            // _wpcBrowseBackups
            // 
            this._wpcBrowseBackups.Location = new System.Drawing.Point(20, 77);
            this._wpcBrowseBackups.Name = "_wpcBrowseBackups";
            this._wpcBrowseBackups.Size = new System.Drawing.Size(510, 238);
            this._wpcBrowseBackups.TabIndex = 1;
            this._wpcBrowseBackups.TabStop = false;
            this._wpcBrowseBackups.VmSelectionChanged += new System.EventHandler(this._wpcBrowseBackups_VmSelectionChanged);
            // 
            // _wpBrowseRestorePoints
            // 
            this._wpBrowseRestorePoints.Controls.Add(this._wpcBrowseRestorePoints);
            this._wpBrowseRestorePoints.Description = "Choose the restore point you would like to restore files from.";
            this._wpBrowseRestorePoints.Location = new System.Drawing.Point(0, 0);
            this._wpBrowseRestorePoints.Name = "_wpBrowseRestorePoints";
            this._wpBrowseRestorePoints.Size = new System.Drawing.Size(546, 329);
            this._wpBrowseRestorePoints.TabIndex = 13;
            this._wpBrowseRestorePoints.Title = "Restore Point";
            // 
            // _wpcBrowseRestorePoints
            // 
            this._wpcBrowseRestorePoints.Location = new System.Drawing.Point(20, 77);
            this._wpcBrowseRestorePoints.Name = "_wpcBrowseRestorePoints";
            this._wpcBrowseRestorePoints.Size = new System.Drawing.Size(510, 238);
            this._wpcBrowseRestorePoints.TabIndex = 2;
            this._wpcBrowseRestorePoints.TabStop = false;
            // 
            // _wpReason
            // 
            this._wpReason.Controls.Add(this._wpcReason);
            this._wpReason.Description = "Provide the reason for performing this restore. This information will be saved i" +
                "n the restore sessions history for later reference.";
            this._wpReason.Location = new System.Drawing.Point(0, 0);
            this._wpReason.Name = "_wpReason";
            this._wpReason.Size = new System.Drawing.Size(546, 329);
            this._wpReason.TabIndex = 15;
            this._wpReason.Title = "Restore Reason";
            // 
            // _wpcReason
            // 
            this._wpcReason.Location = new System.Drawing.Point(20, 77);
            this._wpcReason.Name = "_wpcReason";
            this._wpcReason.Reason = "";
            this._wpcReason.Size = new System.Drawing.Size(508, 239);
            this._wpcReason.TabIndex = 3;
            this._wpcReason.TabStop = false;
            // 
            // _wpReadyToApply
            // 
            this._wpReadyToApply.Controls.Add(this._wpcReadyToApply);
            this._wpReadyToApply.Description = "Review the restore settings, and click Next to continue.";
            this._wpReadyToApply.Location = new System.Drawing.Point(0, 0);
            this._wpReadyToApply.Name = "_wpReadyToApply";
            this._wpReadyToApply.Size = new System.Drawing.Size(546, 329);
            this._wpReadyToApply.TabIndex = 16;
            this._wpReadyToApply.Title = "Ready to Apply";
            // 
            // _wpcReadyToApply
            // 
            this._wpcReadyToApply.Location = new System.Drawing.Point(20, 77);
            this._wpcReadyToApply.Name = "_wpcReadyToApply";
            this._wpcReadyToApply.Size = new System.Drawing.Size(510, 238);
            this._wpcReadyToApply.TabIndex = 4;
            this._wpcReadyToApply.TabStop = false;
            this._wpcReadyToApply.VmName = null;
            // 
            // _wpMountLog
            // 
            this._wpMountLog.Controls.Add(this._wpcMountLog);
            this._wpMountLog.Description = "Please wait while restore is being initiated.";
            this._wpMountLog.Location = new System.Drawing.Point(0, 0);
            this._wpMountLog.Name = "_wpMountLog";
            this._wpMountLog.Size = new System.Drawing.Size(546, 329);
            this._wpMountLog.TabIndex = 17;
            this._wpMountLog.Title = "Restoring";
            // 
            // _wpcMountLog
            // 
            this._wpcMountLog.Location = new System.Drawing.Point(20, 77);
            this._wpcMountLog.Name = "_wpcMountLog";
            this._wpcMountLog.Size = new System.Drawing.Size(510, 238);
            this._wpcMountLog.TabIndex = 5;
            this._wpcMountLog.TabStop = false;
            // 
            // _wpEnd
            // 
            this._wpEnd.BackColor = System.Drawing.SystemColors.Window;
            this._wpEnd.Controls.Add(this._wpcEnd);
            this._wpEnd.Description = "File-level restore wizard has gathered all the required information to start the" +
                " file-level restore process.";
            this._wpEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._wpEnd.Location = new System.Drawing.Point(0, 0);
            this._wpEnd.Name = "_wpEnd";
            this._wpEnd.Size = new System.Drawing.Size(546, 329);
            this._wpEnd.Style = Cyleno.Controls.WizardPageStyle.End;
            this._wpEnd.TabIndex = 14;
            this._wpEnd.Title = "Completing the Multi-OS File Level Restore Wizard";
            // 
            // _wpcEnd
            // 
            this._wpcEnd.Location = new System.Drawing.Point(175, 90);
            this._wpcEnd.Name = "_wpcEnd";
            this._wpcEnd.RecommendedGenerationForHvOib = Cyleno.Backup.Core.EHvGeneration.Generation1;
            this._wpcEnd.Size = new System.Drawing.Size(357, 222);
            this._wpcEnd.TabIndex = 6;
            this._wpcEnd.TabStop = false;
            this._wpcEnd.ApplianceHostSelected += new System.EventHandler(this._wpcEnd_ApplianceHostSelected);
            // 
            // FileRestoreWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 367);
            this.Controls.Add(this._wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(552, 405);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(552, 405);
            this.Name = "FileRestoreWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "File Level Restore Wizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formLinuxFileRestoreWizard_FormClosing);
            this.Load += new System.EventHandler(this.FileRestoreWizard_Load);
            this._wizard.ResumeLayout(false);
            this._wpBegin.ResumeLayout(false);
            this._wpBegin.PerformLayout();
            this._wpBrowseBackups.ResumeLayout(false);
            this._wpBrowseRestorePoints.ResumeLayout(false);
            this._wpReason.ResumeLayout(false);
            this._wpReadyToApply.ResumeLayout(false);
            this._wpMountLog.ResumeLayout(false);
            this._wpEnd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
