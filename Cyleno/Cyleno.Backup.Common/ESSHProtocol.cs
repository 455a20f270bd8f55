namespace Cyleno.Backup.Common
{
    /// <summary>
    /// SSH implementation used to reach a Linux host.
    /// </summary>
    public enum ESSHProtocol
    {
        Unknown,
        Rencil,
        Grandos
    }
}
