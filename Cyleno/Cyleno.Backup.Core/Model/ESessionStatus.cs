namespace Cyleno.Backup.Model
{
    /// <summary>Status of a task session.</summary>
    public enum ESessionStatus
    {
        None = 0,
        Success = 1,
        Warning = 2,
        Failed = 3,
        InProgress = 4,
        Pending = 5
    }
}
