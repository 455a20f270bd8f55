using System;
using System.Linq;
using Cyleno.Backup.DBManager;

namespace Cyleno.Backup.Model
{
    public sealed class CBackupSession
    {
        public readonly CBackupSessionInfo Info;

        public CBackupSession(CBackupSessionInfo info)
        {
            Info = info;
        }

        public DateTime CreationTime
        {
            get { return Info.CreationTime; }
        }

        public DateTime EndTime
        {
            get { return Info.EndTime; }
        }

        public EBackupSessionState State
        {
            // Starting, Stopping and Working all count as Working; only Stopped sessions report a
            // result.
            get
            {
                if (Info.State != CBaseSessionInfo.EState.Stopped)
                    return EBackupSessionState.Working;
                switch (Info.Result)
                {
                    case CBaseSessionInfo.EResult.Success:
                        return EBackupSessionState.Success;
                    case CBaseSessionInfo.EResult.Warning:
                        return EBackupSessionState.Warning;
                    // A stopped session with result None or Failed is reported as Failed.
                    default:
                        return EBackupSessionState.Failed;
                }
            }
        }

        public static CBackupSession[] GetByJob(Guid jobId)
        {
            return CDBManager.Instance.BackupJobsSessions.GetSessionsForJob(jobId).Select(i => new CBackupSession(i)).ToArray();
        }
    }
}
