namespace Cyleno.Backup.Core
{
    /// <summary>
    /// There are no explicit values, so each value follows declaration order. Inserting a member
    /// renumbers every member after it.
    /// </summary>
    public enum EProductUpdateActionType
    {
        Download,
        Install,
        CheckCachedUpdate,
        WaitAotherProcessCache,
        WaitAotherProcessDownload,
        WaitAotherProcessInstall,
    }
}
