using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Xunit;

namespace Security.Tests.ConfiguratorJobs
{
    /// <summary>RunBackup, StopBackup and GetSessionsInfo against the endpoint agent stand-in.</summary>
    [Collection("Configurator")]
    public sealed class SessionJobsTests : IDisposable
    {
        private readonly JobsMachine m_machine = new JobsMachine();

        public void Dispose()
        {
            m_machine.Dispose();
        }

        private int Exec(params string[] args)
        {
            int exitCode;
            m_machine.Exec(out exitCode, args);
            return exitCode;
        }

        /// <summary>
        /// The selector follows the mode, e.g. "Usn", "Text", "Argument", value.
        /// </summary>
        private XmlElement Sessions(params string[] selector)
        {
            int exitCode;
            XmlElement result = m_machine.Exec(out exitCode, new[] { "GetSessionsInfo" }.Concat(selector).ToArray());
            Assert.Equal(0, exitCode);
            return result["Data"]["SessionsInfo"];
        }

        /// <summary>Runs the program in a process of its own under the time zone TZ=Europe/Berlin.</summary>
        private XmlElement BerlinExec(params string[] args)
        {
            // A separate process is needed because TZ is set only in its environment; this process
            // keeps its own time zone.
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cyleno.EndPoint.Configurator.exe");
            string resultFile = Path.Combine(m_machine.Run.Root, "result-" + Guid.NewGuid().ToString("N") + ".xml");
            // Arguments are joined with spaces and not quoted, so none may contain a space.
            var start = new ProcessStartInfo("mono", "\"" + program + "\" Text File \"" + resultFile + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false
            };
            start.EnvironmentVariables["TZ"] = "Europe/Berlin";
            using (Process process = Process.Start(start))
                process.WaitForExit();
            var document = new XmlDocument();
            document.Load(resultFile);
            return document.DocumentElement;
        }

        private static string[] SessionIds(XmlElement sessionsInfo)
        {
            return sessionsInfo.SelectNodes("JobSessionWmiView/InstanceUid").Cast<XmlElement>().Select(e => e.InnerText).ToArray();
        }

        [Fact]
        public void RunBackup_StartsStoredJob_SecondStartFails()
        {
            m_machine.LoadVolumeJob();

            Assert.Equal(0, Exec("RunBackup"));

            XmlElement info = Sessions("Last");
            Assert.NotEmpty(info["NextRun"].InnerText);
            // One run leaves one point.
            Assert.Single(info.SelectNodes("Points/Point").Cast<XmlNode>());
            XmlElement session = info["JobSessionWmiView"];
            Assert.Equal("5", session["State"].InnerText);
            XmlElement task = session["TaskSessionWmiView"];
            Assert.Equal("4", task["Status"].InnerText);
            Assert.Equal("Volumes to process: " + m_machine.Mount("D"), task["Report"]["Header"].InnerText);
            Assert.Equal(m_machine.Mount("E") + "Backups" + Path.DirectorySeparatorChar, task["Report"]["Destination"].InnerText);
            Assert.NotEmpty(task.SelectNodes("Report/LogRecords/Record").Cast<XmlNode>());

            int exitCode;
            XmlElement second = m_machine.Exec(out exitCode, "RunBackup");
            // A second start while the first session is still running fails with 45.
            Assert.Equal(45, exitCode);
            Assert.Contains("already been started", second["Errors"].InnerText);
        }

