using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Xunit;

namespace Security.Tests.ConfiguratorJobs
{
    /// <summary>SaveConfiguration and LoadConfiguration of the endpoint job.</summary>
    [Collection("Configurator")]
    public sealed class ConfigurationJobsTests : IDisposable
    {
        private readonly JobsMachine m_machine = new JobsMachine();

        public void Dispose()
        {
            m_machine.Dispose();
        }

        private XmlElement SaveJob(string cryptType = "0")
        {
            int exitCode;
            XmlElement result = m_machine.Exec(out exitCode, "SaveConfiguration", cryptType);
            Assert.Equal(0, exitCode);
            return result["Data"]["JobInfo"];
        }

        [Fact]
        public void LoadConfiguration_VolumeJobToLocalFolder_StoresJobAnswersNextRunAndDumpsConfig()
        {
            // The dump is written outside the temporary root. It is deleted first so the test
            // reads the file this run writes.
            string lastConfig = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Cyleno", "Endpoint", "!Configuration", "LastRemoteConfig.xml");
            File.Delete(lastConfig);
            int exitCode;
            XmlElement result = m_machine.Exec(out exitCode, "LoadConfiguration", "Text", "File",
                m_machine.JobInfo(m_machine.VolumeFilter("D"), m_machine.LocalTarget("E", "Backups")));

            Assert.Equal(0, exitCode);
            // NextRun is read as a round-trip value and shown in local time. It must fall at the
            // JobInfo's 22:30 within the next day.
            DateTime nextRun = DateTime.Parse(result["Data"]["Info"]["NextRun"].InnerText, CultureInfo.InvariantCulture,
                DateTimeStyles.RoundtripKind).ToLocalTime();
            Assert.Equal(new TimeSpan(22, 30, 0), nextRun.TimeOfDay);
            Assert.InRange(nextRun, DateTime.Now, DateTime.Now.AddDays(1));
            var dumped = new XmlDocument();
            dumped.Load(lastConfig);
            // The dump holds CryptType 31 although the JobInfo was loaded with 0.
            Assert.Equal("31", dumped.DocumentElement["CryptType"].InnerText);
            Assert.Equal(m_machine.Mount("E"), dumped.DocumentElement["TargetInfo"]["DriveName"].InnerText);
        }

        [Fact]
        public void SaveConfiguration_GivesBackTheLoadedVolumeJob()
        {
            m_machine.LoadVolumeJob();

            XmlElement job = SaveJob();

            XmlElement filter = job["SourceInfo"]["EpDiskFilter"];
            Assert.Equal("1", filter["BackupMode"].InnerText);
            Assert.Equal(m_machine.Mount("D"), filter["Drive"]["MountPoint"].InnerText);
            Assert.Equal(m_machine.Mount("E"), job["TargetInfo"]["DriveName"].InnerText);
            // VolumeId is E's id from volumes.txt, written in braces.
            Assert.Equal("{6f1c2a3e-0000-4000-8000-000000000003}", job["TargetInfo"]["VolumeId"].InnerText);
            // RelativePath gets a trailing separator that the input "Backups" did not have.
            Assert.Equal("Backups" + Path.DirectorySeparatorChar, job["TargetInfo"]["RelativePath"].InnerText);
            Assert.Equal("14", job["RetentionInfo"]["RestorePointsCount"].InnerText);
            Assert.Equal("true", job["ScheduleInfo"]["Daily"].InnerText);
            Assert.Equal("2026-01-01T22:30:00.0000000", job["ScheduleInfo"]["DailyTime"].InnerText);
            // A local target is saved without credentials.
            Assert.Null(job["TargetInfo"]["CredentialsInfo"]);
        }

        [Fact]
        public void LoadConfiguration_ScheduleWithoutDailyKind_KeepsTheJobsKind()
        {
            string jobInfo = m_machine.JobInfo(m_machine.VolumeFilter("D"), m_machine.LocalTarget("E", "Backups"));
            string text = File.ReadAllText(jobInfo);
            // First the load sets DailyKind 1. The second load has no DailyKind and a new time:
            // the time is taken, but the stored kind 1 stays.
            File.WriteAllText(jobInfo, text.Replace("<DailyKind>0</DailyKind>", "<DailyKind>1</DailyKind>"));
            int exitCode;
            m_machine.Exec(out exitCode, "LoadConfiguration", "Text", "File", jobInfo);
            File.WriteAllText(jobInfo, text.Replace("<DailyKind>0</DailyKind>", "").Replace("22:30", "21:00"));
            m_machine.Exec(out exitCode, "LoadConfiguration", "Text", "File", jobInfo);

            XmlElement schedule = SaveJob()["ScheduleInfo"];
            Assert.Equal("2026-01-01T21:00:00.0000000", schedule["DailyTime"].InnerText);
            Assert.Equal("1", schedule["DailyKind"].InnerText);
        }

