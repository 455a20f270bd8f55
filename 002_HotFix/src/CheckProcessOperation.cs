/*
 * Holds a hotfix back while a given program is running: the check is hooked to the backup step,
 * and install, commit and rollback get NOP. CheckProcess looks for a process whose name and first
 * module path both match, ignoring case. While a match is found, it asks through the status
 * callback for Retry or Cancel. Cancel sends a Quit event instead.
 */
using System.Windows.Forms;
using System.Diagnostics;


namespace HotFix
{
    class CheckProcessOperation:HotFixOperation
    {
        private const string MessageRetryCancel="Update cannot be installed, because some processes are active. Please finish all restore processes, stop and disable all jobs, close the user interface, and try again. If you still get this message, restart the server and wait for a few minutes before trying again.";

        string m_procName;
        string m_procPath;

        public CheckProcessOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string processName, string processPath)
        {
            WriteLine = logFunc;
            status = progEventFunc;
            // save input parameters
            m_procName= processName;
            m_procPath = processPath;
            // setup operations
            BackupOperation += CheckProcess;
            InstallOperation += NOP;
            CommitOperation += NOP;
            RollbackOperation += NOP;
        }

        void CheckProcess()
        {
           // Debug mode lets this process open more processes to read their modules. It is left
           // again after the loop.
           Process.EnterDebugMode(); 
           bool check=CheckProcessExistence(m_procName, m_procPath);
           // The loop ends only when a rescan finds no match or the answer is anything but Retry.
           while(check)
           {
              DialogResult mb=ShowMessage();

              if(mb==DialogResult.Retry)
              {
                  check=CheckProcessExistence(m_procName, m_procPath);
              }
              else 
              {
                  check=false;
                 // quitting:
                  ProgressEvent pe=new ProgressEvent(ProgressEvent.ProgressEventFlags.Quit);
                  status(pe);
              }
           }
           Process.LeaveDebugMode();
        }

        DialogResult ShowMessage()
        {
            // Cancel is the fallback when the receiver leaves ReturnValue unset or of another
            // type, so an unanswered prompt quits rather than looping.
            DialogResult result=DialogResult.Cancel;
            ProgressEvent pe=new ProgressEvent(0, 0, MessageRetryCancel, ProgressEvent.ProgressEventFlags.RequestConfirmation);
            pe.MBCustomButtons=MessageBoxButtons.RetryCancel;
            pe.MBCustomIcon=MessageBoxIcon.Exclamation;
            // ReturnValue is read right after this call, so the callback must fill it before
            // returning.
            status(pe);

            if(pe.ReturnValue is DialogResult)
            {
                result=(DialogResult)pe.ReturnValue;
            }
            return result;
        }

        bool CheckProcessExistence(string processName, string processPath)
        {
            WriteLine(string.Format("Checking '{0}'/'{1}' process existence...", processName, processPath));
            bool result= false;
            Process[] procs = Process.GetProcesses();
            foreach (Process proc in procs)
            {
                try
                {
                if(string.Compare(proc.ProcessName,processName,true)==0)
                {
                    // Modules[0] is taken as the executable, so a copy of the same program in
                    // another folder does not count as a match.
                    string path=proc.Modules[0].FileName;

                    if(string.Compare ( path, processPath,true)==0)
                    {
                       WriteLine(string.Format("Process '{0}' has been found. Exe path: {1}", proc.ProcessName, processPath));
                       result=true;
                       // One full match is enough.
                       break;
                    }
                }
                }
                catch(System.InvalidOperationException)
                {
                    // Mono reads the name only now and throws for a process that has exited since
                    // the list was taken: it is no running process.
                }
                catch(System.ComponentModel.Win32Exception)
                {
                    // The modules of a process this one cannot open can't be read: it is skipped.
                }
            }

            return result;
        }

        public override string GetTypeString()
        {
            // Gives the full type name with namespace, e.g. HotFix.CheckProcessOperation.
            return GetType().ToString();
        }

    }
}
