/*
 * Groups a job's encryption setting with optional source, target, retention, schedule and
 * statistics sections, and converts the whole to and from one XML element named RootTag. Writing
 * injects each non-null section's own XML as a child, and reading finds each child by a fixed name
 * and hands it to that section's FromXmlData.
 */
using System;
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator
{
    public sealed class JobInfo
    {
        public const String RootTag       = "JobInfo";

        private const String CryptTypeTag = "CryptType";
        private const String CryptIdTag   = "CryptId";

        public CryptType    CryptType;
        public Guid         CryptId;
        public SourceInfo   Source;
        public TargetInfo   Target;
        public RetentionInfo Retention;
        public ScheduleInfo Schedule;
        public StatisticsInfo Statistics;

        public CInputXmlData ToXmlData()
        {
            CInputXmlData xmlData = new CInputXmlData(RootTag);

            // The enum is stored as its Int32 value, so reordering CryptType members changes what
            // saved files mean.
            xmlData.SetInt32(CryptTypeTag, (Int32)CryptType);
            xmlData.SetGuid(CryptIdTag, CryptId);
            
            if (Source != null)
                xmlData.InjectChild(Source.ToXmlData());
            if (Target != null)
                xmlData.InjectChild(Target.ToXmlData());
            if (Retention != null)
                xmlData.InjectChild(Retention.ToXmlData());
            if (Schedule != null)
                xmlData.InjectChild(Schedule.ToXmlData());
            if (Statistics != null)
                xmlData.InjectChild(Statistics.ToXmlData());
            
            return xmlData;
        }

        public static JobInfo FromXmlData(COutputXmlData outputData)
        {
            JobInfo jobInfo = new JobInfo();

            // Missing tags fall back to 0 and Guid.Empty rather than failing.
            jobInfo.CryptType = (CryptType)(outputData.FindInt32(CryptTypeTag, null) ?? 0);
            jobInfo.CryptId   = outputData.FindGuid(CryptIdTag, null) ?? Guid.Empty;

            // These literal names are the only way sections are found on read; a section stored
            // under any other element name is left null.
            COutputXmlData sourceInfo     = outputData.FindChild("SourceInfo");
            COutputXmlData targetInfo     = outputData.FindChild("TargetInfo");
            COutputXmlData retentionInfo  = outputData.FindChild("RetentionInfo");
            COutputXmlData scheduleInfo   = outputData.FindChild("ScheduleInfo");
            COutputXmlData statisticsInfo = outputData.FindChild("StatisticsInfo");

            // Absent sections stay null, and ToXmlData skips null sections, so a job round-trips
            // with the same sections present.
            if (sourceInfo != null)
                jobInfo.Source = SourceInfo.FromXmlData(sourceInfo);
            if (targetInfo != null)
                jobInfo.Target = TargetInfo.FromXmlData(targetInfo);
            if (retentionInfo != null)
                jobInfo.Retention = RetentionInfo.FromXmlData(retentionInfo);
            if (scheduleInfo != null)
                jobInfo.Schedule = ScheduleInfo.FromXmlData(scheduleInfo);
            if (statisticsInfo != null)
                jobInfo.Statistics = StatisticsInfo.FromXmlData(statisticsInfo);

            return jobInfo;
        }
    }
}
