using System;

namespace Cyleno.Backup.Model
{
    public partial class CDbBackupJobInfo
    {
        /// <summary>Kinds of job target a backup browser searches.</summary>
        [Flags]
        public enum ETargetTypeFlags
        {
            EJobTarget = 1,
            EBackupSyncTarget = 2,
            ECloudTarget = 4,
            EReplicaTarget = 8,
            EBackupRepoTarget = 16,
            EEndPointTarget = 32
        }
    }
}
