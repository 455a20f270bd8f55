using System;
using System.Globalization;
using System.Linq;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.EndPoint.HostStub;

namespace Cyleno.EndPoint.Backup
{
    public static class CEpBackupJobHelper
    {
        /// <summary>The one object of an endpoint job.</summary>
        public static CObjectInJob GetOij4Job(Guid jobId)
        {
            // Only the first object is used; a job without objects throws.
            CObjectInJob[] objects = CObjectInJob.GetByJob(jobId);
            if (objects.Length == 0)
                throw new InvalidOperationException(string.Format("Job [{0}] has no objects.", jobId));
            return objects[0];
        }

        /// <summary>Completion modes this machine supports (hibernation only where the host allows it).</summary>
        public static ECompMode[] GetAvailableCompModes()
        {
            var modes = (ECompMode[])Enum.GetValues(typeof(ECompMode));
            // Hibernate is removed only when the flag reads false.
            if (!SHostData.GetFlag("HibernateEnabled", true))
                modes = modes.Where(m => m != ECompMode.Hibernate).ToArray();
            return modes;
        }

        /// <summary>Sets NextRun to the next daily run after now, or empty when daily runs are off.</summary>
        public static void UpdateNextRunTime(ScheduleOptions options)
        {
            // Cleared first, so NextRun stays empty when daily runs are off or no day in the
            // window matches.
            options.NextRun = string.Empty;
            DailyOptions daily = options.OptionsDaily;
            if (!daily.Enabled)
                return;
            DateTime now = DateTime.Now;
            // Days 0 to 7 cover eight dates, so a time already past today still finds the same
            // weekday next week. Example: Monday 10:00, run at 09:00 on Mondays only, gives day 7.
            for (int day = 0; day <= 7; day++)
            {
                DateTime run = now.Date.AddDays(day) + daily.Time.TimeOfDay;
                if (run <= now || !IsRunDay(daily, run.DayOfWeek))
                    continue;
                // Written with InvariantCulture, so whoever parses it needs the same culture.
                options.NextRun = run.ToString(CultureInfo.InvariantCulture);
                return;
            }
        }

        private static bool IsRunDay(DailyOptions daily, DayOfWeek day)
        {
            switch (daily.Kind)
            {
                case DailyOptions.DailyKinds.WeekDays:
                    return day != DayOfWeek.Saturday && day != DayOfWeek.Sunday;
                case DailyOptions.DailyKinds.SelectedDays:
                    // Null or empty Days never match, which leaves NextRun empty.
                    return daily.Days != null && daily.Days.Contains(day);
                default:
                    return true;
            }
        }
    }
}