        [Fact]
        public void EntireComputerToShare_SavedWithProtectedCredentials()
        {
            int exitCode;
            // User name and password go in as base64 of UTF-8 text.
            m_machine.Exec(out exitCode, "LoadConfiguration", "Text", "File", m_machine.JobInfo("<BackupMode>0</BackupMode>",
                @"<Type>2</Type><Path>\\nas\backups\pc1</Path><CredentialsInfo><UserName>" + JobsMachine.Base64(@"nas\user") +
                "</UserName><Password>" + JobsMachine.Base64("pw") + "</Password></CredentialsInfo>", 10));
            Assert.Equal(0, exitCode);

            XmlElement job = SaveJob("31");

            Assert.Equal("0", job["SourceInfo"]["EpDiskFilter"]["BackupMode"].InnerText);
            Assert.Equal(@"\\nas\backups\pc1", job["TargetInfo"]["Path"].InnerText);
            XmlElement credentials = job["TargetInfo"]["CredentialsInfo"];
            Assert.Equal(@"nas\user", Encoding.UTF8.GetString(Convert.FromBase64String(credentials["UserName"].InnerText)));
            byte[] password = Convert.FromBase64String(credentials["Password"].InnerText);
            // The saved password is the machine-scope protected form, never the plain text.
            Assert.NotEqual("pw", Encoding.UTF8.GetString(password));
            Assert.Equal("pw", Encoding.UTF8.GetString(ProtectedData.Unprotect(password, null, DataProtectionScope.LocalMachine)));
        }

        [Fact]
        public void ShareAccountWithoutWriteAccess_IsInvalidJobConfiguration()
        {
            int exitCode;
            XmlElement result = m_machine.Exec(out exitCode, "LoadConfiguration", "Text", "File", m_machine.JobInfo("<BackupMode>0</BackupMode>",
                @"<Type>2</Type><Path>\\nas\backups</Path><CredentialsInfo><UserName>" + JobsMachine.Base64("guest") +
                "</UserName><Password>" + JobsMachine.Base64("x") + "</Password></CredentialsInfo>", 10));

            Assert.Equal(50, exitCode);
            Assert.Contains("guest", result["Errors"].InnerText);
        }

        [Fact]
        public void FileLevelJob_KeepsItemsMasksAndUserFolders()
        {
            // A file-level job needs its folders to exist; see the missing-folder test.
            string folder = Path.Combine(m_machine.Mount("D"), "Documents");
            Directory.CreateDirectory(folder);
            int exitCode;
            m_machine.Exec(out exitCode, "LoadConfiguration", "Text", "File", m_machine.JobInfo(
                "<BackupMode>2</BackupMode><BackupUserFolders>true</BackupUserFolders><Drive><MountPoint>" + m_machine.Mount("D") +
                "</MountPoint><Include>" + folder + "</Include><IncludeMask>*.docx</IncludeMask></Drive>",
                m_machine.LocalTarget("E", "Files")));
            Assert.Equal(0, exitCode);

            XmlElement job = SaveJob();
            XmlElement filter = job["SourceInfo"]["EpDiskFilter"];

            Assert.Equal("2", filter["BackupMode"].InnerText);
            Assert.Equal("true", filter["BackupUserFolders"].InnerText);
            Assert.Equal(folder, filter["Drive"]["Include"].InnerText);
            Assert.Equal("*.docx", filter["Drive"]["IncludeMask"].InnerText);
            // Exactly one Include is saved, not one per load.
            Assert.Equal(1, filter.SelectNodes("Drive/Include").Count);
            // Loading the saved job back gives the same SourceInfo, so save and load agree for
            // this filter.
            m_machine.Exec(out exitCode, "LoadConfiguration", "Text", "File", m_machine.WriteFile("saved.xml", job.OuterXml));
            Assert.Equal(0, exitCode);
            Assert.Equal(job["SourceInfo"].OuterXml, SaveJob()["SourceInfo"].OuterXml);
        }

        [Fact]
        public void FileLevelJob_MissingFolder_IsInvalidJobConfiguration()
        {
            // "Gone" is never created.
            string folder = Path.Combine(m_machine.Mount("D"), "Gone");
            int exitCode;
            XmlElement result = m_machine.Exec(out exitCode, "LoadConfiguration", "Text", "File", m_machine.JobInfo(
                "<BackupMode>2</BackupMode><Drive><MountPoint>" + m_machine.Mount("D") + "</MountPoint><Include>" + folder + "</Include></Drive>", m_machine.LocalTarget("E", "Files")));

            Assert.Equal(50, exitCode);
            Assert.Contains(folder, result["Errors"].InnerText);
        }

        [Fact]
        public void EntireComputerToInternalDisk_IsRefused()
        {
            int exitCode;
            // D is on Disk 0 alongside the system volume C.
            XmlElement result = m_machine.Exec(out exitCode, "LoadConfiguration", "Text", "File",
                m_machine.JobInfo("<BackupMode>0</BackupMode>", m_machine.LocalTarget("D", "Backups")));

            Assert.Equal(50, exitCode);
            Assert.Contains("entire computer backup to an internal disk", result["Errors"].InnerText);
            // After the refused load, SaveConfiguration exits with 30, not 0.
            Assert.Equal(30, RunSave());
        }

        [Fact]
        public void VolumeOnExternalDisk_IsRefusedAsSource()
        {
            int exitCode;
            // In volumes.txt, E alone is on USB and has "true" in the fifth field.
            XmlElement result = m_machine.Exec(out exitCode, "LoadConfiguration", "Text", "File",
                m_machine.JobInfo(m_machine.VolumeFilter("E"), m_machine.LocalTarget("D", "Backups")));

            Assert.Equal(50, exitCode);
            Assert.Contains("external disk", result["Errors"].InnerText);
        }

        private int RunSave()
        {
            int exitCode;
            m_machine.Exec(out exitCode, "SaveConfiguration");
            return exitCode;
        }
    }
}
