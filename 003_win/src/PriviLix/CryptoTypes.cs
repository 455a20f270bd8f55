namespace PriviLix
{
    /// <summary>
    /// Types IKeySet names; nothing reads their members.
    /// </summary>
    public enum ECryptoAlgorithms
    {
    }

    public enum ECryptoKeysetUsageRole
    {
    }

    public class CCliKeyRepairRec
    {
    }
}
