using System;
using System.Collections.Generic;
using System.Data;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.DBManager
{
    /// <summary>Job sessions, table [JobSessions].</summary>
    public sealed class CBackupJobsSessions
    {
        private readonly IDbAccessor m_accessor;

        internal CBackupJobsSessions(IDbAccessor accessor)
        {
            m_accessor = accessor;
        }

        public CBackupSessionInfo FindSession(Guid id)
        {
            // Ids are stored as Guid.ToString() text, the same form Save writes, so the lookup
            // compares equal text.
            CBackupSessionInfo[] found = Select("WHERE [id] = @id", CDbAccessor.Param("@id", id.ToString()));
            // Returns null when no row has the id.
            return found.Length == 0 ? null : found[0];
        }

        public CBackupSessionInfo[] GetSessionsForJob(Guid jobId)
        {
            // Oldest first by creation time; the array is empty when the job has no sessions.
            return Select("WHERE [job_id] = @job ORDER BY [creation_time]", CDbAccessor.Param("@job", jobId.ToString()));
        }

        /// <summary>Sessions of the job changed after the given update sequence number.</summary>
        public CBackupSessionInfo[] GetSessionsForJobByUsn(Guid jobId, long usn)
        {
            // The comparison is strictly greater: pass the largest Usn already seen to get only
            // later writes. Passing 0 returns every session of the job, since NextUsn never gives
            // less than 1.
            return Select("WHERE [job_id] = @job AND [usn] > @usn ORDER BY [usn]",
                CDbAccessor.Param("@job", jobId.ToString()), CDbAccessor.Param("@usn", usn));
        }

        private CBackupSessionInfo[] Select(string where, params IDbDataParameter[] parameters)
        {
            var result = new List<CBackupSessionInfo>();
            // Columns are read by name, so SELECT * is not tied to column order. The reader is
            // closed before the array is returned.
            using (IDataReader reader = m_accessor.ExecuteReader("SELECT * FROM [JobSessions] " + where, parameters))
            {
                while (reader.Read())
                {
                    // Null columns read as 0, null text or DateTime.MinValue. A null id or job_id
                    // throws instead.
                    result.Add(new CBackupSessionInfo
                    {
                        Id = StoredProcedureReturnValue.GetId("id", reader),
                        JobId = StoredProcedureReturnValue.GetId("job_id", reader),
                        JobName = StoredProcedureReturnValue.GetString("job_name", reader),
                        JobType = StoredProcedureReturnValue.GetEnum<EDbJobType>("job_type", reader),
                        Usn = StoredProcedureReturnValue.GetInt64("usn", reader),
                        State = StoredProcedureReturnValue.GetEnum<CBaseSessionInfo.EState>("state", reader),
                        Result = StoredProcedureReturnValue.GetEnum<CBaseSessionInfo.EResult>("result", reader),
                        CreationTime = StoredProcedureReturnValue.GetDateTime("creation_time", reader, DateTimeKind.Local),
                        EndTime = StoredProcedureReturnValue.GetDateTime("end_time", reader, DateTimeKind.Local),
                        Reason = StoredProcedureReturnValue.GetString("reason", reader),
                        LastLogEntry = StoredProcedureReturnValue.GetString("last_log_entry", reader),
                        CompletionPercentage = StoredProcedureReturnValue.GetInt32("progress", reader),
                        BackedUpSize = StoredProcedureReturnValue.GetInt64("total_backed_up_size", reader),
                        BackupTotalSize = StoredProcedureReturnValue.GetInt64("backup_total_size", reader),
                        ProcessingRate = StoredProcedureReturnValue.GetInt64("processing_rate", reader)
                    });
                }
            }
            return result.ToArray();
        }

        /// <summary>Writes the session (new or changed) with a new update sequence number.</summary>
        public void Save(CBackupSessionInfo info)
        {
            // The Usn is set on the caller's object before the write, so after a successful call
            // info.Usn matches the stored row.
            info.Usn = CDBManager.Instance.NextUsn();
            // INSERT OR REPLACE swaps a conflicting row for a whole new one, so every column must
            // be listed. Dates go in as ToDbDateTime text and are read back with Local kind.
            m_accessor.ExecuteNonQuery(
                "INSERT OR REPLACE INTO [JobSessions] ([id], [job_id], [job_name], [job_type], [usn], [state], [result], [creation_time], [end_time], " +
                "[last_log_entry], [reason], [progress], [total_backed_up_size], [backup_total_size], [processing_rate]) VALUES " +
                "(@id, @job, @name, @type, @usn, @state, @result, @creation, @end, @log, @reason, @progress, @backedUp, @total, @rate)",
                CDbAccessor.Param("@id", info.Id.ToString()), CDbAccessor.Param("@job", info.JobId.ToString()),
                CDbAccessor.Param("@name", info.JobName), CDbAccessor.Param("@type", (int)info.JobType),
                CDbAccessor.Param("@usn", info.Usn), CDbAccessor.Param("@state", (int)info.State),
                CDbAccessor.Param("@result", (int)info.Result),
                CDbAccessor.Param("@creation", StoredProcedureReturnValue.ToDbDateTime(info.CreationTime)),
                CDbAccessor.Param("@end", StoredProcedureReturnValue.ToDbDateTime(info.EndTime)),
                CDbAccessor.Param("@log", info.LastLogEntry), CDbAccessor.Param("@reason", info.Reason),
                CDbAccessor.Param("@progress", info.CompletionPercentage), CDbAccessor.Param("@backedUp", info.BackedUpSize),
                CDbAccessor.Param("@total", info.BackupTotalSize), CDbAccessor.Param("@rate", info.ProcessingRate));
        }
    }
}
