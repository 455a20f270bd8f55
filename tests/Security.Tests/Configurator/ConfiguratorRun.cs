using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Security.Tests.Configurator
{
    /// <summary>
    /// A fresh machine for one configurator test: database, logs, agent data and update source
    /// in a temporary folder; runs the program's Main with a command line.
    /// </summary>
    internal sealed class ConfiguratorRun : IDisposable
    {
        public readonly string Root;

        public ConfiguratorRun()
        {
            // All paths of the run sit under this folder, so one delete in Dispose removes them.
            Root = Path.Combine(Path.GetTempPath(), "cfg-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            // The program takes its paths from these variables. AgentDir and UpdateSource are only
            // named here and are not created.
            Environment.SetEnvironmentVariable("CYLENO_DB", Path.Combine(Root, "db", "Cyleno.EndPoint.db"));
            Environment.SetEnvironmentVariable("CYLENO_LOG_DIR", Path.Combine(Root, "logs"));
            Environment.SetEnvironmentVariable("CYLENO_AGENT_DIR", AgentDir);
            Environment.SetEnvironmentVariable("CYLENO_UPDATE_SOURCE", UpdateSource);
        }

        public string AgentDir
        {
            get { return Path.Combine(Root, "agent"); }
        }

        public string UpdateSource
        {
            get { return Path.Combine(Root, "updates"); }
        }

        /// <summary>
        /// Invokes the program's non-public static Main in this process, so the variables set here
        /// reach it. Exceptions arrive wrapped in TargetInvocationException.
        /// </summary>
        public static int Main(params string[] args)
        {
            MethodInfo main = Assembly.Load("Cyleno.EndPoint.Configurator")
                .GetType("Cyleno.EndPoint.Configurator.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            return (int)main.Invoke(null, new object[] { args });
        }

        /// <summary>Runs "Text File &lt;result&gt; args..." and loads the result document.</summary>
        public XmlElement Run(out int exitCode, params string[] args)
        {
            string resultFile = Path.Combine(Root, "result-" + Guid.NewGuid().ToString("N") + ".xml");
            // "Text File <path>" comes before the mode so the result document goes to that file; a
            // fresh name per call keeps results apart.
            exitCode = Main(new[] { "Text", "File", resultFile }.Concat(args).ToArray());
            var document = new XmlDocument();
            document.Load(resultFile);
            return document.DocumentElement;
        }

        public void Dispose()
        {
            // Clearing the variables keeps a later run from seeing this run's paths.
            foreach (string name in new[] { "CYLENO_DB", "CYLENO_LOG_DIR", "CYLENO_AGENT_DIR", "CYLENO_UPDATE_SOURCE" })
                Environment.SetEnvironmentVariable(name, null);
            // A failed delete is ignored, so a folder left under temp does not fail the test.
            try
            {
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
