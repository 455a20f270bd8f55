using System;
using Cyleno.Backup.Common.Impl;
using Cyleno.Backup.Logging;

namespace Cyleno.Backup.Common
{
    /// <summary>The process log; writes to the component log that LogFactory opened.</summary>
    public static class Log
    {
        public static readonly LogOptions Options = new LogOptions();

        /// <summary>
        /// Null until a log is opened. Writes made before then are dropped.
        /// </summary>
        internal static CLogFile File;

        private static string Format(string format, object[] args)
        {
            if (format == null)
                return string.Empty;
            // Without args the format is written as is, so stray braces do not throw. With args,
            // braces must be escaped.
            return args == null || args.Length == 0 ? format : string.Format(format, args);
        }

        private static void Write(string level, string text)
        {
            // Read once into a local, so a concurrent reset of File cannot null it between the
            // check and the write.
            CLogFile file = File;
            if (file != null)
                file.Write(level, text);
        }

        public static void Message(string format, params object[] args)
        {
            Write("Info", Format(format, args));
        }

        public static void Warning(string format, params object[] args)
        {
            Write("Warning", Format(format, args));
        }

        public static void Error(string format, params object[] args)
        {
            Write("Error", Format(format, args));
        }

        public static void Exception(Exception ex)
        {
            Write("Error", ex.ToString());
        }

        public static void Exception(Exception ex, string format, params object[] args)
        {
            Write("Error", Format(format, args) + Environment.NewLine + ex);
        }
    }
}
