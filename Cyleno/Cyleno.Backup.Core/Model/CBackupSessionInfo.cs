using System;

namespace Cyleno.Backup.Model
{
    /// <summary>A job session as the table [JobSessions] stores it.</summary>
    public sealed class CBackupSessionInfo : CBaseSessionInfo
    {
        public EDbJobType JobType;
        public int CompletionPercentage;
        public long BackedUpSize;
        public long BackupTotalSize;
        public long ProcessingRate;
        public string LastLogEntry;
    }
}
