using System;
using System.Collections.Generic;
using System.Linq;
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
            Id = record.Id;
            Name = record.Name;
            JobType = (EDbJobType)Enum.Parse(typeof(EDbJobType), record.JobType);
        }

        public EPlatform BackupPlatform => (EPlatform)Enum.Parse(typeof(EPlatform), StubRecord.Platform);

        public bool IsCloudUpgradedBackup => false;

        /// <summary>The backups the backup server offers for restore.</summary>
        public static List<CBackup> GetServerBackups() => SBackupServer.Backups.Select(b => new CBackup(b)).ToList();
    }
}
