/*
 * Converts a stored endpoint backup job into a JobInfo description of its source, target,
 * retention, schedule and statistics. The static Disassemble builds an optional encryptor from the
 * crypt type, runs the five collectors in order against one shared JobInfo, and disposes the
 * encryptor afterwards. Share and backup-server credentials are encrypted with that encryptor, or
 * left out when there is none. Unsupported job shapes fail with
 * ExecutionError.NotSupportedFeature.
 */
using System;
using System.Security.Cryptography;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.Backup.Common;
using Cyleno.EndPoint.Backup;
using Math = System.Math;

namespace Cyleno.EndPoint.Configurator {
    public sealed class JobDisassembler {
        private readonly CBackupJob _job;
        private readonly IEncryptor _encryptor;
        private readonly JobInfo _info;

        public static JobInfo Disassemble(CBackupJob job, CryptType cryptType) {
            // The null encryptor that CryptType.None yields is allowed in a using block, and
            // nothing is disposed then.
            using (IEncryptor encryptor = ProvideEncryptor(cryptType)) {
                var des = new JobDisassembler(job, encryptor);
                return des.Disassemble();
            }
        }

        /// <summary>
        /// Only CryptType.None and ProtectedDataLocalMachine are accepted. The other listed types
        /// throw NotSupportedException and any unlisted value throws NotImplementedException, both
        /// with the type name as message.
        /// </summary>
        private static IEncryptor ProvideEncryptor(CryptType cryptType) {
            switch (cryptType) {
                case CryptType.None:
                    return null;
                case CryptType.ProtectedDataLocalMachine:
                    return new ProtectedDataEncryptor(DataProtectionScope.LocalMachine);
                case CryptType.NoEncryption:
                case CryptType.Des:
                case CryptType.ProtectedDataCurrentUser:
                case CryptType.RSAFreak:
                    // Not applicable to job disasseble
                    throw new NotSupportedException(cryptType.ToString());
                default:
                    throw new NotImplementedException(cryptType.ToString());
            }
        }

        private JobDisassembler(CBackupJob job, IEncryptor encryptor) {
            _job = job.CheckArgumentNullException("job");
            _encryptor = encryptor;
            _info = new JobInfo();
            // With no encryptor, the info's CryptType stays at its JobInfo default.
            if (_encryptor != null)
                _info.CryptType = _encryptor.Type;
        }

        /// <summary>
        /// A source check that throws stops the export before the target, retention, schedule or
        /// statistics are read.
        /// </summary>
        public JobInfo Disassemble() {
            GetSourceInfo();
            GetTargetInfo();
            GetRetentionInfo();
            GetScheduleInfo();
            GetStatisticsInfo();
            return _info;
        }

        private void GetSourceInfo() {
            var sourceInfo = _info.Source = new SourceInfo();
            var objects = _job.GetObjectsInJob();
            // Exactly one object is required, so a job with zero or two objects throws with the
            // count in the message.
            if (objects.Length != 1)
                throw ExecutionError.NotSupportedFeature("Incorrect job configuration. Objects count: {0}.", objects.Length);
            var obj = objects[0];
            sourceInfo.Filter = obj.GetEpDiskFilter();
        }

        private void GetTargetInfo() {
            var repository = _job.FindTargetRepository();
            // Without a target repository, Target is left unset and the export continues.
            if (repository == null)
                return;

            string targetVolumeGuid, targetVolumeUri, targetVolumePath, targetSharedFolder;
            CCredentials targetShareCredentials;
            CVbrDestInfo foreignVbrInfo;
            EDestType destType;
            var volumeLayoutCache = new CShadowVolumesLayoutCache();
            CEpRepositoryHelper.ResolveDestSettings(repository, volumeLayoutCache,
                out destType, out targetVolumeGuid, out targetVolumeUri,
                out targetVolumePath, out targetSharedFolder,
                out targetShareCredentials, out foreignVbrInfo);

            // Only the out values relevant to the resolved destination type are read: volume data
            // for Local, folder and credentials for Share, and connection and repository data for
            // CylenoBackupServer.
            switch (destType) {
                case EDestType.Local:
                    _info.Target = new LocalTargetInfo(targetVolumeGuid, targetVolumeUri, targetVolumePath);
                    break;
                case EDestType.Share:
                    var credentialsInfo = TryCryptCredentials(targetShareCredentials);
                    _info.Target = new ShareTargetInfo(targetSharedFolder, credentialsInfo);
                    break;
                case EDestType.CylenoBackupServer:
                    _info.Target = new ForeignTargetInfo {
                        ServerName = foreignVbrInfo.VbrSrvConnOpt.ConnPoint,
                        ServerPort = foreignVbrInfo.VbrSrvConnOpt.Port,
                        ServerCredentials = TryCryptCredentials(foreignVbrInfo.VbrSrvConnOpt.Creds),
                        RemoteRepositoryId = foreignVbrInfo.VbrRepInfo.Id,
                        RemoteRepositoryName = foreignVbrInfo.VbrRepInfo.Name,
                    };
                    break;
                default:
                    // Any other destination type fails, reporting the repository's own Type value.
                    throw ExecutionError.NotSupportedFeature("Unsupported repository type: {0}", repository.Type);
            }
        }

