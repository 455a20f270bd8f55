// Stand-in for the power plans of the machine: host.ini setting WakeTimersEnabled (default true).
using Cyleno.EndPoint.HostStub;

namespace Cyleno.EndPoint.Backup
{
    public static class CPreventSleepLocker
    {
        public static bool IsWakeTimersEnabledOnAllPowerPlans()
        {
            return SHostData.GetFlag("WakeTimersEnabled", true);
        }
    }
}
