/*
 * Gathers the task sessions of one backup job session straight from the database and adds them to
 * XML in the shape a WMI SessionTask query would return. A WMI-style query filtered by the job
 * session id is translated to SQL over the BackupTaskSessionsView through a property-to-column
 * mapping. Each row becomes an entry, and each entry's report is filled before the entries are
 * serialized.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using Cyleno.Backup.Common;
using Cyleno.Backup.DBManager;
using Cyleno.Backup.Model;
using Cyleno.Backup.WmiServer.Core;

namespace Cyleno.EndPoint.Configurator {
    internal static class TaskSessionsWmiImitator {
        public static void Collect(CInputXmlData xmlData, CBackupSessionInfo session) {
            var entries = FindSessionTask(session.Id.ToString());
            // When no task sessions match, a warning is logged and xmlData is left unchanged.
            if (entries.Count == 0) {
                Log.Warning("TaskSessions was not found for job session: {0}", session.Id);
                return;
            }
            xmlData.InjectChilds(entries.Select(e => e.ToXmlData()));
        }

        private static LinkedList<TaskSessionWmiImitatorEntry> FindSessionTask(string jobSessionId) {
            // The id string is inserted into the WMI-style condition on JobSessionUid, which the
            // mapping below ties to the job_session_id column.
            string whereClause = string.Format("JobSessionUid = '{0}'", jobSessionId);
            var query = CWmiAssociationQuery.SelectAll("SessionTask", whereClause);
            var result = QuerySessionTasks(query);
            FindReportInfo(result);
            return result;
        }

        private static void FindReportInfo(LinkedList<TaskSessionWmiImitatorEntry> result) {
            foreach (TaskSessionWmiImitatorEntry entry in result)
                entry.Report.FromWmiEntry(entry);
        }

        private static LinkedList<TaskSessionWmiImitatorEntry> QuerySessionTasks(CWmiAssociationQuery query) {
            var result = new LinkedList<TaskSessionWmiImitatorEntry>();
            // Maps each WMI property name used in queries to its view column and value type, e.g.
            // StartTimeUtc to creation_time as DateTime.
            var matching = new CWmiToSqlMatching();
            matching.Matches.Add(CWmiPropToSqlColumnMatch.ForAllEntities("InstanceUid", "id", new CDefaultWmiPropToSqlValueConverter(typeof(Guid))));
            matching.Matches.Add(CWmiPropToSqlColumnMatch.ForAllEntities("VmUid", "object_id", new CDefaultWmiPropToSqlValueConverter(typeof(Guid))));
            matching.Matches.Add(CWmiPropToSqlColumnMatch.ForAllEntities("JobSessionUid", "job_session_id", new CDefaultWmiPropToSqlValueConverter(typeof(Guid))));
            matching.Matches.Add(CWmiPropToSqlColumnMatch.ForAllEntities("Usn", "usn", new CDefaultWmiPropToSqlValueConverter(typeof(long))));
            matching.Matches.Add(CWmiPropToSqlColumnMatch.ForAllEntities("StartTimeUtc", "creation_time", new CDefaultWmiPropToSqlValueConverter(typeof(DateTime))));
            matching.Matches.Add(CWmiPropToSqlColumnMatch.ForAllEntities("EndTimeUtc", "end_time", new CDefaultWmiPropToSqlValueConverter(typeof(DateTime))));

            IDataReaderExecuter executer = new CQueryDataReaderExecuter(
                CDBManager.Instance.DbAccessor as IDbAccessor, matching, "SELECT * FROM [WmiServer.BackupTaskSessionsView]");

            // Rows are appended in reader order, and the reader is disposed after the last one.
            using (IDataReader reader = executer.Exec(query))
                while (reader.Read())
                    result.AddLast(TaskSessionWmiImitatorEntry.FromDatabase(reader));
            return result;
        }
    }
}
