using System;
using System.IO;
using System.IO.Compression;
using Cyleno.Backup.Common;

namespace Cyleno.Endpoint.Tray.Core
{
    public static class CLogCollector
    {
        /// <summary>Zips the log folder into a new archive in the temporary folder; returns its path.</summary>
        public static string CollectLogs()
        {
            // The millisecond timestamp keeps apart archives made by calls within the same second.
            string archivePath = Path.Combine(Path.GetTempPath(),
                string.Format("CylenoEndpointLogs_{0:yyyyMMdd_HHmmss_fff}.zip", DateTime.Now));
            string logDirectory = LogFactory.LogDirectory;
            using (ZipArchive archive = ZipFile.Open(archivePath, ZipArchiveMode.Create))
            {
                // A missing log folder still yields an archive, just an empty one.
                if (Directory.Exists(logDirectory))
                {
                    foreach (string file in Directory.GetFiles(logDirectory, "*", SearchOption.AllDirectories))
                    {
                        // Entry names are relative to the log folder, so subfolders keep their
                        // layout inside the archive.
                        string entryName = file.Substring(logDirectory.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                        // ReadWrite and Delete sharing lets the logs be read while their writers
                        // still hold them open.
                        using (Stream source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                        using (Stream target = archive.CreateEntry(entryName).Open())
                            source.CopyTo(target);
                    }
                }
            }
            return archivePath;
        }
    }
}
