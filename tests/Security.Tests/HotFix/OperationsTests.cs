using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HFWizard;
using HotFix;
using Microsoft.Win32;
using Xunit;
using Flags = HotFix.ProgressEvent.ProgressEventFlags;

namespace Security.Tests.HotFix
{
    /// <summary>
    /// Each operation as the wizard runs it: HotFixOperationInvoker loads the operation DLL from the
    /// package folder (the working directory, here bin/ beside the running program) and calls its
    /// phases. Machine state of the Windows API stand-in lives in a temporary folder.
    /// </summary>
    [Collection("HFWizard")]
    public class OperationsTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own folder, which is also its WINAPI_STUB_ROOT.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "hotfixops-" + Guid.NewGuid().ToString("N"));
        readonly List<ProgressEvent> _events = new List<ProgressEvent>();
        readonly string _oldCwd = Environment.CurrentDirectory;
        /// <summary>
        /// By default every event is answered with null; tests replace this to answer prompts.
        /// </summary>
        Func<ProgressEvent, object> _answer = e => null;

        public OperationsTests()
        {
            Directory.CreateDirectory(_dir);
            Environment.SetEnvironmentVariable("WINAPI_STUB_ROOT", _dir);
            // Operation DLLs are resolved from the working directory, so it points at the output
            // folder and Dispose puts it back.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _oldCwd;
            Directory.Delete(_dir, true);
        }

        HotFixOperationInvoker Op(string type, string assembly, params string[] parameters)
        {
            // Each event is recorded and answered through ReturnValue, as the wizard's UI would.
            return new HotFixOperationInvoker(type, assembly, parameters.ToList(), e => { _events.Add(e); e.ReturnValue = _answer(e); });
        }

        string Path_(string name) => Path.Combine(_dir, name);

        /// <summary>
        /// Flags is a bit set, so any matching bit counts; a null text matches any message.
        /// </summary>
        bool Sent(Flags flag, string text = null) => _events.Any(e => (e.Flags & flag) != 0 && (text == null || e.ProgressText.Contains(text)));

        /// <summary>
        /// The static settings the operations take [NAME] values from; tests that add a key remove
        /// it in finally, since it outlives the test.
        /// </summary>
        static Dictionary<string, string> Settings =>
            ((CmdSettings)typeof(HotFixOperationInvoker).Assembly.GetType("HFWizard.Program").GetField("_mSettings").GetValue(null)).Properties;

        [Fact]
        public void FileOperationReplacesTheFileAndRollbackRestoresIt()
        {
            File.WriteAllText(Path_("new.dll"), "new");
            File.WriteAllText(Path_("app.dll"), "old");
            var op = Op("FileOperation", "FileOperation.dll", Path_("new.dll"), Path_("app.dll"), "true");

            // Phases run in the wizard's order: Backup, Install, then Commit or Rollback.
            op.Backup();
            op.Install();
            Assert.Equal("new", File.ReadAllText(Path_("app.dll")));
            Assert.Equal("old", File.ReadAllText(Path_("app.dll") + global::HotFix.FileOperation.s_strSuffix));
            Assert.Equal(Path_("app.dll"), op.GetFileToCheck());

            op.Rollback();
            Assert.Equal("old", File.ReadAllText(Path_("app.dll")));
            // Rollback both restores the file and removes the suffixed copy.
            Assert.False(File.Exists(Path_("app.dll") + global::HotFix.FileOperation.s_strSuffix));
        }

        [Fact]
        public void FileOperationCommitDropsTheBackup()
        {
            File.WriteAllText(Path_("new.dll"), "new");
            File.WriteAllText(Path_("app.dll"), "old");
            var op = Op("FileOperation", "FileOperation.dll", Path_("new.dll"), Path_("app.dll"), "true");

            op.Backup();
            op.Install();
            op.Commit();
            Assert.Equal("new", File.ReadAllText(Path_("app.dll")));
            // Commit keeps the new file and drops the copy.
            Assert.False(File.Exists(Path_("app.dll") + global::HotFix.FileOperation.s_strSuffix));
            Assert.True(Sent(Flags.Message, "app.dll"));
        }

        [Fact]
        public void FileOperationUpdatesTheProductsCachedPackageAndRollbackRestoresIt()
        {
            File.WriteAllText(Path_("new.dll"), "new");
            File.WriteAllText(Path_("app.dll"), "old");
            // The AppDll Binary row must change on Install and come back unchanged on Rollback.
            string[] package = { "ProductCode=" + Product, "Binary|AppDll|6f6c64" };
            File.WriteAllLines(Path_("cached.msi"), package);
            // LocalPackage makes cached.msi the product's cached package.
            File.WriteAllText(Path_("products"), Product + "||LocalPackage=" + Path_("cached.msi") + "\n");
            var op = Op("FileOperation", "FileOperation.dll", Path_("new.dll"), Path_("app.dll"), "true", "false", "false", "false", Product, "AppDll");

            op.Backup();
            op.Install();
            Assert.Equal("new", File.ReadAllText(Path_("app.dll")));
            Assert.Contains("Binary|AppDll|6e6577", File.ReadAllLines(Path_("cached.msi")));

            op.Rollback();
            Assert.Equal("old", File.ReadAllText(Path_("app.dll")));
            Assert.Equal(package, File.ReadAllLines(Path_("cached.msi")));
        }

        [Fact]
        public void RegistryOperationSetsTheValueFromASettingAndRollbackRestoresIt()
        {
            // A fresh key each run, so leftovers from earlier runs cannot interfere.
            string key = @"Software\SecurityTests\" + Guid.NewGuid().ToString("N");
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(key))
            {
                k.SetValue("Mode", "old");
            }
            Settings["TESTMODE"] = "new";
            try
            {
                // "[TESTMODE]" is replaced by the setting's value when the value is written.
                var op = Op("RegistryOperation", "RegistryOperation.dll", "SetValue", @"HKEY_CURRENT_USER\" + key + @"\Mode", "[TESTMODE]", "String");

                op.Backup();
                op.Install();
                Assert.Equal("new", Registry.CurrentUser.OpenSubKey(key).GetValue("Mode"));

                op.Rollback();
                Assert.Equal("old", Registry.CurrentUser.OpenSubKey(key).GetValue("Mode"));
            }
            finally
            {
                Settings.Remove("TESTMODE");
                Registry.CurrentUser.DeleteSubKeyTree(key);
            }
        }

        [Fact]
        public void RegistryOperationDeletesAValueAndRollbackRestoresItsKind_SetsAValueUnderANewKey()
        {
            string key = @"Software\SecurityTests\" + Guid.NewGuid().ToString("N");
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(key))
            {
                k.SetValue("Paths", new[] { "a", "b" }, RegistryValueKind.MultiString);
            }
            try
            {
                var op = Op("RegistryOperation", "RegistryOperation.dll", "DeleteValue", @"HKEY_CURRENT_USER\" + key + @"\Paths", "");

                op.Backup();
                op.Install();
                Assert.Null(Registry.CurrentUser.OpenSubKey(key).GetValue("Paths"));

                op.Rollback();
                // It comes back as a string array, so the MultiString kind was kept.
                Assert.Equal(new[] { "a", "b" }, Registry.CurrentUser.OpenSubKey(key).GetValue("Paths"));

                // The New key does not exist yet; SetValue must create it.
                var underNewKey = Op("RegistryOperation", "RegistryOperation.dll", "SetValue", @"HKEY_CURRENT_USER\" + key + @"\New\Mode", "on", "String");
                underNewKey.Backup();
                underNewKey.Install();
                Assert.Equal("on", Registry.CurrentUser.OpenSubKey(key + @"\New").GetValue("Mode"));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(key);
            }
        }

        [Fact]
        public void KillProcessOperationEndsTheProcess()
        {
            Process p = Process.Start("/usr/bin/sleep", "60");
            var op = Op("KillProcessOperation", "KillProcessOperation.dll", "sleep", "/usr/bin/sleep");

            op.Backup();
            // The process is ended during Backup; the test waits up to five seconds.
            Assert.True(p.WaitForExit(5000));
        }

        [Fact]
        public void CheckProcessOperationAsksAndQuitsWhileTheProcessRuns()
        {
            Process p = Process.Start("/usr/bin/sleep", "60");
            try
            {
                var op = Op("CheckProcessOperation", "CheckProcessOperation.dll", "sleep", "/usr/bin/sleep");

                op.Backup();
                Assert.True(Sent(Flags.RequestConfirmation, "processes are active"));
                // The prompt offers Retry/Cancel; the default null answer leads to Quit.
                Assert.Equal(MessageBoxButtons.RetryCancel, _events.First(e => (e.Flags & Flags.RequestConfirmation) != 0).MBCustomButtons);
                Assert.True(Sent(Flags.Quit));
            }
            finally
            {
                p.Kill();
            }
        }

        [Fact]
        public void EventOperationSetsTheNamedEvent()
        {
            Directory.CreateDirectory(Path_("events"));
            // The named event exists as a file, with the backslash turned into an underscore;
            // setting it writes "set".
            File.WriteAllText(Path_(@"events/Global_HotFixTestEvent"), "");
            var op = Op("EventOperation", "EventOperation.dll", @"Global\HotFixTestEvent", "", "");

            op.Backup();
            Assert.Equal("set", File.ReadAllText(Path_(@"events/Global_HotFixTestEvent")).Trim());
        }

        [Fact]
        public void EventOperationFailsWhenTheEventIsMissing()
        {
            var op = Op("EventOperation", "EventOperation.dll", @"Global\NoSuchEvent", "", "");

            // A missing event throws out of Backup.
            Assert.ThrowsAny<Exception>(() => op.Backup());
        }

        [Fact]
        public void CheckOperationCancelsWhenTheWarningIsCancelled()
        {
            _answer = e => DialogResult.Cancel;
            var op = Op("CheckOperation", "CheckOperation.dll", "MESSAGEBOX_WARNING_OKCANCEL", "Back up first.");

            op.Backup();
            Assert.True(Sent(Flags.MessageBox, "Back up first."));
            Assert.True(Sent(Flags.OperationCancelled));
        }

        [Fact]
        public void CheckActiveOperationAbortsWhileTheMutexIsHeld()
        {
            // Answering No to the prompt must abort the operation.
            _answer = e => DialogResult.No;
            using (new Mutex(false, "HotFixTestMutex"))
            {
                // In a verbatim string "\n" stays a backslash and n; the operation turns it into a
                // line break, as asserted below.
                var op = Op("CheckActiveOperation", "CheckActiveOperation.dll", "mutex", "HotFixTestMutex", @"Close the console.\nThen retry.");

                op.Backup();
            }
            Assert.True(Sent(Flags.MessageBox, "Close the console." + Environment.NewLine + "Then retry."));
            Assert.True(Sent(Flags.OperationAborted));
        }

        [Fact]
        public void CheckActiveOperationPassesWithoutTheMutex()
        {
            var op = Op("CheckActiveOperation", "CheckActiveOperation.dll", "mutex", "HotFixNoSuchMutex", "Close the console.");

            op.Backup();
            Assert.False(Sent(Flags.MessageBox));
        }

        [Fact]
        public void DebugOperationSchedulesARebootInItsPhase()
        {
            // The reboot is scheduled for the Commit phase, so nothing is sent before it.
            var op = Op("DebugOperation", "DebugOperation.dll", "RebootSchedule", "Commit");

            op.Backup();
            op.Install();
            Assert.False(Sent(Flags.RebootScheduled));
            op.Commit();
            Assert.True(Sent(Flags.RebootScheduled));
        }

        [Fact]
        public void ShortcutOperationCreatesTheShortcutAndRollbackRemovesIt()
        {
            var op = Op("ShortcutOperation", "ShortcutOperation.dll", Path_("menu"), "Console", "/opt/app/console.exe", "-x");

            op.Backup();
            op.Install();
            string[] lines = File.ReadAllLines(Path_("menu/Console.lnk"));
            Assert.Contains("TargetPath=/opt/app/console.exe", lines);
            Assert.Contains("Arguments=-x", lines);

            op.Rollback();
            Assert.False(File.Exists(Path_("menu/Console.lnk")));
        }

        [Fact]
        public void VbrShortcutOperationSkipsWithoutALicence()
        {
            // Same DLL under the Vbr type; with no licence nothing is created.
            var op = Op("VbrShortcutOperation", "ShortcutOperation.dll", Path_("menu"), "Console", "/opt/app/console.exe");

            op.Backup();
            op.Install();
            Assert.False(File.Exists(Path_("menu/Console.lnk")));
        }

        const string Product = "{6A1C1D3E-0000-4B8E-9C6D-5E1F2A3B4C5D}";
        const string Patch = "{0F5E7B2A-1111-4C3D-8E9F-A0B1C2D3E4F5}";

        string PackageScript()
        {
            string name = "hotfix-package-" + Guid.NewGuid().ToString("N") + ".sh";
            // Written beside the program, since only the file name is passed and the working
            // directory is that folder.
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
            // The script records its arguments in package.ran, so the test can see the command
            // line.
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > '" + Path_("package.ran") + "'\n");
            // Without the execute bit the script cannot be started.
            Process.Start("chmod", "+x " + script).WaitForExit();
            return name;
        }

        [Fact]
        public void PackageOperationRunsThePackageQuietly()
        {
            string script = PackageScript();
            File.WriteAllText(Path_("products"), Product + "||VersionString=1.0\n");
            try
            {
                var op = Op("PackageOperation", "PackageOperation.dll", script, "0", ((int)HFUtil.OSVersion.LAST_OS_VERSION).ToString(), "Update 1", Patch, Product);

                op.Backup();
                Assert.Equal("/q /norestart", File.ReadAllText(Path_("package.ran")).Trim());
            }
            finally
            {
                File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, script));
            }
        }

        [Fact]
        public void PackageOperationSkipsAnAppliedPatch()
        {
            string script = PackageScript();
            File.WriteAllText(Path_("products"), Product + "||VersionString=1.0\n");
            // The first patch's transform list is longer than the enumeration's default buffer.
            File.WriteAllText(Path_("patches"), Product + "|{0C3D0000-1111-4A1B-9C8D-7E6F5A4B3C2D}|" + new string('t', 600) + "\n" +
                Product + "|" + Patch + "|\n");
            try
            {
                var op = Op("PackageOperation", "PackageOperation.dll", script, "0", ((int)HFUtil.OSVersion.LAST_OS_VERSION).ToString(), "Update 1", Patch, Product);

                op.Backup();
                // An applied patch means the package is never run.
                Assert.False(File.Exists(Path_("package.ran")));
            }
            finally
            {
                File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, script));
            }
        }

        string MsiPackage(string version, string extra = "")
        {
            // The lines passed in extra, such as Reboot=1 or Fail=1603, steer the install.
            File.WriteAllText(Path_("console.msi"), "ProductCode=" + Product + "\nUpgradeCode={5D0E0000-2222-4A1B-9C8D-7E6F5A4B3C2D}\nProductVersion=" + version + "\nProductName=Backup Console\n" + extra);
            return Path_("console.msi");
        }

        [Fact]
        public void MsiPackageOperationInstallsANewerPackage()
        {
            File.WriteAllText(Path_("products"), Product + "||VersionString=1.0\n");
            var op = Op("MsiPackageOperation", "PackageOperation.dll", MsiPackage("2.0", "Reboot=1\n"), "0", ((int)HFUtil.OSVersion.LAST_OS_VERSION).ToString(), "Backup Console", Patch, Product);

            op.Backup();
            Assert.Contains("VersionString=2.0", File.ReadAllText(Path_("products")));
            Assert.True(Sent(Flags.IsRebootNeeded));
        }

        [Fact]
        public void MsiPackageOperationDefersAFailedInstall()
        {
            var op = Op("MsiPackageOperation", "PackageOperation.dll", MsiPackage("2.0", "Fail=1603\n"), "0", ((int)HFUtil.OSVersion.LAST_OS_VERSION).ToString(), "Backup Console", Patch, Product);

            op.Backup();
            // A failed install is reported as deferred, naming the product, rather than thrown.
            Assert.True(Sent(Flags.ShowDeffered, "Backup Console"));
        }

        [Fact]
        public void VbrPackageOperationReplacesAnOlderProductAtCommit()
        {
            File.WriteAllText(Path_("products"), Product + "||VersionString=1.0\n");
            var op = Op("VbrPackageOperation", "VbrPackageOperation.dll", MsiPackage("2.0"), Path_("console"), Product);

            op.Backup();
            op.Install();
            // Still 1.0 after Install; the product is replaced only at Commit.
            Assert.Contains("VersionString=1.0", File.ReadAllText(Path_("products")));
            op.Commit();
            Assert.Contains("VersionString=2.0", File.ReadAllText(Path_("products")));
        }

        [Fact]
        public void VbrPackageOperationKeepsANewerInstalledProduct()
        {
            File.WriteAllText(Path_("products"), Product + "||VersionString=3.0\n");
            var op = Op("VbrPackageOperation", "VbrPackageOperation.dll", MsiPackage("2.0"), Path_("console"), Product);

            op.Backup();
            op.Install();
            op.Commit();
            // The installed 3.0 is newer than the 2.0 package and stays.
            Assert.Contains("VersionString=3.0", File.ReadAllText(Path_("products")));
        }

        [Fact]
        public void ServiceOperationSkipsAServiceItCannotControl()
        {
            var op = Op("ServiceOperation", "ServiceOperation.dll", "CylenoTestSvc", "true");

            op.Backup();
            op.Install();
            op.Commit();
            // A service that cannot be controlled is skipped, and no phase throws.
            Assert.Equal("CylenoTestSvc", op.GetObjectName());
        }

        string LauncherFolder()
        {
            string root = Path_("console");
            Directory.CreateDirectory(root);
            // The operation loads the launcher DLL from this folder, and the log it writes lands
            // next to it.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cyleno.Backup.UI.Launcher.dll"), Path.Combine(root, "Cyleno.Backup.UI.Launcher.dll"));
            return root;
        }

        [Fact]
        public void VbrConsoleUpdateOperationRunsTheFinalizationInstallerAtCommit()
        {
            string root = LauncherFolder();
            Settings["finalizercfg"] = Path_("finalizer.xml");
            // HWND is passed on as Launcher_SetupWindowHandle.
            Settings["HWND"] = "42";
            try
            {
                var op = Op("VBRConsoleUpdateOperation", "VBRConsoleUpdateOperation.dll", root);

                op.Backup();
                op.Install();
                // No log after Install: the installer runs at Commit.
                Assert.False(File.Exists(Path.Combine(root, "Cyleno.Backup.UI.Launcher.log")));
                op.Commit();
                Assert.Equal(new[]
                {
                    "CUpgradeFinalizationInstaller.Install Launcher_FinalizerConfigPath=" + Path_("finalizer.xml") + " Launcher_SetupWindowHandle=42",
                    "CUpgradeFinalizationInstaller.Commit Launcher_FinalizerConfigPath=" + Path_("finalizer.xml")
                }, File.ReadAllLines(Path.Combine(root, "Cyleno.Backup.UI.Launcher.log")));
            }
            finally
            {
                Settings.Remove("finalizercfg");
                Settings.Remove("HWND");
            }
        }

        [Fact]
        public void VbrUpgradeSyncOperationRunsTheSynchronizationInstallerAtCommit()
        {
            string root = LauncherFolder();
            var op = Op("VbrUpgradeSyncOperation", "VbrUpgradeSyncOperation.dll", root, "3");

            op.Backup();
            op.Install();
            op.Commit();
            // Type 3 is passed through, and only Install is logged.
            Assert.Equal(new[] { "CUpgradeSynchronizationInstaller.Install Launcher_UpdateComponentType=3" },
                File.ReadAllLines(Path.Combine(root, "Cyleno.Backup.UI.Launcher.log")));
            Assert.True(Sent(Flags.Message, "Synchronizing"));
        }
    }
}
