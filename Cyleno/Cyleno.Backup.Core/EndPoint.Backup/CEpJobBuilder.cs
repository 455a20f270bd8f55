using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;

namespace Cyleno.EndPoint.Backup
{
    /// <summary>Builds the endpoint job from its source, target and options, and stores it.</summary>
    public sealed class CEpJobBuilder
    {
        private readonly EEpBackupMode m_backupMode;
        private readonly IItem[] m_includedItems;
        private readonly IItem[] m_excludedItems;
        private readonly string[] m_includeMasks;
        private readonly string[] m_excludeMasks;
        private readonly EDestType m_destType;
        private readonly string m_targetVolumeId;
        private readonly string m_targetLocalDriveName;
        private readonly string m_targetLocalRelativePath;
        private readonly string m_targetSharedFolder;
        private readonly CCredentials m_targetShareCredentials;
        private readonly CVbrDestInfo m_targetVbrInfo;
        private readonly CJobOptions m_options;
        private readonly ScheduleOptions m_scheduleOptions;
        private readonly CShadowVolumesLayoutCache m_layoutCache;
        private readonly string m_userName;

        /// <summary>User named in the job's description instead of the account.</summary>
        public string CustomUserNameforMpEvents { get; set; }

        public CEpJobBuilder(EEpBackupMode backupMode, IItem[] includedItems, IItem[] excludedItems, string[] includeMasks,
            string[] excludeMasks, EDestType destType, string targetVolumeId, string targetLocalDriveName, string targetLocalRelativePath,
            string targetSharedFolder, CCredentials targetShareCredentials, CVbrDestInfo targetVbrInfo, CJobOptions options,
            ScheduleOptions scheduleOptions, CShadowVolumesLayoutCache layoutCache, string userName)
        {
            m_backupMode = backupMode;
            // Null arrays become empty ones, so the loops below need no null checks.
            m_includedItems = includedItems ?? new IItem[0];
            m_excludedItems = excludedItems ?? new IItem[0];
            m_includeMasks = includeMasks ?? new string[0];
            m_excludeMasks = excludeMasks ?? new string[0];
            m_destType = destType;
            m_targetVolumeId = targetVolumeId;
            m_targetLocalDriveName = targetLocalDriveName;
            m_targetLocalRelativePath = targetLocalRelativePath;
            m_targetSharedFolder = targetSharedFolder;
            m_targetShareCredentials = targetShareCredentials;
            m_targetVbrInfo = targetVbrInfo;
            m_options = options;
            m_scheduleOptions = scheduleOptions;
            m_layoutCache = layoutCache;
            m_userName = userName;
        }

        /// <summary>The job made when there is none: the entire computer to the root of the system volume.</summary>
        public static CEpJobBuilder Create4DefaultJob(string systemVolume, string systemVolumeGuidPath)
        {
            // A braced Guid is 38 characters, taken from the first '{'. A path without '{', or
            // with fewer than 38 characters from it, makes Substring throw.
            string volumeId = systemVolumeGuidPath.Substring(systemVolumeGuidPath.IndexOf('{'), 38);
            // An empty relative path puts the target at the root of the system volume.
            return new CEpJobBuilder(EEpBackupMode.Entire, null, null, null, null, EDestType.Local, volumeId, systemVolume,
                string.Empty, null, null, null, CJobOptions.CreateDefault(), ScheduleOptions.CreateDefault(),
                new CShadowVolumesLayoutCache(), CUserName.Current);
        }

        public CDbBackupJobInfo CreateJob()
        {
            // Each call makes a new job id and a new repository id; the name comes from the
            // machine name.
            var info = new CDbBackupJobInfo
            {
                Id = Guid.NewGuid(),
                Name = "Backup Job " + Environment.MachineName,
                JobType = EDbJobType.EndPoint,
                TargetRepositoryId = Guid.NewGuid()
            };
            // A new job also gets a new object id.
            Store(info, Guid.NewGuid());
            return info;
        }

        /// <summary>Changes the stored job in place: it keeps its id, repository id and object id.</summary>
        public CDbBackupJobInfo EditJob(CDbBackupJobInfo info)
        {
            // Keeps the first object's id, or a new one when the job has none.
            CObjectInJob[] objects = CObjectInJob.GetByJob(info.Id);
            Store(info, objects.Length > 0 ? objects[0].Id : Guid.NewGuid());
            return info;
        }

        private void Store(CDbBackupJobInfo info, Guid objectId)
        {
            // CustomUserNameforMpEvents wins when set. DateTime.Now is formatted in the current
            // culture.
            info.Description = string.Format("Created by {0} at {1}.", CustomUserNameforMpEvents ?? m_userName, DateTime.Now);
            info.Options = m_options;
            info.ScheduleOptions = m_scheduleOptions;
            // The repository row keeps info.TargetRepositoryId, so an edit writes the same
            // repository again.
            CreateRepository(info.TargetRepositoryId).Save();
            new CObjectInJob { Id = objectId, JobId = info.Id, Name = Environment.MachineName, FilterXml = CreateFilter().ToXmlData().Serial() }.Save();
            info.Save();
        }

