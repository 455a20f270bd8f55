/*
 * Signals a named kernel event so another program can react, waits for a named process to exit,
 * then starts an executable, as steps of a hot-fix run. The constructor wires these actions into
 * the inherited delegates: backup signals and waits, install gets NOP, and commit, rollback and
 * rollback-backup each start the process. Logging goes through the static WriteLine shared by
 * every HotFixOperation.
 */
using System;
using System.Diagnostics;

namespace HotFix
{
    internal class EventOperation : HotFixOperation
    {
        /// <summary>
        /// With 5000 ms per sleep and a 300000 ms limit, a process still running after 60 sleeps (5
        /// minutes) raises a TimeoutException.
        /// </summary>
        private const int CheckingProcessWaitInterval = 5000;
        private const int CheckingProcessWaitTimeOut = 300 * 1000;

        private string _eventName;
        private string _procToCheck;
        private string _procPath;

        public EventOperation(
            LoggerFunc logFunc,
            ProgressEventFunc progEventFunc,
            string eventName,
            string procToCheck,
            string procPath)
        {
            // WriteLine is static on the base type, so the last operation constructed sets the
            // logger for all of them.
            HotFixOperation.WriteLine = logFunc;
            status = progEventFunc;
            _eventName = eventName;
            _procToCheck = procToCheck;
            _procPath = procPath;

            BackupOperation += new OperatonFunction(CallEventAndWaitProcess);
            InstallOperation += new OperatonFunction(NOP);
            CommitOperation += new OperatonFunction(StartProcess);
            RollbackOperation += new OperatonFunction(StartProcess);
            RollbackBackupOperation += new OperatonFunction(StartProcess);
        }

        public void CallEventAndWaitProcess()
        {
            // Throws if the event cannot be opened or set, so no waiting happens after a failed
            // signal.
            SetEvent();

            if (!String.IsNullOrEmpty(_procToCheck))
            {
                int timeout = 0;

                WriteLine(String.Format("Waiting for process '{0}'...", _procToCheck));
                // The check runs before any sleep, so a process already gone ends the wait at
                // once.
                while (CheckProcessExistence(_procToCheck) == true)
                {
                    if (timeout < CheckingProcessWaitTimeOut)
                    {
                        System.Threading.Thread.Sleep(CheckingProcessWaitInterval);
                        timeout += CheckingProcessWaitInterval;
                    }
                    else
                    {
                        throw new TimeoutException(String.Format("Cannot end process {0}.", _procToCheck));
                    }
                }
                WriteLine("Process has been stopped.");
            }
        }

        public void StartProcess()
        {
            try
            {
                // A null or empty path skips the start, and any exception is logged below and not
                // rethrown, so the calling step still completes.
                if (!String.IsNullOrEmpty(_procPath))
                {
                    WriteLine(String.Format("Starting process... Executable: {0}", _procPath));
                    Process.Start(_procPath);
                }
            }
            catch (Exception e)
            {
                WriteLine(String.Format("An error occurred while checking the event. {0}", e.Message));
            }
        }

        #region Private Methods
        /// <summary>
        /// Set the event to signaled so that blocked processes are notified and unblocked.
        /// </summary>
        private void SetEvent()
        {
            // The using block closes the event handle even when Open or SetEvent throws.
            using (EventManager mgr = new EventManager())
            {
                HotFixOperation.WriteLine("Opening event...");
                mgr.Open(_eventName);

                HotFixOperation.WriteLine("Setting event...");
                mgr.SetEvent();
            }
        }

        private bool CheckProcessExistence(string processName)
        {
            bool ret = false;
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                try
                {
                // A case-insensitive match against ProcessName, which has no file extension, so
                // the name to check must omit ".exe".
                if (String.Compare(process.ProcessName, processName, true) == 0)
                {
                    ret = true;
                    break;
                }
                }
                catch (InvalidOperationException)
                {
                    // Mono reads the name only now and throws for a process that has exited since
                    // the list was taken: it is no running process.
                }
            }

            return ret;
        }
        #endregion

        public override string GetTypeString()
        {
            // Returns the full runtime type name, HotFix.EventOperation for this class.
            return GetType().ToString();
        }
    }
}
