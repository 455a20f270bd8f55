using System.IO;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;

namespace Cyleno.EndPoint.Backup
{
    public static class CEpRepositoryHelper
    {
        /// <summary>The target settings of a repository; those of other target kinds stay null.</summary>
        public static void ResolveDestSettings(CBackupRepository repository, CShadowVolumesLayoutCache cache,
            out EDestType destType, out string targetVolumeId, out string targetLocalDriveName, out string targetLocalRelativePath,
            out string targetSharedFolder, out CCredentials targetShareCredentials, out CVbrDestInfo targetVbrInfo)
        {
            // All out values are cleared first, so each return path has to assign destType itself.
            targetVolumeId = targetLocalDriveName = targetLocalRelativePath = targetSharedFolder = null;
            targetShareCredentials = null;
            targetVbrInfo = null;
            CCredentials credentials = null;
            // Credentials are looked up for every kind, but only share and backup server targets
            // pass them on. When no record matches they stay null.
            CDbCredentials dbCredentials = CDbCredentials.Find(repository.CredentialsId);
            if (dbCredentials != null)
                credentials = new CCredentials(dbCredentials.UserName, dbCredentials.Password);

            switch (repository.Type)
            {
                case EDestType.Local:
                    destType = EDestType.Local;
                    targetVolumeId = repository.VolumeId;
                    // A volume found in the shadow layout gives its current mount point.
                    // Otherwise, including when there is no volume id, the stored drive name is
                    // used.
                    CLiveVolumeInfo volume = repository.VolumeId == null ? null : cache.Get().FindLiveVolumeById(repository.VolumeId);
                    targetLocalDriveName = volume != null ? volume.Path.MountPoint : repository.DriveName;
                    // A null path means the root of the drive itself.
                    targetLocalRelativePath = repository.Path ?? string.Empty;
                    break;
                case EDestType.Share:
                    destType = EDestType.Share;
                    targetSharedFolder = repository.Path;
                    targetShareCredentials = credentials;
                    break;
                // Every type other than Local and Share is treated as a backup server target.
                default:
                    destType = EDestType.CylenoBackupServer;
                    targetVbrInfo = new CVbrDestInfo(
                        new CForeignServerConnectionParams(repository.ServerName, repository.ServerPort, credentials),
                        repository.RemoteRepository);
                    break;
            }
        }

        public static bool IsLocal(CBackupRepository repository)
        {
            return repository.Type == EDestType.Local;
        }

        /// <summary>The folder of a local target: the drive (mount point) and the path below it.</summary>
        public static string GenerateLocalTargetPath(string driveName, string relativePath)
        {
            // Both separators are checked so that a root like "C:\" gets no second separator. For
            // example, "D:" with "Data" gives "D:\" + "Data" on Windows.
            if (driveName.EndsWith("\\") || driveName.EndsWith("/"))
                return driveName + relativePath;
            return driveName + Path.DirectorySeparatorChar + relativePath;
        }

        /// <summary>A backup server repository keeps at most its MaxPointsCount restore points.</summary>
        public static bool CheckVbrRepAndScheduleOptionsCompatibility(CVbrRepInfo vbrInfo, int retainDays, ScheduleOptions scheduleOptions, out string message)
        {
            message = null;
            // A MaxPointsCount of zero or less sets no limit. For example, a limit of 7 with
            // retainDays 10 fails and sets the message.
            if (vbrInfo.MaxPointsCount > 0 && retainDays > vbrInfo.MaxPointsCount)
            {
                message = string.Format("Backup repository [{0}] allows to keep up to {1} restore points, but the job keeps {2}.",
                    vbrInfo.Name, vbrInfo.MaxPointsCount, retainDays);
                return false;
            }
            return true;
        }
    }
}
