namespace Cyleno.Backup.Model
{
    /// <summary>
    /// Members carry fixed, non-sequential numbers; renumbering changes what each stored value
    /// means.
    /// </summary>
    public enum EDbJobType
    {
        Backup = 0,
        EndPoint = 4000,
        CloudBackup = 51,
        EHpSanBackupSync = 68
    }
}
