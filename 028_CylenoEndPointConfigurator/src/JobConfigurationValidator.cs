/*
 * Checks an endpoint backup job's source, target, share, repository and schedule settings before
 * the job is used. Most checks throw ExecutionError.InvalidJobConfiguration at the first problem
 * they find, with a message the user can read. ValidateSchedule instead corrects the options in
 * place and records warnings. Some checks delegate to a wrapped
 * CEndpointJobConfigurationValidator, whose events are answered by handlers wired up in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.EndPoint.Backup;
using Cyleno.EndPoint.Common;

namespace Cyleno.EndPoint.Configurator
{
    public sealed class JobConfigurationValidator
    {
        readonly CEndpointJobConfigurationValidator _validator;

        /// <summary>
        /// Warnings are added by ValidateSchedule and kept across calls; nothing in this class
        /// clears the list.
        /// </summary>
        public readonly List<Exception> Warnings = new List<Exception>();

        public JobConfigurationValidator()
        {
            _validator = new CEndpointJobConfigurationValidator();
            // An attempt to back up the entire computer to a fixed drive makes the handler throw,
            // which turns the event into a configuration error.
            _validator.AttemptToBackupEverythingToFixedDrive += OnAttemptToBackupEverythingToFixedDrive;
            // A volume being backed up to itself is answered with true, so this case raises no
            // error here.
            _validator.AttemptToBackupVolumeToItself += OnAttemptToBackupVolumeToItself;
        }

        /// <summary>
        /// The checks run in a fixed order: the read-only disk state first, then BitLocker, then
        /// missing items. The first check that fails throws, and the later checks are skipped.
        /// </summary>
        public void ValidateSource(EEpBackupMode backupMode, IItem[] includedItems, CShadowVolumesLayoutCache liveLayoutCache)
        {
            ValidateSourceUndefinderReadonly(backupMode, liveLayoutCache);
            ValidateSourceBitLocker(includedItems);
            ValidateSourceNotExistsItems(includedItems);
        }

        public void ValidateSourceAndLocalTarget(EEpBackupMode backupMode, IItem[] includedItems, IItem[] excludedItems,
            string[] includeMasks, string[] excludeMasks, string targetVolumeId, CShadowVolumesLayoutCache liveLayoutCache)
        {
            _validator.ValidateSourceAndLocalRepCompatibility(backupMode, includedItems, excludedItems, includeMasks, excludeMasks, targetVolumeId, liveLayoutCache);
        }

        public void ValidateShare(string sharedFolderName, CCredentials credentials)
        {
            string incorrectPermissionAccount;
            // Reports whether the service can write to the share, and returns the account whose
            // permissions fail through incorrectPermissionAccount.
            bool canWrite = CShareAccessValidator.CheckWriteAccessService(sharedFolderName, credentials,
                                                                          out incorrectPermissionAccount);
            if (!canWrite)
                throw ExecutionError.InvalidJobConfiguration(incorrectPermissionAccount);
        }

        public CVbrRepInfo[] ValidateForeignAndReturnAvailableRepositories(CVbrDestInfo targetVbrInfo)
        {
            // Any failure while connecting to the server or loading repositories is rethrown as a
            // configuration error that wraps the original exception.
            try
            {
                CVbrRepositoriesLoader loader = new CVbrRepositoriesLoader(targetVbrInfo.VbrSrvConnOpt);
                loader.Load();
                return loader.Repositories;
            }
            catch (Exception ex)
            {
                throw ExecutionError.InvalidJobConfiguration(ex);
            }
        }

        bool OnAttemptToBackupEverythingToFixedDrive()
        {
            throw ExecutionError.InvalidJobConfiguration("Unable to perform entire computer backup to an internal disk.");
        }

        bool OnAttemptToBackupVolumeToItself()
        {
            return true;
        }

        void ValidateSourceUndefinderReadonly(EEpBackupMode backupMode, CShadowVolumesLayoutCache liveLayoutCache)
        {
            // Only entire-computer backups are affected by a disk whose read-only state is
            // undefined.
            if (backupMode != EEpBackupMode.Entire)
                return;

            if (CEpSourceHierarchyCreator.IsUndefinedReadonlyStateSourceDiskExists(liveLayoutCache))
                throw ExecutionError.InvalidJobConfiguration("Unable to backup the entire computer: some disk controllers return invalid disk state." + 
                    Environment.NewLine + "Try using volume level backup or file level backup instead.");
        }

        void ValidateSourceBitLocker(IItem[] includedItems)
        {
            var lockedDrives = CBitlockerHelper.GetBitLockedVolumesAndDrives(includedItems);

            if (lockedDrives.Length == 0)
                return;

            // The error message lists every locked volume or drive, each path on its own line.
            StringBuilder text = new StringBuilder();
            text.AppendLine("One or more drives are protected with BitLocker and must be unlocked for backup");
            foreach (var lockedDrive in lockedDrives)
                text.AppendLine(lockedDrive.Path);

            throw ExecutionError.InvalidJobConfiguration(text.ToString());
        }

        /// <summary>
        /// Collects every missing folder or file before throwing, so the user sees all of them in
        /// one message. Items that are neither folders nor files are not checked.
        /// </summary>
        void ValidateSourceNotExistsItems(IItem[] includedItems)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("One or more items are no longer available");
            bool invalid = false;

            foreach (var item in includedItems)
            {
                var folderItem = item as CFolderItem;
                if (folderItem != null)
                {
                    if (!LongPathDirectory.Exists(folderItem.Path))
                    {
                        invalid = true;
                        text.AppendLine(folderItem.Path);
                    }
                }
                else
                {
                    var fileItem = item as CFileItem;
                    if (fileItem != null && !LongPathFile.Exists(fileItem.Path))
                    {
                        invalid = true;
                        text.AppendLine(fileItem.Path);
                    }
                }
            }

            if(invalid)
                throw ExecutionError.InvalidJobConfiguration(text.ToString());
        }

        public void ValidateSourceVolume(CLiveVolumeInfo volume, CShadowVolumesLayoutCache liveLayoutCache)
        {
            // Each disk that holds the volume is checked. An undefined read-only state is tested
            // before an external disk, so a disk with both problems is reported as invalid state.
            foreach (var guestDisk in liveLayoutCache.Get().FindGuestDisksByLiveVolume(volume))
            {
                if (guestDisk.ReadOnlyState == EDiskReadOnlyState.Undefined)
                    throw ExecutionError.InvalidJobConfiguration(
                        string.Format("Volume [{0}] is located on disk [{1}] which is in invalid state.", volume.DisplayName, guestDisk.DisplayName));

                if (guestDisk.IsExternal)
                    throw ExecutionError.InvalidJobConfiguration(
                        string.Format("Volume [{0}] is located on external disk [{1}].", volume.DisplayName, guestDisk.DisplayName));
            }
        }

        public void ValidateSchedule(ScheduleOptions scheduleOptions)
        {
            ECompMode[] availableCompModes = CEpBackupJobHelper.GetAvailableCompModes();

            // An unsupported computer-mode value does not fail the check: it is recorded as a
            // warning and replaced with Optimal. This changes the caller's options object.
            if (Array.IndexOf(availableCompModes, scheduleOptions.OptionsDaily.CompMode) < 0)
            {
                Warnings.Add(ExecutionError.UnexpectedWarning(
                    string.Format("Incompatible mode [{0}].", scheduleOptions.OptionsDaily.CompMode)));
                scheduleOptions.OptionsDaily.CompMode = ECompMode.Optimal;
            }

            // The wake-timer warning applies only when daily backup is enabled.
            if (scheduleOptions.OptionsDaily.Enabled && !CPreventSleepLocker.IsWakeTimersEnabledOnAllPowerPlans())
            {
                Warnings.Add(ExecutionError.UnexpectedWarning(
                    "Wake up timers are disabled in your power plan settings, so daily backup will be unable to wake up your computer from sleep."));
            }
        }

        public void ValidateVbrAndScheduleOptionsCompatibility(CVbrRepInfo vbrInfo, int retainDays, ScheduleOptions scheduleOptions)
        {
            // A null vbrInfo means there is no backup server repository to check, so the check
            // passes.
            if (vbrInfo == null)
                return;

            string message;
            if (!(CEpRepositoryHelper.CheckVbrRepAndScheduleOptionsCompatibility(vbrInfo, retainDays, scheduleOptions, out message)))
                    throw ExecutionError.InvalidJobConfiguration(message);
        }
    }
}