        private void GetRetentionInfo() {
            var retention = _info.Retention = new RetentionInfo();
            // RetainCycles is exported as the number of restore points to keep.
            retention.RestorePointsCount = _job.BackupStorageOptions.RetainCycles;
        }

        private void GetScheduleInfo() {
            var schedule = _info.Schedule = new ScheduleInfo();
            ScheduleOptions options = _job.ScheduleOptions;
            schedule.RunManually = _job.JobOptions.RunManually;
            schedule.AtLogOff = options.BackupAtLogoff;
            schedule.AtLock = options.BackupAtLock;
            schedule.AtStartup = options.BackupAtStartup;
            schedule.AtStorageAttach = options.BackupAtStorageAttach;
            schedule.ResumeMissedBackup = options.ResumeMissedBackup;
            schedule.EjectRemovableStorageOnceBackupIsCompleted = options.EjectRemovableStorageOnBackupComplete;
            // The value is 1 when IsEpVer15OrLater is set, otherwise 0.
            schedule.Version = options.IsEpVer15OrLater ? 1 : 0;
            {
                bool daily = options.OptionsDaily.Enabled;
                schedule.Daily = daily;
                // Daily time, kind and days are copied only when daily runs are enabled, yet
                // CompletionMode is copied in every case.
                if (daily) {
                    schedule.DailyTime = options.OptionsDaily.Time;
                    schedule.DailyKind = options.OptionsDaily.Kind;
                    schedule.DailyDays = options.OptionsDaily.Days;
                }
                schedule.CompletionMode = options.OptionsDaily.CompMode;
                bool maxBackupsFrequency = options.LimitBackupsFrequency;
                schedule.LimitBackupsFrequency = maxBackupsFrequency;
                // Frequency value and unit are copied only when the limit is on, and otherwise
                // keep their ScheduleInfo defaults.
                if (maxBackupsFrequency) {
                    schedule.MaxBackupsFrequency = options.MaxBackupsFrequency;
                    schedule.FrequencyTimeUnit = options.FrequencyTimeUnit;
                }
            }
        }

        private void GetStatisticsInfo() {
            var stat = _info.Statistics = new StatisticsInfo();
            var lastSessionTime = DateTime.MinValue;
            TimeSpan sumSessionsDuration = new TimeSpan();
            CBackupSession lastSuccessSession = null;
            int successSessionsCount = 0;
            // Sessions in any state other than Success count neither toward the average nor toward
            // the latest point.
            CBackupSession[] jobSessions = CBackupSession.GetByJob(_job.Id);
            // The loop sums Success-session durations, and the sum is then divided by Max(1,
            // count). With no successful session the average is zero, and sessions of 10, 20 and
            // 30 minutes give 60 / 3 = 20 minutes.
            foreach (CBackupSession jobSession in jobSessions) {
                if (jobSession.State == EBackupSessionState.Success) { // only jobs with Success state
                    // Summarize all session durations for the average calculation
                    sumSessionsDuration += jobSession.EndTime - jobSession.CreationTime;
                    successSessionsCount++;
                    // Remember the latest session (by session start time config. property), only its size will be used
                    if (jobSession.CreationTime > lastSessionTime) {
                        lastSuccessSession = jobSession;
                        lastSessionTime = jobSession.CreationTime;
                    }
                }
            }
            // Assign success-session average job execution time value
            stat.AverageDuration = TimeSpan.FromMilliseconds(sumSessionsDuration.TotalMilliseconds / Math.Max(1, successSessionsCount));
            // assign last Success session size
            if (lastSuccessSession != null) {
                // Sizes come from the latest successful session only; with none, both stay at
                // their StatisticsInfo defaults.
                stat.TotalSize = lastSuccessSession.Info.BackupTotalSize;
                stat.LastPointSize = lastSuccessSession.Info.BackedUpSize;
            }
        }

        private EncryptedCredentialsInfo TryCryptCredentials(CCredentials credentials) {
            // Credentials are exported only in encrypted form. The result is null when there are
            // none or no encryptor was supplied.
            if (credentials == null)
                return null;
            if (_encryptor == null)
                return null;
            return EncryptedCredentialsInfo.Encrypt(credentials, _encryptor);
        }
    }
}
