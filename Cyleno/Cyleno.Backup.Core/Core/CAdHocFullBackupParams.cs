using System;

namespace Cyleno.Backup.Core
{
    /// <summary>Where an ad-hoc (standalone) full backup goes instead of the job's own target.</summary>
    public sealed class CAdHocFullBackupParams
    {
        public enum EBackupRepositoryType
        {
            FullBackupFolder,
            Share
        }

        public readonly string TargetPath;
        public readonly EBackupRepositoryType RepositoryType;
        /// <summary>
        /// Guid.Empty means no credentials are given; the two-argument constructor sets it.
        /// </summary>
        public readonly Guid CredentialsId;

        public CAdHocFullBackupParams(string targetPath, EBackupRepositoryType repositoryType)
            : this(targetPath, repositoryType, Guid.Empty)
        {
        }

        public CAdHocFullBackupParams(string targetPath, EBackupRepositoryType repositoryType, Guid credentialsId)
        {
            TargetPath = targetPath;
            RepositoryType = repositoryType;
            CredentialsId = credentialsId;
        }
    }
}
