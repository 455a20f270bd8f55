using System;

namespace Cyleno.Backup.Model
{
    /// <summary>A task session (one object of a job session) as the table [TaskSessions] stores it.</summary>
    public sealed class CBackupTaskSessionInfo
    {
        public Guid Id;
        public Guid SessionId;
        public Guid ObjectId;
        public string ObjectName;
        public ESessionStatus Status;
        public DateTime CreationTime;
        public DateTime EndTime;
        public string Reason;
        public long Usn;
        public CBackupTaskWorkDetails WorkDetails = new CBackupTaskWorkDetails();
        public long StoredSize;
        public long ProcessingRate;
        public long TotalSize;
        public long ReadSize;
        public long ProcessedUsedSize;
        public int TotalObjects;
        public int ProcessedObjects;
        /// <summary>The task log (CTaskLogUpdates serialized).</summary>
        public string Log;
    }
}
