namespace Cyleno.Backup.DBManager.WMIViews
{
    /// <summary>
    /// The values are explicit, so reordering the members does not change them.
    /// </summary>
    public enum JobAlgorithms
    {
        Incremental = 0,
        Synthetic = 1
    }

    public enum SessionAlgorithms
    {
        Full = 0,
        Increment = 1
    }
}
