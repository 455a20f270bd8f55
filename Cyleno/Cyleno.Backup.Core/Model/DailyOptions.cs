using System;

namespace Cyleno.Backup.Model
{
    public sealed class DailyOptions
    {
        public enum DailyKinds
        {
            Everyday = 0,
            WeekDays = 1,
            SelectedDays = 2
        }

        public bool Enabled;
        public DateTime Time;
        public DailyKinds Kind;
        public DayOfWeek[] Days;
        public ECompMode CompMode;

        /// <summary>
        /// Runs at 00:30 today, every day. Days is preset to Monday–Friday even though Kind is
        /// Everyday.
        /// </summary>
        public static DailyOptions CreateDefault()
        {
            return new DailyOptions
            {
                Enabled = true,
                Time = DateTime.Today.AddHours(0.5),
                Kind = DailyKinds.Everyday,
                Days = new[] { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday },
                CompMode = ECompMode.Optimal
            };
        }
    }
}
