/*
 * Runs a hotfix install as a Windows Forms wizard: custom pages loaded from signed dialog
 * assemblies come first, then a built-in install page holding the progress bar and status label.
 * Construction must run HotfixFormInit before SetCustomDialogs, because HotfixFormInit creates the
 * install object _hf that supplies the dialog assemblies and the log. When the form is shown, the
 * dialogs are checked, the wizard jumps to the install page and a BackgroundWorker runs
 * ProcessOperations. Progress reported by _hf comes back through SetProgressInfo, which moves to
 * the UI thread before touching controls; closing waits for the worker and may offer a restart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using HFWizard.Properties;
using HotFix;
using Cyleno.Controls;
using Cyleno.HotFix.Dialogs;
using Cyleno.HotFix.Dialogs.Serialization;


namespace HFWizard
{
    public class HotfixFormB : Form
    {

        /// <summary>
        /// These delegate types let the cross-thread methods below re-invoke themselves on the UI
        /// thread through Control.Invoke; ShowMessageBoxFunc matches the four-argument
        /// ShowMessageBox and ErrorMessageFunc matches ErrorMessage.
        /// </summary>
        public delegate DialogResult ShowMessageBoxFunc(string msg, string caption, MessageBoxButtons btn, MessageBoxIcon icon);
        public delegate void ErrorMessageFunc(string str);
        public delegate void WriteLogFunc(string log);
        public delegate string GetSettingFunc(string name);

        #region Fields and properties

        /// <summary>
        /// Set by SetProgressInfo when an event carries the RebootRequired flag; FormClosing reads
        /// it to decide whether to offer a restart.
        /// </summary>
        public bool RebootRequired
        {
            get { return _bRebootRequired; }
            set { _bRebootRequired = value; }
        }
        private bool _bRebootRequired = false;

        /// <summary>
        /// Texts from DefferedMessage events, in arrival order; null until the first one arrives,
        /// and shown together by ShowDefferedMessages only after a successful install.
        /// </summary>
        public List<string> DefferedMessages
        {
            get { return _sDefferedMessages; }            
            protected set { _sDefferedMessages = value; }
        }
        private List<string> _sDefferedMessages;

        /// <summary>
        /// Created in HotfixFormInit and used for dialog assemblies, logging and the install
        /// itself; ProcessOperations disposes it after the run, and FormClosing disposes and clears
        /// it if the user closes while the worker is busy.
        /// </summary>
        private InstallHotFixClass _hf = null;
        /// <summary>
        /// Holds the result of _hf.Install; it stays false when the requirements check fails or an
        /// exception is thrown.
        /// </summary>
        protected bool _bSuccess = false;

        /// <summary>
        /// Width factor recorded by ScaleControl during automatic scaling; the Load handler applies
        /// it by hand to the form, the pages and the buttons. It stays 1 when no scaling happens.
        /// </summary>
        private float _scale = 1f;
        
        /// <summary>
        /// Receives every wizard page in page order, so its dialog indexes match
        /// HotFixWizard.WizardPages; it checks the pages at Shown and supplies the properties
        /// written before the install.
        /// </summary>
        protected DialogManager _dialogs = null;

        private readonly BackgroundWorker _worker = new BackgroundWorker();
        /// <summary>
        /// The Global\ prefix puts the event in the machine-wide kernel namespace, so instances in
        /// other sessions see the same name.
        /// </summary>
        private const string _sUIEventName = @"Global\CylenoHFBasicUI_{55C60C26-B8D3-4A18-8F57-F441EC616D84}";
        /// <summary>
        /// Kept open for the form's life, which keeps the name taken while this instance runs.
        /// </summary>
        private EventWaitHandle _evtUIShown = null;
        #endregion
        #region GUI


        #region WinForms & Constructors

        private System.Windows.Forms.Label WelcomeInfo;
        private System.Windows.Forms.Label ReadyToInstallInfo;
        private System.Windows.Forms.Label RILabel;
        private System.Windows.Forms.Label RISubtitle;
        public System.Windows.Forms.Label InstallInfo;
        private System.Windows.Forms.ProgressBar InstallProgressBar;
        private Wizard HotFixWizard;

        private System.ComponentModel.IContainer components = null;

        
        /// <summary>
        /// Without a CmdSettings the dialogs get an empty property dictionary.
        /// </summary>
        public HotfixFormB()
        {
            HotfixFormInit();
            SetCustomDialogs(_hf.GetCustomDialogAssemblies(),
                             new Dictionary<string, string>());            
        }

        /// <summary>
        /// settings must not be null, since its Properties are read here and passed to the dialog
        /// manager.
        /// </summary>
        public HotfixFormB(CmdSettings settings)
        {
            HotfixFormInit();
            SetCustomDialogs(_hf.GetCustomDialogAssemblies(),
                             settings.Properties);
        }
        #endregion

        #region BackgroundWorker

        /// <summary>
        /// Wires the two worker handlers once; the worker itself is started later from the Shown
        /// handler.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            _worker.WorkerSupportsCancellation = false;
            _worker.DoWork += new DoWorkEventHandler(_worker_DoWork);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker_RunWorkerCompleted);
        }        

        /// <summary>
        /// Runs on a pool thread. An exception that escapes ProcessOperations, for example from
        /// _hf.Dispose, is caught by BackgroundWorker and handed to RunWorkerCompleted as e.Error.
        /// </summary>
        private void _worker_DoWork(object sender,
                                    DoWorkEventArgs e)
        {
            ProcessOperations();
        }

        /// <summary>
        /// Runs on the UI thread, since the worker is started from the Shown handler; an error is
        /// logged and shown before the close below.
        /// </summary>
        private void _worker_RunWorkerCompleted(object sender,
                                                RunWorkerCompletedEventArgs e)
        {
            if (null != e.Error)
            {
                WriteLog(e.Error);

                ShowMessageBox(e.Error.Message,
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
            }

            // The form is disabled only while a close waits for the worker, and that close goes on
            // by itself once this returns.
            if (Enabled)
            {
                CloseForm();
            }
        }
        #endregion

        public bool Success 
        {
            get 
            {
                return _bSuccess; 
            }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Order matters: controls must exist before images and handlers are attached, and _hf must
        /// exist before CreateEvent, whose exception for a running instance stops construction
        /// before the XML configuration is read and the installed-configuration and license checks
        /// run.
        /// </summary>
        private void HotfixFormInit()
        {
            InitializeComponent();
            InitializeBackgroundWorker();

            //Provide for high dpi settings.
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            // Icon, header and side images are each optional: a file is used only if it exists at
            // StartUpPath joined by plain concatenation with the setting value.
            if (Program.IsFileExist(Program.StartUpPath + Settings.Default.WizardIcon))
            {
                this.Icon = new Icon(Program.StartUpPath + Settings.Default.WizardIcon);
            }
            if (Program.IsFileExist(Program.StartUpPath + Settings.Default.TopImage))
            {
                HotFixWizard.HeaderImage = new Bitmap(Program.StartUpPath + Settings.Default.TopImage);
            }
            if (Program.IsFileExist(Program.StartUpPath + Settings.Default.SideImage))
            {
                HotFixWizard.WelcomeImage = new Bitmap(Program.StartUpPath + Settings.Default.SideImage);
            }
            
            this.Load += HotfixForm_Load;

            // _hf reports errors and message boxes through this form's marshaling methods, and its
            // status events go to SetProgressInfo.
            _hf = new InstallHotFixClass(ErrorMessage, ShowMessageBox);
            _hf.status += SetProgressInfo;
            _hf.GetSetting = Program.GetSetting;
            CreateEvent();

            _hf.CreateFromXml();
            _hf.CheckInstalledConfiguration();
            _hf.CheckLicenseComponentsSiganture();

            _bSuccess = false;
        }

        /// <summary>
        /// Pages are added custom first, in assembly order, then the install page last. Each page
        /// is then registered with _dialogs in that same order and has its layout resumed; every
        /// page must be both an ICustomDialog and a CustomDialogBase, or the casting foreach loops
        /// throw InvalidCastException.
        /// </summary>
        private void SetCustomDialogs(List<SettingsDialogAsm> dlgAsms, 
                                      Dictionary<string, string> properties)
        {
            _dialogs = new DialogManager();
            _dialogs.SetDialogData(properties,
                                   ShowMessageBox,
                                   WriteLog);

            List<CustomDialogBase> custom_dlgs = InitDialogsCustom(dlgAsms);
            foreach (CustomDialogBase cdlg in custom_dlgs)
            {
                WriteLog(String.Format("    Dialog: {0}.",
                                       cdlg.Title));

                HotFixWizard.WizardPages.Add(cdlg);
            }
            HotFixWizard.WizardPages.Add(InitDialogInstall());
            foreach (ICustomDialog page in HotFixWizard.WizardPages)
            {
                _dialogs.AddDialog(page);
            }
            foreach (CustomDialogBase page in HotFixWizard.WizardPages)
            {
                page.ResumeLayout(false);
            }
        }
        /// <summary>
        /// The page name HFPage_Install is what ShowPageInstall looks for. Adding the progress bar
        /// and label here moves them onto this page, and its layout stays suspended until
        /// SetCustomDialogs resumes it.
        /// </summary>
        private CustomDialogBase InitDialogInstall()
        {
            CustomDialogBase install_dlg = new CustomDialogStandart();
            install_dlg.SuspendLayout();
            install_dlg.Name = "HFPage_Install";
            install_dlg.Title = Settings.Default.InstallTitle;
            install_dlg.Description = "";
            install_dlg.Controls.Add(this.InstallProgressBar);
            install_dlg.Controls.Add(this.InstallInfo);            
            ((CustomDialogStandart)install_dlg).HeaderImage = HotFixWizard.HeaderImage;

            return install_dlg;
        }
        /// <summary>
        /// For each assembly entry, the file is loaded through LoadFromAndCheckSign and the type
        /// Namespace + ".Controller" is created with its parameterless constructor; its GetDialogs
        /// method, called by reflection, must return a List&lt;CustomDialogBase&gt;. For a
        /// Namespace of A.B the type sought is A.B.Controller. A missing type gives null from
        /// GetType, so CreateInstance throws and form construction fails.
        /// </summary>
        private List<CustomDialogBase> InitDialogsCustom(List<SettingsDialogAsm> dlgAsms)
        {
            List<CustomDialogBase> custom_dlgs = new List<CustomDialogBase>();
            foreach (SettingsDialogAsm asm in dlgAsms)
            {
                WriteLog(String.Format("Dialog assembly: {0}.",
                                       asm.File));

                Assembly assembly = HotFix.SignatureChecker.LoadFromAndCheckSign(asm.File);
                Type dialog_controller = assembly.GetType(asm.Namespace + ".Controller");
                object controller_object = Activator.CreateInstance(dialog_controller);
                List<CustomDialogBase> diags = (List<CustomDialogBase>)dialog_controller.InvokeMember("GetDialogs",
                                                                                                      BindingFlags.InvokeMethod,
                                                                                                      null,
                                                                                                      controller_object,
                                                                                                      new object[] { });
                custom_dlgs.AddRange(diags);
            }
            return custom_dlgs;
        }
        /// <summary>
        /// From another thread this closes the form synchronously on the UI thread; on the UI
        /// thread it only asks a busy worker to cancel, and only once.
        /// </summary>
        private void Cancel()
        {
            if (this.InvokeRequired)
            {
                Delegate d = new HotFix.OperatonFunction(CloseForm);
                this.Invoke(d, new object[] { });
            } else
            {
                if (_worker.IsBusy)
                {
                    if (!_worker.CancellationPending)
                    {
                        _worker.CancelAsync();
                    }
                }
            }
        }
        /// <summary>
        /// Releases the worker and _hf if they are still held when the form is finalized.
        /// </summary>
        ~HotfixFormB()
        {
            if (null != _worker)
            {
                if (_worker.IsBusy)
                {
                    Cancel();
                }
                _worker.Dispose();
            }
            if (null != _hf)
            {
                _hf.Dispose();
                _hf = null;
            }
            GC.SuppressFinalize(this);
        }
        #endregion

        #region UIScaling

        /// <summary>
        /// Returning false stops the framework from scaling child controls; only the factor is
        /// recorded, and the Load handler rescales the form, the pages and the buttons itself.
        /// </summary>
        protected override bool ScaleChildren
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Only the width factor is kept and is used for both directions: a factor of 1.25 by 1.25
        /// stores 1.25 in _scale.
        /// </summary>
        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            _scale = factor.Width;
            base.ScaleControl(factor, specified);
        }

        private void HotfixForm_Load(object sender,
                                     EventArgs e)
        {
            ReScaleForm();
            ReScalePages();
            ReDrawPanel();            
        }
        private void ReScaleForm()
        {
            // The casts truncate: a 555-pixel width at scale 1.25 gives 693.75 and becomes 693.
            this.Width = (int)(this.Width * _scale);
            this.Height = (int)(this.Height * _scale);
        }
        private void ReScalePages()
        {
            // Each page is given the factor through UIScale.
            foreach (CustomDialogBase page in HotFixWizard.WizardPages)
            {                
                page.UIScale = _scale;
            }
        }
        private void ReDrawPanel()
        {
            // The wizard's inner controls are found by name; if panelWizard, groupBox1 or a button
            // name is missing, the lookup gives null and the next member access throws
            // NullReferenceException.
            Panel p = (Panel)HotFixWizard.Controls["panelWizard"];
            GroupBox g = (GroupBox)p.Controls["groupBox1"];
            // The group box is placed at the first page's height.
            g.Top = HotFixWizard.WizardPages[0].Height; 
            
            Button button1 = (Button)p.Controls["buttonCancel"];
            // Each button's gap to the group box's right edge is measured before its width
            // changes, then scaled: with a gap of 10, scale 1.5 and width 75, xOfs is 15, the
            // width becomes 112 and Left = g.Right - 15 - 112. Top centres the button on g.Top
            // plus half the space between g.Bottom and the panel's bottom.
            int xOfs = (int)((g.Right - button1.Right) * _scale);
            button1.Width = (int)(button1.Width * _scale);
            button1.Height = (int)(button1.Height * _scale);
            button1.Left = g.Right - xOfs - button1.Width;
            button1.Top = g.Top + ((p.Bottom - g.Bottom) / 2) - (button1.Height / 2);
            Button button2 = (Button)p.Controls["buttonNext"];
            xOfs = (int)((g.Right - button2.Right) * _scale);
            button2.Width = (int)(button2.Width * _scale);
            button2.Height = (int)(button2.Height * _scale);
            button2.Left = g.Right - xOfs - button2.Width;
            button2.Top = g.Top + ((p.Bottom - g.Bottom) / 2) - (button2.Height / 2);
            Button button3 = (Button)p.Controls["buttonBack"];
            xOfs = (int)((g.Right - button3.Right) * _scale);
            button3.Width = (int)(button3.Width * _scale);
            button3.Height = (int)(button3.Height * _scale);
            button3.Left = g.Right - xOfs - button3.Width;
            button3.Top = g.Top + ((p.Bottom - g.Bottom) / 2) - (button3.Height / 2);
        }
        #endregion

        #region PreformOperations
        /// <summary>
        /// Runs on the worker thread. Install runs only when CheckRequirements passes; the dialog
        /// properties are written first and cleared in the finally block whether or not Install
        /// throws. Any exception is logged and turned into an ErrorMessage event, which shows it
        /// and schedules a close. _hf is disposed once the try has finished, and a last event,
        /// flagged ThrowException after an error and empty otherwise, is sent to SetProgressInfo.
        /// </summary>
        protected void ProcessOperations()
        {
            bool bErr = false;
            try
            {
                if (_hf.CheckRequirements())
                {                    
                    SerializationManager sr = new SerializationManager();
                    try
                    {
                        sr.Write(_dialogs.GetProperties());

                        _bSuccess = _hf.Install();
                        if (_bSuccess)
                        {
                            // Deferred messages are not shown after a failed install.
                            ShowDefferedMessages();
                        }
                    }
                    finally
                    {
                        sr.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex);

                SetProgressInfo(new HotFix.ProgressEvent(0,
                                                         0,
                                                         ex.Message,
                                                         HotFix.ProgressEvent.ProgressEventFlags.ErrorMessage));
                bErr = true;
            }
            
            _hf.Dispose();

            if (bErr)
            {
                SetProgressInfo(new HotFix.ProgressEvent(0,
                                                         0,
                                                         String.Empty,
                                                         HotFix.ProgressEvent.ProgressEventFlags.ThrowException));
            } else
            {
                SetProgressInfo(new HotFix.ProgressEvent());
            }
        }

        /// <summary>
        /// Called from the worker, this re-enters itself on the UI thread through the blocking
        /// Invoke, so the worker waits until the event is handled, including any message box. Flags
        /// are tested one by one in a fixed order, so one event can carry several actions.
        /// </summary>
        public virtual void SetProgressInfo(HotFix.ProgressEvent evt)
        {
            if (this.InvokeRequired)
            {
                HotFix.ProgressEventFunc func = new HotFix.ProgressEventFunc(SetProgressInfo);
                Invoke(func,
                       new object[] { evt });
                return;
            }
            
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.ProgressStep, evt.Flags))
            {
                HFUtil.InvokeIfNeeded(InstallProgressBar, () => InstallProgressBar.Step = evt.Step);
            }
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.ProgressMax, evt.Flags))
            {
                // A new Maximum is taken only if it is above Minimum; with Minimum 0, a maximum of
                // 0 is ignored and the old one kept.
                if (evt.ProgressMaxValue > InstallProgressBar.Minimum)
                {
                    HFUtil.InvokeIfNeeded(InstallProgressBar, () => InstallProgressBar.Maximum = evt.ProgressMaxValue);
                }
            }
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.ProgressValue, evt.Flags))
            {
                int nTmp = evt.ProgressValue;
                // Values outside Minimum to Maximum are dropped instead of assigned, since
                // ProgressBar.Value throws ArgumentOutOfRangeException for them.
                if ((nTmp >= InstallProgressBar.Minimum) && (nTmp <= InstallProgressBar.Maximum))
                {
                    HFUtil.InvokeIfNeeded(InstallProgressBar, () => { InstallProgressBar.Value = nTmp; });
                }
            }
            // The Undo flag subtracts one step and Progress adds one; values outside the bar's
            // range are dropped, except that Progress past Maximum resets the bar to 0.
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.Undo, evt.Flags))
            {
                int nTmp = InstallProgressBar.Value - InstallProgressBar.Step;                
                if ((nTmp >= InstallProgressBar.Minimum) && (nTmp <= InstallProgressBar.Maximum))
                {
                    HFUtil.InvokeIfNeeded(InstallProgressBar, () => { InstallProgressBar.Value = nTmp; });
                }
            }
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.Progress, evt.Flags))
            {
                // With Step 1 and Maximum 100, Value 99 moves to 100, and the next Progress gives
                // 101, which sets the bar back to 0.
                int nTmp = InstallProgressBar.Value + InstallProgressBar.Step;
                if ((nTmp >= InstallProgressBar.Minimum) && (nTmp <= InstallProgressBar.Maximum))
                {
                    HFUtil.InvokeIfNeeded(InstallProgressBar, () => { InstallProgressBar.Value = nTmp; });
                }
                else
                {
                    if (nTmp > InstallProgressBar.Maximum)
                    {
                        HFUtil.InvokeIfNeeded(InstallProgressBar, () => InstallProgressBar.Value = 0);
                    }
                }
            }
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.Message, evt.Flags))
            {
                // Set directly, because the Invoke redirect above means this line runs on the UI
                // thread.
                InstallInfo.Text = evt.ProgressText;
            }
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.ErrorMessage, evt.Flags))
            {
                ErrorMessage(evt.ProgressText);
                // An error message closes the form once this event has returned to the worker,
                // and FormClosing then waits for the worker.
                BeginInvoke(new MethodInvoker(Close));
            }
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.MessageBox, evt.Flags))
            {
                // The button chosen in the box is stored back on the event as ReturnValue.
                DialogResult ret = ShowMessageBox(evt.ProgressText,
                                              evt.MBTitle,
                                              evt.MBCustomButtons,
                                              evt.MBCustomIcon);
                evt.ReturnValue = ret;
            }
            Thread.Sleep(10);
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.ForceGotoNext, evt.Flags))
            {
                // Moves one page forward and enables Cancel, which the Shown handler disabled.
                HotFixWizard.Next();        //install page
                HotFixWizard.CancelEnabled = true;
            }            
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.DefferedMessage, evt.Flags))
            {
                if (null == DefferedMessages)
                {
                    // Created on first use, so the property stays null when no deferred message
                    // arrives.
                    DefferedMessages = new List<string>();
                }
                DefferedMessages.Add(evt.ProgressText);
            }
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.RebootRequired, evt.Flags))
            {
                RebootRequired = true;
                // The reboot is also recorded in the shared Program._mSettings properties as the
                // string "True", replacing any earlier value.
                if (Program._mSettings.Properties.ContainsKey("pefRebootRequired"))
                {
                    Program._mSettings.Properties["pefRebootRequired"] = true.ToString();
                } else
                {
                    Program._mSettings.Properties.Add("pefRebootRequired",
                                                      true.ToString());
                }
            }
            // This throws on the UI thread, inside the Invoke call, and so reaches the worker code
            // that raised the event. It is checked last, so that deferred text and a reboot
            // carried by the same event are kept.
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.ForceClose, evt.Flags))
            {
                throw new OperationCanceledException();
            }
        }
        /// <summary>
        /// True when any bit of flag2test is set in allflags; with a combined mask such as Message
        /// | ErrorMessage it matches if either flag is present.
        /// </summary>
        protected bool TestFlag(HotFix.ProgressEvent.ProgressEventFlags flag2test,
                              HotFix.ProgressEvent.ProgressEventFlags allflags)
        {
            return (HotFix.ProgressEvent.ProgressEventFlags.None != (flag2test & allflags));
        }
        /// <summary>
        /// Waits up to 30 seconds, in 0.1 second polls, for the worker. If it is still busy, the user
        /// is asked whether to close anyway, with No as the default.
        /// </summary>
        private void HotfixForm_FormClosing(object sender,
                                            FormClosingEventArgs e)
        {
            //wait for completion. max 30 sec
            int wait = 300;
            // A disabled form takes no second close while it waits.
            Enabled = false;
            // Time spent inside DoEvents is not counted, so the real wait can run past 30 seconds.
            while ((wait > 0) && (_worker.IsBusy))
            {
                // The worker's events and its completion run on this thread, so they are handled
                // while waiting.
                Application.DoEvents();
                Thread.Sleep(100);
                wait--;
                if (!_worker.IsBusy)
                {
                    break;
                }
            }
            // The form is enabled again before any question box is shown, so it can take input.
            Enabled = true;
            if (_worker.IsBusy)
            {
                // Answering No cancels the close and leaves the worker running with the form open.
                if (DialogResult.Yes != MessageBox.Show(this,
                                Settings.Default.ClosingQuestion,
                                Settings.Default.FormTitle,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2))
                {
                    e.Cancel = true;
                }
                else
                {
                    // Yes closes anyway, after the worker and _hf are released here.
                    _worker.Dispose();
                    if (null != _hf)
                    {
                        _hf.Dispose();
                        _hf = null;
                    }
                }
            }

            // A restart is offered only when the close goes ahead and some event reported a
            // reboot; No is the default answer.
            if (!e.Cancel)
            {
                if (RebootRequired)
                {
                    if (DialogResult.Yes == MessageBox.Show(this,
                                                            Settings.Default.RebootRequired,
                                                            Settings.Default.FormTitle,
                                                            MessageBoxButtons.YesNo,
                                                            MessageBoxIcon.Question,
                                                            MessageBoxDefaultButton.Button2))
                    {
                        try
                        {
                            // shutdown /r /t 0 asks Windows for an immediate restart; if the
                            // process cannot be started, the error is ignored and the form still
                            // closes.
                            System.Diagnostics.Process.Start("shutdown", "/r /t 0");
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker after a successful install. For messages A and B the text is the
        /// DefferedMessage header, " - A", " - B" and the DefferedMessage2 footer, each on its own
        /// line; ShowMessageBox moves the box to the UI thread.
        /// </summary>
        protected void ShowDefferedMessages()
        {
            if (null != DefferedMessages)
            {
                if (DefferedMessages.Count > 0)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.AppendLine(Settings.Default.DefferedMessage);
                    foreach (string s in DefferedMessages)
                    {
                        sb.AppendLine(" - " + s);
                    }
                    sb.AppendLine(Settings.Default.DefferedMessage2);

                    ShowMessageBox(sb.ToString(),
                                   Settings.Default.FormTitle,
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Uses the error caption from resources and leaves the work to the four-argument overload.
        /// </summary>
        protected virtual DialogResult ShowMessageBox(string msg,
                                      MessageBoxButtons btn,
                                      MessageBoxIcon icon)
        {
            return ShowMessageBox(msg,
                                  Resources.IDS_ERR_MB_CAPTION,
                                  btn,
                                  icon);
        }
        protected virtual DialogResult ShowMessageBox(string msg,
                                      string caption,                                      
                                      MessageBoxButtons btn,
                                      MessageBoxIcon icon)
        {
            // An empty or null caption falls back to the form's title text.
            if (String.IsNullOrEmpty(caption))
            {
                caption = this.Text;
            }

            DialogResult ret = System.Windows.Forms.DialogResult.OK;
            // From another thread the call is marshaled with a blocking Invoke and its
            // DialogResult returned, so the caller waits for the user's answer.
            if (this.InvokeRequired)
            {
                ShowMessageBoxFunc func = new ShowMessageBoxFunc(ShowMessageBox);
                ret = (DialogResult)this.Invoke(func,
                                               new object[] { msg,
                                                              caption,
                                                              btn,
                                                              icon });
            } else
            {
                ret = MessageBox.Show(this,
                                      msg,
                                      caption,
                                      btn,
                                      icon);
            }
            return ret;
        }
        /// <summary>
        /// From the worker this blocks until Close has run on the UI thread, which raises
        /// FormClosing there.
        /// </summary>
        protected void CloseForm()
        {
            if (this.InvokeRequired)
            {
                Delegate d = new HotFix.OperatonFunction(CloseForm);
                this.Invoke(d, new object[] { });
            }
            else
            {
                Close();
            }
        }
        /// <summary>
        /// Shows str in an error box on the UI thread, blocking a calling worker until the box is
        /// dismissed.
        /// </summary>
        protected virtual void ErrorMessage(string str)
        {
            if (this.InvokeRequired)
            {
                ErrorMessageFunc func = new ErrorMessageFunc(ErrorMessage);
                this.Invoke(func,
                            new object[] { str });
                return;
            }

            MessageBox.Show(this, 
                            str,
                            Resources.IDS_ERR_MB_CAPTION,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
        }
        #endregion

        #region Events Stuff

        /// <summary>
        /// Both WriteLog overloads write through _hf, so they need it to be non-null.
        /// </summary>
        protected void WriteLog(string log)
        {
            _hf.WriteLine(log);
        }
        
        protected void WriteLog(Exception ex)
        {
            _hf.WriteLine(ex);
        }
        
        /// <summary>
        /// If the named event already existed, another instance holds it: the handle is closed and
        /// construction fails with IDS_ERR_MUTEX_EXIST. Otherwise the auto-reset event is set, so
        /// one waiter on that name is released or the next wait on it succeeds at once.
        /// </summary>
        private void CreateEvent()
        {            
            bool bCreatedNew;
            _evtUIShown = new EventWaitHandle(false, EventResetMode.AutoReset, _sUIEventName, out bCreatedNew);            
            if (!bCreatedNew)
            {
                _evtUIShown.Close();
                throw new Exception(Resources.IDS_ERR_MUTEX_EXIST);
            }
            _evtUIShown.Set();
        }
        /// <summary>
        /// Checks the dialogs first; on failure the form closes without installing. On success it
        /// moves to the install page, disables all three buttons, stores the window handle of the
        /// wizard's parent as a decimal string under HWND in Program._mSettings, calls
        /// Program.CreateExtractorMutex and starts the worker.
        /// </summary>
        private void HotfixFormB_Shown(object sender, EventArgs e)
        {
            if (CheckDialogs())
            {
                ShowPageInstall();
                HotFixWizard.NextEnabled = false;
                HotFixWizard.BackEnabled = false;
                HotFixWizard.CancelEnabled = false;
                if (Program._mSettings.Properties.ContainsKey("HWND"))
                {
                    Program._mSettings.Properties["HWND"] = HotFixWizard.Parent.Handle.ToInt64().ToString();
                } else
                {
                    Program._mSettings.Properties.Add("HWND",
                                                      HotFixWizard.Parent.Handle.ToInt64().ToString());
                }
                Program.CreateExtractorMutex();
                // The IsBusy guard keeps RunWorkerAsync from throwing InvalidOperationException if
                // Shown fires while a run is active.
                if (!_worker.IsBusy)
                {
                    _worker.RunWorkerAsync();
                }
            } else
            {
                CloseForm();
            }
        }

        /// <summary>
        /// Calls Next once for each page before the install page: with two custom pages, Next runs
        /// at indexes 0 and 1 and the loop stops at 2. This assumes the wizard starts on page 0.
        /// </summary>
        private void ShowPageInstall()
        {
            for (int i = 0; i < HotFixWizard.WizardPages.Count; i++)
            {
                if (HotFixWizard.WizardPages[i].Name.Equals("HFPage_Install"))
                {
                    break;
                }
                HotFixWizard.Next();
            }
        }

        /// <summary>
        /// Walks the dialogs in the order GetNextIndex gives: the returned index replaces the loop
        /// index, so pages it skips are not checked. When it returns curr, one below the loop
        /// index, the walk ends as success. The first CheckDialog that fails, or any exception,
        /// which is shown as an error, makes the result false. Example: at idx 0, curr is -1, and a
        /// return of -1 ends the walk at once with true.
        /// </summary>
        private bool CheckDialogs()
        {
            bool bRet = false;

            try
            {
                bRet = true;

                int curr = 0;
                for (int idx = 0; idx < _dialogs.DialogsCount; idx++)
                {
                    curr = idx - 1;
                    idx = _dialogs.GetNextIndex(curr,
                                                idx);
                    if (curr == idx)
                    {
                        bRet = true;
                        break;
                    }

                    if (!_dialogs.CheckDialog(idx))
                    {
                        bRet = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessage(ex.Message);                
                bRet = false;
            }

            return bRet;
        }
        #endregion

        #region Form InitializeComponent

        /// <summary>
        /// Disposes the designer components only; the worker and _hf are released elsewhere.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the wizard and its labels; InstallProgressBar and InstallInfo are later moved to
        /// the install page, and the bar's Step of 1 is the amount Progress and Undo events add or
        /// subtract. The FormClosing and Shown handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.HotFixWizard = new Wizard();

            this.ReadyToInstallInfo = new System.Windows.Forms.Label();
            this.WelcomeInfo = new System.Windows.Forms.Label();            
            this.RILabel = new System.Windows.Forms.Label();
            this.RISubtitle = new System.Windows.Forms.Label();            
            this.InstallInfo = new System.Windows.Forms.Label();
            this.InstallProgressBar = new System.Windows.Forms.ProgressBar();            

            this.HotFixWizard.SuspendLayout();
            this.SuspendLayout();

            // RILabel
            this.RILabel.Location = new System.Drawing.Point(37, 50);
            this.RILabel.Name = "RILabel";
            this.RILabel.Size = new System.Drawing.Size(459, 100);
            this.RILabel.TabIndex = 2;
            String productname = Settings.Default.FormTitle;
            this.RILabel.UseMnemonic = false;
            this.RILabel.Text = String.Format(Settings.Default.ReadyToInstallTpl,
                                              productname,
                                              Environment.NewLine.ToString());
            // ReadyToInstallInfo
            this.ReadyToInstallInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ReadyToInstallInfo.Location = new System.Drawing.Point(37, 250);
            this.ReadyToInstallInfo.Name = "ReadyToInstallInfo";
            this.ReadyToInstallInfo.Size = new System.Drawing.Size(464, 20);
            this.ReadyToInstallInfo.TabIndex = 1;
            this.ReadyToInstallInfo.Text = Settings.Default.ReadyToInstallInfo;
            // InstallProgressBar
            this.InstallProgressBar.Location = new System.Drawing.Point(42, 120);            
            this.InstallProgressBar.Name = "InstallProgressBar";
            this.InstallProgressBar.Size = new System.Drawing.Size(460, 27);            
            this.InstallProgressBar.Step = 1;            
            this.InstallProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;            
            this.InstallProgressBar.TabIndex = 1;
            // InstallInfo
            this.InstallInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));            
            this.InstallInfo.Location = new System.Drawing.Point(39, 45);
            this.InstallInfo.Name = "InstallInfo";
            this.InstallInfo.Size = new System.Drawing.Size(464, 52);
            this.InstallInfo.TabIndex = 0;
            this.InstallInfo.Text = Settings.Default.InstallInfo;
            this.InstallInfo.UseMnemonic = false;
            // HotFixWizard
            this.HotFixWizard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HotFixWizard.Location = new System.Drawing.Point(0, 0);
            this.HotFixWizard.Name = "HotFixWizard";
            this.HotFixWizard.Size = new System.Drawing.Size(553, 406);
            this.HotFixWizard.TabIndex = 0;
            // HotfixForm
            this.ClientSize = new System.Drawing.Size(553, 406);
            this.Controls.Add(this.HotFixWizard);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "HotfixForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Settings.Default.FormTitle;

            this.FormClosing += HotfixForm_FormClosing;
            this.Shown += HotfixFormB_Shown;
            
            this.HotFixWizard.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
