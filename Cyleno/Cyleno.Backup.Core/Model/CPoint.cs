using System;
using System.Collections.Generic;
using System.Data;
using Cyleno.Backup.DBManager;

namespace Cyleno.Backup.Model
{
    /// <summary>A restore point of a backup (table [Points]).</summary>
    public sealed class CPoint
    {
        public Guid Id;
        public Guid BackupId;
        public DateTime CreationTime;
        public bool IsCorrupted;

        /// <summary>
        /// Reads only this point's own flag: true exactly when IsCorrupted is false.
        /// </summary>
        public bool HasUncorrutpedOibs()
        {
            return !IsCorrupted;
        }

        /// <summary>
        /// Points come oldest first, by creation_time. The array is empty when the backup has none.
        /// </summary>
        public static CPoint[] GetByBackup(Guid backupId)
        {
            var result = new List<CPoint>();
            using (IDataReader reader = CDBManager.Instance.DbAccessor.ExecuteReader(
                "SELECT * FROM [Points] WHERE [backup_id] = @backup ORDER BY [creation_time]", CDbAccessor.Param("@backup", backupId.ToString())))
            {
                while (reader.Read())
                {
                    // creation_time is read back with DateTimeKind.Local.
                    result.Add(new CPoint
                    {
                        Id = StoredProcedureReturnValue.GetId("id", reader),
                        BackupId = backupId,
                        CreationTime = StoredProcedureReturnValue.GetDateTime("creation_time", reader, DateTimeKind.Local),
                        IsCorrupted = StoredProcedureReturnValue.GetBoolean("is_corrupted", reader)
                    });
                }
            }
            return result.ToArray();
        }

        public static CPoint Create(Guid backupId, DateTime creationTime)
        {
            // A new point always starts uncorrupted, because the INSERT writes is_corrupted as 0.
            var point = new CPoint { Id = Guid.NewGuid(), BackupId = backupId, CreationTime = creationTime };
            CDBManager.Instance.DbAccessor.ExecuteNonQuery(
                "INSERT INTO [Points] ([id], [backup_id], [creation_time], [is_corrupted]) VALUES (@id, @backup, @time, 0)",
                CDbAccessor.Param("@id", point.Id.ToString()), CDbAccessor.Param("@backup", backupId.ToString()),
                CDbAccessor.Param("@time", StoredProcedureReturnValue.ToDbDateTime(creationTime)));
            return point;
        }
    }
}
