using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Xunit;

namespace Security.Tests.Configurator
{
    /// <summary>The settings, contract, RSA, logs and version modes of the configurator.</summary>
    [Collection("Configurator")]
    public sealed class ConfiguratorModesTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own temporary root. The environment variables it sets belong to the
        /// whole process, so the "Configurator" collection keeps these tests from running in
        /// parallel.
        /// </summary>
        private readonly ConfiguratorRun m_run = new ConfiguratorRun();

        public void Dispose()
        {
            m_run.Dispose();
        }

        private string AgentOption(string name)
        {
            var options = new XmlDocument();
            options.Load(Path.Combine(m_run.AgentDir, "options.xml"));
            var option = (XmlElement)options.SelectSingleNode("/Options/Option[@Name='" + name + "']");
            Assert.Equal("Configurator", option.GetAttribute("User"));
            return option.InnerText;
        }

        [Fact]
        public void InitializeRsaSession_ReturnsPublicKeyAndStoresProtectedPrivateKey()
        {
            Guid id = Guid.NewGuid();
            // The key file lies under the machine-wide application data folder, outside the run's
            // root, so the finally block has to delete it itself.
            string keyFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Cyleno", "Endpoint", "!Configuration", id + ".bin");
            try
            {
                int exitCode;
                XmlElement result = m_run.Run(out exitCode, "InitializeRsaSession", id.ToString());

                Assert.Equal(0, exitCode);
                byte[] publicKey = Convert.FromBase64String(result["Data"]["Key"].InnerText);
                byte[] stored = File.ReadAllBytes(keyFile);
                // Binary data: Int32 length, then the key protected for the current user.
                Assert.Equal(stored.Length - 4, BitConverter.ToInt32(stored, 0));
                // Current-user scope: this throws unless the bytes were protected for the user
                // running the test.
                byte[] privateKey = ProtectedData.Unprotect(stored.Skip(4).ToArray(), null, DataProtectionScope.CurrentUser);
                // This checks only that something longer than the returned public key was stored,
                // not its format.
                Assert.True(privateKey.Length > publicKey.Length);
            }
            finally
            {
                File.Delete(keyFile);
            }
        }

        [Fact]
        public void SetContract_StoresBothOptionsProtectedInTheAgent()
        {
            int exitCode;
            m_run.Run(out exitCode, "SetContract", "C-1001", "2026-12-31");

            Assert.Equal(0, exitCode);
            // Both options are stored as base64 of LocalMachine-protected UTF-8 text.
            Func<string, string> unprotect = name => Encoding.UTF8.GetString(ProtectedData.Unprotect(
                Convert.FromBase64String(AgentOption(name)), null, DataProtectionScope.LocalMachine));
            Assert.Equal("C-1001", unprotect("ContractId"));
            Assert.Equal("2026-12-31", unprotect("ContractDate"));
        }

        [Fact]
        public void AppSettings_SavedDocumentLoadsBackIntoTheAgent()
        {
            int exitCode;
            XmlElement saved = m_run.Run(out exitCode, "SaveAppSettings");
            Assert.Equal(0, exitCode);
            XmlElement settings = saved["Data"]["AppSettings"];
            // The saved document holds exactly ten settings, so adding a setting changes this
            // count.
            Assert.Equal(10, settings.ChildNodes.Count);
            Assert.Equal("false", settings["IsReadOnlyMode"].InnerText);

            // The document goes back with lower-case "true", while the agent stores "True".
            settings["IsReadOnlyMode"].InnerText = "true";
            settings["ShowBackupDurationOption"].InnerText = "true";
            string settingsFile = Path.Combine(m_run.Root, "settings.xml");
            File.WriteAllText(settingsFile, settings.OuterXml);
            m_run.Run(out exitCode, "LoadAppSettings", "Text", "File", settingsFile);
            Assert.Equal(0, exitCode);
            Assert.Equal("True", AgentOption("IsReadOnlyMode"));

            XmlElement again = m_run.Run(out exitCode, "SaveAppSettings")["Data"]["AppSettings"];
            Assert.Equal("true", again["IsReadOnlyMode"].InnerText);
            Assert.Equal("true", again["ShowBackupDurationOption"].InnerText);
            // A setting that was not edited keeps "false" through the round trip.
            Assert.Equal("false", again["IsAutoCheckUpdates"].InnerText);
        }

        [Fact]
        public void CollectLogs_Text_WritesBase64CopyOfArchiveWithTheLog()
        {
            int exitCode;
            XmlElement result = m_run.Run(out exitCode, "CollectLogs", "Text");

            Assert.Equal(0, exitCode);
            string encodedPath = result["Data"]["OutputArchivePath"].InnerText;
            Assert.EndsWith(".base64", encodedPath);
            // The copy may be split over several lines, so they are joined before decoding.
            byte[] archive = Convert.FromBase64String(string.Concat(File.ReadAllLines(encodedPath)));
            // Dropping the seven characters of ".base64" gives the archive next to it, e.g.
            // "x.zip.base64" becomes "x.zip".
            Assert.Equal(File.ReadAllBytes(encodedPath.Substring(0, encodedPath.Length - 7)), archive);
            using (var zip = new ZipArchive(new MemoryStream(archive)))
                Assert.Contains(zip.Entries, e => e.Name == "Config.ExportImport.log");
        }

        [Fact]
        public void ResolveVersion_ReportsNewerUpdateOfTheUpdateSource()
        {
            Directory.CreateDirectory(m_run.UpdateSource);
            File.WriteAllText(Path.Combine(m_run.UpdateSource, "99.1.0.0.zip"), "package");
            File.WriteAllText(Path.Combine(m_run.UpdateSource, "0.0.0.1.zip"), "older");

            int exitCode;
            XmlElement data = m_run.Run(out exitCode, "ResolveVersion")["Data"];

            Assert.Equal(0, exitCode);
            Version current = Version.Parse(data["Current"]["Version"].InnerText);
            // The installed version must be below 99.1 for the package to count as an update.
            Assert.True(current < new Version(99, 1));
            Assert.Equal("99.1.0.0", data["Update"]["Version"].InnerText);
            Assert.Equal("1", data["Update"]["Minor"].InnerText);
            Assert.EndsWith("99.1.0.0.zip", data["UpdateInfo"]["Url"].InnerText);
        }

        [Fact]
        public void DownloadUpdate_DownloadsThroughTheAgentAndReportsThePath()
        {
            Directory.CreateDirectory(m_run.UpdateSource);
            File.WriteAllText(Path.Combine(m_run.UpdateSource, "99.1.0.0.zip"), "package");

            int exitCode;
            XmlElement info = m_run.Run(out exitCode, "DownloadUpdate", "99.1.0.0")["Data"]["UpdateInfo"];

            Assert.Equal(0, exitCode);
            Assert.Equal("99.1.0.0", info["Version"].InnerText);
            Assert.Equal("true", info["IsUpgrade"].InnerText);
            string downloaded = info["DownloadedPath"].InnerText;
            // The package is copied into the agent folder unchanged.
            Assert.StartsWith(m_run.AgentDir, downloaded);
            Assert.Equal("package", File.ReadAllText(downloaded));
        }
    }
}
