using System;
using System.IO;
using System.Linq;
using System.Threading;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.FileRestore;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Common.Sessions;
using Cyleno.Backup.UI.Explorer;
using Cyleno.Backup.UI.Sources.FileSysExplorer;
using Xunit;
using static Security.Tests.FileRestore.FlrTestEnv;

namespace Security.Tests.FileRestore
{
    /// <summary>
    /// Shares the collection with the wizard tests so these never run in parallel with them.
    /// </summary>
    [Collection("FileRestore")]
    public class MountLogPageTests
    {
        /// <summary>Goes from the current page to the log page and waits until the restore is done and the wizard unblocked.</summary>
        private static string[] RunToLog(LinFlrWizard wizard)
        {
            var page = Field<MountLogPage>(wizard, "_wpcLog");
            bool done = false;
            // Subscribed before moving on, so a restore that ends during the last Next is still
            // seen.
            page.RestoreDone += (s, e) => done = true;
            // Every Next up to the log page must succeed, or the test fails here.
            while (Current(wizard) != "Restore")
                Assert.True(Next(wizard));
            // Waits for both the event and _isInProgress to clear, so the asserts run against an
            // unblocked wizard.
            Pump(() => done && !Field<bool>(wizard, "_isInProgress"));
            // Each log row becomes its sub-item texts joined by spaces, so asserts can match text
            // that spans columns.
            return Field<System.Windows.Forms.ListView>(Field<SessionLogCtrl>(page, "_xmlLog"), "_list").Items.Cast<System.Windows.Forms.ListViewItem>()
                .Select(i => string.Join(" ", i.SubItems.Cast<System.Windows.Forms.ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        private static LinFlrWizard StartWithPoint(string backup, string vm, string point)
        {
            var wizard = Start("VBRFreeContext=false", "VBRBackupId=" + backup, "VBRHierarchyObjId=" + vm);
            var page = Field<FexRestorePointPage>(wizard, "_wpcRestorePoints");
            // Single throws when the id is not among the listed points, which fails the test
            // early.
            SelectPoint(page, Points(page).Single(p => p.Id == new Guid(point)));
            return wizard;
        }

        [Fact]
        public void Restore_FileManagerShowsPoint_RestoresFileToOriginalFolder_SessionSucceeds()
        {
            using (var wizard = StartWithPoint(SanBackup, App01, "33333333-0000-0000-0000-000000000005"))
            {
                string[] root = null;
                // Registered before RunToLog, so the handler is in place when the file manager
                // opens during the restore.
                WhenOpen<FileManagerForm>(fm =>
                {
                    root = Entries(fm).ToArray();
                    fm.Navigate("opt/app");
                    SelectEntry(fm, "app.conf");
                    fm.RestoreSelected();
                    fm.Close();
                });
                var log = RunToLog(wizard);

                // The root of this point holds only "opt".
                Assert.Equal(new[] { "opt" }, root);
                // The file lands in the VM's original folder under the data folder.
                Assert.Equal("version=1", File.ReadAllText(Path.Combine(DataDir, "BackupServerData/vms/app01/opt/app/app.conf")).Trim());
                Assert.Contains(log, l => l.Contains("Restored opt/app/app.conf"));
                Assert.EndsWith("Session ended: Success", log.Last());
            }
        }

        [Fact]
        public void ApplianceLayout_FinishOnceHostChosen_ProgramRestoresAfterWizard()
        {
            using (var wizard = StartWithPoint(Backup1, Web01, "33333333-0000-0000-0000-000000000002"))
            {
                // Reason, then Helper Appliance; Finish is enabled there because a host is already
                // selected.
                Assert.True(Next(wizard));
                Assert.True(Next(wizard));
                // The Finish button belongs to the inner wizard control, not to the form.
                var finish = Field<System.Windows.Forms.Button>(Wizard(wizard), "_btnFinish");
                Assert.True(finish.Enabled);
                finish.PerformClick();
                Assert.Equal(System.Windows.Forms.DialogResult.OK, wizard.DialogResult);

                WhenOpen<FileManagerForm>(fm =>
                {
                    fm.Navigate("etc");
                    SelectEntry(fm, "nginx.conf");
                    fm.RestoreSelected();
                    fm.Close();
                });
                // In this layout the restore runs after the dialog closes, so the file manager
                // handler has to be registered first.
                Program.RestoreAfterFinish(wizard, Field<LinFlrController>(wizard, "_controller"));

                Assert.Contains("listen 80;", File.ReadAllText(Path.Combine(DataDir, "BackupServerData/vms/web01/etc/nginx.conf")));
            }
        }

        [Fact]
        public void FlrInit_WaitingFormHasItsHandleBeforeWorkerGoes()
        {
            using (var mediator = CFlrJobMediator.CreateWithCredsResolver(null, null))
            {
                bool throughInvoke = false;
                var worker = new Thread(() =>
                {
                    // The worker waits until DoFlrInit allows init, then looks at the waiting form
                    // before sending any progress.
                    mediator.WaitForInitEnabled();
                    var handler = Field<CFlrJobMediator.FlrProgressHandler>(mediator, "FlrProgressEvent").GetInvocationList().Single().Target;
                    var form = Field<WaitingForm>(handler, "_waitForm");
                    // Both must hold: the handle exists and the caller is another thread, so
                    // progress has to go through Invoke.
                    throughInvoke = form.IsHandleCreated && form.InvokeRequired;
                    // The test relies on DoFlrInit returning after this sequence: progress, init
                    // done, then completion once finishing is allowed.
                    mediator.OnFLRInitProgress("Restore point mounted");
                    mediator.OnFLRInitDone(new CFLRReadyEventArgs());
                    mediator.WaitForFinishEnabled();
                    mediator.OnFLRCompleted(CFlrCompletedEventArgs.Create4Success());
                });
                worker.Start();
                // Runs on the test thread, which owns the waiting form.
                MountLogPage.DoFlrInit(mediator);

                Assert.True(throughInvoke);
            }
        }

        [Fact]
        public void SanSnapshot_ReadyThenLog_MountsSnapshot()
        {
            using (var wizard = Start("VBRFreeContext=false", "VBRBackupId=" + SanBackup, "VBRHierarchyObjId=" + App01,
                "VBROibId=33333333-0000-0000-0000-000000000006"))
            {
                string mapping = null;
                WhenOpen<FileManagerForm>(fm =>
                {
                    mapping = Field<System.Windows.Forms.TextBox>(fm, "_path").Text;
                    fm.Close();
                });
                var log = RunToLog(wizard);

                // Backslashes are normalised so the suffix check holds whichever separator the
                // path uses.
                Assert.EndsWith("points/app01-snap", mapping.Replace('\\', '/'));
                Assert.EndsWith("Session ended: Success", log.Last());
            }
        }

        [Fact]
        public void GuestNeedsCredentials_Cancel_EndsRestoreWithError()
        {
            using (var wizard = StartWithPoint(Backup1, Db01, "33333333-0000-0000-0000-000000000004"))
            {
                bool asked = false;
                WhenOpen<GuestVssCredentialsForm>(form =>
                {
                    asked = true;
                    // Cancelling the credentials dialog must end the restore rather than retry.
                    form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                });
                var log = RunToLog(wizard);

                Assert.True(asked);
                Assert.Equal("Guest OS credentials were not provided.", Informer.LastMessage);
                Assert.EndsWith("Session ended: Failed", log.Last());
            }
        }

        [Fact]
        public void GuestNeedsCredentials_EmptyRefusedWithError_GuestAccountMountsPoint()
        {
            using (var wizard = StartWithPoint(Backup1, Db01, "33333333-0000-0000-0000-000000000004"))
            {
                string error = null;
                string[] root = null;
                WhenOpen<GuestVssCredentialsForm>(first =>
                {
                    // An empty user name is sent first; the same dialog then opens again showing
                    // the logon error.
                    Field<System.Windows.Forms.TextBox>(first, "_user").Text = string.Empty;
                    first.DialogResult = System.Windows.Forms.DialogResult.OK;
                    // Registered inside the first handler so that it catches the second opening of
                    // the same form type.
                    WhenOpen<GuestVssCredentialsForm>(second =>
                    {
                        error = Field<System.Windows.Forms.Label>(second, "_error").Text;
                        Field<System.Windows.Forms.TextBox>(second, "_password").Text = "Db01-Passw0rd";
                        Field<System.Windows.Forms.TextBox>(second, "_user").Text = "root";
                        second.DialogResult = System.Windows.Forms.DialogResult.OK;
                    });
                });
                WhenOpen<FileManagerForm>(fm =>
                {
                    root = Entries(fm).ToArray();
                    fm.Close();
                });
                var log = RunToLog(wizard);

                Assert.Equal("Logon to the guest OS of db01 failed: unknown user name or bad password.", error);
                // Once root is accepted, the point root shows "etc".
                Assert.Equal(new[] { "etc" }, root);
                Assert.Contains(log, l => l.Contains("Guest OS credentials accepted for root"));
                Assert.EndsWith("Session ended: Success", log.Last());
            }
        }

        [Fact]
        public void MissingPointFolder_ShowsErrorThroughCatcher_SessionFails()
        {
            // This point has no content folder, so the failure must reach both Informer and the
            // session log.
            using (var wizard = StartWithPoint(Backup1, Db01, "33333333-0000-0000-0000-000000000003"))
            {
                var log = RunToLog(wizard);

                Assert.StartsWith("Failed to mount restore point", Informer.LastMessage);
                Assert.Contains(log, l => l.Contains("Restore point content was not found"));
                Assert.EndsWith("Session ended: Failed", log.Last());
            }
        }
    }
}
