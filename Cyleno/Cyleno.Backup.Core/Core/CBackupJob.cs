using System;
using System.Linq;
using Cyleno.Backup.DBManager;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.Core
{
    /// <summary>A backup job with its stored options, objects, target and sessions.</summary>
    public sealed class CBackupJob
    {
        public readonly CDbBackupJobInfo Info;

        public CBackupJob(CDbBackupJobInfo info)
        {
            Info = info;
        }

        public Guid Id
        {
            get { return Info.Id; }
        }

        public string Name
        {
            get { return Info.Name; }
        }

        /// <summary>
        /// These read through Info on each call, so they reflect whatever Info currently holds.
        /// </summary>
        public CJobOptions Options
        {
            get { return Info.Options; }
        }

        public CJobOptions.CJobRunOptions JobOptions
        {
            get { return Info.Options.JobOptions; }
        }

        public CJobOptions.CBackupStorageOptions BackupStorageOptions
        {
            get { return Info.Options.BackupStorageOptions; }
        }

        public ScheduleOptions ScheduleOptions
        {
            get { return Info.ScheduleOptions; }
        }

        public static CBackupJob[] GetByType(EDbJobType type)
        {
            // One wrapper per stored job of that type; an empty array when none match.
            return CDbBackupJobInfo.FindByType(type).Select(i => new CBackupJob(i)).ToArray();
        }

        public CBackupRepository FindTargetRepository()
        {
            // Null when the repository row is missing; GetTargetRepository throws instead.
            return CBackupRepository.Find(Info.TargetRepositoryId);
        }

        public CBackupRepository GetTargetRepository()
        {
            CBackupRepository repository = FindTargetRepository();
            if (repository == null)
                throw new InvalidOperationException(string.Format("Target repository of job [{0}] not found.", Name));
            return repository;
        }

        public CObjectInJob[] GetObjectsInJob()
        {
            return CObjectInJob.GetByJob(Id);
        }

        public CBackupSession FindLastSession()
        {
            // Takes the last session in the order GetSessionsForJob returns them; null when the
            // job has none.
            CBackupSessionInfo last = CDBManager.Instance.BackupJobsSessions.GetSessionsForJob(Id).LastOrDefault();
            return last == null ? null : new CBackupSession(last);
        }

        public bool IsRunning
        {
            get
            {
                CBackupSession last = FindLastSession();
                // Running means the latest session exists and has not reached Stopped. A job that
                // never ran is not running.
                return last != null && last.Info.State != CBaseSessionInfo.EState.Stopped;
            }
        }
    }
}
