using System;
using System.Collections.Generic;
using System.Data;
using Cyleno.Backup.Core;
using Cyleno.Backup.DBManager;

namespace Cyleno.Backup.Model
{
    /// <summary>A job as the database stores it (table [BackupJobs]).</summary>
    public partial class CDbBackupJobInfo
    {
        public Guid Id;
        public string Name;
        public string Description;
        public EDbJobType JobType;
        public CJobOptions Options;
        public ScheduleOptions ScheduleOptions;
        public Guid TargetRepositoryId;

        public static CDbBackupJobInfo Find(Guid id)
        {
            CDbBackupJobInfo[] found = Select("WHERE [id] = @p", id.ToString());
            // Null when no row has this id.
            return found.Length == 0 ? null : found[0];
        }

        public static CDbBackupJobInfo[] FindByType(EDbJobType type)
        {
            return Select("WHERE [type] = @p", (int)type);
        }

        private static CDbBackupJobInfo[] Select(string where, object value)
        {
            var result = new List<CDbBackupJobInfo>();
            using (IDataReader reader = CDBManager.Instance.DbAccessor.ExecuteReader(
                "SELECT * FROM [BackupJobs] " + where, CDbAccessor.Param("@p", value)))
            {
                while (reader.Read())
                {
                    result.Add(new CDbBackupJobInfo
                    {
                        Id = new Guid((string)reader["id"]),
                        Name = (string)reader["name"],
                        Description = reader["description"] as string,
                        JobType = (EDbJobType)Convert.ToInt32(reader["type"]),
                        Options = CJobOptions.Unserial((string)reader["options"]),
                        ScheduleOptions = ScheduleOptions.Unserial((string)reader["schedule_options"]),
                        TargetRepositoryId = new Guid((string)reader["target_repository_id"])
                    });
                }
            }
            return result.ToArray();
        }

        public void Save()
        {
            // INSERT OR REPLACE overwrites the row with the same key, so Save both creates and
            // updates. Options and ScheduleOptions must be set, since Serial is called on both.
            CDBManager.Instance.DbAccessor.ExecuteNonQuery(
                "INSERT OR REPLACE INTO [BackupJobs] ([id], [name], [description], [type], [options], [schedule_options], [target_repository_id]) " +
                "VALUES (@id, @name, @description, @type, @options, @schedule, @repository)",
                CDbAccessor.Param("@id", Id.ToString()), CDbAccessor.Param("@name", Name),
                CDbAccessor.Param("@description", Description), CDbAccessor.Param("@type", (int)JobType),
                CDbAccessor.Param("@options", Options.Serial()), CDbAccessor.Param("@schedule", ScheduleOptions.Serial()),
                CDbAccessor.Param("@repository", TargetRepositoryId.ToString()));
        }
    }
}
