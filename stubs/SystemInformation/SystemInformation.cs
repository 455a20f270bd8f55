// Stand-in for the Windows Update Agent's system information COM object
// (Microsoft.Update.SystemInfo), which HFWizard.Helpers.RebootManager creates as SystemInformation.
// Compiled into HFWizard.exe. A restart is pending when the system says so: on Debian the file
// /var/run/reboot-required.
using System.IO;

namespace HFWizard.Helpers
{
    public class SystemInformation : ISystemInformation
    {
        public bool RebootRequired
        {
            get { return File.Exists("/var/run/reboot-required"); }
        }

        public string OemHardwareSupportLink
        {
            get { return string.Empty; }
        }
    }
}
