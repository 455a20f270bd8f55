/*
 * Carries the backup schedule settings between the object model and XML data under the
 * ScheduleInfo root. Every setting is nullable, so ToXmlData hands each value to a TrySet helper.
 * FromXmlData reads each value back with a Find helper and a default, which is null for all but
 * two settings. Enums are stored as their integer values and the day list as one comma-separated
 * string.
 */
using System; 
using System.Linq;
using Cyleno.Backup.Common;
using Cyleno.Backup.Model;
namespace Cyleno.EndPoint.Configurator
{
	public sealed class ScheduleInfo
	{
		public const string RootTag = "ScheduleInfo";
		private const string RunManuallyTag = "RunManually";
		private const string AtStartupTag = "AtStartup";
		private const string AtLogOffTag = "AtLogOff";
		private const string AtLockTag = "AtLock";
		private const string AtStorageAttachTag = "AtStorageAttach";
		private const string ResumeMissedBackupTag = "ResumeMissedBackup";
		private const string EjectRemovableStorageOnceBackupIsCompletedTag = "EjectRemovableStorageOnceBackupIsCompleted";
		private const string DailyTag = "Daily";
		private const string LimitBackupsFrequencyTag = "LimitBackupsFrequency";
		private const string DailyTimeTag = "DailyTime";
		private const string DailyKindTag = "DailyKind";
		private const string DailyDaysTag = "DailyDays";
		private const string VersionTag = "Version";
		private const string MaxBackupsFrequencyTag = "MaxBackupsFrequency";
		private const string CompletionModeTag = "CompletionMode";
		private const string FrequencyTimeUnitTag = "FrequencyTimeUnit";
		public bool? RunManually;
		public bool? AtStartup;
		public bool? AtLogOff;
		public bool? AtLock;
		public bool? AtStorageAttach;
		public bool? ResumeMissedBackup;
		public bool? EjectRemovableStorageOnceBackupIsCompleted;
		public bool? Daily;
		public bool? LimitBackupsFrequency;
		public DateTime? DailyTime;
		public int? MaxBackupsFrequency;
		public ETimeUnit? FrequencyTimeUnit;
		public ECompMode? CompletionMode;
		public DailyOptions.DailyKinds? DailyKind;
		/// <summary>
		/// Unlike the other settings, this is a plain array, where null means the days are not set.
		/// </summary>
		public DayOfWeek[] DailyDays;
		public int? Version;
		public CInputXmlData ToXmlData()
		{
			CInputXmlData cInputXmlData = new CInputXmlData("ScheduleInfo");
			cInputXmlData.TrySetBool("RunManually", this.RunManually);
			cInputXmlData.TrySetBool("AtStartup", this.AtStartup);
			cInputXmlData.TrySetBool("ResumeMissedBackup", this.ResumeMissedBackup);
			cInputXmlData.TrySetBool("EjectRemovableStorageOnceBackupIsCompleted", this.EjectRemovableStorageOnceBackupIsCompleted);
			cInputXmlData.TrySetBool("AtLogOff", this.AtLogOff);
			cInputXmlData.TrySetBool("AtLock", this.AtLock);
			cInputXmlData.TrySetBool("AtStorageAttach", this.AtStorageAttach);
			cInputXmlData.TrySetBool("Daily", this.Daily);
			cInputXmlData.TrySetBool("LimitBackupsFrequency", this.LimitBackupsFrequency);
			cInputXmlData.TrySetDateTime("DailyTime", this.DailyTime);
			// Enum fields are written as their underlying int, and a null enum stays null rather
			// than becoming 0.
			cInputXmlData.TrySetInt32("DailyKind", (this.DailyKind == null) ? null : new int?((int)this.DailyKind.GetValueOrDefault()));
			// DailyDays is written through SetString only when set; for example, Monday and Friday
			// become the string "Monday, Friday".
			if (this.DailyDays != null)
			{
				cInputXmlData.SetString("DailyDays", string.Join<DayOfWeek>(", ", this.DailyDays));
			}
			cInputXmlData.TrySetInt32("Version", this.Version);
			cInputXmlData.TrySetInt32("MaxBackupsFrequency", this.MaxBackupsFrequency);
			cInputXmlData.TrySetInt32("CompletionMode", (this.CompletionMode == null) ? null : new int?((int)this.CompletionMode.GetValueOrDefault()));
			cInputXmlData.TrySetInt32("FrequencyTimeUnit", (this.FrequencyTimeUnit == null) ? null : new int?((int)this.FrequencyTimeUnit.GetValueOrDefault()));
			return cInputXmlData;
		}
		public static ScheduleInfo FromXmlData(COutputXmlData outputData)
		{
			// EjectRemovableStorageOnceBackupIsCompleted defaults to false and Version defaults to
			// 0 when their elements are missing, while every other field falls back to null. Each
			// enum is looked up twice and cast from the stored integer, so it reads back the
			// number ToXmlData wrote.
			return new ScheduleInfo
			{
				RunManually = outputData.FindBool("RunManually", null),
				AtStartup = outputData.FindBool("AtStartup", null),
				AtLogOff = outputData.FindBool("AtLogOff", null),
				AtLock = outputData.FindBool("AtLock", null),
				AtStorageAttach = outputData.FindBool("AtStorageAttach", null),
				ResumeMissedBackup = outputData.FindBool("ResumeMissedBackup", null),
				EjectRemovableStorageOnceBackupIsCompleted = outputData.FindBool("EjectRemovableStorageOnceBackupIsCompleted", new bool?(false)),
				Daily = outputData.FindBool("Daily", null),
				LimitBackupsFrequency = outputData.FindBool("LimitBackupsFrequency", null),
				DailyTime = outputData.FindDateTime("DailyTime", null),
				DailyKind = ((outputData.FindInt32("DailyKind", null) != null) ? new DailyOptions.DailyKinds?((DailyOptions.DailyKinds)outputData.FindInt32("DailyKind", null).GetValueOrDefault()) : null),
				DailyDays = ScheduleInfo.FindDailyDays(outputData),
				Version = outputData.FindInt32("Version", new int?(0)),
				MaxBackupsFrequency = outputData.FindInt32("MaxBackupsFrequency", null),
				CompletionMode = ((outputData.FindInt32("CompletionMode", null) != null) ? new ECompMode?((ECompMode)outputData.FindInt32("CompletionMode", null).GetValueOrDefault()) : null),
				FrequencyTimeUnit = ((outputData.FindInt32("FrequencyTimeUnit", null) != null) ? new ETimeUnit?((ETimeUnit)outputData.FindInt32("FrequencyTimeUnit", null).GetValueOrDefault()) : null)
			};
		}
		/// <summary>
		/// Reverses the DailyDays encoding: a missing element gives null, and otherwise the text is
		/// split on ", " with empty pieces dropped. For example, "monday, Friday" gives Monday and
		/// Friday.
		/// </summary>
		private static DayOfWeek[] FindDailyDays(COutputXmlData outputData)
		{
			string text = outputData.FindString("DailyDays", null);
			if (text == null)
			{
				return null;
			}
			string[] array = text.Split(new string[]
			{
				", "
			}, StringSplitOptions.RemoveEmptyEntries);
			// Names are compared with InvariantCultureIgnoreCase, so the result does not depend on
			// the current culture or on letter case.
			return Enumerable.ToArray<DayOfWeek>(Enumerable.Select<string, DayOfWeek>(array, (string str) => EnumCache<DayOfWeek>.Parse(str, StringComparison.InvariantCultureIgnoreCase)));
		}
	}
}
