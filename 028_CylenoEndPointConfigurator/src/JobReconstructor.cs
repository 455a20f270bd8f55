/*
 * Builds a backup job object by merging a JobInfo change set into an existing job's settings, or
 * into defaults when there is no job, and returns it without saving it. The static Reconstruct
 * makes a decryptor, creates one instance and runs it once. The instance first copies the old
 * job's source, target, options and schedule into fields. It then applies source, target,
 * retention and schedule changes in that order, with each change validated through a shared
 * JobConfigurationValidator. The merged fields go to a CEpJobBuilder, and warnings collected by
 * the validator are returned alongside the job.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.EndPoint.Backup;
using Cyleno.EndPoint.Common;

namespace Cyleno.EndPoint.Configurator
{
    /// <summary>
    /// Creates backup job object with differences given in the <see cref="JobInfo"/> object
    /// </summary>
    public sealed class JobReconstructor
    {
        /// <summary>
        /// May be null; Reconstruct then creates a new job instead of editing this one.
        /// </summary>
        private readonly CBackupJob _victimJob;
        private readonly JobInfo _newInfo;
        private readonly IDecryptor _decryptor;
        private readonly string _mpEventsUserName;

        // Target information
        private EDestType _destType;
        /// <summary>
        /// These target fields are filled from the old job by ExtractOldJobInfo and may be
        /// overwritten by MergeTargetInfo; only the fields for the chosen destination type are
        /// changed.
        /// </summary>
        private string _targetVolumeId;
        private string _targetLocalDriveName; // C:\
        private string _targetLocalRelativePath; // Backups
        private string _targetSharedFolder;
        private CCredentials _targetShareCredentials;
        private CVbrDestInfo _targetVbrInfo;

        // Source information
        private EEpBackupMode _backupMode;
        /// <summary>
        /// Source selection as parsed from a disk filter; MergeSourceFilter replaces all four
        /// arrays together.
        /// </summary>
        private IItem[] _includedItems;
        private IItem[] _excludedItems;
        private string[] _includeMasks;
        private string[] _excludeMasks;

        // Job and backup options
        private CJobOptions _options;
        /// <summary>
        /// These two objects are the ones the merge steps change in place; when an old job exists
        /// they are the objects its Options and ScheduleOptions properties return.
        /// </summary>
        private ScheduleOptions _scheduleOptions;

        /// <summary>
        /// One layout cache is shared by every parsing and validation step and by the job builder.
        /// </summary>
        private readonly CShadowVolumesLayoutCache _liveLayoutCache;
        private readonly CPredefinedItemsCollection _predefinedItems;
        private readonly JobConfigurationValidator _validator;

        /// <summary>
        /// Creates backup job object given specified parameters.
        /// Job name og victim job is used as a name of newly created object.
        /// Does not save the job in the configuration database.
        /// </summary>
        /// <param name="oldJob">Victim job which is being modified</param>
        /// <param name="newInfo">Information on job parameters which should be modified</param>
        /// <param name="mpEventsUserName">User name which is represented in messages of Management Pack events</param>
        /// <param name="warnings">Returns warnings as an array of <see cref="Exception"/>. Warnings may appear when job is being corrected</param>
        /// <returns>Job object</returns>
        /// <exception cref="NotSupportedException"><paramref name="newInfo"/> contains unsupported information type in the <see cref="JobInfo.Target"/> field</exception>
        public static CBackupJob Reconstruct(CBackupJob oldJob, JobInfo newInfo, string mpEventsUserName, out Exception[] warnings)
        {
            // The decryptor is created from the change set's crypt type and id and is disposed
            // after the instance call returns, so the instance must not be kept for later use.
            using (IDecryptor defaultDecryptor = Decryptors.ProvideDecryptor(newInfo.CryptType, newInfo.CryptId))
            {
                var modifier = new JobReconstructor(oldJob, newInfo, defaultDecryptor, mpEventsUserName);
                return modifier.Reconstruct(out warnings);
            }
        }

        private JobReconstructor(CBackupJob oldJob, JobInfo newInfo, IDecryptor decryptor, string mpEventsUserName)
        {
            _victimJob = oldJob;
            // The new info is required, but the old job is not: a null old job selects the create
            // path.
            _newInfo = Exceptions.CheckArgumentNullException(newInfo, "newInfo");
            _decryptor = decryptor;
            _mpEventsUserName = mpEventsUserName;
            _liveLayoutCache = new CShadowVolumesLayoutCache();
            _predefinedItems = new CPredefinedItemsCollection(_liveLayoutCache.Get());
            _validator = new JobConfigurationValidator();
        }

        /// <summary>
        /// Creates new job with options specified in _newInfo. Options unspecified in _newInfo are taken from _oldJob
        /// </summary>
        /// <returns>Job object. Job is not saved to DB.</returns>
        public CBackupJob Reconstruct(out Exception[] warnings)
        {
            // The old job's state must be loaded first, because each merge step overwrites only
            // what the change set specifies.
            ExtractOldJobInfo();

            // Source merging runs before target merging because the local target check reads the
            // merged backup mode and item lists.
            MergeSourceInfo();
            MergeTargetInfo();
            MergeRetentionInfo();
            MergeScheduleInfo();

            // Run only for repository targets, after retention and schedule are merged, so the
            // compatibility check sees the final restore point count and schedule.
            if (_targetVbrInfo != null)
            {
                _validator.ValidateVbrAndScheduleOptionsCompatibility(
                    _targetVbrInfo.VbrRepInfo, _options.BackupStorageOptions.RetainCycles, _scheduleOptions);
            }

            //Ready to build
            CEpJobBuilder builder = new CEpJobBuilder(
                _backupMode, _includedItems, _excludedItems, _includeMasks, _excludeMasks, _destType,
                _targetVolumeId, _targetLocalDriveName, _targetLocalRelativePath, _targetSharedFolder,
                _targetShareCredentials, _targetVbrInfo, _options, _scheduleOptions,
                _liveLayoutCache, CUserName.Current)
                                   {
                                       CustomUserNameforMpEvents =  _mpEventsUserName
                                   };

            CDbBackupJobInfo info;
            if (_victimJob == null)
            {
                info = builder.CreateJob();
            }
            else
            {
                info = builder.EditJob(_victimJob.Info);
            }

            // Warnings accumulate on the validator across all merge steps and are copied out only
            // once the builder has succeeded.
            warnings = _validator.Warnings.ToArray();
            return new CBackupJob(info);
        }

        /// <summary>
        /// Extracts information about job options in old job
        /// </summary>
        private void ExtractOldJobInfo()
        {
            // With no old job, options and schedule start from defaults, while the source and
            // target fields keep their default values unless the change set supplies them.
            if (_victimJob == null)
            {
                _options = CJobOptions.CreateDefault();
                _scheduleOptions = ScheduleOptions.CreateDefault();
                return;
            }

            _options = _victimJob.Options;
            _scheduleOptions = _victimJob.ScheduleOptions;

            // Obtain target info
            CBackupRepository targetRepository = _victimJob.GetTargetRepository();
            // All seven target fields are set from the existing repository, including
            // _targetVbrInfo, which stays null for non-repository destinations.
            CEpRepositoryHelper.ResolveDestSettings(targetRepository, _liveLayoutCache, 
                out _destType, out _targetVolumeId, out _targetLocalDriveName, out _targetLocalRelativePath,
                out _targetSharedFolder, out _targetShareCredentials, out _targetVbrInfo);

            // Obtain source information
            CObjectInJob objectInJob = CEpBackupJobHelper.GetOij4Job(_victimJob.Id);
            CEpDiskFilter diskFilter = objectInJob.GetEpDiskFilter();
            _backupMode = diskFilter.BackupMode;
            CEpDiskFilterHelper.ParseDiskFilter(diskFilter, _liveLayoutCache.Get(),
                out _includedItems, out _excludedItems, out _includeMasks, out _excludeMasks);
        }

        /// <summary>
        /// Marged specified source info into existing job info
        /// </summary>
        private void MergeSourceInfo()
        {
            SourceInfo newSource = _newInfo.Source;
            // A null source, or a source without a filter, keeps the old job's selection
            // unchanged.
            if (newSource == null) return;

            if (newSource.Filter != null)
            {
                MergeSourceFilter(newSource.Filter);
            }
        }

        private void MergeSourceFilter(CEpDiskFilter filter)
        {
            // A new filter replaces the whole previous selection rather than adding to it; the old
            // job's items and masks are discarded.
            _backupMode = filter.BackupMode;

            _includedItems = new IItem[0];
            _excludedItems = new IItem[0];
            _includeMasks = new string[0];
            _excludeMasks = new string[0];

            // Drive paths are corrected before parsing so the parser sees paths of the live
            // volumes; the system and manual-item additions need the parsed items and run
            // afterwards.
            FixSourceFilterDrivesBeforeParsing(filter.Drives);
            CEpDiskFilterHelper.ParseDiskFilter(filter, _liveLayoutCache.Get(),
                out _includedItems, out _excludedItems, out _includeMasks, out _excludeMasks);
            FixSourceFilterDrivesAfterParsing(filter);

            // Validation sees the final item list, including any system or predefined items added
            // after parsing.
            _validator.ValidateSource(_backupMode, _includedItems, _liveLayoutCache);
        }

        private void FixSourceFilterDrivesBeforeParsing(CEpDiskFilterDrive[] drives)
        {
            foreach (CEpDiskFilterDrive drive in drives)
            {
                FixSourceFilterDrivePath(drive);
            }
        }

        private void FixSourceFilterDrivesAfterParsing(CEpDiskFilter filter)
        {
            foreach (CEpDiskFilterDrive drive in filter.Drives)
            {
                FixSourceFilterDriveSystemDependencyForVolumeBackup(drive);
            }

            FixSourceFilterManualItems(filter);
        }

        private void FixSourceFilterDrivePath(CEpDiskFilterDrive drive)
        {
            //Fix : drive.DrivePath update 
            CVolOrPartPath drivePath = drive.DrivePath;
            // A drive needs at least a mount point or a path; with neither there is no volume to
            // resolve.
            if (string.IsNullOrEmpty(drivePath.MountPoint) && string.IsNullOrEmpty(drivePath.Path))
            {
                throw ExecutionError.InvalidJobConfiguration("An unknown living volume");
            }

            // When a mount point is given it wins: the live volume at that mount point is
            // validated and its path replaces whatever path the drive held.
            if (!string.IsNullOrEmpty(drivePath.MountPoint))
            {
                CLiveVolumeInfo volume = JobConfigurationHelper.GetTargetVolume(_liveLayoutCache.Get(), drivePath.MountPoint);
                _validator.ValidateSourceVolume(volume, _liveLayoutCache);

                drivePath.Path = volume.Path.Path;
            }
        }

        private void FixSourceFilterDriveSystemDependencyForVolumeBackup(CEpDiskFilterDrive drive)
        {
            if (_backupMode != EEpBackupMode.Volume)
            {
                return;
            }

            // Only the system drive in Volume mode pulls in extra system items; other drives and
            // modes leave the included items as parsed.
            if (!_predefinedItems.IsSystemDriveVolumeId(drive.DrivePath))
            {
                return;
            }

            IItem[] packagedItemsToRemove;
            IItem[] predefinedItems = _predefinedItems.GetSystemItems4VolumesMode();
            var ignoredItems = CEpItemHelper.ExcludeItemsOnVirtualDisks(predefinedItems, _liveLayoutCache, out packagedItemsToRemove);

            // Add included items and system items except the drive itself
            HashSet<IItem> hashSet = new HashSet<IItem>(
                new LambdaComparer<IItem>((i1, i2) => i1.Id == i2.Id, i => i.Id.GetHashCode()));
            hashSet.AddRange(_includedItems);

            foreach (IItem ignoredItem in ignoredItems)
            {
                if (ignoredItem.Id != drive.DrivePath.Path)
                {
                    hashSet.Add(ignoredItem);
                }
            }

            _includedItems = hashSet.ToArray();
        }

        private void FixSourceFilterManualItems(CEpDiskFilter filter)
        {
            if (_backupMode != EEpBackupMode.ManualItems)
            {
                return;
            }

            // The new filter's system-state and user-folder flags are copied onto the shared
            // collection before its predefined items are requested.
            _predefinedItems.BackupSystemState = filter.BackupSystemState;
            _predefinedItems.BackupUserFolders = filter.BackupUserFolders;

            IItem[] packagedItemsToRemove;
            IItem[] predefinedItems = _predefinedItems.GetPredefinedItems();
            IItem[] ignoredItems = CEpItemHelper.ExcludeItemsOnVirtualDisks(predefinedItems, _liveLayoutCache, out packagedItemsToRemove);

            HashSet<IItem> hashSet = new HashSet<IItem>(
                new LambdaComparer<IItem>((i1, i2) => i1.Id == i2.Id, i => i.Id.GetHashCode()));
            hashSet.AddRange(_includedItems);
            // Items returned for the predefined set are merged into the parsed items by Id, so an
            // item already selected is not added twice.
            hashSet.AddRange(ignoredItems);
            _includedItems = hashSet.ToArray();
        }

        /// <summary>
        /// Apply retention options to job
        /// </summary>
        private void MergeRetentionInfo()
        {
            RetentionInfo newRetention = _newInfo.Retention;
            if (newRetention == null) return;

            // Only the restore point count is merged; a null count keeps the old or default value.
            if (newRetention.RestorePointsCount.HasValue)
            {
                _options.BackupStorageOptions.RetainCycles = newRetention.RestorePointsCount.Value;
            }
        }

        /// <summary>
        /// Apply schedule options to job
        /// </summary>
        private void MergeScheduleInfo()
        {
            ScheduleInfo newSchedule = _newInfo.Schedule;
            if (newSchedule == null) return;

            // Each schedule field is applied only when the change set gives a value; a null field
            // keeps the value already held.
            if (newSchedule.RunManually.HasValue)
            {
                _options.JobOptions.RunManually = newSchedule.RunManually.Value;
            }

            if (newSchedule.AtLogOff.HasValue)
            {
                _scheduleOptions.BackupAtLogoff = newSchedule.AtLogOff.Value;
            }

            if (newSchedule.AtLock.HasValue)
            {
                _scheduleOptions.BackupAtLock = newSchedule.AtLock.Value;
            }

            if (newSchedule.AtStorageAttach.HasValue)
            {
                _scheduleOptions.BackupAtStorageAttach = newSchedule.AtStorageAttach.Value;
            }

            if (newSchedule.AtStartup.HasValue)
            {
                _scheduleOptions.BackupAtStartup = newSchedule.AtStartup.Value;
            }

            if (newSchedule.ResumeMissedBackup.HasValue)
            {
                _scheduleOptions.ResumeMissedBackup = newSchedule.ResumeMissedBackup.Value;
            }

            if (newSchedule.EjectRemovableStorageOnceBackupIsCompleted.HasValue)
            {
                _scheduleOptions.EjectRemovableStorageOnBackupComplete =
                    newSchedule.EjectRemovableStorageOnceBackupIsCompleted.Value;
            }

            if (newSchedule.Daily.HasValue)
            {
                _scheduleOptions.OptionsDaily.Enabled = newSchedule.Daily.Value;
            }

            if (newSchedule.DailyTime.HasValue)
            {
                _scheduleOptions.OptionsDaily.Time = newSchedule.DailyTime.Value;
            }

            if (newSchedule.DailyKind.HasValue)
            {
                _scheduleOptions.OptionsDaily.Kind = newSchedule.DailyKind.Value;
            }

            if (newSchedule.DailyDays != null)
            {
                _scheduleOptions.OptionsDaily.Days = newSchedule.DailyDays;
            }

            if (newSchedule.Version.HasValue)
            {
                _scheduleOptions.IsEpVer15OrLater = newSchedule.Version.GetValueOrDefault() > 0 && newSchedule.Version.HasValue;
            }

            if (newSchedule.CompletionMode.HasValue)
            {
                _scheduleOptions.OptionsDaily.CompMode = newSchedule.CompletionMode.Value;
            }

            if (newSchedule.LimitBackupsFrequency.HasValue)
            {
                _scheduleOptions.LimitBackupsFrequency = newSchedule.LimitBackupsFrequency.Value;
            }

            if (newSchedule.MaxBackupsFrequency.HasValue)
            {
                _scheduleOptions.MaxBackupsFrequency = newSchedule.MaxBackupsFrequency.Value;
            }

            if (newSchedule.FrequencyTimeUnit.HasValue)
            {
                _scheduleOptions.FrequencyTimeUnit = newSchedule.FrequencyTimeUnit.Value;
            }

            // The schedule is validated once, after all fields are merged, so combinations are
            // checked rather than single values; with no schedule in the change set this step is
            // skipped.
            _validator.ValidateSchedule(_scheduleOptions);

            // As Cyleno B&R UI do
            if (!_options.JobOptions.RunManually)
            {
                CEpBackupJobHelper.UpdateNextRunTime(_scheduleOptions);
            }
        }

        private void MergeTargetInfo()
        {
            TargetInfo targetInfo = _newInfo.Target;
            if (targetInfo == null) return;

            switch (targetInfo.Type)
            {
                case TargetInfoType.Local:
                    MergeLocalTargetInfo((LocalTargetInfo)targetInfo);
                    break;
                case TargetInfoType.Share:
                    MergeShareTargetInfo((ShareTargetInfo)targetInfo);
                    break;
                case TargetInfoType.Foreign:
                    MergeForeignTargetInfo((ForeignTargetInfo)targetInfo);
                    // The validator lists the repositories the given server and account can use,
                    // and FixForeignTargetInfo then fills or resolves the repository against that
                    // list.
                    CVbrRepInfo[] availableRepositories = _validator.ValidateForeignAndReturnAvailableRepositories(_targetVbrInfo);
                    FixForeignTargetInfo(availableRepositories);
                    break;
                default:
                    throw new NotSupportedException(string.Format("Unsupported target info type '{0}'", targetInfo.Type));
            }
        }

        private void FixForeignTargetInfo(CVbrRepInfo[] availableRepositories)
        {
            if (_targetVbrInfo == null)
            {
                throw new ArgumentNullException("_targetVbrInfo");
            }

            if (_targetVbrInfo.VbrRepInfo == null)
            {
                throw new ArgumentNullException("_targetVbrInfo.VbrRepInfo");
            }

            // A non-empty repository id is matched exactly, and only the crypto key id and maximum
            // point count are copied from the match; the given name is kept.
            Guid repositoryId = _targetVbrInfo.VbrRepInfo.Id;
            if (repositoryId != Guid.Empty)
            {
                CVbrRepInfo foundById = availableRepositories.FirstOrDefault(r => r.Id == repositoryId);
                //Should not occur as we have checked this repository exists while getting its settings
                if (foundById == null)
                {
                    throw ExceptionFactory.Create("Repository [{0}] not found.", repositoryId);
                }

                //Inject missing data
                _targetVbrInfo.VbrRepInfo.EndPointCryptoKeyId = foundById.EndPointCryptoKeyId;
                _targetVbrInfo.VbrRepInfo.MaxPointsCount = foundById.MaxPointsCount;
                return;
            }

            //Check either repository name exists or resolve ambiguity
            string repositoryName = Exceptions.CheckArgumentNullOrEmptyException(_targetVbrInfo.VbrRepInfo.Name, "_targetVbrInfo.VbrRepInfo.Name");
            // Without an id, the first repository whose name matches in a case-insensitive,
            // current-culture comparison replaces the whole repository info, id included.
            foreach (CVbrRepInfo repInfo in availableRepositories)
            {
                if (string.Equals(repInfo.Name, repositoryName, StringComparison.CurrentCultureIgnoreCase))
                {
                    _targetVbrInfo.VbrRepInfo = repInfo;
                    return;
                }
            }

            throw ExceptionFactory.Create("Backup repository [{0}] cannot be found, or the specified account does not have permission to use it.", repositoryName);
        }

        private void MergeLocalTargetInfo(LocalTargetInfo newTarget)
        {
            _destType = EDestType.Local;
            // The three target values start from the old job's local target, if any, and are
            // updated from the new target info.
            newTarget.ResolveTargetVolumeInfo(_liveLayoutCache, ref _targetVolumeId, ref _targetLocalDriveName, ref _targetLocalRelativePath);

            // The local target is checked together with the merged source, so a target that
            // clashes with the selected items is rejected here.
            _validator.ValidateSourceAndLocalTarget(_backupMode, _includedItems, _excludedItems, _includeMasks, _excludeMasks, _targetVolumeId, _liveLayoutCache);
        }

        private void MergeShareTargetInfo(ShareTargetInfo newTarget)
        {
            _destType = EDestType.Share;
            newTarget.ResolveTargetVolumeInfo(_decryptor, ref _targetSharedFolder, ref _targetShareCredentials);

            _validator.ValidateShare(_targetSharedFolder, _targetShareCredentials);
        }
        
        private void MergeForeignTargetInfo(ForeignTargetInfo newTarget)
        {
            _destType = EDestType.CylenoRepo;

            string serverName;
            ushort serverPort;
            CCredentials serverCredentials;
            Guid repId;
            string repName;

            if (_targetVbrInfo == null)
            {
                // Target settings are being created from foreign target info from zero

                serverName = newTarget.ServerName ?? string.Empty;
                // Starting from nothing, each missing value becomes empty: empty server and
                // repository names, port 0, an empty id and, when the credentials are absent or
                // cannot be decrypted, null.
                serverPort = newTarget.ServerPort ?? 0;
                serverCredentials = TryDecryptCredentials(newTarget.ServerCredentials);
                repId = newTarget.RemoteRepositoryId ?? Guid.Empty;
                repName = newTarget.RemoteRepositoryName ?? string.Empty;
            }
            else
            {
                // we have to fill required info from defaults of domestic application

                serverName = newTarget.ServerName ?? _targetVbrInfo.VbrSrvConnOpt.ConnPoint; //endpoint name
                // With an existing repository target, server name, port, credentials and
                // repository name fall back to its connection. The id does not: an omitted id
                // becomes empty, so FixForeignTargetInfo then resolves the repository by name,
                // which is the old name if none is given.
                serverPort = newTarget.ServerPort ?? _targetVbrInfo.VbrSrvConnOpt.Port;
                serverCredentials = newTarget.ServerCredentials == null
                    ? _targetVbrInfo.VbrSrvConnOpt.Creds
                    : TryDecryptCredentials(newTarget.ServerCredentials);
                repId = newTarget.RemoteRepositoryId ?? Guid.Empty;
                repName = newTarget.RemoteRepositoryName ?? _targetVbrInfo.VbrRepInfo.Name;
            }

            var serverSettings = new CForeignServerConnectionParams(serverName, serverPort, serverCredentials);
            var repSettings = new CVbrRepInfo(
                // Only ID and name are used. Other information will be filled afterwards
                repId, repName, string.Empty, Guid.Empty, 60);
            _targetVbrInfo = new CVbrDestInfo(serverSettings, repSettings);
        }

        private CCredentials TryDecryptCredentials(EncryptedCredentialsInfo credentialsInfo)
        {
            // Returns null when there are no credentials or when no decryptor was supplied,
            // instead of attempting decryption.
            if (credentialsInfo == null)
            {
                return null;
            }

            if (_decryptor == null)
            {
                return null;
            }

            return credentialsInfo.Decrypt(_decryptor);
        }
    }
}
