using System;
using Cyleno.Backup.DBManager;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.Interaction.Management
{
    /// <summary>Reads the log of a task session from the database.</summary>
    public sealed class XmlLogger
    {
        private readonly Guid m_sessionId;
        private readonly XmlLogFormater m_formater;

        public XmlLogger(Guid sessionId, XmlLogFormater formater)
        {
            m_sessionId = sessionId;
            m_formater = formater;
        }

        public CTaskLogUpdates GetLog()
        {
            // An unknown session gives an empty log, not null.
            CBackupTaskSessionInfo session = CDBManager.Instance.BackupJobsTaskSessions.FindSessionInfo(m_sessionId);
            return CTaskLogUpdates.Unserial(session == null ? null : session.Log);
        }
    }
}
