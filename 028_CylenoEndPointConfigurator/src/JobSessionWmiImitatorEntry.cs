/*
 * Holds one job session's summary, read from a database row and written out as an XML element
 * named "JobSessionWmiView". FromDatabase fills every field from the reader's columns and derives
 * two values that are not stored as columns: Duration, from the start and end times, and
 * NetworkLoad, from the source and target network loads. ToXmlData then writes each field under an
 * element named like the field, with enums as integers and times as round-trip UTC strings. The
 * two methods share no state beyond the public fields, so an instance can also be filled by hand
 * before ToXmlData is called.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using Cyleno.Backup.Common;
using Cyleno.Backup.DBManager;
using Cyleno.Backup.DBManager.WMIViews;
using Cyleno.Backup.Model;

namespace Cyleno.EndPoint.Configurator
{
	internal sealed class JobSessionWmiImitatorEntry
	{
		/// <summary>
		/// These tag names equal the literal element names ToXmlData writes, so renaming an element
		/// means changing both places.
		/// </summary>
		private const string RootTag = "JobSessionWmiView";

		private const string InstanceUidTag = "InstanceUid";

		private const string JobUidTag = "JobUid";

		private const string UsnTag = "Usn";

		private const string StateTag = "State";

		private const string ResultTag = "Result";

		private const string DurationTag = "Duration";

		private const string StartTimeUtcTag = "StartTimeUtc";

		private const string EndTimeUtcTag = "EndTimeUtc";

		private const string JobDetailsTag = "JobDetails";

		private const string FailureMessageTag = "FailureMessage";

		private const string WillBeRetriedTag = "WillBeRetried";

		private const string JobNameTag = "JobName";

		private const string SourceLoadTag = "SourceLoad";

		private const string ProxyLoadTag = "ProxyLoad";

		private const string NetworkLoadTag = "NetworkLoad";

		private const string TargetLoadTag = "TargetLoad";

		private const string SourceWanLoadTag = "SourceWanLoad";

		private const string TargetWanLoadTag = "TargetWanLoad";

		private const string BackedUpSizeTag = "BackedUpSize";

		private const string ProcessingRateTag = "ProcessingRate";

		private const string JobTypeTag = "JobType";

		private const string JobAlgorithmTag = "JobAlgorithm";

		private const string SessionAlgorithmTag = "SessionAlgorithm";

		private const string OriginalSessionIdTag = "OriginalSessionId";

		/// <summary>
		/// Session id from the "id" column; FromDatabase also puts it in the error trace if
		/// building the entry fails.
		/// </summary>
		public Guid InstanceUid;

		public Guid JobUid;

		public long Usn;

		public CBaseSessionInfo.EState State;

		public CBaseSessionInfo.EResult Result;

		/// <summary>
		/// Not read from the database; FromDatabase computes it with GetDuration from the two
		/// timestamps below.
		/// </summary>
		public TimeSpan Duration;

		/// <summary>
		/// Filled from creation_time read with DateTimeKind.Local; the conversion to UTC happens
		/// only in ToXmlData.
		/// </summary>
		public DateTime StartTimeUtc;

		public DateTime EndTimeUtc;

		public string JobDetails;

		/// <summary>
		/// Stays null when FromDatabase gets no reason value, because null is the fallback passed
		/// for that column.
		/// </summary>
		public string FailureMessage;

		public bool WillBeRetried;

		public string JobName;

		public int SourceLoad;

		public int ProxyLoad;

		/// <summary>
		/// Smaller of the source and target network loads, e.g. 80 and 35 give 35.
		/// </summary>
		public int NetworkLoad;

		public int TargetLoad;

		public int SourceWanLoad;

		public int TargetWanLoad;

		public long BackedUpSize;

		public long ProcessingRate;

		public EDbJobType JobType;

		public JobAlgorithms JobAlgorithm;

		public SessionAlgorithms SessionAlgorithm;

		public Guid OriginalSessionId;

		/// <summary>
		/// Enum fields are cast to int, so the XML carries their numeric values rather than their
		/// names.
		/// </summary>
		public CInputXmlData ToXmlData()
		{
			CInputXmlData cInputXmlData = new CInputXmlData("JobSessionWmiView");
			cInputXmlData.SetGuid("InstanceUid", InstanceUid);
			cInputXmlData.SetGuid("JobUid", JobUid);
			cInputXmlData.SetInt64("Usn", Usn);
			cInputXmlData.SetInt32("State", (int)State);
			cInputXmlData.SetInt32("Result", (int)Result);
			cInputXmlData.SetTimeSpan("Duration", Duration);
			// ToUniversalTime shifts a Local value to UTC before formatting, e.g. 10:00 local at
			// UTC+2 becomes "...T08:00:00.0000000Z"; a value already of Utc kind is left as it is.
			cInputXmlData.SetString("StartTimeUtc", StartTimeUtc.ToUniversalTime().ToString("O"));
			cInputXmlData.SetString("EndTimeUtc", EndTimeUtc.ToUniversalTime().ToString("O"));
			cInputXmlData.SetString("JobDetails", JobDetails);
			cInputXmlData.SetString("FailureMessage", FailureMessage);
			cInputXmlData.SetBool("WillBeRetried", WillBeRetried);
			cInputXmlData.SetString("JobName", JobName);
			cInputXmlData.SetInt32("SourceLoad", SourceLoad);
			cInputXmlData.SetInt32("ProxyLoad", ProxyLoad);
			cInputXmlData.SetInt32("NetworkLoad", NetworkLoad);
			cInputXmlData.SetInt32("TargetLoad", TargetLoad);
			cInputXmlData.SetInt32("SourceWanLoad", SourceWanLoad);
			cInputXmlData.SetInt32("TargetWanLoad", TargetWanLoad);
			cInputXmlData.SetInt64("BackedUpSize", BackedUpSize);
			cInputXmlData.SetInt64("ProcessingRate", ProcessingRate);
			cInputXmlData.SetInt32("JobType", (int)JobType);
			cInputXmlData.SetInt32("JobAlgorithm", (int)JobAlgorithm);
			cInputXmlData.SetInt32("SessionAlgorithm", (int)SessionAlgorithm);
			cInputXmlData.SetGuid("OriginalSessionId", OriginalSessionId);
			return cInputXmlData;
		}

		public static JobSessionWmiImitatorEntry FromDatabase(IDataReader dataReader)
		{
			// The id is read outside the try block so the catch handler can name the row that
			// failed.
			Guid id = StoredProcedureReturnValue.GetId("id", dataReader);
			try
			{
				// Both timestamps are read into locals first because they feed Duration as well as
				// the two time fields.
				DateTime dateTime = StoredProcedureReturnValue.GetDateTime("creation_time", dataReader, DateTimeKind.Local);
				DateTime dateTime2 = StoredProcedureReturnValue.GetDateTime("end_time", dataReader, DateTimeKind.Local);
				// JobUid and OriginalSessionId fall back to Guid.Empty and JobDetails to an empty
				// string, as passed to the getters.
				return new JobSessionWmiImitatorEntry
				{
					InstanceUid = id,
					JobUid = StoredProcedureReturnValue.GetId("job_id", dataReader, Guid.Empty),
					Usn = StoredProcedureReturnValue.GetInt64("usn", dataReader),
					State = StoredProcedureReturnValue.GetEnum<CBaseSessionInfo.EState>("state", dataReader),
					Result = StoredProcedureReturnValue.GetEnum<CBaseSessionInfo.EResult>("result", dataReader),
					Duration = GetDuration(dateTime, dateTime2),
					StartTimeUtc = dateTime,
					EndTimeUtc = dateTime2,
					JobDetails = StoredProcedureReturnValue.GetString("last_log_entry", dataReader, string.Empty),
					FailureMessage = StoredProcedureReturnValue.GetString("reason", dataReader, null),
					WillBeRetried = StoredProcedureReturnValue.GetBoolean("will_be_retried", dataReader),
					JobName = StoredProcedureReturnValue.GetString("job_name", dataReader),
					SourceLoad = StoredProcedureReturnValue.GetInt32("src_stg_load", dataReader),
					ProxyLoad = StoredProcedureReturnValue.GetInt32("src_proxy_load", dataReader),
					NetworkLoad = Math.Min(StoredProcedureReturnValue.GetInt32("src_network_load", dataReader), StoredProcedureReturnValue.GetInt32("tgt_network_load", dataReader)),
					TargetLoad = StoredProcedureReturnValue.GetInt32("tgt_stg_load", dataReader),
					SourceWanLoad = StoredProcedureReturnValue.GetInt32("src_wan_load", dataReader),
					TargetWanLoad = StoredProcedureReturnValue.GetInt32("tgt_wan_load", dataReader),
					BackedUpSize = StoredProcedureReturnValue.GetInt64("total_backed_up_size", dataReader),
					ProcessingRate = StoredProcedureReturnValue.GetInt64("processing_rate", dataReader),
					JobType = StoredProcedureReturnValue.GetEnum<EDbJobType>("job_type", dataReader),
					JobAlgorithm = StoredProcedureReturnValue.GetEnum<JobAlgorithms>("job_alg", dataReader),
					SessionAlgorithm = StoredProcedureReturnValue.GetEnum<SessionAlgorithms>("session_alg", dataReader),
					OriginalSessionId = StoredProcedureReturnValue.GetId("orig_session_id", dataReader, Guid.Empty)
				};
			}
			catch (Exception rethrow)
			{
				CExceptionUtil.RegenTraceExc(rethrow, "Failed to construct WMI entity ({0})", id);
				// A bare throw rethrows the original exception with its stack trace after it has
				// been traced.
				throw;
			}
		}

		/// <summary>
		/// Returns end minus begin, but when end is earlier than begin it measures from begin to
		/// the current local time instead; e.g. begin 10:00, end 09:00, now 10:30 gives 30 minutes.
		/// Equal times give zero and are kept.
		/// </summary>
		private static TimeSpan GetDuration(DateTime begin, DateTime end)
		{
			TimeSpan timeSpan = end.Subtract(begin);
			if (timeSpan.Ticks < 0)
			{
				// DateTime.Now is local time, matching the Local kind FromDatabase uses when it
				// reads begin.
				timeSpan = DateTime.Now - begin;
			}
			return timeSpan;
		}
	}
}
