using System;

namespace Cyleno.Backup.Interaction.Management
{
    /// <summary>One line of a task log.</summary>
    public sealed class CTaskLogRecord
    {
        public int OrdinalId;
        public ETaskLogRecordStatus Status;
        public string Title;
        /// <summary>Marks special records: "NoReport" ones are not shown in reports.</summary>
        public string Cookie;
        public DateTime Time;
    }
}
