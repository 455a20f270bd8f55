namespace Cyleno.Backup.Core
{
    /// <summary>
    /// The values are explicit; Ready is 0, the default value of a field of this type.
    /// </summary>
    public enum EProductUpdateState
    {
        Ready = 0,
        Downloading = 1,
        Verifying = 2,
        Downloaded = 3,
        Failed = 4,
        Invalid = 5,
        NotAvailable = 6,
        Installed = 7,
    }
}
