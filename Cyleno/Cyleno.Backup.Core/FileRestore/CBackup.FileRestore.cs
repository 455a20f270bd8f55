using System;
using Cyleno.Backup.ServerStub;

namespace Cyleno.Backup.Model
{
    /// <summary>
    /// File restore side of a backup: the record the backup server stand-in keeps for it.
    /// </summary>
    public partial class CBackup
    {
        internal StubBackup StubRecord;

        internal CBackup(StubBackup record)
        {
            StubRecord = record;
        }

        public EPlatform BackupPlatform => (EPlatform)Enum.Parse(typeof(EPlatform), StubRecord.Platform);

        public bool IsCloudUpgradedBackup => false;
    }
}
