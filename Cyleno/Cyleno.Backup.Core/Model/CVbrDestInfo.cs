namespace Cyleno.Backup.Model
{
    /// <summary>
    /// Pairs the server connection with the repository info. Both fields stay writable after
    /// construction.
    /// </summary>
    public sealed class CVbrDestInfo
    {
        public CForeignServerConnectionParams VbrSrvConnOpt;
        public CVbrRepInfo VbrRepInfo;

        public CVbrDestInfo(CForeignServerConnectionParams vbrSrvConnOpt, CVbrRepInfo vbrRepInfo)
        {
            VbrSrvConnOpt = vbrSrvConnOpt;
            VbrRepInfo = vbrRepInfo;
        }
    }
}
