using System;
using System.IO;
using System.Text;
using System.Xml;
using Security.Tests.Configurator;

namespace Security.Tests.ConfiguratorJobs
{
    /// <summary>
    /// A fresh configurator machine with three volumes whose mount points are temporary folders:
    /// C (system, internal), D (internal), E (external USB disk); a share \\nas\backups mapped
    /// to a folder.
    /// </summary>
    internal sealed class JobsMachine : IDisposable
    {
        /// <summary>
        /// The run's Root also holds the host files and the volume folders.
        /// </summary>
        public readonly ConfiguratorRun Run = new ConfiguratorRun();

        public JobsMachine()
        {
            Directory.CreateDirectory(HostDir);
            foreach (string volume in new[] { "C", "D", "E", "Share" })
                Directory.CreateDirectory(Mount(volume));
            // Fields are separated by '|' and each line ends with '\n'. Only C carries
            // "system,boot", and only E has "true" in the fifth field.
            File.WriteAllText(Path.Combine(HostDir, "volumes.txt"),
                "6f1c2a3e-0000-4000-8000-000000000001|" + Mount("C") + "|Disk 0|ReadWrite|false|system,boot\n" +
                "6f1c2a3e-0000-4000-8000-000000000002|" + Mount("D") + "|Disk 0|ReadWrite|false|\n" +
                "6f1c2a3e-0000-4000-8000-000000000003|" + Mount("E") + "|USB|ReadWrite|true|\n");
            // The share path maps to the Share folder; the third field names its account.
            File.WriteAllText(Path.Combine(HostDir, "shares.txt"), @"\\nas\backups|" + Mount("Share") + "|nas\\user\n");
            // Host settings start with wake timers on. SetHost replaces this whole file.
            SetHost("WakeTimersEnabled=true");
            Environment.SetEnvironmentVariable("CYLENO_HOST_DIR", HostDir);
        }

        public string HostDir
        {
            get { return Path.Combine(Run.Root, "host"); }
        }

        /// <summary>Mount point of a volume: a folder ending with a separator.</summary>
        public string Mount(string volume)
        {
            // E.g. "<Root>/D/" with a trailing separator; the tests compare paths in this form.
            return Path.Combine(Run.Root, volume) + Path.DirectorySeparatorChar;
        }

        public void SetHost(string settings)
        {
            // ';' separates settings, one per line: "A=1;B=2" becomes two lines. The file is
            // overwritten, not merged.
            File.WriteAllText(Path.Combine(HostDir, "host.ini"), settings.Replace(";", "\n"));
        }

        public string WriteFile(string name, string text)
        {
            string path = Path.Combine(Run.Root, name);
            File.WriteAllText(path, text);
            return path;
        }

        public static string Base64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>A JobInfo document with the given source filter and target, a daily schedule at 22:30 and 14 points.</summary>
        public string JobInfo(string filter, string target, int cryptType = 0)
        {
            // The file name is always the same, so each call overwrites the previous jobinfo.xml.
            return WriteFile("jobinfo.xml",
                "<JobInfo><CryptType>" + cryptType + "</CryptType><SourceInfo><EpDiskFilter>" + filter + "</EpDiskFilter></SourceInfo>" +
                "<TargetInfo>" + target + "</TargetInfo><RetentionInfo><RestorePointsCount>14</RestorePointsCount></RetentionInfo>" +
                "<ScheduleInfo><RunManually>false</RunManually><Daily>true</Daily><DailyTime>2026-01-01T22:30:00.0000000</DailyTime>" +
                "<DailyKind>0</DailyKind><Version>1</Version></ScheduleInfo></JobInfo>");
        }

        public string LocalTarget(string volume, string relativePath)
        {
            // RelativePath is given without a trailing separator; the saved job has one.
            return "<Type>1</Type><DriveName>" + Mount(volume) + "</DriveName><RelativePath>" + relativePath + "</RelativePath>";
        }

        public string VolumeFilter(string volume)
        {
            return "<BackupMode>1</BackupMode><Drive><MountPoint>" + Mount(volume) + "</MountPoint></Drive>";
        }

        public XmlElement Exec(out int exitCode, params string[] args)
        {
            return Run.Run(out exitCode, args);
        }

        /// <summary>Stores a volume job of D to the E folder "Backups".</summary>
        public void LoadVolumeJob()
        {
            int exitCode;
            Exec(out exitCode, "LoadConfiguration", "Text", "File", JobInfo(VolumeFilter("D"), LocalTarget("E", "Backups")));
            // Throwing here keeps a setup failure apart from the assertion under test.
            if (exitCode != 0)
                throw new InvalidOperationException("LoadConfiguration failed: " + exitCode);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("CYLENO_HOST_DIR", null);
            Run.Dispose();
        }
    }
}
