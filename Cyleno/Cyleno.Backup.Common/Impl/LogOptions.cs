namespace Cyleno.Backup.Common.Impl
{
    public sealed class LogOptions
    {
        /// <summary>The old log file is shifted aside only when the log starts.</summary>
        public bool ShiftOnlyOnStartup;
    }
}
