using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using HFWizard.Properties;

namespace HFWizard
{
    /// <summary>
    /// Start of the hotfix wizard. Switches: /silent, /noreboot, /basicui and NAME=VALUE
    /// properties. Silent runs HotfixCmd and returns its exit code; otherwise the form is shown.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Trailing separators are trimmed so that StartUpPath appends exactly one.
        /// </summary>
        public static string strStartUpPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, '\\');
        public static CmdSettings _mSettings = new CmdSettings();
        private static Mutex _extractorMutex = null;

        public static string StartUpPath
        {
            get { return strStartUpPath + Path.DirectorySeparatorChar; }
        }

        [STAThread]
        static int Main(string[] args)
        {
            _mSettings = ParseCommandLine(args);
            bool bSilent = _mSettings.Mode.HasFlag(SettingsMode.Silent);
            try
            {
                if (bSilent)
                {
                    return new HotfixCmd(_mSettings).Run();
                }
                Application.EnableVisualStyles();
                HotfixFormB form = new HotfixFormB(_mSettings);
                Application.Run(form);
                // Closing the form without success gives the failure exit code.
                return form.Success ? 0 : HotfixCmd.ExitCodeInstallFailure;
            }
            catch (Exception ex)
            {
                // Errors are logged in both modes. The message box appears only when not silent.
                new LoggerClass().WriteLine(ex);
                if (!bSilent)
                {
                    MessageBox.Show(ex.Message, Resources.IDS_ERR_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return HotfixCmd.ExitCodeInstallFailure;
            }
        }

        public static CmdSettings ParseCommandLine(string[] args)
        {
            CmdSettings settings = new CmdSettings();
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                // eq > 0: an argument starting with '=' is not a property and goes on to the
                // switch parse.
                if (eq > 0)
                {
                    // Everything after the first '=' is the value: "A=B=C" sets A to "B=C". A
                    // repeated name keeps the last value.
                    settings.Properties[arg.Substring(0, eq)] = arg.Substring(eq + 1);
                    continue;
                }
                SettingsMode mode;
                // Switch names are case-insensitive after leading '/' or '-' are stripped. Unknown
                // switches are ignored, and the matched flags are ORed together.
                if (Enum.TryParse(arg.TrimStart('/', '-'), true, out mode))
                {
                    settings.Mode |= mode;
                }
            }
            return settings;
        }

        public static bool IsFileExist(string strPath)
        {
            return File.Exists(strPath);
        }

        public static bool IsOS64Bit()
        {
            return Environment.Is64BitOperatingSystem;
        }

        public static string GetSetting(string name)
        {
            string value;
            // A missing property gives an empty string, never null.
            return _mSettings.Properties.TryGetValue(name, out value) ? value : string.Empty;
        }

        /// <summary>
        /// Held from the start of the install until the process ends: tells the package extractor
        /// that the wizard runs.
        /// </summary>
        public static void CreateExtractorMutex()
        {
            // Only the first call creates the mutex. Later calls keep the same one.
            if (null == _extractorMutex)
            {
                // Created already owned, in the Global namespace so that other sessions see it.
                // The static field keeps it alive.
                _extractorMutex = new Mutex(true, @"Global\CylenoHFExtractor_{55C60C26-B8D3-4A18-8F57-F441EC616D84}");
            }
        }
    }
}
