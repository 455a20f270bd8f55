using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HFWizard;
using HotFix;
using Microsoft.Win32;
using Xunit;

namespace Security.Tests.HotFix
{
    /// <summary>
    /// The service operations through HotFixOperationInvoker, on a service of the Windows API
    /// stand-in's `services` list (Name|State|ProcessId|StartType; 1 stopped, 4 running).
    /// </summary>
    [Collection("HFWizard")]
    public class ServiceOperationTests : IDisposable
    {
        const string Service = "HFTestSvc";
        const string ServiceKey = @"SYSTEM\CurrentControlSet\Services\" + Service;
        /// <summary>
        /// A fresh folder per instance keeps service state from leaking between tests.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "hotfixsvc-" + Guid.NewGuid().ToString("N"));
        readonly string _oldCwd = Environment.CurrentDirectory;
        readonly int _pid;

        public ServiceOperationTests()
        {
            Directory.CreateDirectory(_dir);
            Environment.SetEnvironmentVariable("WINAPI_STUB_ROOT", _dir);
            // Operations are given bare file names like "ServiceOperation.dll", so the working
            // directory is the test output folder; Dispose restores the old one.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // The service's process has already ended, so stopping it waits for no process.
            using (Process p = Process.Start("true"))
            {
                p.WaitForExit();
                // Id stays readable after exit, so the services line names a process that no
                // longer runs.
                _pid = p.Id;
            }
            // Example: "HFTestSvc|4|<pid>|2" is running with start type 2; the trailing newline is
            // dropped by ServiceLine.
            File.WriteAllText(Path.Combine(_dir, "services"), Service + "|4|" + _pid + "|2\n");
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _oldCwd;
            // false means no throw when the key is absent, because
            // CheckActiveOperationStopsTheServiceWhenAllowed never creates it.
            Registry.LocalMachine.DeleteSubKeyTree(ServiceKey, false);
            Directory.Delete(_dir, true);
        }

        string ServiceLine() => File.ReadAllText(Path.Combine(_dir, "services")).Trim();

        HotFixOperationInvoker Op(string type, string assembly, Func<ProgressEvent, object> answer, params string[] parameters)
        {
            // Each progress event gets the answer's value as its reply; e => null gives none.
            return new HotFixOperationInvoker(type, assembly, parameters.ToList(), e => e.ReturnValue = answer(e));
        }

        [Fact]
        public void ServiceOperationStopsTheServiceAndCommitRestartsIt()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServiceKey))
            {
                // Start 2 matches the start type in the services file, so Commit can be checked
                // against 2.
                key.SetValue("Start", 2);
            }
            var op = Op("ServiceOperation", "ServiceOperation.dll", e => null, Service);

            op.Backup();
            op.Install();
            Assert.Equal(Service + "|1|" + _pid + "|4", ServiceLine());   // stopped, disabled
            op.Commit();
            Assert.Equal(Service + "|4|" + _pid + "|2", ServiceLine());   // running, automatic again
        }

        [Fact]
        public void ServiceOperationEndsItsProgressThreadBeforeCommitReturns()
        {
            Registry.LocalMachine.CreateSubKey(ServiceKey).Close();
            bool returned = false, lateEvent = false;
            // lateEvent turns true only for an event raised after Commit returned.
            var op = Op("ServiceOperation", "ServiceOperation.dll", e => { lateEvent |= returned; return null; }, Service, "1");   // DelayAfterStart 1 s

            op.Backup();
            op.Install();
            op.Commit();
            returned = true;
            // Gives a progress thread that outlived Commit time to raise an event.
            Thread.Sleep(300);
            Assert.False(lateEvent);
        }

        [Fact]
        public void CheckActiveOperationStopsTheServiceWhenAllowed()
        {
            // The mutex is held until after Backup, so the check finds it taken.
            using (new Mutex(false, "HotFixSvcMutex"))
            {
                var op = Op("CheckActiveOperation", "CheckActiveOperation.dll", e => DialogResult.Yes,
                            "mutex", "HotFixSvcMutex", "Close the console.", "StopService", Service);

                op.Backup();
            }
            // The service is stopped but its start type stays 2.
            Assert.Equal(Service + "|1|" + _pid + "|2", ServiceLine());
        }
    }
}
