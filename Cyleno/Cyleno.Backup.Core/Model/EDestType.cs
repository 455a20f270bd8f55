namespace Cyleno.Backup.Model
{
    /// <summary>
    /// Values are implicit, 0 to 3 in order, so inserting a member shifts them.
    /// </summary>
    public enum EDestType
    {
        Local,
        Share,
        CylenoRepo,
        CylenoBackupServer
    }
}
