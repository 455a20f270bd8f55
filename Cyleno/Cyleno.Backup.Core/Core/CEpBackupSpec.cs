namespace Cyleno.Backup.Core
{
    /// <summary>How an endpoint job run is asked for: a normal run, or an ad-hoc full backup.</summary>
    public sealed class CEpBackupSpec
    {
        public bool IsAdHocFull { get; private set; }

        /// <summary>Null: the full backup goes to the job's own repository.</summary>
        public CAdHocFullBackupParams AdHocParams { get; private set; }

        public static CEpBackupSpec Create(bool isAdHocFull, CAdHocFullBackupParams adHocParams)
        {
            return new CEpBackupSpec { IsAdHocFull = isAdHocFull, AdHocParams = adHocParams };
        }
    }
}
