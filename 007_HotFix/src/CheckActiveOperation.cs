/*
 * Before anything is installed, this checks whether another program holds a named mutex and lets
 * the user decide whether to continue or abort. The check is attached to the backup phase, and
 * every other phase is a no-op. If the mutex exists, a Yes/No message box is shown by sending a
 * progress event to the UI. No sends an abort event. Yes turns off further checks and can stop a
 * configured service, waiting up to a set time for it to settle. Logging goes through the logger
 * assigned on the base type.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using HotFix;

namespace HotFix
{
    /// <summary>
    /// This checking type aborts action if some other process is active.
    /// Optionally the detected process can be closed automatically by stopping a service.
    /// </summary>
    class CheckActiveOperation : HotFixOperation
    {
        /// <summary>
        /// Used as the minutes field of the TimeSpan in WaitForStableStatus, so the wait is 0 h, 5
        /// min, 0 s.
        /// </summary>
        private const int ServiceStatusWaitTime = 5;    // minutes

        private String _checkType;
        private String _checkObject;
        private String _messageText;
        private String _activeType;
        private String _activeObject;

        /// <summary>
        /// Set once the user answers Yes. After that, any later run of CheckMe on this instance
        /// returns at once without asking again.
        /// </summary>
        private bool _SkipChecking = false;

        public CheckActiveOperation(LoggerFunc logFunc,
                                    ProgressEventFunc progEventFunc,
                                    String checkType, String checkObject, String messageText)
        {
            // Passing null for the active type makes StartActivity take its no-action branch, so
            // the user must close the other program.
            Init(logFunc, progEventFunc, checkType, checkObject, messageText, null, null);
        }

        public CheckActiveOperation(LoggerFunc logFunc,
                                    ProgressEventFunc progEventFunc,
                                    String checkType, String checkObject, String messageText,
                                    String activeType, String activeObject)
        {
            Init(logFunc, progEventFunc, checkType, checkObject, messageText, activeType, activeObject);
        }

        private void Init(LoggerFunc logFunc,
                          ProgressEventFunc progEventFunc,
                          String checkType, String checkObject, String messageText,
                          String activeType, String activeObject)
        {
            // WriteLine is reached through the type name, so it is a static member. Setting it
            // here replaces the logger for every operation, not just this one.
            HotFixOperation.WriteLine = logFunc;
            this.status = progEventFunc;

            _checkType = checkType;
            _checkObject = checkObject;
            _messageText = messageText;

            _activeType = activeType;
            _activeObject = activeObject;

            // Only the backup phase does real work. The other four phases get the base no-op
            // handler.
            this.BackupOperation += CheckMe;
            this.InstallOperation += this.NOP;
            this.CommitOperation += this.NOP;
            this.RollbackOperation += this.NOP;
            this.RollbackBackupOperation += this.NOP;
        }

        /// <summary>
        /// Do checking and abort if check result is positive
        /// </summary>
        private void CheckMe()
        {
            if (_SkipChecking)
                return;

            // A true result means the other program was found, and only then does the user see a
            // prompt. If it is not found, the method ends silently.
            if (StartChecking())
            {
                // The user's answer comes back through the progress callback and not from a direct
                // MessageBox call.
                DialogResult result = ShowMessageBox(_messageText, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (DialogResult.Yes == result)
                {
                    _SkipChecking = true;
                    StartActivity();
                }
                else
                    this.status(new ProgressEvent(ProgressEvent.ProgressEventFlags.OperationAborted));
            }
        }

        /// <summary>
        /// Do checking
        /// </summary>
        /// <returns>true if check is positive(process is detected) and we should abort installation.</returns>
        private bool StartChecking()
        {
            bool result = false;

            // Only "mutex" is recognised, in any letter case. Any other check type leaves the
            // result false, so the check never blocks.
            if (_checkType.Equals("mutex", StringComparison.CurrentCultureIgnoreCase))
            {
                result = IsMutexExist(_checkObject);
            }

            return result;
        }

        /// <summary>
        /// Know how to stop antagonist...
        /// </summary>
        private bool StartActivity()
        {
            bool result = false;    // we can be unable to close target application automatically. User must deal with it himself.

            // A null active type means no automatic action was configured. Any value other than
            // "StopService" also leaves the result false.
            if (_activeType != null)
            {
                if (_activeType.Equals("StopService", StringComparison.CurrentCultureIgnoreCase))
                {
                    result = StopService(_activeObject);
                }
            }
            else
            {
                result = true;  // user is responsible for closing target application
            }
            return result;
        }

        /// <summary>
        /// This method is used to check if application is running.
        /// </summary>
        private bool IsMutexExist(String mutexName)
        {
            bool mutexIsPresent = true;

            // An empty name counts as "not running" and is logged, so OpenExisting is never called
            // with it.
            if (mutexName.Length <= 0)
            {
                HotFixOperation.WriteLine("Warning! Mutex name is empty string!");
                mutexIsPresent = false;
                return mutexIsPresent;
            }

            HotFixOperation.WriteLine(String.Format("Checking mutex \"{0}\" existence...", mutexName));
            Mutex appIsRunningMutex = null;
            try
            {
                // OpenExisting throws WaitHandleCannotBeOpenedException when no mutex has that
                // name. Only that exception is caught, so any other exception from this call
                // reaches the caller.
                appIsRunningMutex = Mutex.OpenExisting(mutexName);
            }
            catch (System.Threading.WaitHandleCannotBeOpenedException)
            {
                mutexIsPresent = false;
                HotFixOperation.WriteLine(String.Format("Mutex \"{0}\" was not detected.", mutexName));
            }

            if (null != appIsRunningMutex)
            {
                // The handle only proves the mutex exists. It is closed at once so this process
                // holds nothing open.
                appIsRunningMutex.Close();
                appIsRunningMutex = null;
            }

            return mutexIsPresent;
        }

        /// <summary>
        /// Show message box using main thread of UI. Message box is created in UI thread, we can not do it in our thread.
        /// </summary>
        private DialogResult ShowMessageBox(String messageText, MessageBoxButtons btns, MessageBoxIcon icon)
        {
            // Turns the two literal characters backslash and n into real line breaks, so "Close
            // it?\nContinue" shows on two lines.
            messageText = messageText.Replace("\\n", Environment.NewLine);
            DialogResult res = DialogResult.None;
            ProgressEvent progEvent = new ProgressEvent(0, 0, messageText, ProgressEvent.ProgressEventFlags.MessageBox);
            progEvent.MBCustomButtons = btns;
            progEvent.MBCustomIcon = icon;

            // The handler is expected to show the box and store the answer in ReturnValue before
            // returning. If it stores no DialogResult, None is returned, and CheckMe treats None
            // like No.
            status(progEvent);

            if (progEvent.ReturnValue is DialogResult)
            {
                res = (DialogResult)(progEvent.ReturnValue);
            }

            return res;
        }

        /// <summary>
        /// Stops the service with specified name.
        /// </summary>
        private bool StopService(String serviceName)
        {
            bool status = false;
            try
            {
                System.ServiceProcess.ServiceController serviceController = new System.ServiceProcess.ServiceController(serviceName);
                HotFixOperation.WriteLine(string.Format("Stopping '{0}' service.", serviceName));
                // Stop only sends the request. A missing or unstoppable service throws here, which
                // is logged below, and the method returns false.
                serviceController.Stop();
                status = WaitForStableStatus(serviceController);
            }
            catch(Exception e)
            {
                HotFixOperation.WriteLine(string.Format("Failed to stop service '{0}'. Error details: {1}", serviceName, e));
            }

            // This line is logged whether the stop succeeded or failed.
            HotFixOperation.WriteLine(string.Format("Service stop operation completed."));

            return status;
        }

        /// <summary>
        /// Waits for service to reach a stable status.
        /// </summary>
        private bool WaitForStableStatus(System.ServiceProcess.ServiceController serviceController)
        {
            // The status value is cached, so without Refresh the switch would see the state from
            // before Stop was called.
            serviceController.Refresh();

            System.ServiceProcess.ServiceControllerStatus desiredState = System.ServiceProcess.ServiceControllerStatus.Running; //parameter to wait for might have any default value
            // Each pending state maps to the state it is moving toward. For example, StopPending
            // waits for Stopped and PausePending waits for Paused. A state that is already settled
            // returns true without waiting, and this includes Running.
            switch (serviceController.Status)
            {
                case System.ServiceProcess.ServiceControllerStatus.StartPending:
                case System.ServiceProcess.ServiceControllerStatus.ContinuePending:
                    desiredState = System.ServiceProcess.ServiceControllerStatus.Running;
                    break;

                case System.ServiceProcess.ServiceControllerStatus.PausePending:
                    desiredState = System.ServiceProcess.ServiceControllerStatus.Paused;
                    break;

                case System.ServiceProcess.ServiceControllerStatus.StopPending:
                    desiredState = System.ServiceProcess.ServiceControllerStatus.Stopped;
                    break;
                
                default:
                    return true;
            }


            try
            {
                // This blocks for up to five minutes. A timeout is logged with the target state
                // and the limit, and the method returns false.
                serviceController.WaitForStatus(desiredState, new TimeSpan(0, ServiceStatusWaitTime, 0));
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                HotFixOperation.WriteLine(String.Format("Service failed to reach desired status '{0}' in allocated {1} min.", desiredState, ServiceStatusWaitTime));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the full runtime type name, including its namespace.
        /// </summary>
        public override String GetTypeString()
        {
            return this.GetType().ToString();
        }
    }
}
