/*
 * Kills every running process whose name and main-module path both match the configured ones,
 * ignoring case, as the backup step of a hot fix operation, while its install, commit, rollback
 * and rollback-backup steps do nothing. Both constructors go through Init, which sets the shared
 * logger and the progress callback, stores the target and subscribes the handlers.
 * FindAndKillProcess gets its matches from FindProcesses and kills them one by one. Errors are
 * logged and passed on only when exitOnFailure is set.
 */
#region "Using"

using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

#endregion

namespace HotFix
{
    public class KillProcessOperation : HotFixOperation
    {
        #region "Data"

        private string _processName;
        private string _processPath;
        private bool _exitOnFailure;

        #endregion

        #region "Constructors"

        /// <summary>
        /// Leaves exitOnFailure at true, so a failed kill makes the backup step throw.
        /// </summary>
        public KillProcessOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string processName, string processPath)
        {
            this.Init(logFunc, progEventFunc, processName, processPath, true);
        }

        public KillProcessOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string processName, string processPath, bool exitOnFailure)
        {
            this.Init(logFunc, progEventFunc, processName, processPath, exitOnFailure);
        }

        private void Init(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string processName, string processPath, bool exitOnFailure)
        {
            // WriteLine is static, so this replaces the logger for every HotFixOperation, and the
            // last constructed operation's logger wins.
            HotFixOperation.WriteLine = logFunc;
            status = progEventFunc;
            _processName = processName;
            _processPath = processPath;
            _exitOnFailure = exitOnFailure;

            // The kill is done in the backup phase, so it happens before any install step of this
            // operation runs.
            BackupOperation += FindAndKillProcess;
            InstallOperation += NOP;
            CommitOperation += NOP;
            RollbackOperation += NOP;
            RollbackBackupOperation += NOP;
        }

        #endregion

        #region "Overrides"

        public override string GetTypeString()
        {
            return GetType().ToString();
        }
        #endregion

        #region "Operation"

        private void FindAndKillProcess() 
        {
            try
            {
                // Debug mode lets the process open and kill processes of other accounts on
                // Windows; the finally block leaves it again even when a kill throws.
                Process.EnterDebugMode();
                HotFixOperation.WriteLine(string.Format("Checking '{0}' / '{1}' process existence...", _processName, _processPath));
                List<Process> proc = FindProcesses(_processName, _processPath);
                if (proc.Count > 0)
                {
                    HotFixOperation.WriteLine(string.Format("{0} processes have been found.", proc.Count));
                    foreach (Process p in proc)
                    {
                        HotFixOperation.WriteLine(string.Format("Process id: {0}. Killing...", p.Id));
                        // If Kill throws, the loop stops here and any later matches stay alive.
                        p.Kill();
                        HotFixOperation.WriteLine(string.Format("Process has been killed."));
                    }
                }
                else
                {
                    HotFixOperation.WriteLine("Process has not been found.");
                }
            }
            catch (Exception ex)
            {
                HotFixOperation.WriteLine(string.Format("Error has occurred: {0}", ex.Message));
                if (_exitOnFailure)
                {
                    // A bare throw keeps the original stack trace; when exitOnFailure is false the
                    // error is only logged and the backup step counts as done.
                    throw;
                }
            }
            finally
            {
                Process.LeaveDebugMode();
            }
        }

        /// <summary>
        /// Name and path must both match case-insensitively: with processName "app" and processPath
        /// "C:\App\app.exe", a process named "APP" running from "c:\app\APP.EXE" is taken, but an
        /// "app" started from another folder is not.
        /// </summary>
        private List<Process> FindProcesses(string processName, string processPath)
        {
            List<Process> ret = new List<Process>();
            Process[] procs = Process.GetProcesses();
            foreach (Process p in procs)
            {
                try
                {
                if (string.Compare(p.ProcessName, processName, true) == 0)
                {
                    // Modules[0] is the main module, so this is the full path of the running
                    // executable; reading it can throw for processes this one cannot open, and
                    // such processes are skipped.
                    string filePath;
                    try
                    {
                        filePath = p.Modules[0].FileName;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    if (string.Compare(filePath, processPath, true) == 0)
                    {
                       ret.Add(p);
                    }
                }
                }
                catch (InvalidOperationException)
                {
                    // Mono reads the name only now and throws for a process that has exited since
                    // the list was taken: it is no running process.
                }
            }
            // An empty list means no match was found, and the caller only logs that.
            return ret;
        }

        #endregion
    }
}
