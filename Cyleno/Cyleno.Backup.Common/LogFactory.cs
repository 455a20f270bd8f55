using System;
using System.Configuration;
using System.IO;

using Cyleno.Backup.Logging;

namespace Cyleno.Backup.Common
{
    /// <summary>Opens the component log of the process in the log folder.</summary>
    public static class LogFactory
    {
        /// <summary>
        /// The log folder: the environment variable CYLENO_LOG_DIR, else the "LogDirectory"
        /// setting (relative to the program folder), else Logs beside the program.
        /// </summary>
        public static string LogDirectory
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("CYLENO_LOG_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = ConfigurationManager.AppSettings["LogDirectory"];
                if (string.IsNullOrEmpty(dir))
                    dir = "Logs";
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir);
            }
        }

        public static void InitializeComponentLog(string fileName)
        {
            Log.File = new CLogFile(Path.Combine(LogDirectory, fileName), true);
        }

        public static void InitializeArchivedComponentLog(string folderName, string fileName)
        {
            Log.File = new CLogFile(Path.Combine(Path.Combine(LogDirectory, folderName), fileName + ".log"), true);
        }
    }
}
