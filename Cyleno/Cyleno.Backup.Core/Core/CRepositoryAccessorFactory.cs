using System;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.Core
{
    public static class CRepositoryAccessorFactory
    {
        public static CRepositoryAccessor Create(CBackupRepository repository)
        {
            return new CRepositoryAccessor(repository);
        }
    }

    /// <summary>Access to what a repository holds.</summary>
    public sealed class CRepositoryAccessor : IDisposable
    {
        /// <summary>
        /// Queries go by the repository's Id only; no other repository field is used here.
        /// </summary>
        public readonly CRepositoryDbMethods DbMethods;

        internal CRepositoryAccessor(CBackupRepository repository)
        {
            DbMethods = new CRepositoryDbMethods(repository);
        }

        /// <summary>
        /// The accessor holds nothing to release, so Dispose has no work.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public sealed class CRepositoryDbMethods
    {
        private readonly CBackupRepository m_repository;

        internal CRepositoryDbMethods(CBackupRepository repository)
        {
            m_repository = repository;
        }

        public CBackup[] GetAllBackups()
        {
            return CBackup.GetByRepository(m_repository.Id);
        }
    }
}