        [Fact]
        public void RunBackup_ShareOverMeteredConnection_IsRefusedWhenTheOptionSaysSo()
        {
            int exitCode;
            m_machine.Exec(out exitCode, "LoadConfiguration", "Text", "File", m_machine.JobInfo(m_machine.VolumeFilter("D"),
                @"<Type>2</Type><Path>\\nas\backups</Path><CredentialsInfo><UserName>" + JobsMachine.Base64(@"nas\user") +
                "</UserName><Password>" + JobsMachine.Base64("pw") + "</Password></CredentialsInfo>", 10));
            Assert.Equal(0, exitCode);
            m_machine.SetHost("MeteredConnection=true");
            // The options file is written directly. The option comes from user "Tray" and still
            // applies to RunBackup.
            Directory.CreateDirectory(m_machine.Run.AgentDir);
            File.WriteAllText(Path.Combine(m_machine.Run.AgentDir, "options.xml"),
                "<Options><Option Name=\"DisableBackupOverMeteredConnection\" User=\"Tray\">True</Option></Options>");

            XmlElement result = m_machine.Exec(out exitCode, "RunBackup");

            Assert.Equal(50, exitCode);
            Assert.Contains("metered connection", result["Errors"].InnerText);
            // A refused start creates no session.
            Assert.Null(Sessions("Last")["JobSessionWmiView"]);
        }

        [Fact]
        public void RunBackup_AdHocFullBackupToAnotherFolder()
        {
            m_machine.LoadVolumeJob();
            string spec = m_machine.WriteFile("spec.xml", "<ParameterizedStartInfo><CryptType>0</CryptType><StandaloneFull><TargetInfo>" +
                m_machine.LocalTarget("E", "Full") + "</TargetInfo></StandaloneFull></ParameterizedStartInfo>");

            Assert.Equal(0, Exec("RunBackup", "Text", "File", spec));

            XmlElement info = Sessions("Last");
            // The ad hoc full backup adds no points to the job.
            Assert.Null(info["Points"]);
            XmlElement task = info["JobSessionWmiView"]["TaskSessionWmiView"];
            Assert.Equal("0", task["Algorithm"].InnerText);
            Assert.Equal(m_machine.Mount("E") + "Full" + Path.DirectorySeparatorChar, task["Report"]["Destination"].InnerText);
        }

        [Fact]
        public void StopBackup_EndsTheRunningSession()
        {
            m_machine.LoadVolumeJob();
            Assert.Equal(0, Exec("RunBackup"));

            Assert.Equal(0, Exec("StopBackup"));

            XmlElement session = Sessions("Last")["JobSessionWmiView"];
            Assert.Equal("-1", session["State"].InnerText);
            Assert.Equal("2", session["Result"].InnerText);
            Assert.True(DateTime.Parse(session["EndTimeUtc"].InnerText) >= DateTime.Parse(session["StartTimeUtc"].InnerText));
            XmlElement task = session["TaskSessionWmiView"];
            Assert.Equal("3", task["Status"].InnerText);
            Assert.Equal("Job has been stopped by user.", task["FailureMessage"].InnerText);
            // A stopped session no longer blocks the next start.
            Assert.Equal(0, Exec("RunBackup"));
        }

        [Fact]
        public void GetSessionsInfo_SelectsByUsnCreationTimeAndExistingPoints()
        {
            m_machine.LoadVolumeJob();
            // The sessions are started in the Berlin time zone and queried from here, so selection
            // must not depend on the time zone.
            BerlinExec("RunBackup");
            Exec("StopBackup");
            XmlElement first = Sessions("Last")["JobSessionWmiView"];
            // The sleep keeps beforeSecond after the first session's start.
            Thread.Sleep(50);
            DateTime beforeSecond = DateTime.Now;
            BerlinExec("RunBackup");
            string second = Sessions("Last")["JobSessionWmiView"]["InstanceUid"].InnerText;

            // Selecting by the first session's Usn returns only the second session.
            Assert.Equal(new[] { second }, SessionIds(Sessions("Usn", "Text", "Argument", first["Usn"].InnerText)));
            Assert.Equal(new[] { second }, SessionIds(BerlinExec("GetSessionsInfo", "CreationTime", "Text", "Argument",
                beforeSecond.ToString("O"))["Data"]["SessionsInfo"]));
            XmlElement existing = Sessions("Existing");
            // Existing lists both sessions in start order, with two points in all.
            Assert.Equal(new[] { first["InstanceUid"].InnerText, second }, SessionIds(existing));
            Assert.Equal(2, existing.SelectNodes("Points/Point").Count);
        }
    }
}
