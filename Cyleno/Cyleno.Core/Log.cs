using System;
using System.Diagnostics;

namespace Cyleno.Core {
    /// <summary>
    /// Writes log lines to the trace listeners of the process.
    /// </summary>
    public sealed class Logger {
        public void Message(string text) {
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}", DateTime.Now, text));
        }

        public void Exception(Exception ex) {
            Message("Error: " + ex);
        }
    }

    public static class Log {
        private static readonly Logger _logger = new Logger();

        public static Logger CurrentLogger {
            get { return _logger; }
        }

        public static void Message1(string text) {
            _logger.Message(text);
        }

        public static void Exception(Exception ex) {
            _logger.Exception(ex);
        }
    }

    /// <summary>
    /// Thrown when the user stops an operation.
    /// </summary>
    [Serializable]
    public class StopException : Exception {
        public StopException()
            : base("The operation was stopped.") {
        }
    }
}
