/*
 * Runs HFWizard.exe under mono as a separate process against a temporary package folder, then
 * checks its exit code, the installed file, a registry value and the log files. Each test instance
 * gets its own folder, holding an "old" installed file and a "new" payload, plus its own registry
 * key with Level set to 1, and Dispose removes both. A test first calls InstallProduct to write
 * the products and components state files, then WritePackage to write the package XML, then
 * RunWizard or StartWizard with WINAPI_STUB_ROOT pointing at the state folder. X11.CloseWindow
 * closes the running wizard's window as a user would.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using HFWizard;
using Xunit;
using WizardSettings = HFWizard.Properties.Settings;

namespace Security.Tests.HFWizard
{
    /// <summary>
    /// HFWizard.exe started as a program (its Main joins HotfixCmd/HotfixFormB and
    /// InstallHotFixClass) in a package folder, with the Windows API stand-in's state under
    /// WINAPI_STUB_ROOT. One process a run: the wizard holds a named event for its whole life.
    /// </summary>
    [Collection("HFWizard")]
    public class HFWizardTests : IDisposable
    {
        /// <summary>
        /// The same code goes into the products state file, the components state file and the
        /// package's product element.
        /// </summary>
        const string ProductCode = "{6A1C3F2E-0D1B-4C55-9E61-2B7E8A0C4D11}";
        const string ComponentId = "{0F4E2A77-3B9C-4E2D-8C1A-5D6E7F809A1B}";
        /// <summary>
        /// Used only by the license test, which adds it as a second component of the product.
        /// </summary>
        const string LicenseComponentId = "{9090D845-9608-45B7-AC95-51B3B4818B86}";
        // Mono's machine registry is one for all processes: a key of this run alone.
        readonly string RegKey = @"SOFTWARE\CylenoHFWizardTest" + Guid.NewGuid().ToString("N");
        // Linux keeps the low 8 bits of an exit code: 1603 arrives as 67.
        const int ExitFailure = HotfixCmd.ExitCodeInstallFailure & 0xFF;

        /// <summary>
        /// HFWizard.exe and the three operation assemblies named in the package are all taken from
        /// this folder.
        /// </summary>
        static readonly string Bin = Path.GetDirectoryName(typeof(HotfixCmd).Assembly.Location);

        readonly string _dir = Path.Combine(Path.GetTempPath(), "hfwizard-" + Guid.NewGuid().ToString("N"));
        readonly string _state;
        readonly string _target;
        /// <summary>
        /// LogsOfThisRun keeps only logs written at or after this moment, one second before the
        /// test began, so logs from earlier runs are left out.
        /// </summary>
        readonly DateTime _start = DateTime.Now.AddSeconds(-1);

        public HFWizardTests()
        {
            _state = Path.Combine(_dir, "state");
            _target = Path.Combine(_dir, "installed", "Product.dll");
            Directory.CreateDirectory(_state);
            Directory.CreateDirectory(Path.GetDirectoryName(_target));
            Directory.CreateDirectory(Path.Combine(_dir, "payload"));
            // The "old" and "new" contents show whether the file was replaced, left alone or
            // rolled back.
            File.WriteAllText(_target, "old");
            File.WriteAllText(Path.Combine(_dir, "payload", "Product.dll"), "new");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegKey))
            {
                // Tests expect "1" here when the wizard must change nothing, and "7" after a
                // successful install.
                key.SetValue("Level", "1");
            }
        }

        public void Dispose()
        {
            // With false, this does not throw when the key is already gone.
            Registry.LocalMachine.DeleteSubKeyTree(RegKey, false);
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Writes one product line ending in VersionString=9.5.0.1038, and one component line that
        /// maps the product and ComponentId to _target. Any extraComponents text is appended as
        /// further lines.
        /// </summary>
        void InstallProduct(string extraComponents = "")
        {
            File.WriteAllText(Path.Combine(_state, "products"), ProductCode + "|{11111111-2222-3333-4444-555555555555}|VersionString=9.5.0.1038\n");
            File.WriteAllText(Path.Combine(_state, "components"), ProductCode + "|" + ComponentId + "|" + _target + "\n" + extraComponents);
        }

        /// <summary>
        /// Writes the package under the file name from SettingsXmlFile into _dir, which is also the
        /// wizard's working directory. The extra text goes before the product element;
        /// productAttributes go on it; operations run after the file copy and the registry
        /// SetValue, in that order. {{ComponentKeyPath}} comes out as the literal
        /// {ComponentKeyPath} in the XML.
        /// </summary>
        void WritePackage(string extra = "", string productAttributes = "", string valueName = "Level", string value = "7", string kind = "String", string operations = "")
        {
            File.WriteAllText(Path.Combine(_dir, WizardSettings.Default.SettingsXmlFile), $@"<hotfix>
  <extensions>
    <newoperation name=""FileOperation"" assembly=""{Bin}/FileOperation.dll""/>
    <newoperation name=""RegistryOperation"" assembly=""{Bin}/RegistryOperation.dll""/>
    <newoperation name=""ServiceOperation"" assembly=""{Bin}/ServiceOperation.dll""/>
  </extensions>
  {extra}
  <product ProductCode=""{ProductCode}"" {productAttributes}>
    <component Id=""{ComponentId}"">
      <operation Type=""FileOperation""><parameter>{_dir}/payload/Product.dll</parameter><parameter>{{ComponentKeyPath}}</parameter><parameter>true</parameter></operation>
      <operation Type=""RegistryOperation""><parameter>SetValue</parameter><parameter>HKEY_LOCAL_MACHINE\{RegKey}\{valueName}</parameter><parameter>{value}</parameter><parameter>{kind}</parameter></operation>
      {operations}
    </component>
  </product>
</hotfix>");
        }

        /// <summary>
        /// The arguments are joined with single spaces and not quoted, so none of them may contain
        /// a space.
        /// </summary>
        Process StartWizard(params string[] args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "HFWizard.exe") + "\" " + string.Join(" ", args));
            psi.WorkingDirectory = _dir;
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["WINAPI_STUB_ROOT"] = _state;
            // MONO_IOMAP=all lets mono resolve Windows-style paths, such as backslashes, on this
            // file system.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        /// <summary>
        /// Waits up to two minutes. On timeout it kills the wizard and throws, so a hung wizard
        /// cannot stall the whole test run.
        /// </summary>
        int RunWizard(params string[] args)
        {
            using (Process p = StartWizard(args))
            {
                if (!p.WaitForExit(120000))
                {
                    p.Kill();
                    throw new TimeoutException("HFWizard.exe did not end.");
                }
                return p.ExitCode;
            }
        }

        /// <summary>
        /// Concatenates the text of every recent *.log file in the setup Temp folder under common
        /// application data. GetFiles throws if that folder does not exist.
        /// </summary>
        string LogsOfThisRun()
        {
            string logDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Cyleno", "Setup", "Temp");
            return string.Concat(new DirectoryInfo(logDir).GetFiles("*.log").Where(f => f.LastWriteTime >= _start).Select(f => File.ReadAllText(f.FullName)));
        }

        string RegValue()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegKey))
            {
                // Only the Level value is read. The failing-operation test writes Count instead,
                // so Level stays "1" there.
                return (string)key.GetValue("Level");
            }
        }

        [Fact]
        public void SilentInstallReplacesFileAndSetsValue()
        {
            InstallProduct();
            WritePackage();

            Assert.Equal(0, RunWizard("/silent", "/noreboot"));
            Assert.Equal("new", File.ReadAllText(_target));
            Assert.Equal("7", RegValue());
        }

        [Fact]
        public void SilentInstallStopsWithoutChangesOnRunningProcessNoProductOrRestrictedVersion()
        {
            InstallProduct();
            // A running process named sleep is listed in processestocheck, so the wizard must
            // refuse to install while it runs.
            WritePackage(@"<processestocheck><process name=""sleep""/></processestocheck>");
            using (Process running = Process.Start("sleep", "60"))
            {
                Assert.Equal(ExitFailure, RunWizard("/silent", "/noreboot"));
                running.Kill();
            }

            // Second case: with no products file, the product is not installed.
            File.Delete(Path.Combine(_state, "products"));
            WritePackage();
            Assert.Equal(ExitFailure, RunWizard("/silent", "/noreboot"));

            InstallProduct();
            // Third case: the installed version 9.5.0.1038 is the second entry in the restricted
            // list.
            WritePackage("", @"RestrictedVersions=""9.0.0.902;9.5.0.1038""");
            Assert.Equal(ExitFailure, RunWizard("/silent", "/noreboot"));

            // All three refusals must leave both the file and the value untouched.
            Assert.Equal("old", File.ReadAllText(_target));
            Assert.Equal("1", RegValue());
        }

        [Fact]
        public void FailingOperationRollsBackTheReplacedFile()
        {
            InstallProduct();
            // The file is replaced before the DWORD value fails to parse.
            WritePackage("", "", "Count", "many", "Dword");

            // The run fails on the Count value "many" with kind Dword, and the file the first
            // operation replaced must be "old" again.
            Assert.Equal(ExitFailure, RunWizard("/silent", "/noreboot"));
            Assert.Equal("old", File.ReadAllText(_target));
        }

        [Fact]
        public void BasicUIInstallRunsOperationsAndCloses()
        {
            InstallProduct();
            WritePackage();

            // With no arguments the wizard shows its basic UI, runs the operations and closes
            // itself.
            Assert.Equal(0, RunWizard());
            Assert.Equal("new", File.ReadAllText(_target));
            Assert.Equal("7", RegValue());
        }

        [Fact]
        public void BasicUIClosedDuringTheInstallWaitsForItAndCloses()
        {
            InstallProduct();
            string services = Path.Combine(_state, "services");
            // The loop below waits until the wizard has rewritten this line so that "|4|" is gone,
            // which marks the install as under way.
            File.WriteAllText(services, "CylenoHFWizardTestSvc|4|0|2\n");
            // The service is stopped at backup, and started at commit with a 5 second wait after.
            WritePackage(operations: @"<operation Type=""ServiceOperation""><parameter>CylenoHFWizardTestSvc</parameter><parameter>5</parameter><parameter>1</parameter></operation>");

            using (Process p = StartWizard())
            {
                // The loop also stops if the wizard exits first, so the test cannot hang here.
                while (File.ReadAllText(services).Contains("|4|") && !p.HasExited)
                {
                    Thread.Sleep(100);
                }
                X11.CloseWindow(WizardSettings.Default.FormTitle);

                // The close waits for the install, at most 30 seconds, before it asks.
                bool exited = p.WaitForExit(25000);
                // Kills a wizard that is still running, so it does not outlive the test when the
                // assert fails.
                if (!exited)
                {
                    p.Kill();
                }
                Assert.True(exited);
                // Exit code 0 and the replaced file show that closing the window did not cancel
                // the install.
                Assert.Equal(0, p.ExitCode);
            }
            Assert.Equal("new", File.ReadAllText(_target));
        }

        [Fact]
        public void DialogAssemblyWithoutSignatureStopsTheWizard()
        {
            InstallProduct();
            // The dialog assembly is expected to fail to load, which is logged as
            // BadImageFormatException and stops the install before the file changes.
            WritePackage($@"<dialogs><dialog File=""{Bin}/VbrDialogs.dll"" Namespace=""VbrDialogs""/></dialogs>");

            Assert.Equal(ExitFailure, RunWizard("/silent"));
            Assert.Contains("System.BadImageFormatException", LogsOfThisRun());
            Assert.Equal("old", File.ReadAllText(_target));
        }

        [Fact]
        public void InstalledLicenseComponentFailsTheSignatureCheck()
        {
            // The license component is registered at the same target path, and the run must fail
            // with the license-check message from settings.
            InstallProduct(ProductCode + "|" + LicenseComponentId + "|" + _target + "\n");
            WritePackage();

            Assert.Equal(ExitFailure, RunWizard("/silent"));
            Assert.Contains(WizardSettings.Default.CylenoLicCheckFailed, LogsOfThisRun());
            Assert.Equal("old", File.ReadAllText(_target));
        }
    }

    /// <summary>
    /// Closes a top-level window on the X display as a window manager's close button does: a
    /// WM_DELETE_WINDOW message.
    /// </summary>
    static class X11
    {
        const string Lib = "libX11.so.6";
        [DllImport(Lib)] static extern IntPtr XOpenDisplay(string name);
        [DllImport(Lib)] static extern int XCloseDisplay(IntPtr display);
        [DllImport(Lib)] static extern IntPtr XDefaultRootWindow(IntPtr display);
        /// <summary>
        /// Xlib allocates the children array, which holds count window ids, and it is released with
        /// XFree below.
        /// </summary>
        [DllImport(Lib)] static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out uint count);
        [DllImport(Lib)] static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [DllImport(Lib)] static extern int XFree(IntPtr data);
        [DllImport(Lib)] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport(Lib)] static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref ClientMessage message);
        [DllImport(Lib)] static extern int XFlush(IntPtr display);

        // XClientMessageEvent, padded to the size of XEvent.
        [StructLayout(LayoutKind.Sequential, Size = 192)]
        struct ClientMessage
        {
            /// <summary>
            /// Five pointer-sized data fields match Xlib's long data[5], because long is
            /// pointer-sized on 64-bit Linux. The padding covers the whole XEvent that XSendEvent
            /// reads.
            /// </summary>
            public int Type;
            public IntPtr Serial;
            public int SendEvent;
            public IntPtr Display;
            public IntPtr Window;
            public IntPtr MessageType;
            public int Format;
            public IntPtr Data0, Data1, Data2, Data3, Data4;
        }

        /// <summary>
        /// Opens the display named by DISPLAY and searches the root window's direct children, up to
        /// 100 times 100 ms apart (about ten seconds), for one whose name is exactly the title. It
        /// then sends that window WM_PROTOCOLS carrying WM_DELETE_WINDOW.
        /// </summary>
        public static void CloseWindow(string title)
        {
            IntPtr display = XOpenDisplay(null);
            try
            {
                IntPtr window = IntPtr.Zero;
                for (int tries = 0; window == IntPtr.Zero && tries < 100; tries++, Thread.Sleep(100))
                {
                    IntPtr root, parent, children;
                    uint count;
                    XQueryTree(display, XDefaultRootWindow(display), out root, out parent, out children, out count);
                    for (int i = 0; i < count; i++)
                    {
                        // Each entry is one window id of pointer size, read at offset i times
                        // IntPtr.Size.
                        IntPtr child = Marshal.ReadIntPtr(children, i * IntPtr.Size), name;
                        // XFetchName returns nonzero only when the window has a name, and only
                        // then is there a string to compare and free.
                        if (XFetchName(display, child, out name) != 0)
                        {
                            if (Marshal.PtrToStringAnsi(name) == title)
                            {
                                window = child;
                            }
                            XFree(name);
                        }
                    }
                    XFree(children);
                }
                // Fails the test when no window with the title appears within the tries.
                Assert.NotEqual(IntPtr.Zero, window);
                ClientMessage message = new ClientMessage
                {
                    Type = 33,  // ClientMessage
                    Window = window,
                    MessageType = XInternAtom(display, "WM_PROTOCOLS", false),
                    Format = 32,
                    Data0 = XInternAtom(display, "WM_DELETE_WINDOW", false)
                };
                // With no propagation and an empty event mask, the event goes only to the client
                // that created the window.
                XSendEvent(display, window, false, IntPtr.Zero, ref message);
                // Flushes the queued event so it is sent before the display connection closes.
                XFlush(display);
            }
            finally
            {
                // The display is closed even when the assert above throws.
                XCloseDisplay(display);
            }
        }
    }
}
