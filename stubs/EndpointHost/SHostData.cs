// Stand-in for the endpoint machine itself: its volumes and disks, BitLocker and power plan
// state, the SMB shares it can reach, the backup servers it can reach and its network state.
// Everything is read from plain text files in one folder: the environment variable
// CYLENO_HOST_DIR, else the "HostDataDirectory" setting, else Host/ beside the program.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace Cyleno.EndPoint.HostStub
{
    public static class SHostData
    {
        public static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("CYLENO_HOST_DIR");
                if (string.IsNullOrEmpty(folder))
                    folder = ConfigurationManager.AppSettings["HostDataDirectory"];
                if (string.IsNullOrEmpty(folder))
                    folder = "Host";
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
            }
        }

        /// <summary>Lines of a '|'-separated file, without blank lines and '#' comments.</summary>
        public static string[][] ReadTable(string fileName)
        {
            string path = Path.Combine(Folder, fileName);
            if (!File.Exists(path))
                return new string[0][];
            return File.ReadAllLines(path)
                .Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#"))
                .Select(l => l.Split('|').Select(f => f.Trim()).ToArray())
                .ToArray();
        }

        /// <summary>A "name=value" setting from host.ini.</summary>
        public static string GetSetting(string name, string defaultValue)
        {
            foreach (string[] row in ReadTable("host.ini"))
            {
                string[] pair = row[0].Split(new[] { '=' }, 2);
                if (pair.Length == 2 && string.Equals(pair[0].Trim(), name, StringComparison.OrdinalIgnoreCase))
                    return pair[1].Trim();
            }
            return defaultValue;
        }

        public static bool GetFlag(string name, bool defaultValue)
        {
            return bool.Parse(GetSetting(name, defaultValue.ToString()));
        }

        /// <summary>
        /// Repositories of a backup server (repositories.txt: server|port|user|password|id|name|cryptoKeyId|maxPoints).
        /// Throws as a refused connection does when the server or the account is unknown.
        /// </summary>
        public static string[][] GetServerRepositories(string server, int port, string userName, string password)
        {
            string[][] rows = ReadTable("repositories.txt")
                .Where(r => string.Equals(r[0], server, StringComparison.OrdinalIgnoreCase) && r[1] == port.ToString())
                .ToArray();
            if (rows.Length == 0)
                throw new IOException(string.Format("Backup server [{0}:{1}] is not reachable.", server, port));
            rows = rows.Where(r => string.Equals(r[2], userName ?? string.Empty, StringComparison.OrdinalIgnoreCase) && r[3] == (password ?? string.Empty)).ToArray();
            if (rows.Length == 0)
                throw new UnauthorizedAccessException(string.Format("Access to backup server [{0}] denied for [{1}].", server, userName));
            return rows;
        }
    }
}
