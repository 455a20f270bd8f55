/*
 * Gathers report details for one task session: restore point size, volume header, destination,
 * free space and the task log. FromWmiEntry looks up the backup session and then the task session
 * through CDBManager, and stops at the first lookup that finds nothing, leaving the defaults
 * ("n/a" header, zero sizes, null destination and log). When the log is loaded it may also rewrite
 * the FailureMessage of the entry passed in, choosing the first error or warning title from the
 * log. ToXmlData writes the collected values under "TaskSessionReportView" and adds the log only
 * when one was loaded.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.DBManager;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Model;
using Cyleno.Backup.WmiServer.Core;

namespace Cyleno.EndPoint.Configurator
{
	public sealed class TaskSessionReportImitatorEntry
	{
		private const string RootTag = "TaskSessionReportView";

		private const string HeaderTag = "Header";

		private const string RestorePointSizeTag = "RestorePointSize";

		private const string DestinationTag = "Destination";

		private const string FreeSpaceTag = "FreeSpace";

		private const string LogRecordsTag = "LogRecords";

		public string Header { get; private set; }

		public long RestorePointSize { get; private set; }

		public string Destination { get; private set; }

		public long FreeSpace { get; private set; }

		public CTaskLogUpdates LogRecords { get; private set; }

		/// <summary>
		/// Header starts as "n/a" so a report whose session lookups fail still carries a header
		/// value.
		/// </summary>
		public TaskSessionReportImitatorEntry()
		{
			Header = "n/a";
		}

		internal void FromWmiEntry(TaskSessionWmiImitatorEntry item)
		{
			// The backup session is found by the job session id, and the task session below by the
			// entry's own id.
			CBackupSessionInfo cBackupSessionInfo = CDBManager.Instance.BackupJobsSessions.FindSession(item.JobSessionUid);
			if (cBackupSessionInfo == null)
			{
				return;
			}
			// Set before the task session lookup, so it is kept even when that lookup returns
			// null.
			RestorePointSize = cBackupSessionInfo.BackedUpSize;
			CBackupTaskSessionInfo cBackupTaskSessionInfo = CDBManager.Instance.BackupJobsTaskSessions.FindSessionInfo(item.InstanceUid);
			if (cBackupTaskSessionInfo == null)
			{
				return;
			}
			CEpBackupTaskWorkDetails cEpBackupTaskWorkDetails = new CEpBackupTaskWorkDetails(cBackupTaskSessionInfo.WorkDetails.PlatformSpecificInfo);
			Header = cEpBackupTaskWorkDetails.CreateVolumesToProcessHdrString();
			Destination = cEpBackupTaskWorkDetails.TargetRepository.DisplayDestination;
			FreeSpace = cEpBackupTaskWorkDetails.TargetRepository.FreeSpace;
			XmlLogger xmlLogger = new XmlLogger(item.InstanceUid, XmlLogFormaterFactory.BaseTaskSession);
			LogRecords = xmlLogger.GetLog();
			// Changes the entry passed in, not this report object.
			FixFailureMessage(item, LogRecords);
		}

		public CInputXmlData ToXmlData()
		{
			CInputXmlData cInputXmlData = new CInputXmlData("TaskSessionReportView");
			cInputXmlData.SetString("Header", Header);
			cInputXmlData.SetInt64("RestorePointSize", RestorePointSize);
			cInputXmlData.SetString("Destination", Destination);
			cInputXmlData.SetInt64("FreeSpace", FreeSpace);
			// LogRecords stays null whenever FromWmiEntry returned early or was never called, and
			// then no LogRecords element is written.
			if (LogRecords != null)
			{
				XmlElement node = cInputXmlData.Root.EnsureElementExists("LogRecords");
				LogRecords.Serial(node);
			}
			return cInputXmlData;
		}

		/// <summary>
		/// Acts only on Failed or Warning sessions whose message IsWrongFailureMessage rejects. It
		/// sets the first error title, or the first warning title if there are no errors, and
		/// leaves the message as it is when the log has neither.
		/// </summary>
		private static void FixFailureMessage(TaskSessionWmiImitatorEntry item, CTaskLogUpdates logRecords)
		{
			if (item.Status != Cyleno.Backup.Model.ESessionStatus.Failed && item.Status != Cyleno.Backup.Model.ESessionStatus.Warning)
			{
				return;
			}
			List<CTaskLogRecord> errors;
			List<CTaskLogRecord> warnings;
			if (!IsWrongFailureMessage(item, logRecords, out errors, out warnings))
			{
				return;
			}
			if (errors.Count > 0)
			{
				item.FailureMessage = errors[0].Title;
			}
			else if (warnings.Count > 0)
			{
				item.FailureMessage = warnings[0].Title;
			}
		}

		/// <summary>
		/// Returns true when the message is empty or equals the title of a "NoReport" record.
		/// Records are walked in OrdinalId order, so errors[0] and warnings[0] are the earliest
		/// ones. For example, a message matching a NoReport title, with errors at ordinals 7 and 3,
		/// makes the caller use the title of ordinal 3.
		/// </summary>
		private static bool IsWrongFailureMessage(TaskSessionWmiImitatorEntry item, CTaskLogUpdates logRecords, out List<CTaskLogRecord> errors, out List<CTaskLogRecord> warnings)
		{
			bool flag = string.IsNullOrEmpty(item.FailureMessage);
			errors = new List<CTaskLogRecord>();
			warnings = new List<CTaskLogRecord>();
			foreach (CTaskLogRecord updatedRecord in logRecords.UpdatedRecords.OrderBy((CTaskLogRecord r) => r.OrdinalId))
			{
				// NoReport records never enter the error or warning lists; they are checked only
				// against the current message.
				if (!(updatedRecord.Cookie == "NoReport"))
				{
					switch (updatedRecord.Status)
					{
					case Cyleno.Backup.Interaction.Management.ETaskLogRecordStatus.Warning:
						warnings.Add(updatedRecord);
						break;
					case Cyleno.Backup.Interaction.Management.ETaskLogRecordStatus.Error:
						errors.Add(updatedRecord);
						break;
					}
				}
				else if (!flag && item.FailureMessage == updatedRecord.Title)
				{
					flag = true;
				}
			}
			return flag;
		}
	}
}
