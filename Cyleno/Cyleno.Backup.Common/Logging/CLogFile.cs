using System;
using System.IO;
using System.Threading;

namespace Cyleno.Backup.Logging
{
    /// <summary>One component log file: appends time-stamped lines, shifts the old file on start.</summary>
    public sealed class CLogFile
    {
        private readonly object m_lock = new object();
        public readonly string FilePath;

        public CLogFile(string filePath, bool shift)
        {
            FilePath = filePath;
            // Creates any missing folders; does nothing when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            if (shift && File.Exists(filePath))
            {
                string old = filePath + ".old";
                // File.Move fails when the target exists, so the previous .old file is removed
                // first. Only one earlier log is kept.
                if (File.Exists(old))
                    File.Delete(old);
                File.Move(filePath, old);
            }
        }

        public void Write(string level, string text)
        {
            // The line is built outside the lock. The thread id is padded to two digits and the
            // level is left-aligned in seven columns.
            string line = string.Format("[{0:dd.MM.yyyy HH:mm:ss.fff}] <{1:D2}> {2,-7} {3}{4}", DateTime.Now,
                Thread.CurrentThread.ManagedThreadId, level, text, Environment.NewLine);
            lock (m_lock)
            {
                try
                {
                    // The file is opened per line, and the lock keeps lines from threads of this
                    // instance whole. A line that hits an IOException is dropped.
                    File.AppendAllText(FilePath, line);
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
