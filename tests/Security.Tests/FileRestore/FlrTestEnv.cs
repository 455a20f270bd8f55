using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cyleno.Backup.Common.Wizard;
using Cyleno.Backup.FileRestore;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI.Explorer;
using Cyleno.Backup.ServerStub;

namespace Security.Tests.FileRestore
{
    /// <summary>
    /// Starts the wizard as Program does, over a private copy of the backup server stand-in's
    /// data, with its own settings folder; message boxes are answered Yes and recorded.
    /// </summary>
    internal static class FlrTestEnv
    {
        public const string Backup1 = "11111111-0000-0000-0000-000000000001";
        public const string SanBackup = "11111111-0000-0000-0000-000000000002";
        public const string Web01 = "22222222-0000-0000-0000-000000000001";
        public const string Db01 = "22222222-0000-0000-0000-000000000002";
        public const string App01 = "22222222-0000-0000-0000-000000000003";

        public static string DataDir { get; private set; }

        public static LinFlrWizard Start(params string[] args)
        {
            Environment.SetEnvironmentVariable("CYLENO_INFORMER_AUTO", "Yes");
            // Trimming the separator makes the "+ 1" below skip exactly one separator.
            var source = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            // Each Start deletes the previous copy, so only one exists at a time; the last one is
            // left after the run.
            if (DataDir != null)
                Directory.Delete(DataDir, true);
            DataDir = Path.Combine(Path.GetTempPath(), "flr-" + Guid.NewGuid().ToString("N"));
            foreach (var file in Directory.GetFiles(Path.Combine(source, "BackupServerData"), "*", SearchOption.AllDirectories).Append(Path.Combine(source, "BackupServer.xml")))
            {
                // The copy keeps each file's path relative to the base directory.
                var target = Path.Combine(DataDir, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // The server loads from the copy, so tests never change the files next to the test
            // assembly.
            SBackupServer.Load(Path.Combine(DataDir, "BackupServer.xml"));
            // Points the settings folder into the copy, so every Start begins with fresh settings.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataDir);

            // Same order as Program: parse, log, connect, then show the wizard.
            CStartupParams startup = CCommandLine.Parse(args);
            startup.LogArgs();
            Program.Connect(startup);
            var wizard = LinFlrWizard.Get(startup);
            wizard.Show();
            // done is true at once, so this is one DoEvents pass followed by a 20 ms sleep.
            Pump(() => true);
            return wizard;
        }

        /// <summary>
        /// GetField gives null for a missing or renamed field, and the call then throws.
        /// </summary>
        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        public static List<COib> Points(FexRestorePointPage page) =>
            Field<ListView>(page, "_list").Items.Cast<ListViewItem>().Select(i => (COib)i.Tag).ToList();

        /// <summary>Selects the point as a user click does.</summary>
        public static void SelectPoint(FexRestorePointPage page, COib oib)
        {
            foreach (ListViewItem item in Field<ListView>(page, "_list").Items)
                item.Selected = ((COib)item.Tag).Id == oib.Id;
        }

        public static List<string> Entries(FileManagerForm fm) => Field<CLinFlrListView>(fm, "_list").Objects.Select(e => e.Name).ToList();

        /// <summary>Selects the file manager's entry with this name, as the user does.</summary>
        public static void SelectEntry(FileManagerForm fm, string name)
        {
            var list = Field<CLinFlrListView>(fm, "_list");
            list.SelectedIndices.Clear();
            // FindIndex gives -1 when no entry has the name, so the name must be in the list.
            list.SelectedIndices.Add(list.Objects.ToList().FindIndex(e => e.Name == name));
        }

        public static WizardCtrl Wizard(LinFlrWizard wizard) => Field<WizardCtrl>(wizard, "_wizard");

        public static List<string> Titles(LinFlrWizard wizard) => Wizard(wizard).WizardPages.Select(p => p.Title).ToList();

        public static string Current(LinFlrWizard wizard) => Wizard(wizard).WizardPages[Wizard(wizard).CurrentPageIndex].Title;

        public static bool Next(LinFlrWizard wizard)
        {
            var ctrl = Wizard(wizard);
            // TryChangePage may refuse the move; the result tells whether the page changed.
            bool moved = ctrl.TryChangePage(ctrl.CurrentPageIndex + 1);
            Pump(() => true);
            return moved;
        }

        /// <summary>Runs the message loop of this thread until done() holds (20 s at most).</summary>
        public static void Pump(Func<bool> done)
        {
            // DoEvents runs before each check, so done() is evaluated only after at least one
            // pass. Past 20 s it throws TimeoutException.
            var until = DateTime.Now.AddSeconds(20);
            do
            {
                Application.DoEvents();
                Thread.Sleep(20);
                if (DateTime.Now > until)
                    throw new TimeoutException();
            }
            while (!done());
        }

        /// <summary>Acts on the first open form of type T as soon as one opens (also inside modal loops).</summary>
        public static void WhenOpen<T>(Action<T> action) where T : Form
        {
            // A Windows Forms timer ticks from the message loop, so it also fires inside a modal
            // dialog's loop.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                // Disposing in the first matching tick stops the timer, so the action runs once.
                timer.Dispose();
                // BeginInvoke defers the action until this tick handler has returned.
                form.BeginInvoke(new Action(() => action(form)));
            };
            timer.Start();
        }
    }
}
