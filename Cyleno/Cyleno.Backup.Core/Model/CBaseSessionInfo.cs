using System;

namespace Cyleno.Backup.Model
{
    public abstract class CBaseSessionInfo
    {
        public enum EState
        {
            /// <summary>
            /// Stopped is the only finished state; CBackupSession treats every other state as
            /// running.
            /// </summary>
            Stopped = -1,
            Starting = 3,
            Stopping = 4,
            Working = 5
        }

        public enum EResult
        {
            /// <summary>
            /// None is the result of a session that has not stopped yet.
            /// </summary>
            None = -1,
            Success = 0,
            Warning = 1,
            Failed = 2
        }

        public Guid Id;
        public Guid JobId;
        public string JobName;
        public EState State;
        public EResult Result;
        public DateTime CreationTime;
        public DateTime EndTime;
        public string Reason;
        public long Usn;
    }
}