        private CBackupRepository CreateRepository(Guid id)
        {
            var repository = new CBackupRepository { Id = id };
            switch (m_destType)
            {
                case EDestType.Local:
                    repository.Type = EDestType.Local;
                    repository.VolumeId = m_targetVolumeId;
                    repository.DriveName = m_targetLocalDriveName;
                    repository.Path = m_targetLocalRelativePath;
                    // Name stays empty when no drive name was given; a null relative path counts
                    // as empty.
                    repository.Name = m_targetLocalDriveName == null ? string.Empty
                        : CEpRepositoryHelper.GenerateLocalTargetPath(m_targetLocalDriveName, m_targetLocalRelativePath ?? string.Empty);
                    break;
                case EDestType.Share:
                    repository.Type = EDestType.Share;
                    // For a share, Path and Name are both the share path.
                    repository.Path = repository.Name = m_targetSharedFolder;
                    // Gives Guid.Empty when no credentials were given.
                    repository.CredentialsId = StoreCredentials(m_targetShareCredentials, m_targetSharedFolder);
                    break;
                // Every type other than Local and Share is treated as a backup server, and
                // m_targetVbrInfo must then be set.
                default:
                    repository.Type = EDestType.CylenoBackupServer;
                    repository.ServerName = m_targetVbrInfo.VbrSrvConnOpt.ConnPoint;
                    repository.ServerPort = m_targetVbrInfo.VbrSrvConnOpt.Port;
                    repository.CredentialsId = StoreCredentials(m_targetVbrInfo.VbrSrvConnOpt.Creds, repository.ServerName);
                    repository.RemoteRepository = m_targetVbrInfo.VbrRepInfo;
                    repository.Name = m_targetVbrInfo.VbrRepInfo.Name;
                    break;
            }
            return repository;
        }

        private static Guid StoreCredentials(CCredentials credentials, string target)
        {
            if (credentials == null)
                return Guid.Empty;
            // The description names the target the credentials belong to.
            return CDbCredentials.FindOrCreate(credentials.UserName, credentials.GetPassword(),
                string.Format("Credentials for [{0}]", target), true).Id;
        }

        /// <summary>
        /// The disk filter of the items: one drive per volume. Predefined items (the system volumes,
        /// the user folders) fold back into the filter's flags.
        /// </summary>
        private CEpDiskFilter CreateFilter()
        {
            var filter = new CEpDiskFilter { BackupMode = m_backupMode };
            CShadowVolumesLayout layout = m_layoutCache.Get();
            var drives = new List<CEpDiskFilterDrive>();
            // Finds the drive of a volume or adds one. A null volume never matches, so each item
            // without a volume gets its own drive with an empty path.
            Func<CLiveVolumeInfo, CEpDiskFilterDrive> driveOf = volume =>
            {
                CEpDiskFilterDrive drive = drives.FirstOrDefault(d => volume != null && d.DrivePath.Path == volume.Path.Path);
                if (drive == null)
                {
                    drive = new CEpDiskFilterDrive
                    {
                        DrivePath = volume == null ? new CVolOrPartPath() : new CVolOrPartPath(volume.Path.MountPoint, volume.Path.Path),
                        IncludeMasks = m_includeMasks,
                        ExcludeMasks = m_excludeMasks
                    };
                    drives.Add(drive);
                }
                return drive;
            };

            // Volume mode makes one drive per volume, so a volume listed twice still gives a
            // single drive.
            if (m_backupMode == EEpBackupMode.Volume)
            {
                foreach (IItem item in m_includedItems)
                    driveOf(layout.FindLiveVolumeByPath(item.Id));
            }
            else if (m_backupMode == EEpBackupMode.ManualItems)
            {
                var predefined = new CPredefinedItemsCollection(layout);
                // A system volume is folded into BackupSystemState only when the item is a
                // CVolumeItem.
                string[] systemIds = predefined.GetSystemItems4VolumesMode().Select(i => i.Id).ToArray();
                string userFoldersId = predefined.GetUserFoldersItem().Id;
                foreach (IItem item in m_includedItems)
                {
                    if (item is CVolumeItem && systemIds.Contains(item.Id))
                        filter.BackupSystemState = true;
                    else if (item.Id == userFoldersId)
                        filter.BackupUserFolders = true;
                    else
                    {
                        CEpDiskFilterDrive drive = driveOf(CEpItemHelper.FindVolume(item, layout));
                        drive.IncludedPaths = drive.IncludedPaths.Concat(new[] { item.Path }).ToArray();
                    }
                }
                // Excluded items need no predefined check; each goes onto the drive of its volume.
                foreach (IItem item in m_excludedItems)
                {
                    CEpDiskFilterDrive drive = driveOf(CEpItemHelper.FindVolume(item, layout));
                    drive.ExcludedPaths = drive.ExcludedPaths.Concat(new[] { item.Path }).ToArray();
                }
            }
            // Entire mode leaves Drives empty; ParseDiskFilter takes the volumes from the layout
            // instead.
            filter.Drives = drives.ToArray();
            return filter;
        }
    }
}
