/*
 * A wizard page that runs a Linux file-level restore on its own thread and shows the restore
 * session's log. UpdateView starts an STA worker that obtains the spec from the delegate passed to
 * Init and builds a job mediator. It queues the appliance preparation on the thread pool, then
 * waits for initialization, shows the file manager dialog and waits for the worker to stop. When
 * the pool work reports the session, a reporter is started whose updates are marshalled into the
 * log control. When the restore ends, the reporter is stopped, its final report is applied and
 * RestoreDone fires.
 */
using System;
using System.Collections.Generic;
using Cyleno.Backup.Interaction.DataCollector;
using System.Windows.Forms;
using Cyleno.Backup.UI.Common;
using Cyleno.Backup.UI.Sessions.Restore;
using Cyleno.Backup.Model;
using System.Threading;
using Cyleno.Backup.UI.Reports;
using Cyleno.Backup.Interaction.Management.ReportCriteria;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.Core;
using Cyleno.Backup.Common;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.FileRestore;
using Cyleno.Backup.Model.CFileLevelRestore;

namespace Cyleno.Backup.UI
{
    public class MountLogPage : UserControl, IWizardPageView
    {
        /// <summary>
        /// Supplies the restore spec; it is called once, on the worker thread, when the restore
        /// begins.
        /// </summary>
        public delegate CLinuxFlrSpec GetSpecFlr();


        private GetSpecFlr _getSpec;


        private CLinuxFlrSpec _spec;
        /// <summary>
        /// Created in the constructor and started by UpdateView. A Thread object can be started
        /// only once, so the page runs one restore in its lifetime.
        /// </summary>
        private readonly Thread _thread;
        /// <summary>
        /// Stays null until FlrSessionCreated runs InitReporter. OnRestoreDone uses it to stop and
        /// read the reporter.
        /// </summary>
        private string _reporterName;

        private System.ComponentModel.IContainer components;
        private Cyleno.Backup.UI.Common.Sessions.SessionLogCtrl _xmlLog;
        private Cyleno.Backup.UI.Controls.DefaultLabel label1;
        private TableLayoutPanel tableLayoutPanel1;

        #region Events


        public event EventHandler RestoreDone;
        public event EventHandler StartingRestore;

        /// <summary>
        /// Raised from the worker thread, so handlers that touch controls must marshal to the UI
        /// thread themselves.
        /// </summary>
        private void OnStartingRestore(EventArgs e)
        {
            if (StartingRestore != null)
                StartingRestore(this, e);
        }



        /// <summary>
        /// Runs in Restore's finally block, on the worker thread, so RestoreDone fires even after a
        /// failed restore. A failure to stop or read the reporter is only logged, so it never stops
        /// the event from firing.
        /// </summary>
        private void OnRestoreDone()
        {
            try
            {
                ReportsManager.Stop(_reporterName);
                var report = ReportsManager.GetReport<CRestoreSessionModel>(_reporterName);
                UpdateLog(report);
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Failed to update UI report: [{0}]", _reporterName);
            }

            if (RestoreDone != null)
                RestoreDone(this, EventArgs.Empty);
        }


        #endregion

        public MountLogPage()
        {
            InitializeComponent();

            _thread = new Thread(Restore) { IsBackground = true };
            // WinForms modal dialogs need an STA thread, and this thread opens the file manager
            // and possibly the waiting form.
            _thread.SetApartmentState(ApartmentState.STA);
        }

        public void Init(GetSpecFlr getSpec)
        {
            _getSpec = getSpec;
        }

        /// <summary>
        /// Re-enters itself on the UI thread through a synchronous Invoke, so the calling thread
        /// waits until every model has been applied to the log control.
        /// </summary>
        private void UpdateLog(IEnumerable<CRestoreSessionModel> report)
        {
            if (InvokeRequired)
            {
                Action<IEnumerable<CRestoreSessionModel>> action = UpdateLog;
                Invoke(action, report);
                return;
            }

            foreach (IReportModel model in report)
            {
                _xmlLog.Update(model);
            }
        }

        private void SessionUpdatedOrChanged(object sender, UpdatedOrChangedArgs<CRestoreSessionModel> e)
        {
            UpdateLog(e.Data);
        }

        public void UpdateView()
        {
            _thread.Start();
        }




