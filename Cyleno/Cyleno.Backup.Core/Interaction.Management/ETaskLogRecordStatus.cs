namespace Cyleno.Backup.Interaction.Management
{
    /// <summary>
    /// Task logs store these values by name, so renaming a member breaks reading of stored logs.
    /// </summary>
    public enum ETaskLogRecordStatus
    {
        None = 0,
        Success = 1,
        Warning = 2,
        Error = 3
    }
}
