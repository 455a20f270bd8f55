using System.Diagnostics;

namespace HFWizard
{
    class ProcessesHelperClass : LoggerClass
    {
        public static bool CheckProcessExistence(string strProcessName)
        {
            bool bRes = false;
            Process cProcess = Process.GetCurrentProcess();
            foreach (Process curProcess in Process.GetProcesses())
            {
                // Compares names without extension and case-sensitive, e.g. "notepad", not
                // "notepad.exe".
                try
                {
                if (curProcess.ProcessName == strProcessName)
                {
                    bRes = true;
                    break;
                }  
                }
                catch (System.InvalidOperationException)
                {
                    // Mono reads the name only now and throws for a process that has exited since
                    // the list was taken: it is no running process.
                }
            }
            return bRes;
        }
    }
}
