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
                if (curProcess.ProcessName == strProcessName)
                {
                    bRes = true;
                    break;
                }  
            }
            return bRes;
        }
    }
}
