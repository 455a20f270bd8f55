/*
 * Looks up one job session row in the WmiServer.JobSessionsView view and returns it as XML data.
 * Collect turns the session id into a single-instance JobSession query. QueryJobSessions
 * translates that query's WMI property names into SQL columns and reads each matching row through
 * JobSessionWmiImitatorEntry.FromDatabase. FindJobSession keeps only the first row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Cyleno.Backup.Common;
using Cyleno.Backup.DBManager;
using Cyleno.Backup.Model;
using Cyleno.Backup.WmiServer.Core;
namespace Cyleno.EndPoint.Configurator
{
	internal static class JobSessionsWmiImitator
	{
		public static CInputXmlData Collect(CBackupSessionInfo session)
		{
			JobSessionWmiImitatorEntry jobSessionWmiImitatorEntry = JobSessionsWmiImitator.FindJobSession(session.Id.ToString());
			// A missing row is logged as a warning and returns null instead of throwing, so
			// callers of Collect must handle a null result.
			if (jobSessionWmiImitatorEntry == null)
			{
				Log.Warning("JobSession was not found. Id: {0}", new object[]
				{
					session.Id
				});
				return null;
			}
			return jobSessionWmiImitatorEntry.ToXmlData();
		}
		private static JobSessionWmiImitatorEntry FindJobSession(string instanceUidStr)
		{
			CWmiAssociationQuery query = CWmiAssociationQuery.SelectOne("JobSession", instanceUidStr);
			LinkedList<JobSessionWmiImitatorEntry> linkedList = JobSessionsWmiImitator.QueryJobSessions(query);
			// When several rows match, only the first row read is returned.
			if (linkedList.Count > 0)
			{
				return linkedList.First.Value;
			}
			return null;
		}
		private static LinkedList<JobSessionWmiImitatorEntry> QueryJobSessions(CWmiAssociationQuery query)
		{
			LinkedList<JobSessionWmiImitatorEntry> linkedList = new LinkedList<JobSessionWmiImitatorEntry>();
			// Each match pairs a WMI property with a view column and a converter for its type. For
			// example, InstanceUid maps to column id as a Guid, and StartTimeUtc maps to
			// creation_time as a DateTime.
			CWmiToSqlMatching cWmiToSqlMatching = new CWmiToSqlMatching();
			cWmiToSqlMatching.Matches.Add(CWmiPropToSqlColumnMatch.ForAllEntities("InstanceUid", "id", new CDefaultWmiPropToSqlValueConverter(typeof(Guid))));
			cWmiToSqlMatching.Matches.Add(CWmiPropToSqlColumnMatch.ForAllEntities("JobUid", "job_id", new CDefaultWmiPropToSqlValueConverter(typeof(Guid))));
			cWmiToSqlMatching.Matches.Add(CWmiPropToSqlColumnMatch.ForAllEntities("Usn", "usn", new CDefaultWmiPropToSqlValueConverter(typeof(long))));
			cWmiToSqlMatching.Matches.Add(CWmiPropToSqlColumnMatch.ForAllEntities("StartTimeUtc", "creation_time", new CDefaultWmiPropToSqlValueConverter(typeof(DateTime))));
			cWmiToSqlMatching.Matches.Add(CWmiPropToSqlColumnMatch.ForAllEntities("EndTimeUtc", "end_time", new CDefaultWmiPropToSqlValueConverter(typeof(DateTime))));
			IDataReaderExecuter dataReaderExecuter = new CQueryDataReaderExecuter(CDBManager.Instance.DbAccessor, cWmiToSqlMatching, "SELECT * FROM [WmiServer.JobSessionsView]");
			using (IDataReader dataReader = dataReaderExecuter.Exec(query))
			{
				while (dataReader.Read())
				{
					linkedList.AddLast(JobSessionWmiImitatorEntry.FromDatabase(dataReader));
				}
			}
			return linkedList;
		}
	}
}
