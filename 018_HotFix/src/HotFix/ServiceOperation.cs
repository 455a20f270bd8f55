/*
 * Stops a Windows service before a hotfix is applied and starts it again on commit or rollback, by
 * adding StopService and StartService to the operation delegates inherited from HotFixOperation.
 * Init records whether the service was effectively running and whether its startup type was
 * already disabled, then SetOperations wires backup to StopService, install to NOP, and commit,
 * rollback and rollback-of-backup to StartService. Stopping first saves the service's Start
 * registry value and sets it to Disabled through VmServiceHelper. It then stops or waits according
 * to the current state, and kills the service's process by id if it outlives the wait. Starting
 * restores the saved startup type, starts the service only if it was running at Init, and can then
 * pause while a helper thread pulses progress. VmServiceHandle and VmServiceHelper wrap the
 * advapi32 calls that change the startup type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ServiceOperation.Properties;


namespace HotFix
{
    /// <summary>
    /// State captured by Init (m_initialstatus, m_serviceDisabled) is read later by StartService,
    /// and m_OldValue written by DisableService during backup is read back by EnableService, so the
    /// stop and the later start must run on the same instance.
    /// </summary>
    public class ServiceOperation : HotFixOperation
    {
        /// <summary>
        /// Timings in seconds for CheckServiceProcessTermination: the first round sleeps
        /// ServiceProcessInitialWaitTime, each later round sleeps ServiceProcessWaitTime, and
        /// ServiceProcessCheckCount sets how many rounds run.
        /// </summary>
        private static class Constants
        {
            internal const int ServiceProcessWaitTime = 60;         // 1 min
            internal const int ServiceProcessInitialWaitTime = 10;  // 10 s
            internal const int ServiceStatusWaitTime = 5;           // 5 min
            internal const int ServiceProcessCheckCount = 2;
        }

        /// <summary>
        /// Set only in Init; used as the registry key name under Services, in log and progress
        /// text, and as the object name reported to the framework.
        /// </summary>
        public string ServiceName { get; private set; }
        
        /// <summary>
        /// Values of the service's Start registry entry: Automatic is saved as the fallback when
        /// Start is missing, and Disabled is written while the hotfix runs and compared in
        /// IsServiceDisabled.
        /// </summary>
        private const int ServiceStatusAutomatic = 2;
        private const int ServiceStatusDisabled = 4;
        
        /// <summary>
        /// Start value saved by DisableService; it stays null when the service key was not found,
        /// and EnableService then restores nothing.
        /// </summary>
        private object m_OldValue;
        /// <summary>
        /// Loop flag shared with the StepProgressBar thread: set true before that thread starts and
        /// false to end its loop before Join.
        /// </summary>
        private bool m_waitInterval = false;
        /// <summary>
        /// Set to null when Init catches InvalidOperationException while reading the service.
        /// </summary>
        private ServiceController m_serviceController;
        /// <summary>
        /// After Init this holds only Running or Stopped; StartService calls Start only when it is
        /// Running.
        /// </summary>
        protected ServiceControllerStatus m_initialstatus;

        private int m_nDelayAfterStop = 15;		// 15 sec
        private int m_nDelayAfterStopCount = 10;// 10 iterations
        /// <summary>
        /// Seconds StartService sleeps after a successful start; 0 or less skips the pause and the
        /// progress thread.
        /// </summary>
        private int m_nDelayAfterStart = 0;		// 0 sec
        /// <summary>
        /// Minutes WaitForStableStatus allows for a pending state to settle; GetWaitTime returns
        /// the same span.
        /// </summary>
        private int m_nTimeOutMin = 5;          // 5 min
        /// <summary>
        /// True when Start already held Disabled at Init; StartService then returns at once,
        /// leaving the service as it was.
        /// </summary>
        private bool m_serviceDisabled;

        /// <summary>
        /// Convert.ToInt32 turns a null string into 0 and throws FormatException on non-numeric
        /// text, after Init has already run.
        /// </summary>
        public ServiceOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strServiceName,
                                string strDelayAfterStart, string strTimeOutMin)
        {
            Init(logFunc, progEventFunc, strServiceName);
            m_nDelayAfterStart = Convert.ToInt32(strDelayAfterStart);
            m_nTimeOutMin = Convert.ToInt32(strTimeOutMin);
        }


        /// <summary>
        /// Init handles InvalidOperationException itself, so only other exceptions reach this
        /// catch; with continueIfFail the instance is kept, but its stop and start handlers are
        /// replaced by NOP.
        /// </summary>
        public ServiceOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strServiceName, bool continueIfFail)
        {
            try
            {
                Init(logFunc, progEventFunc, strServiceName);
            }
            catch (Exception e)
            {
                if (continueIfFail)
                {
                    WriteLine(string.Format("Exception '{0}'. Skip service operation.", e.Message));

                    // Delegate.Remove matches on target and method, so a new delegate for the same
                    // method removes the one SetOperations added; if Init failed before
                    // SetOperations, nothing is removed and only NOP is appended.
                    this.BackupOperation = (OperatonFunction)Delegate.Remove(this.BackupOperation, new OperatonFunction(StopService));
                    this.BackupOperation = (OperatonFunction)Delegate.Combine(this.BackupOperation, new OperatonFunction(NOP));

                    this.CommitOperation = (OperatonFunction)Delegate.Remove(this.CommitOperation, new OperatonFunction(StartService));
                    this.CommitOperation = (OperatonFunction)Delegate.Combine(this.CommitOperation, new OperatonFunction(NOP));

                    this.RollbackOperation = (OperatonFunction)Delegate.Remove(this.RollbackOperation, new OperatonFunction(StartService));
                    this.RollbackOperation = (OperatonFunction)Delegate.Combine(this.RollbackOperation, new OperatonFunction(NOP));

                    this.RollbackBackupOperation = (OperatonFunction)Delegate.Remove(this.RollbackBackupOperation, new OperatonFunction(StartService));
                    this.RollbackBackupOperation = (OperatonFunction)Delegate.Combine(this.RollbackBackupOperation, new OperatonFunction(NOP));
                }
                else
                {
                    // Rethrowing with a bare throw keeps the original stack and makes the
                    // constructor fail.
                    throw;
                }
            }
	   	}

        public ServiceOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strServiceName, int nDelayAfterStart)
        {
            Init(logFunc, progEventFunc, strServiceName);
            m_nDelayAfterStart = nDelayAfterStart;
        }

        public ServiceOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strServiceName, string strDelayAfterStart)
        {
            Init(logFunc, progEventFunc, strServiceName);
            m_nDelayAfterStart = Convert.ToInt32(strDelayAfterStart);
        }

        public ServiceOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strServiceName)
        {
            Init(logFunc, progEventFunc, strServiceName);
        }

        /// <summary>
        /// Pending states are folded into their end state: StartPending and ContinuePending count
        /// as Running, while StopPending, PausePending and Paused count as Stopped, so a paused
        /// service is not started again later. When the service cannot be read,
        /// InvalidOperationException is caught, the controller is dropped and SetOperations is
        /// never reached, so no stop or start handlers are registered.
        /// </summary>
        protected virtual void Init(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strServiceName)
        {
            WriteLine = logFunc;
            status = progEventFunc;
            ServiceName = strServiceName;

            try
            {
                m_serviceController = new ServiceController(strServiceName);

                switch (m_serviceController.Status)
                {
                    case ServiceControllerStatus.StartPending:
                    case ServiceControllerStatus.ContinuePending:
                    case ServiceControllerStatus.Running:
                        m_initialstatus = ServiceControllerStatus.Running;
                        break;

                    case ServiceControllerStatus.Stopped:
                    case ServiceControllerStatus.StopPending:
                    case ServiceControllerStatus.PausePending:
                    case ServiceControllerStatus.Paused:
                        m_initialstatus = ServiceControllerStatus.Stopped;
                        break;
                }

                // Read before SetOperations so StartService can tell a service disabled beforehand
                // apart from one disabled by DisableService.
                this.m_serviceDisabled = IsServiceDisabled();
                if (this.m_serviceDisabled)
                {
                    WriteLine(string.Format("Service '{0}' is disabled.", ServiceName));
                }

                SetOperations();

                WriteLine("Creating service operation. Service: '" + strServiceName + "'.");
                WriteLine("Current service state: '" + m_initialstatus + "'.");
            }
            catch (InvalidOperationException)
            {
                m_serviceController.Close();
                m_serviceController = null;
            }
        }

        /// <summary>
        /// Delegate.Combine appends, so handlers already present on each delegate run before these;
        /// subclasses override this to register different steps.
        /// </summary>
        protected virtual void SetOperations()
        {
            this.BackupOperation = (OperatonFunction)Delegate.Combine(this.BackupOperation, new OperatonFunction(StopService));
            this.InstallOperation = (OperatonFunction)Delegate.Combine(this.InstallOperation, new OperatonFunction(NOP));
            this.CommitOperation = (OperatonFunction)Delegate.Combine(this.CommitOperation, new OperatonFunction(StartService));
            this.RollbackOperation = (OperatonFunction)Delegate.Combine(this.RollbackOperation, new OperatonFunction(StartService));
            this.RollbackBackupOperation = (OperatonFunction)Delegate.Combine(this.RollbackBackupOperation, new OperatonFunction(StartService));
        }

        /// <summary>
        /// Settles any pending state first, then restores the startup type, because the service
        /// control manager refuses to start a service whose startup type is still Disabled. Start
        /// is called only for services that were running at Init. A failed wait is reported by an
        /// error message box through the progress callback, not by an exception.
        /// </summary>
        protected void StartService()
        {
            // Restoring here would only write back the Disabled value that DisableService saved,
            // so the restore is skipped along with the start.
            if(this.m_serviceDisabled)
            {
                WriteLine(string.Format("Service '{0}' is disabled. Skip starting.", ServiceName));
                return;
            }

            WriteLine("Starting '" + ServiceName + "' service...");
            if (status != null)
            {
                status(new ProgressEvent(string.Format(global::ServiceOperation.Properties.Resources.IDS_FMT_SVC_START, ServiceName)));
            }

            WaitForStableStatus();
            EnableService();

            // A service that was stopped or paused at Init gets only its startup type restored and
            // stays stopped.
            if (ServiceControllerStatus.Running == m_initialstatus)
            {
                WriteLine(string.Format("Starting {0} service.", ServiceName));
                try
                {
                    m_serviceController.Start();
                }
                catch (InvalidOperationException e)
                {
                    // Start throws InvalidOperationException when the service is already running;
                    // that case is tolerated, and any other cause is logged and rethrown.
                    if (ServiceControllerStatus.Running != m_serviceController.Status)
                    {
                        WriteLine(e.Message);
                        throw e;
                    }

                    WriteLine("Service already started.");
                }
            }

            // Waits for StartPending to become Running within m_nTimeOutMin minutes. A service
            // left stopped is already stable, so bRes is true for it as well. Exceptions here are
            // logged and counted as failure.
            bool bRes = false;
            try
            {
                bRes = WaitForStableStatus();
            }
            catch (Exception e)
            {
                WriteLine(string.Format("Failed to start {0} service.", ServiceName));
                WriteLine(e.ToString());
                bRes = false;
            }

            if (bRes)
            {
                WriteLine("Service has been started.");

                // Example: with a delay of 30, the calling thread sleeps 30000 ms while the helper
                // thread sends a progress tick about every 100 ms; after the flag is cleared, Join
                // waits at most one more 100 ms sleep.
                if (m_nDelayAfterStart > 0)
                {
                    // Lance le thread qui va mettre à jour la barre de progression :
                    m_waitInterval = true;
                    Thread newTask = new Thread(new ThreadStart(StepProgressBar));
                    newTask.Start();

                    status(new ProgressEvent(string.Format(global::ServiceOperation.Properties.Resources.IDS_FMT_SERVICE_WAIT, ServiceName)));
                    Thread.Sleep(m_nDelayAfterStart * 1000);

                    m_waitInterval = false;
                    newTask.Join();
                }
            }
            else
            {
                // A failed start shows a modal error with an OK button through the status
                // callback, and StartService then returns normally.
                string strMessage = string.Format(global::ServiceOperation.Properties.Resources.IDS_ERR_SVC_CANNOT_START, ServiceName);
                WriteLine(strMessage);
                ProgressEvent ev = new ProgressEvent(0, 0, strMessage, ProgressEvent.ProgressEventFlags.PEF_MESSAGEBOX);
                ev.MBCustomButtons = MessageBoxButtons.OK;
                ev.MBCustomIcon = MessageBoxIcon.Error;
                status(ev);
            }
        }

        /// <summary>
        /// Does nothing unless DisableService saved a value. The boxed registry value goes through
        /// ToString so both a registry DWORD (int) and the Automatic fallback convert: a saved 3
        /// becomes "3" and then 3u as the start type.
        /// </summary>
        protected void EnableService()
        {
            if (m_OldValue == null)
            {
                return;
            }

            WriteLine(string.Format("Enabling {0} service...", ServiceName));
            VmServiceHelper.ChangeStartupMode(m_serviceController, Convert.ToUInt32(m_OldValue.ToString()));
            WriteLine("Service has been enabled.");
        }

        /// <summary>
        /// Saves the current Start value (or Automatic when the entry is absent) before writing
        /// Disabled through the service control manager. If the Services key is missing, nothing is
        /// saved or changed, though the success line is still logged. A second call would overwrite
        /// the saved value with Disabled.
        /// </summary>
        private void DisableService()
        {
            WriteLine("Disabling " + ServiceName);
            using (RegistryKey keySubKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\" + ServiceName, true))
            {
                if (keySubKey != null)
                {
                    m_OldValue = keySubKey.GetValue("Start");
                    if (m_OldValue == null)
                    {
                        m_OldValue = ServiceStatusAutomatic;
                    }

                    VmServiceHelper.ChangeStartupMode(m_serviceController, ServiceStatusDisabled);
                }
            }
            WriteLine("Service has been disabled.");
        }

        /// <summary>
        /// Any exception counts as not disabled. That includes a missing Start entry, because
        /// unboxing null to int throws, and a value of a non-int type.
        /// </summary>
        private bool IsServiceDisabled()
        {
            bool res = false;
            try
            {
                using (RegistryKey keySubKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\" + ServiceName, true))
                {
                    if (keySubKey != null)
                    {
                        res = (ServiceStatusDisabled == (int)keySubKey.GetValue("Start"));
                    }
                }
            }
            catch
            { }
            return res;
        }

        /// <summary>
        /// Process.EnterDebugMode enables the debug privilege for this process so Kill can reach
        /// service processes running under other accounts; the finally block turns it off again.
        /// Only a Win32Exception is rethrown, and only when the process is confirmed still running;
        /// a missing or already-exited process is logged and treated as done.
        /// </summary>
        private void TerminateProcessById(int processId)
        {
            WriteLine(string.Format("Terminating process with {0} id ...", processId));
            Process.EnterDebugMode();
            try
            {
                using (Process proc = Process.GetProcessById(processId))
                {
                    WriteLine(string.Format("Requested process with {0} id is found, terminating.", processId));
                    proc.Kill();
                }
            }
            catch (ArgumentException)
            {
                WriteLine(string.Format("Requested process with {0} id is not found.", processId));
            }
            catch (InvalidOperationException)
            {
                WriteLine("Process has exited before termination.");
            }
            catch (Win32Exception)
            {
                WriteLine("Win32Exception has been caught. This can indicate either error or that process has exited before termination.");

                if (CheckIsProcessRunning(processId))
                {
                    WriteLine("Process is still running, there was a problem during process termitation.");
                    throw;
                }
                else
                {
                    WriteLine("Process has exited before termination.");

                }
            }
            finally
            {
                Process.LeaveDebugMode();
            }
        }

        /// <summary>
        /// Called twice by GetServicePid: once with an empty buffer to learn the size needed, then
        /// again to fill the buffer.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool QueryServiceStatusEx(
            IntPtr serviceHandle, int infoLevel, IntPtr buffer,
            int bufferSize, out int bytesNeeded);

        /// <summary>
        /// Nine ints laid out sequentially so Marshal.PtrToStructure can copy the native status
        /// record field by field; only processID is read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class SERVICE_STATUS_PROCESS
        {
            public int serviceType = 0;
            public int currentState = 0;
            public int controlsAccepted = 0;
            public int win32ExitCode = 0;
            public int serviceSpecificExitCode = 0;
            public int checkPoint = 0;
            public int waitHint = 0;
            public int processID = 0;
            public int serviceFlags = 0;
        }

        /// <summary>
        /// Uses the two-call size pattern. The first call, with a zero size, is expected to fail
        /// with error 122 and report bytesNeeded (36 for nine 4-byte fields); any other error is
        /// thrown. The buffer is then allocated at that size and filled. FreeHGlobal in finally
        /// does nothing for IntPtr.Zero, so an early throw needs no extra check.
        /// </summary>
        private int GetServicePid(IntPtr serviceHandle)
        {
            IntPtr buffer = IntPtr.Zero;
            try
            {
                int bufferSize = 0, bytesNeeded = 0;
                QueryServiceStatusEx(serviceHandle, 0, buffer, bufferSize, out bytesNeeded);
                // Read right after the P/Invoke, which is declared with SetLastError, so that no
                // later call replaces the error code.
                int error = Marshal.GetLastWin32Error();
                if (error != 122)
                {
                    throw new System.ComponentModel.Win32Exception(error);
                }

                buffer = Marshal.AllocHGlobal(bytesNeeded);
                bufferSize = bytesNeeded;
                if (!QueryServiceStatusEx(serviceHandle, 0, buffer, bufferSize, out bytesNeeded))
                {
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                }

                SERVICE_STATUS_PROCESS ssStatus = Marshal.PtrToStructure(buffer, typeof(SERVICE_STATUS_PROCESS)) as SERVICE_STATUS_PROCESS;
                if (ssStatus == null)
                {
                    throw new Exception("Failed to obtain SERVICE_STATUS_PROCESS structure.");
                }

                return ssStatus.processID;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Refresh discards the status cached since Init, and the live state picks the stop
        /// strategy. Paused, PausePending and ContinuePending fall to the default branch and throw.
        /// Every exception is logged in full and then replaced by one carrying only the localized
        /// stop-failed text, so callers see just that message.
        /// </summary>
        private void StopService()
        {
            if (status != null)
            {
                status(new ProgressEvent(string.Format(global::ServiceOperation.Properties.Resources.IDS_FMT_SVC_STOP, ServiceName)));
            }

            try
            {
                WriteLine(string.Format("Stopping '{0}' service.", ServiceName));

                m_serviceController.Refresh();

                WriteLine(string.Format("Current service state is '{0}'.", m_serviceController.Status));

                switch (m_serviceController.Status)
                {
                    case ServiceControllerStatus.Stopped:
                        {
                            ProcessStoppedService();
                            break;
                        }

                    case ServiceControllerStatus.Running:
                        {
                            ProcessRunningService();
                            break;
                        }

                    case ServiceControllerStatus.StopPending:
                        {
                            ProcessStoppingService();
                            break;
                        }

                    case ServiceControllerStatus.StartPending:
                        {
                            ProcessStartingService();
                            break;
                        }

                    default:
                        {
                            throw new Exception("Service state is invalid.");
                        }
                }
            }
            catch (Exception e)
            {
                WriteLine(string.Format("Failed to stop service '{0}'. Error details: {1}", ServiceName, e));

                throw new Exception(string.Format(global::ServiceOperation.Properties.Resources.IDS_SERVICE_STOP_FAILED, ServiceName));
            }

            WriteLine("Service stop operation completed.");
        }

        /// <summary>
        /// The process id is read before stopping, because a stopped service reports no process.
        /// The result of TryStopServiceProperly is not checked; the process check that follows
        /// decides whether the process is killed.
        /// </summary>
        private void ProcessRunningService()
        {
            DisableService();

            int pid = GetServicePid(m_serviceController.ServiceHandle.DangerousGetHandle());
            WriteLine(string.Format("Target service process id: {0}", pid));

            // Wait several minutes for the service to shutdown properly.
            TryStopServiceProperly();

            // Sometimes in spite of service state is Stopped actual service process either still running  or service state has 
            // been reported as Stopped erroneously. That is why a polling operation should be performed to wait until
            // service process actually stopped. 
            // If service is unable to shut down and process is still running we need
            // to terminate process ourselves prior to proceeding with upgrade.
            if(!CheckServiceProcessTermination(pid))
            {
                TerminateProcessById(pid);
            }
        }

        /// <summary>
        /// The service is already on its way down, so no Stop is sent; the code only waits up to
        /// m_nTimeOutMin minutes for Stopped and then makes sure the process is gone.
        /// </summary>
        private void ProcessStoppingService()
        {
            DisableService();

            int pid = GetServicePid(m_serviceController.ServiceHandle.DangerousGetHandle());
            WriteLine(string.Format("Target service process id: {0}", pid));

            // We need to wait until service has been stopped gracefully.
            WaitForStableStatus();
            
            // Wait for service process to stop running.
            // If service is unable to shut down and process is still running we need
            // to terminate process ourselves prior to proceeding with upgrade.
            if (!CheckServiceProcessTermination(pid))
            {
                TerminateProcessById(pid);
            }
        }

        /// <summary>
        /// No process id is taken because a stopped service has no process to wait for.
        /// </summary>
        private void ProcessStoppedService()
        {
            DisableService();
            
            // We don't need to do anything here, service is already stopped.
        }

        /// <summary>
        /// A pending start must end before Stop is accepted, so the wait comes first. If the start
        /// fails and the service ends up Stopped, Stop is skipped, but the process check still
        /// runs.
        /// </summary>
        private void ProcessStartingService()
        {
            DisableService();

            int pid = GetServicePid(m_serviceController.ServiceHandle.DangerousGetHandle());
            WriteLine(string.Format("Target service process id: {0}", pid));

            // Wait for service to reach status stable status.
            WaitForStableStatus();

            // At this point service can be either Stopped or Running
            // We need to stop it properly here.
            if (!IsServiceStopped())
            {
                TryStopServiceProperly();
            }

            // Wait for service process to stop running.
            // If service is unable to shut down and process is still running we need
            // to terminate process ourselves prior to proceeding with upgrade.
            if (!CheckServiceProcessTermination(pid))
            {
                TerminateProcessById(pid);
            }
        }

        /// <summary>
        /// Waits up to seventy seconds to see if process terminates.
        /// If after that process is still running it likely has gone insane and will be terminated by us.
        /// </summary>
        /// <returns>True if process has stopped, false otherwise.</returns>
        private bool CheckServiceProcessTermination(int processId)
        {
            // Check if process is still running
            if(CheckIsProcessRunning(processId))
            {
                // Trace with ServiceProcessCheckCount 2: i=0 sleeps 10 s and checks, then i=1
                // sleeps 60 s and checks. The method returns true at the first check that finds
                // the process gone, so raising the count adds more 60-second rounds.
                for(int i =0; i < Constants.ServiceProcessCheckCount; i++)
                {
                    // Wait separate amount of time for initial check, we don't need to wait full minute right away
                    // because there's a good chance it may be gone after just a second or two.
                    if(i == 0)
                    {
                        WriteLine(string.Format("Service process is still running, waiting for {0} sec.", Constants.ServiceProcessInitialWaitTime));
                        Thread.Sleep(Constants.ServiceProcessInitialWaitTime * 1000);
                    }
                    else
                    {
                        WriteLine(string.Format("Service process is still running, waiting for {0} sec.", Constants.ServiceProcessWaitTime));
                        Thread.Sleep(Constants.ServiceProcessWaitTime * 1000);
                    }

                    // Check if process is still running
                    if(!CheckIsProcessRunning(processId))
                    {
                        return true;
                    }
                }

                // Returning false makes each caller terminate the process by id.
                WriteLine("Service process is still running.");
                return false;
            }

            WriteLine("Service process terminated successfully");
            return true;
        }

        /// <summary>
        /// Process.GetProcessById throws ArgumentException when no process has that id, which is
        /// the only case reported as not running; other exceptions propagate to the caller.
        /// </summary>
        private bool CheckIsProcessRunning(int processId)
        {
            try
            {
                using (Process proc = Process.GetProcessById(processId))
                {
                    return true;
                }
            }
            catch (ArgumentException)
            {
                WriteLine(string.Format("Requested process with {0} id is not found.", processId));

                return false;
            }
        }

        /// <summary>
        /// Stop throws InvalidOperationException if the service cannot be stopped in its current
        /// state. The result is false only when StopPending does not reach Stopped within
        /// m_nTimeOutMin.
        /// </summary>
        private bool TryStopServiceProperly()
        {
            // Stop service and wait for it to stop
            m_serviceController.Stop();
            return WaitForStableStatus();
        }

        /// <summary>
        /// Only pending states are waited on, each mapped to the state it leads to. Stable states
        /// return true at once. WaitForStatus polls until the target state or the timeout: with the
        /// default of 5 the span is 00:05:00, and a timeout returns false. Other exceptions
        /// propagate.
        /// </summary>
        private bool WaitForStableStatus()
        {
            // First check is status is among ones waiting for pending state to change to stable one
            m_serviceController.Refresh();

            ServiceControllerStatus finalStatus = ServiceControllerStatus.Running;
            switch (m_serviceController.Status)
            {
                case ServiceControllerStatus.StartPending:
                case ServiceControllerStatus.ContinuePending:
                    {
                        finalStatus = ServiceControllerStatus.Running;
                        break;
                    }

                case ServiceControllerStatus.PausePending:
                    {
                        finalStatus = ServiceControllerStatus.Paused;
                        break;
                    }

                case ServiceControllerStatus.StopPending:
                    {
                        finalStatus = ServiceControllerStatus.Stopped;
                        break;
                    }

                default:
                    {
                        // We don't need to do anything here, service is not waiting or reached one of final statuses or undefined statuses
                        return true;
                    }
            }

            // Wait for corresponding status
            try
            {
                m_serviceController.WaitForStatus(finalStatus, new TimeSpan(0, m_nTimeOutMin, 0));
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                WriteLine(string.Format("Service failed to reach desired status '{0}' in allocated {1} min.", finalStatus, m_nTimeOutMin));

                return false;
            }

            return true;
        }


        /// <summary>
        /// Runs on the helper thread started by StartService. When no status callback is set the
        /// thread ends at once; otherwise it sends a ProgressEvent(true) every 100 ms until
        /// m_waitInterval is cleared.
        /// </summary>
        private void StepProgressBar()
        {
            if (status != null)
            {
                while (m_waitInterval)
                {
                    Thread.Sleep(100);
                    status(new ProgressEvent(true));
                }
            }
        }

        /// <summary>
        /// Builds the span from minutes: 5 becomes 00:05:00, the same timeout that
        /// WaitForStableStatus uses.
        /// </summary>
        protected virtual TimeSpan GetWaitTime()
        {
            return new TimeSpan(0, m_nTimeOutMin, 0);
        }

        /// <summary>
        /// Refresh first so the answer reflects the service control manager's current state rather
        /// than a cached status.
        /// </summary>
        protected bool IsServiceStopped()
        {
        	m_serviceController.Refresh();
        	return ServiceControllerStatus.Stopped == m_serviceController.Status;
        }

        protected bool IsServiceRunned()
        {
        	m_serviceController.Refresh();
        	return ServiceControllerStatus.Running == m_serviceController.Status;
        }

        public override string GetObjectName()
        {
            return ServiceName;
        }

        public override string GetTypeString()
        {
            // Returns the runtime type's full name, so a subclass reports its own type.
            return this.GetType().ToString();
        }
    }

    /// <summary>
    /// Safe handle for a service control manager or service handle.
    /// </summary>
    public class VmServiceHandle : SafeHandle
    {
        /// <summary>
        /// Closes both service control manager handles and service handles.
        /// </summary>
        [DllImport("advapi32.dll")]
        static extern bool CloseServiceHandle(IntPtr hSCObject);

        /// <summary>
        /// A parameterless constructor is needed by the P/Invoke marshaller to create the
        /// SafeHandle returned from OpenSCManager and OpenService.
        /// </summary>
        public VmServiceHandle() : base(IntPtr.Zero, true)
        {
        }

        public VmServiceHandle(IntPtr hServiceHandle) : base(IntPtr.Zero, true)
        {
        }

        /// <summary>
        /// Takes over the other wrapper's raw handle and marks that wrapper invalid, so only this
        /// instance closes the handle.
        /// </summary>
        public VmServiceHandle(VmServiceHandle ext) : base(IntPtr.Zero, true)
        {
            SetHandle(ext.DangerousGetHandle());
            ext.SetHandleAsInvalid();
        }

        /// <summary>
        /// OpenSCManager and OpenService return a null handle on failure, so zero marks an invalid
        /// handle.
        /// </summary>
        public override bool IsInvalid
        {
            get
            {
                return (IntPtr.Zero == handle);
            }
        }

        /// <summary>
        /// Closes the handle only if it is still open and valid; the CloseServiceHandle result is
        /// returned to the SafeHandle machinery.
        /// </summary>
        protected override bool ReleaseHandle()
        {
            bool returnValue = false;

            if (!(IsClosed || IsInvalid))
            {
                returnValue = CloseServiceHandle(handle);
                if (returnValue)
                {
                    SetHandleAsInvalid();
                }
            }

            return returnValue;
        }
    }

    public class VmServiceHelper
    {
        /// <summary>
        /// Passed for the service type and error control so that ChangeServiceConfig leaves them as
        /// they are; the null strings and null tag pointer likewise leave those settings unchanged.
        /// </summary>
        static private uint SERVICE_NO_CHANGE = 0xffffffff;
        /// <summary>
        /// Access rights requested on the service handle: querying and changing its configuration.
        /// </summary>
        static private uint SERVICE_QUERY_CONFIG = 0x00000001;
        static private uint SERVICE_CHANGE_CONFIG = 0x00000002;
        static private uint SC_MANAGER_ALL_ACCESS = 0x000f003f;

        [DllImport(@"advapi32.dll", EntryPoint = "ChangeServiceConfig", SetLastError=true, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        public static extern bool ChangeServiceConfig(
            VmServiceHandle hService, UInt32 dwServiceType, UInt32 dwStartType, UInt32 dwErrorControl,
            [MarshalAs(UnmanagedType.LPWStr)] String lpBinaryPathName, [MarshalAs(UnmanagedType.LPWStr)] String lpLoadOrderGroup,
            IntPtr lpdwTagId, [MarshalAs(UnmanagedType.LPWStr)] String lpDependencies, [MarshalAs(UnmanagedType.LPWStr)] String lpServiceStartName,
            [MarshalAs(UnmanagedType.LPWStr)] String lpPassword, [MarshalAs(UnmanagedType.LPWStr)] String lpDisplayName);

        [DllImport(@"advapi32.dll", EntryPoint = "OpenServiceW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern VmServiceHandle OpenService(VmServiceHandle hSCManager,
            [MarshalAs(UnmanagedType.LPWStr)] String lpServiceName, UInt32 dwDesiredAccess);

        [DllImport("advapi32.dll", EntryPoint = "OpenSCManagerW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        static private extern VmServiceHandle OpenSCManager(
            [MarshalAs(UnmanagedType.LPWStr)] String lpMachineName,
            [MarshalAs(UnmanagedType.LPWStr)] String lpDatabaseName,
            UInt32 dwAccess);

        /// <summary>
        /// Opens the local service control manager (null machine and database names), opens the
        /// service by the controller's name, and rewrites only its start type. Each step that fails
        /// throws a Win32Exception built from the last Win32 error. DisableService passes the
        /// Disabled value here, and EnableService passes the value it saved.
        /// </summary>
        static public void ChangeStartupMode(System.ServiceProcess.ServiceController svc, UInt32 dwStartupMode)
        {
            VmServiceHandle scSCManager = VmServiceHelper.OpenSCManager(null, null, VmServiceHelper.SC_MANAGER_ALL_ACCESS);
            if (scSCManager.IsInvalid)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            VmServiceHandle scService = VmServiceHelper.OpenService(scSCManager, svc.ServiceName, VmServiceHelper.SERVICE_QUERY_CONFIG | VmServiceHelper.SERVICE_CHANGE_CONFIG);
            if (scService.IsInvalid)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            bool bRes = VmServiceHelper.ChangeServiceConfig (scService, VmServiceHelper.SERVICE_NO_CHANGE, dwStartupMode, VmServiceHelper.SERVICE_NO_CHANGE
                , null, null, IntPtr.Zero, null, null, null, null);
            if (!bRes)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }
    }
}
