// Stand-in for the endpoint agent's job engine: a start records a running job session with one
// task session per object of the job, its work details, sizes and log, and the restore point it
// makes (normal runs, in the job's repository); a stop ends the session as stopped by the user.
// No data is copied: the sessions and points are what the product's database would hold.
using System;
using System.IO;
using System.Linq;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.DBManager;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Model;
using Cyleno.EndPoint.Backup;

namespace Cyleno.EndpointAgent
{
    public sealed partial class CEndpointAgent
    {
        public void StartJob(Guid jobId, CEpBackupSpec spec)
        {
            CDbBackupJobInfo job = CDbBackupJobInfo.Find(jobId);
            if (job == null)
                throw new InvalidOperationException(string.Format("Job [{0}] not found.", jobId));
            var backupJob = new CBackupJob(job);
            if (backupJob.IsRunning)
                throw new InvalidOperationException(string.Format("Job [{0}] is already running.", job.Name));

            CBackupRepository repository = backupJob.GetTargetRepository();
            string destination = ResolveDestination(repository, spec.AdHocParams);
            DateTime now = DateTime.Now;
            var session = new CBackupSessionInfo
            {
                Id = Guid.NewGuid(), JobId = job.Id, JobName = job.Name, JobType = job.JobType,
                State = CBaseSessionInfo.EState.Working, Result = CBaseSessionInfo.EResult.None,
                CreationTime = now, EndTime = DateTime.MinValue, Reason = string.Empty,
                LastLogEntry = string.Format("Backing up to {0}", destination)
            };

            bool full = spec.IsAdHocFull;
            if (spec.AdHocParams == null)
            {
                CBackup backup = CBackup.FindOrCreate(job.Id, job.Name, job.JobType, repository.Id);
                full |= !backup.GetPoints().Any();
                CPoint.Create(backup.Id, now);
            }

            var layout = new CShadowVolumesLayoutCache().Get();
            foreach (CObjectInJob objectInJob in backupJob.GetObjectsInJob())
            {
                CEpDiskFilter filter = objectInJob.GetEpDiskFilter();
                IItem[] included, excluded;
                string[] includeMasks, excludeMasks;
                CEpDiskFilterHelper.ParseDiskFilter(filter, layout, out included, out excluded, out includeMasks, out excludeMasks);
                long size = included.Sum(i => SizeOf(i.Path));
                string[] volumes = included.Select(i => CEpItemHelper.FindVolume(i, layout)).Where(v => v != null)
                    .Select(v => v.DisplayName).Distinct().ToArray();

                var log = new CTaskLogUpdates();
                log.Add(ETaskLogRecordStatus.Success, string.Format("Job started at {0}", now));
                log.Add(ETaskLogRecordStatus.None, string.Format("{0} backup to {1}", full ? "Full" : "Incremental", destination));
                var task = new CBackupTaskSessionInfo
                {
                    Id = Guid.NewGuid(), SessionId = session.Id, ObjectId = objectInJob.Id, ObjectName = objectInJob.Name,
                    Status = ESessionStatus.InProgress, CreationTime = now, EndTime = DateTime.MinValue, Reason = string.Empty,
                    TotalSize = size, ReadSize = size, ProcessedUsedSize = size, StoredSize = size,
                    TotalObjects = included.Length, ProcessedObjects = 0, Log = log.Serial()
                };
                task.WorkDetails.TaskAlgorithm = full ? ETaskAlgorithm.Full : ETaskAlgorithm.Increment;
                task.WorkDetails.PlatformSpecificInfo = new CEpBackupTaskWorkDetails(volumes, destination, FreeSpaceOf(destination)).Serial();
                CDBManager.Instance.BackupJobsTaskSessions.Save(task);
                session.BackupTotalSize += size;
                session.BackedUpSize += size;
            }
            CDBManager.Instance.BackupJobsSessions.Save(session);
            Log.Message("[EndpointAgent] Job [{0}] started, session {1}.", job.Name, session.Id);
        }

        public void StopJob(Guid jobId)
        {
            CBackupSessionInfo session = CDBManager.Instance.BackupJobsSessions.GetSessionsForJob(jobId)
                .LastOrDefault(s => s.State != CBaseSessionInfo.EState.Stopped);
            if (session == null)
                return;
            const string reason = "Job has been stopped by user.";
            DateTime now = DateTime.Now;
            foreach (CBackupTaskSessionInfo task in CDBManager.Instance.BackupJobsTaskSessions.GetBySession(session.Id))
            {
                CTaskLogUpdates log = CTaskLogUpdates.Unserial(task.Log);
                log.Add(ETaskLogRecordStatus.Error, reason);
                task.Log = log.Serial();
                task.Status = ESessionStatus.Failed;
                task.Reason = reason;
                task.EndTime = now;
                CDBManager.Instance.BackupJobsTaskSessions.Save(task);
            }
            session.State = CBaseSessionInfo.EState.Stopped;
            session.Result = CBaseSessionInfo.EResult.Failed;
            session.Reason = reason;
            session.LastLogEntry = reason;
            session.EndTime = now;
            CDBManager.Instance.BackupJobsSessions.Save(session);
            Log.Message("[EndpointAgent] Job session {0} stopped.", session.Id);
        }

        private static string ResolveDestination(CBackupRepository repository, CAdHocFullBackupParams adHocParams)
        {
            if (adHocParams != null && adHocParams.TargetPath != null)
                return adHocParams.TargetPath;
            switch (repository.Type)
            {
                case EDestType.Local:
                    return CEpRepositoryHelper.GenerateLocalTargetPath(repository.DriveName, repository.Path ?? string.Empty);
                case EDestType.Share:
                    return repository.Path;
                default:
                    return string.Format("{0} ({1})", repository.RemoteRepository.Name, repository.ServerName);
            }
        }

        private static long SizeOf(string path)
        {
            if (File.Exists(path))
                return new FileInfo(path).Length;
            if (Directory.Exists(path))
                return Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length);
            return 0;
        }

        private static long FreeSpaceOf(string destination)
        {
            try
            {
                string allowedUser;
                string folder = CShareAccessValidator.ResolveLocalFolder(destination, out allowedUser) ?? destination;
                return new DriveInfo(Path.GetPathRoot(Path.GetFullPath(folder))).AvailableFreeSpace;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return 0;
            }
        }
    }
}
