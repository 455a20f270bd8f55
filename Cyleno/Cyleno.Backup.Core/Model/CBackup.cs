using System;
using System.Collections.Generic;
using System.Data;
using Cyleno.Backup.DBManager;

namespace Cyleno.Backup.Model
{
    /// <summary>A backup (the chain of restore points of one job in one repository), table [Backups].</summary>
    public partial class CBackup
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid JobId { get; set; }
        public Guid RepositoryId { get; set; }
        public DateTime CreationTime { get; set; }
        public EDbJobType JobType { get; set; }

        public CBackup()
        {
        }

        public IEnumerable<CPoint> GetPoints()
        {
            return CPoint.GetByBackup(Id);
        }

        public static CBackup[] GetByRepository(Guid repositoryId)
        {
            var result = new List<CBackup>();
            // Ids are bound in string form, matching what FindOrCreate inserts.
            using (IDataReader reader = CDBManager.Instance.DbAccessor.ExecuteReader(
                "SELECT * FROM [Backups] WHERE [repository_id] = @repository", CDbAccessor.Param("@repository", repositoryId.ToString())))
            {
                while (reader.Read())
                {
                    result.Add(new CBackup
                    {
                        Id = StoredProcedureReturnValue.GetId("id", reader),
                        Name = StoredProcedureReturnValue.GetString("name", reader),
                        JobId = StoredProcedureReturnValue.GetId("job_id", reader),
                        RepositoryId = repositoryId,
                        CreationTime = StoredProcedureReturnValue.GetDateTime("creation_time", reader, DateTimeKind.Local),
                        JobType = StoredProcedureReturnValue.GetEnum<EDbJobType>("job_type", reader)
                    });
                }
            }
            return result.ToArray();
        }

        /// <summary>The backup of the job in the repository; created on the job's first run there.</summary>
        public static CBackup FindOrCreate(Guid jobId, string jobName, EDbJobType jobType, Guid repositoryId)
        {
            // The first backup of the job in this repository is returned; the scan is linear over
            // the repository's backups.
            foreach (CBackup backup in GetByRepository(repositoryId))
                if (backup.JobId == jobId)
                    return backup;
            // CreationTime is local now, stored through ToDbDateTime and read back as Local.
            var created = new CBackup { Id = Guid.NewGuid(), Name = jobName, JobId = jobId, RepositoryId = repositoryId, CreationTime = DateTime.Now, JobType = jobType };
            CDBManager.Instance.DbAccessor.ExecuteNonQuery(
                "INSERT INTO [Backups] ([id], [name], [job_id], [repository_id], [creation_time], [job_type]) VALUES (@id, @name, @job, @repository, @time, @type)",
                CDbAccessor.Param("@id", created.Id.ToString()), CDbAccessor.Param("@name", jobName),
                CDbAccessor.Param("@job", jobId.ToString()), CDbAccessor.Param("@repository", repositoryId.ToString()),
                CDbAccessor.Param("@time", StoredProcedureReturnValue.ToDbDateTime(created.CreationTime)), CDbAccessor.Param("@type", (int)jobType));
            return created;
        }
    }
}
