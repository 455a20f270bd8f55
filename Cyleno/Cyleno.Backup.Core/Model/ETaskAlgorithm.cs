namespace Cyleno.Backup.Model
{
    /// <summary>
    /// Full is 0, so an unset or default value means a full run.
    /// </summary>
    public enum ETaskAlgorithm
    {
        Full = 0,
        Increment = 1
    }
}
