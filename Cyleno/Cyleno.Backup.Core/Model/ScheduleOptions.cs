using System.IO;
using System.Xml.Serialization;

namespace Cyleno.Backup.Model
{
    public sealed class ScheduleOptions
    {
        public bool BackupAtLogoff;
        public bool BackupAtLock;
        public bool BackupAtStartup;
        public bool BackupAtStorageAttach;
        public bool ResumeMissedBackup;
        public bool EjectRemovableStorageOnBackupComplete;
        public bool IsEpVer15OrLater;
        public DailyOptions OptionsDaily;
        public bool LimitBackupsFrequency;
        public int MaxBackupsFrequency;
        public ETimeUnit FrequencyTimeUnit;
        /// <summary>Next scheduled run in invariant text form, empty when none.</summary>
        public string NextRun = string.Empty;

        /// <summary>
        /// Flags not set here stay false. The frequency limit is off but preset to 2 with Hour as
        /// its unit.
        /// </summary>
        public static ScheduleOptions CreateDefault()
        {
            return new ScheduleOptions
            {
                ResumeMissedBackup = true,
                IsEpVer15OrLater = true,
                OptionsDaily = DailyOptions.CreateDefault(),
                MaxBackupsFrequency = 2,
                FrequencyTimeUnit = ETimeUnit.Hour
            };
        }

        /// <summary>
        /// XmlSerializer writes public members only, so a new setting must be public to survive a
        /// round trip.
        /// </summary>
        public string Serial()
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(ScheduleOptions)).Serialize(writer, this);
            return writer.ToString();
        }

        /// <summary>
        /// Members missing from the XML keep their field initializers, not the CreateDefault
        /// values. NextRun stays empty.
        /// </summary>
        public static ScheduleOptions Unserial(string xml)
        {
            return (ScheduleOptions)new XmlSerializer(typeof(ScheduleOptions)).Deserialize(new StringReader(xml));
        }
    }
}
