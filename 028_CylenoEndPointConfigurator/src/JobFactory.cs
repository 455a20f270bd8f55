/*
 * Locates the single endpoint backup job in the database, optionally creating a default one when
 * none exists.
 */
using System;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.Backup.Common;
using Cyleno.EndPoint.Backup;
using Cyleno.Backup.Common.Disk;

namespace Cyleno.EndPoint.Configurator {
    internal static class JobFactory {
        public static CBackupJob FindBackupJob() {
            Log.Message("Try to find existing backup job...");
            CBackupJob[] jobs = CBackupJob.GetByType(EDbJobType.EndPoint);
            Log.Message("Finded {0} jobs.", jobs.Length);
            // Zero jobs give null, one gives that job, and more than one throws
            // NotSupportedFeature.
            if (jobs.Length > 1)
                throw ExecutionError.NotSupportedFeature("Database contains more than one Endpoint Backup job.");
            if (jobs.Length == 1)
                return jobs[0];
            return null;
        }

        public static CBackupJob GetBackupJob() {
            CBackupJob result = FindBackupJob();
            // This turns a missing job into JobNotFound, which is all that sets it apart from
            // FindBackupJob.
            if(result == null)
                throw ExecutionError.JobNotFound();
            return result;
        }
        public static CBackupJob FindOrCreateBackupJob() {
            return FindBackupJob() ?? CreateNewJob();
        }

        private static CBackupJob CreateNewJob() {
            Log.Message("Creating a new backup job...");
            // The system volume root becomes the default job's destination and is also passed to
            // the builder by its volume GUID, e.g. C:\ for a system directory of
            // C:\Windows\system32.
            string systemVolume = System.IO.Path.GetPathRoot(Environment.SystemDirectory);
            CEpJobBuilder jobBuilder = CEpJobBuilder.Create4DefaultJob(
                systemVolume, NativeAPI.GetVolumeGuid(systemVolume));
            CDbBackupJobInfo jobInfo = jobBuilder.CreateJob();
            Log.Message("Job successfully created. Backup destination: '{0}'", systemVolume);
            return new CBackupJob(jobInfo);
        }
    }
}