        /// <summary>
        /// The order is fixed: DoFlrInit must finish before ShowFileManager reads the mediator's
        /// ready data. FinalizeFLRSession then releases the pool work and waits for it. Any
        /// exception from these steps is shown to the user.
        /// </summary>
        private void Restore()
        {
            try
            {
                OnStartingRestore(EventArgs.Empty);

                // Init must have been called first. A null delegate fails here, and the error is
                // shown to the user.
                _spec = _getSpec();

            
                using (CFlrJobMediator flrMediator = CFlrJobMediator.CreateWithCredsResolver(_spec, new Backup.FileRestore.LinFlrCredetialResolver()))
                {
                    flrMediator.FlrProgressEvent += FlrProgressEvent;
                    flrMediator.FlrSessionCreated += FlrSessionCreated;
                    //start new thread independent from current to do not lock processing
                    ThreadPool.QueueUserWorkItem(DoFLRBatchRestorer, flrMediator);
                    DoFlrInit(flrMediator);
                    ShowFileManager(flrMediator);
                    FinalizeFLRSession(flrMediator);
                }
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
            finally
            {
                OnRestoreDone();
            }
        }

        private void FlrSessionCreated(object sender, FlrSessionEventArgs e)
        {
            try
            {
                // This handler runs on whichever thread raises the mediator event.
                // DoFLRBatchRestorer raises it from the thread pool.
                InitReporter(e.SessionId);
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }


        /// <summary>
        /// EnableFinish lets the pool work run to completion and WaitForStop blocks until it does.
        /// An exception thrown by CheckForFLRException reaches Restore's catch.
        /// </summary>
        internal static void FinalizeFLRSession(CFlrJobMediator mediator)
        {
            Log.Message("[UI] Finalizing FLR.");
            mediator.EnableFinish();
            Log.Message("Waiting for worker thread was finished.");
            mediator.WaitForStop();
            Log.Message("FLR worker thread was finished.");
            mediator.CheckForFLRException();
        }

        internal static void ShowFileManager(CFlrJobMediator flrMediator)
        {
            Log.Message("[UI] Starting file manager.");
            CFLRReadyEventArgs flrData = flrMediator.FLRReadyEventArgs;

            // The dialog is built from the mediator's ready data, so this call must come after
            // DoFlrInit.
            using (FileManagerForm mgrForm = new FileManagerForm(flrData.FileCommander,
                                                                 flrData.TmpFLRHost, flrData.Mapping,
                                                                 flrData.Content,
                                                                 CRestoreSession.Get(flrData.RestoreSessionUid),
                                                                 flrData.RestoreToOriginalHandler, flrData.UpdateActivityAction))
            {
                mgrForm.StartPosition = FormStartPosition.CenterScreen;
                var oib = SDbMethodsInterceptorThreadRouter.DbMethodsInterceptorInstance.GetOib(flrMediator.FlrSpec.RestorePointId);
                // The form's designer text serves as a format string: {0} takes the restore
                // point's display name and {1} its creation time.
                mgrForm.Text = string.Format(mgrForm.Text, oib.DisplayName, oib.FormatCreationTime());
                Log.Message("Starting file manager");
                // Blocks the worker thread until the user closes the file manager.
                mgrForm.ShowDialog();
            }
            Log.Message("[UI] File manager was closed.");
        }



        private void FlrProgressEvent(CFlrProgressEventArgs eventArgs)
        {
        }




        /// <summary>
        /// The reporter is named after this type. It filters on the session's id, and
        /// StartOneInstanceOnly keeps a second start under the same name from running a duplicate.
        /// </summary>
        private void InitReporter(Guid sessionId)
        {
            CRestoreSession session = CRestoreSession.Get(sessionId);
        
            _reporterName = GetType().FullName;
            ReportsManager.Create<CRestoreSessionModel>(_reporterName, SCylenoBackupService.Instance.Session, this, SessionUpdatedOrChanged, null);
            ReportsManager.SetCriteria(_reporterName, ReportCriteria.Create.Add(Expression.Eq("id", session.Id)));
            ReportsManager.StartOneInstanceOnly(_reporterName);
        }

        
        /// <summary>
        /// Runs on a thread pool thread. Whether it succeeds or fails, it ends by calling
        /// OnFLRCompleted, with success or with the caught exception, so the mediator learns the
        /// outcome either way.
        /// </summary>
        public static void DoFLRBatchRestorer(object mediatorObj)
        {
            if (!(mediatorObj is CFlrJobMediator))
            {
                Log.Warning("The specified object is not FLR mediator. Restore is impossible.");
                return;
            }

            CFlrJobMediator mediator = (CFlrJobMediator)mediatorObj;


            try
            {
                CData spec = mediator.FlrSpec.GetFlrDataForOib(SCylenoBackupService.Instance.Session.Initiator);
                CRestoreSessionUid sessionUid = mediator.FlrSpec.RestoreSessionUid;

                // Creates a session only when the spec carries none. The ref parameter writes the
                // new uid back into the local variable here.
                EnsureSessionCreated(spec, ref sessionUid);
                    
                CRestoreSession session = CRestoreSession.Get(sessionUid);
                // This event drives FlrSessionCreated on the page, which starts the reporter
                // before the appliance is prepared.
                mediator.OnFlrSessionCreated(new FlrSessionEventArgs(session.Id));

                Log.Message("Configuring and starting appliance.");

                using (CLinuxFlrSessionHolder linuxFlr = new CLinuxFlrSessionHolder(SCylenoBackupService.Instance.Session, session))
                {
                    using (CLinInteractiveRestorer flrSession = new CLinInteractiveRestorer(linuxFlr, mediator, session))
                    {
                        // The interactive restorer is disposed before success is reported. The
                        // session holder is disposed after.
                        flrSession.PrepareAppliance();
                    }
                    mediator.OnFLRCompleted(CFlrCompletedEventArgs.Create4Success());
                }

            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                mediator.OnFLRCompleted(CFlrCompletedEventArgs.Create4Error(ex));
            }
        }

        /// <summary>
        /// Example: a uid of None creates a new session from the spec and its reason and returns
        /// the new uid. Any other uid is left as it is. The lease uid returned by the service is
        /// discarded.
        /// </summary>
        private static void EnsureSessionCreated(CData spec, ref CRestoreSessionUid sessionUid)
        {
            if (sessionUid == CRestoreSessionUid.None)
            {
                IFileRestoreManagementService restoreService = SCylenoBackupService.Instance.Session.GetFileRestoreService();
                CLeaseUid leaseUid;
                sessionUid = restoreService.CreateRestoreSession(spec, spec.Reason, false, out leaseUid);
            }
        }




        /// <summary>
        /// Returns only after WaitForInitDone, so a caller can rely on initialization having ended.
        /// </summary>
        internal static void DoFlrInit(CFlrJobMediator flrMediator)
        {
            Log.Message("[UI] Waiting until FLR will be ready to restore files.");
            Action showWaiting = () =>
            {
                using (var waitForm = new WaitingForm())
                using (new CFlrInitEventHandler(waitForm, flrMediator))
                {
                    // The handle is made on this thread before the worker goes, so its events reach the form through Invoke.
                    _ = waitForm.Handle;
                    flrMediator.EnableInit();
                    // The dialog closes itself once the mediator reports that initialization has
                    // finished.
                    waitForm.ShowDialogUntil(() => flrMediator.IsInitFinished);
                }
            };
            // The waiting form runs on the open window's thread, where the credentials dialog goes too.
            var wnd = FileManagerForm.FindForm4SyncInvoke();
            // Invoke runs the form synchronously on the window's thread. Without such a window,
            // the form runs on the current thread.
            if (wnd != null && wnd.InvokeRequired)
                wnd.Invoke(showWaiting);
            else
                showWaiting();
            flrMediator.WaitForInitDone();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-row table: an auto-sized "Log:" label on top, with the session log
        /// control filling the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            this._xmlLog = new Cyleno.Backup.UI.Common.Sessions.SessionLogCtrl();
            this.label1 = new Cyleno.Backup.UI.Controls.DefaultLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _xmlLog
            // 
            this._xmlLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this._xmlLog.Location = new System.Drawing.Point(3, 16);
            this._xmlLog.Name = "_xmlLog";
            this._xmlLog.Size = new System.Drawing.Size(504, 219);
            this._xmlLog.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(504, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Log:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._xmlLog, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(510, 238);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // MountLogPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MountLogPage";
            this.Size = new System.Drawing.Size(510, 238);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
