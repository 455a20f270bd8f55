using System;
using System.Collections.Generic;
using System.Data;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.DBManager
{
    /// <summary>Task sessions, table [TaskSessions].</summary>
    public sealed class CBackupJobsTaskSessions
    {
        private readonly IDbAccessor m_accessor;

        internal CBackupJobsTaskSessions(IDbAccessor accessor)
        {
            m_accessor = accessor;
        }

        public CBackupTaskSessionInfo FindSessionInfo(Guid id)
        {
            // The id is matched as Guid.ToString() text, the same form Save writes.
            CBackupTaskSessionInfo[] found = Select("WHERE [id] = @id", CDbAccessor.Param("@id", id.ToString()));
            // Returns null when no row has the id.
            return found.Length == 0 ? null : found[0];
        }

        public CBackupTaskSessionInfo[] GetBySession(Guid sessionId)
        {
            // There is no ORDER BY, so the order of the task sessions is whatever SQLite returns.
            return Select("WHERE [job_session_id] = @session", CDbAccessor.Param("@session", sessionId.ToString()));
        }

        private CBackupTaskSessionInfo[] Select(string where, params IDbDataParameter[] parameters)
        {
            var result = new List<CBackupTaskSessionInfo>();
            // Columns are read by name; the reader is closed before the array is returned.
            using (IDataReader reader = m_accessor.ExecuteReader("SELECT * FROM [TaskSessions] " + where, parameters))
            {
                while (reader.Read())
                {
                    // Null numbers read as 0 and null dates as DateTime.MinValue; a null id,
                    // job_session_id or object_id throws. TotalSize lives in the total_vm_size
                    // column.
                    result.Add(new CBackupTaskSessionInfo
                    {
                        Id = StoredProcedureReturnValue.GetId("id", reader),
                        SessionId = StoredProcedureReturnValue.GetId("job_session_id", reader),
                        ObjectId = StoredProcedureReturnValue.GetId("object_id", reader),
                        ObjectName = StoredProcedureReturnValue.GetString("object_name", reader),
                        Status = StoredProcedureReturnValue.GetEnum<ESessionStatus>("status", reader),
                        CreationTime = StoredProcedureReturnValue.GetDateTime("creation_time", reader, DateTimeKind.Local),
                        EndTime = StoredProcedureReturnValue.GetDateTime("end_time", reader, DateTimeKind.Local),
                        Reason = StoredProcedureReturnValue.GetString("reason", reader),
                        Usn = StoredProcedureReturnValue.GetInt64("usn", reader),
                        WorkDetails = CBackupTaskWorkDetails.Unserial(StoredProcedureReturnValue.GetString("work_details", reader)),
                        StoredSize = StoredProcedureReturnValue.GetInt64("stored_size", reader),
                        ProcessingRate = StoredProcedureReturnValue.GetInt64("processing_rate", reader),
                        TotalSize = StoredProcedureReturnValue.GetInt64("total_vm_size", reader),
                        ReadSize = StoredProcedureReturnValue.GetInt64("read_size", reader),
                        ProcessedUsedSize = StoredProcedureReturnValue.GetInt64("processed_used_size", reader),
                        TotalObjects = StoredProcedureReturnValue.GetInt32("total_objects", reader),
                        ProcessedObjects = StoredProcedureReturnValue.GetInt32("processed_objects", reader),
                        Log = StoredProcedureReturnValue.GetString("log", reader)
                    });
                }
            }
            return result.ToArray();
        }

        /// <summary>Writes the task session (new or changed) with a new update sequence number.</summary>
        public void Save(CBackupTaskSessionInfo info)
        {
            // Takes from the same counter as job sessions, so a task write also moves the Usn past
            // every job session.
            info.Usn = CDBManager.Instance.NextUsn();
            // INSERT OR REPLACE writes the whole row, so a column left out of this list would lose
            // its stored value on every save.
            m_accessor.ExecuteNonQuery(
                "INSERT OR REPLACE INTO [TaskSessions] ([id], [job_session_id], [object_id], [object_name], [status], [creation_time], [end_time], " +
                "[reason], [usn], [work_details], [stored_size], [processing_rate], [total_vm_size], [read_size], [processed_used_size], " +
                "[total_objects], [processed_objects], [log]) VALUES (@id, @session, @object, @name, @status, @creation, @end, @reason, @usn, " +
                "@details, @stored, @rate, @total, @read, @used, @totalObjects, @processedObjects, @log)",
                CDbAccessor.Param("@id", info.Id.ToString()), CDbAccessor.Param("@session", info.SessionId.ToString()),
                CDbAccessor.Param("@object", info.ObjectId.ToString()), CDbAccessor.Param("@name", info.ObjectName),
                CDbAccessor.Param("@status", (int)info.Status),
                CDbAccessor.Param("@creation", StoredProcedureReturnValue.ToDbDateTime(info.CreationTime)),
                CDbAccessor.Param("@end", StoredProcedureReturnValue.ToDbDateTime(info.EndTime)),
                CDbAccessor.Param("@reason", info.Reason), CDbAccessor.Param("@usn", info.Usn),
                CDbAccessor.Param("@details", info.WorkDetails.Serial()), CDbAccessor.Param("@stored", info.StoredSize),
                CDbAccessor.Param("@rate", info.ProcessingRate), CDbAccessor.Param("@total", info.TotalSize),
                CDbAccessor.Param("@read", info.ReadSize), CDbAccessor.Param("@used", info.ProcessedUsedSize),
                CDbAccessor.Param("@totalObjects", info.TotalObjects), CDbAccessor.Param("@processedObjects", info.ProcessedObjects),
                CDbAccessor.Param("@log", info.Log));
        }
    }
}
