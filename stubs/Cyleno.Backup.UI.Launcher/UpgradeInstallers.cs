// Stand-in for the backup console's launcher library (Cyleno.Backup.UI.Launcher.dll), whose
// installers finish a console upgrade and synchronize upgraded components. This one does no
// upgrade: it records each call and the states it was handed, one line each, in
// Cyleno.Backup.UI.Launcher.log beside this assembly (the console's root folder).
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;

namespace Cyleno.Backup.UI.Launcher
{
    public class CUpgradeFinalizationInstaller : Installer
    {
        public override void Install(IDictionary stateSaver)
        {
            Record.Write(this, "Install", stateSaver, "Launcher_FinalizerConfigPath", "Launcher_SetupWindowHandle");
        }

        public override void Commit(IDictionary savedState)
        {
            Record.Write(this, "Commit", savedState, "Launcher_FinalizerConfigPath");
        }
    }

    public class CUpgradeSynchronizationInstaller : Installer
    {
        public override void Install(IDictionary stateSaver)
        {
            Record.Write(this, "Install", stateSaver, "Launcher_UpdateComponentType");
        }
    }

    internal static class Record
    {
        public static void Write(Installer installer, string call, IDictionary states, params string[] keys)
        {
            string line = installer.GetType().Name + "." + call;
            foreach (string key in keys)
            {
                line += " " + key + "=" + Convert.ToString(states[key]);
            }
            File.AppendAllText(Path.Combine(Path.GetDirectoryName(typeof(Record).Assembly.Location), "Cyleno.Backup.UI.Launcher.log"), line + Environment.NewLine);
        }
    }
}
