namespace Cyleno.Backup.DBManager
{
    public sealed partial class CDBManager
    {
        private CBackupJobsSessions m_backupJobsSessions;
        private CBackupJobsTaskSessions m_backupJobsTaskSessions;

        public CBackupJobsSessions BackupJobsSessions
        {
            // Created on first get over the shared accessor, then reused.
            get { return m_backupJobsSessions ?? (m_backupJobsSessions = new CBackupJobsSessions(DbAccessor)); }
        }

        public CBackupJobsTaskSessions BackupJobsTaskSessions
        {
            get { return m_backupJobsTaskSessions ?? (m_backupJobsTaskSessions = new CBackupJobsTaskSessions(DbAccessor)); }
        }

        /// <summary>The next update sequence number: every session write takes a new one.</summary>
        internal long NextUsn()
        {
            // One counter spans both tables: the largest Usn in either, plus one. Example: 41 in
            // JobSessions and 57 in TaskSessions gives 58. Empty tables give NULL, hence 1.
            object max = DbAccessor.ExecuteScalar(
                "SELECT MAX([usn]) FROM (SELECT [usn] FROM [JobSessions] UNION ALL SELECT [usn] FROM [TaskSessions])");
            return (max == null || max == System.DBNull.Value ? 0 : System.Convert.ToInt64(max)) + 1;
        }
    }
}
