/*
 * Represents one task session row from the database in the shape of a TaskSessionWmiView entry,
 * and writes it out as XML data. FromDatabase fills every field from one IDataReader row. Some
 * values come straight from columns, others from the serialized work details or from small
 * calculations. ToXmlData writes every field back under its tag, together with a nested Report
 * element.
 */
using System;
using System.Data;
using Cyleno.Backup.Common;
using Cyleno.Backup.DBManager;
using Cyleno.Backup.Model;
namespace Cyleno.EndPoint.Configurator
{
	internal sealed class TaskSessionWmiImitatorEntry
	{
		public const string RootTag = "TaskSessionWmiView";
		private const string InstanceUidTag = "InstanceUid";
		private const string StatusTag = "Status";
		private const string VmNameTag = "VmName";
		private const string VmUidTag = "VmUid";
		private const string DurationTag = "Duration";
		private const string StartTimeUtcTag = "StartTimeUtc";
		private const string EndTimeUtcTag = "EndTimeUtc";
		private const string FailureMessageTag = "FailureMessage";
		private const string VmCBTFailureTag = "VmCBTFailure";
		private const string AlgorithmTag = "Algorithm";
		private const string TransferredTag = "Transferred";
		private const string UsnTag = "Usn";
		private const string SourceLoadTag = "SourceLoad";
		private const string ProxyLoadTag = "ProxyLoad";
		private const string NetworkLoadTag = "NetworkLoad";
		private const string TargetLoadTag = "TargetLoad";
		private const string ProcessingRateTag = "ProcessingRate";
		private const string TotalVmSizeTag = "TotalVmSize";
		private const string ReadSizeTag = "ReadSize";
		private const string ProcessedUsedSizeTag = "ProcessedUsedSize";
		private const string TotalObjectsTag = "TotalObjects";
		private const string ProcessedObjectsTag = "ProcessedObjects";
		private const string JobSessionUidTag = "JobSessionUid";
		private const string ReportTag = "Report";
		public Guid InstanceUid;
		public ESessionStatus Status;
		public string VmName;
		public Guid VmUid;
		public TimeSpan Duration;
		public DateTime StartTimeUtc;
		public DateTime EndTimeUtc;
		public string FailureMessage;
		public bool VmCBTFailure;
		public ETaskAlgorithm Algorithm;
		public long Transferred;
		public long Usn;
		public int SourceLoad;
		public int ProxyLoad;
		public int NetworkLoad;
		public int TargetLoad;
		public long ProcessingRate;
		public long TotalVmSize;
		public long ReadSize;
		public long ProcessedUsedSize;
		public int TotalObjects;
		public int ProcessedObjects;
		public Guid JobSessionUid;
		/// <summary>
		/// Report is created with the entry and is not filled by FromDatabase, so its XML holds its
		/// own initial values unless a caller sets them.
		/// </summary>
		public readonly TaskSessionReportImitatorEntry Report = new TaskSessionReportImitatorEntry();
		public CInputXmlData ToXmlData()
		{
			CInputXmlData cInputXmlData = new CInputXmlData("TaskSessionWmiView");
			cInputXmlData.SetGuid("InstanceUid", this.InstanceUid);
			// Status and Algorithm are written as their integer enum values.
			cInputXmlData.SetInt32("Status", (int)this.Status);
			cInputXmlData.SetString("VmName", this.VmName);
			cInputXmlData.SetGuid("VmUid", this.VmUid);
			cInputXmlData.SetTimeSpan("Duration", this.Duration);
			// Times are converted to UTC and written as round-trip ("O") strings. For example, a
			// 10:00 local start in a UTC+2 zone is written as 08:00 with a trailing Z.
			cInputXmlData.SetString("StartTimeUtc", this.StartTimeUtc.ToUniversalTime().ToString("O"));
			cInputXmlData.SetString("EndTimeUtc", this.EndTimeUtc.ToUniversalTime().ToString("O"));
			cInputXmlData.SetString("FailureMessage", this.FailureMessage);
			cInputXmlData.SetBool("VmCBTFailure", this.VmCBTFailure);
			cInputXmlData.SetInt32("Algorithm", (int)this.Algorithm);
			cInputXmlData.SetInt64("Transferred", this.Transferred);
			cInputXmlData.SetInt64("Usn", this.Usn);
			cInputXmlData.SetInt32("SourceLoad", this.SourceLoad);
			cInputXmlData.SetInt32("ProxyLoad", this.ProxyLoad);
			cInputXmlData.SetInt32("NetworkLoad", this.NetworkLoad);
			cInputXmlData.SetInt32("TargetLoad", this.TargetLoad);
			cInputXmlData.SetInt64("ProcessingRate", this.ProcessingRate);
			cInputXmlData.SetInt64("TotalVmSize", this.TotalVmSize);
			cInputXmlData.SetInt64("ReadSize", this.ReadSize);
			cInputXmlData.SetInt64("ProcessedUsedSize", this.ProcessedUsedSize);
			cInputXmlData.SetInt32("TotalObjects", this.TotalObjects);
			cInputXmlData.SetInt32("ProcessedObjects", this.ProcessedObjects);
			cInputXmlData.SetGuid("JobSessionUid", this.JobSessionUid);
			cInputXmlData.InjectChild("Report", this.Report.ToXmlData());
			return cInputXmlData;
		}
		/// <summary>
		/// Fills the fields from view columns whose names differ from the tags; for example,
		/// Transferred comes from stored_size and FailureMessage from reason.
		/// </summary>
		public static TaskSessionWmiImitatorEntry FromDatabase(IDataReader reader)
		{
			// The id is read before the try block so the catch can name the failing row, but an
			// error while reading the id itself escapes without that context.
			Guid id = StoredProcedureReturnValue.GetId("id", reader);
			try
			{
				// The work_details column holds a serialized CBackupTaskWorkDetails, which
				// supplies the CBT failure flag and the task algorithm.
				CBackupTaskWorkDetails cBackupTaskWorkDetails = CBackupTaskWorkDetails.Unserial(StoredProcedureReturnValue.GetString("work_details", reader, null));
				// Both times are read as DateTimeKind.Local, so ToUniversalTime in ToXmlData
				// shifts them from local time to UTC.
				DateTime dateTime = StoredProcedureReturnValue.GetDateTime("creation_time", reader, DateTimeKind.Local);
				DateTime dateTime2 = StoredProcedureReturnValue.GetDateTime("end_time", reader, DateTimeKind.Local);
				TaskSessionWmiImitatorEntry taskSessionWmiImitatorEntry = new TaskSessionWmiImitatorEntry();
				taskSessionWmiImitatorEntry.InstanceUid = id;
				taskSessionWmiImitatorEntry.Status = StoredProcedureReturnValue.GetEnum<ESessionStatus>("status", reader);
				taskSessionWmiImitatorEntry.VmName = StoredProcedureReturnValue.GetString("object_name", reader);
				taskSessionWmiImitatorEntry.VmUid = StoredProcedureReturnValue.GetId("object_id", reader);
				// Duration is not read from a column; GetDuration derives it from the two times.
				taskSessionWmiImitatorEntry.Duration = TaskSessionWmiImitatorEntry.GetDuration(dateTime, dateTime2);
				taskSessionWmiImitatorEntry.StartTimeUtc = dateTime;
				taskSessionWmiImitatorEntry.EndTimeUtc = dateTime2;
				taskSessionWmiImitatorEntry.FailureMessage = StoredProcedureReturnValue.GetString("reason", reader);
				taskSessionWmiImitatorEntry.VmCBTFailure = cBackupTaskWorkDetails.CannotUseCBT;
				taskSessionWmiImitatorEntry.Algorithm = cBackupTaskWorkDetails.TaskAlgorithm;
				taskSessionWmiImitatorEntry.Transferred = StoredProcedureReturnValue.GetInt64("stored_size", reader);
				taskSessionWmiImitatorEntry.Usn = StoredProcedureReturnValue.GetInt64("usn", reader);
				taskSessionWmiImitatorEntry.SourceLoad = StoredProcedureReturnValue.GetInt32("src_stg_load", reader);
				taskSessionWmiImitatorEntry.ProxyLoad = StoredProcedureReturnValue.GetInt32("src_proxy_load", reader);
				// Network load is the lower of the source and target network loads; for example,
				// 40 and 75 give 40.
				taskSessionWmiImitatorEntry.NetworkLoad = Math.Min(StoredProcedureReturnValue.GetInt32("src_network_load", reader), StoredProcedureReturnValue.GetInt32("tgt_network_load", reader));
				taskSessionWmiImitatorEntry.TargetLoad = StoredProcedureReturnValue.GetInt32("tgt_stg_load", reader);
				taskSessionWmiImitatorEntry.ProcessingRate = StoredProcedureReturnValue.GetInt64("processing_rate", reader);
				taskSessionWmiImitatorEntry.TotalVmSize = StoredProcedureReturnValue.GetInt64("total_vm_size", reader);
				taskSessionWmiImitatorEntry.ReadSize = StoredProcedureReturnValue.GetInt64("read_size", reader);
				taskSessionWmiImitatorEntry.ProcessedUsedSize = StoredProcedureReturnValue.GetInt64("processed_used_size", reader);
				taskSessionWmiImitatorEntry.TotalObjects = StoredProcedureReturnValue.GetInt32("total_objects", reader);
				taskSessionWmiImitatorEntry.ProcessedObjects = StoredProcedureReturnValue.GetInt32("processed_objects", reader);
				taskSessionWmiImitatorEntry.JobSessionUid = StoredProcedureReturnValue.GetId("job_session_id", reader);
				return taskSessionWmiImitatorEntry;
			}
			catch (Exception ex)
			{
				// Any failure while building the entry passes the exception and the row id to
				// CExceptionUtil.RegenTraceExc. The bare throw then rethrows the original
				// exception with its stack trace.
				CExceptionUtil.RegenTraceExc(ex, "Failed to construct WMI entity ({0})", new object[]
				{
					id
				});
				throw ;
			}
		}
		/// <summary>
		/// Returns end minus begin. When that is negative, for example an end of 09:00 against a
		/// begin of 10:00, it uses the time from begin to the current local time instead, so a
		/// 10:00 begin read at 10:30 gives 30 minutes.
		/// </summary>
		private static TimeSpan GetDuration(DateTime begin, DateTime end)
		{
			TimeSpan timeSpan = end.Subtract(begin);
			if (timeSpan.Ticks < 0L)
			{
				timeSpan = DateTime.Now - begin;
			}
			return timeSpan;
		}
	}
}
