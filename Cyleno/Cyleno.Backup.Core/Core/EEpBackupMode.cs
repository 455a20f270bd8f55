namespace Cyleno.Backup.Core
{
    /// <summary>
    /// The values are explicit, so reordering the members does not change them. Entire is 0, the
    /// default of the type.
    /// </summary>
    public enum EEpBackupMode
    {
        Entire = 0,
        Volume = 1,
        ManualItems = 2
    }
}
