namespace Cyleno.Backup.Model
{
    /// <summary>State of a job session as a whole: running, or finished with its result.</summary>
    public enum EBackupSessionState
    {
        Working = 0,
        Success = 1,
        Warning = 2,
        Failed = 3
    }
}
