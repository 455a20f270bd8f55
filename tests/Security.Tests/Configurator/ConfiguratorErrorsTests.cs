using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Xunit;

namespace Security.Tests.Configurator
{
    /// <summary>Error results and the output kinds of the configurator.</summary>
    [Collection("Configurator")]
    public sealed class ConfiguratorErrorsTests : IDisposable
    {
        /// <summary>
        /// The exit code for bad execution parameters. It is also written to the ExitCode element.
        /// </summary>
        private const int InvalidExecutionParams = 10;

        /// <summary>
        /// Tests in the Configurator collection never run in parallel with each other. Each test
        /// gets a fresh run that Dispose releases.
        /// </summary>
        private readonly ConfiguratorRun m_run = new ConfiguratorRun();

        public void Dispose()
        {
            m_run.Dispose();
        }

        [Fact]
        public void UnknownMode_GivesInvalidParamsAndErrorsWithoutData()
        {
            int exitCode;
            XmlElement result = m_run.Run(out exitCode, "Rebuild");

            Assert.Equal(InvalidExecutionParams, exitCode);
            // An error result carries no Data element.
            Assert.Null(result["Data"]);
            Assert.Contains("Invalid execution mode: Rebuild", result["Errors"].InnerText);
            Assert.Equal(InvalidExecutionParams.ToString(), result["ExitCode"].InnerText);
        }

        [Fact]
        public void MissingArgument_GivesInvalidParams()
        {
            int exitCode;
            // SetContract needs more arguments than the single one given.
            XmlElement result = m_run.Run(out exitCode, "SetContract", "C-1001");

            Assert.Equal(InvalidExecutionParams, exitCode);
            Assert.Contains("Not enough command line arguments", result["Errors"].InnerText);
        }

        [Fact]
        public void TextStandart_WritesTheResultToStandardOutput()
        {
            // A process of its own: the program sets the console encoding, which replaces the
            // console writer a test could capture.
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cyleno.EndPoint.Configurator.exe");
            // The path is quoted so a base directory with spaces still forms one argument.
            var start = new ProcessStartInfo("mono", "\"" + program + "\" Text Standart SaveAppSettings")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            string output;
            int exitCode;
            using (Process process = Process.Start(start))
            {
                // Standard output is read to the end before WaitForExit. Otherwise a full pipe can
                // block the child and the wait never returns.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                exitCode = process.ExitCode;
            }

            Assert.Equal(0, exitCode);
            var document = new XmlDocument();
            // LoadXml throws on any text outside a single XML document, so standard output must
            // hold only the result.
            document.LoadXml(output);
            Assert.NotNull(document.DocumentElement["Data"]["AppSettings"]);
        }
    }
}
