using System;

namespace Cyleno.Backup.Common
{
    /// <summary>Writes to Log with a prefix naming the type that logs.</summary>
    public sealed class LogScope
    {
        private readonly string m_prefix;

        private LogScope(string prefix)
        {
            m_prefix = prefix;
        }

        public static LogScope TypePrefix<T>()
        {
            // For LogScope itself the prefix would be "[LogScope] ".
            return new LogScope("[" + typeof(T).Name + "] ");
        }

        public void Message(string format, params object[] args)
        {
            // The prefix is joined to the format before formatting.
            Log.Message(m_prefix + format, args);
        }

        public void Warning(string format, params object[] args)
        {
            Log.Warning(m_prefix + format, args);
        }

        public void Exception(Exception ex)
        {
            // The trimmed prefix with no args is written as is: "[LogScope]", then the exception
            // on the next line.
            Log.Exception(ex, m_prefix.TrimEnd());
        }

        public void Exception(Exception ex, string format, params object[] args)
        {
            Log.Exception(ex, m_prefix + format, args);
        }
    }
}
