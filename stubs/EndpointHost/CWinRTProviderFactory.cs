// Stand-in for the network state the OS reports: host.ini setting MeteredConnection (default false).
using Cyleno.EndPoint.HostStub;

namespace Cyleno.Backup.Core
{
    public static class CWinRTProviderFactory
    {
        public static CWinRTProvider GetProvider()
        {
            return new CWinRTProvider();
        }
    }

    public sealed class CWinRTProvider
    {
        public bool IsMeteredConnection()
        {
            return SHostData.GetFlag("MeteredConnection", false);
        }
    }
}
