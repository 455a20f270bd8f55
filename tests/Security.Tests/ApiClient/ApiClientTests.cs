using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cyleno.Backup.Interaction.InfrastructureServer;
using ExternalInfrastructureApi.Swagger.Model;
using InfrastructureApiServer;
using Xunit;

namespace Security.Tests.ApiClient
{
    /// <summary>
    /// Each client call group against the API server stand-in on a free loopback port.
    /// </summary>
    public class ApiClientTests : IDisposable
    {
        private const string User = "apiadmin";
        private const string Password = "Lab-Passw0rd";
        private const string Infra = "5b7c2f0e-1d7a-4c33-9a3e-0f1d2c3b4a01";

        private readonly CApiServer _server;
        private readonly CExternalApiClient _client;

        /// <summary>
        /// xUnit creates a new instance per test, so every test gets its own server and client, and
        /// nothing carries over between tests: not added infrastructures, uploaded files or deleted
        /// tasks.
        /// </summary>
        public ApiClientTests()
        {
            // Port 0 lets the OS pick a free loopback port. The probe is stopped at once so the
            // server can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // WaitForTask gives up after 100 polls of 50 ms, about 5 s, so the task time set here
            // must stay well below that.
            _server = new CApiServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InfrastructureApiServer.json")) { TaskMilliseconds = 200 };
            _server.Start(port);
            // Constructing the client logs in, so a bad password throws here, as the login test
            // shows.
            _client = new CExternalApiClient(_server.BaseAddress.ToString(), User, Password);
        }

        public void Dispose()
        {
            _client.Dispose();
            _server.Dispose();
        }

        /// <summary>
        /// Polls while the task is Running, up to 100 × 50 ms. Every poll replaces the task with
        /// the refreshed copy. A task still Running after the budget fails the test, as does any
        /// state other than Finished.
        /// </summary>
        private AsyncTask WaitForTask(AsyncTask task)
        {
            for (int i = 0; i < 100 && task.State == AsyncTask.StateEnum.Running; i++)
            {
                Thread.Sleep(50);
                task = _client.RefreshTask(task);
            }
            Assert.Equal(AsyncTask.StateEnum.Finished, task.State);
            return task;
        }

        [Fact]
        public void LoginSendsTokenAndWrongPasswordFails()
        {
            Assert.Equal(User, _client.WhoAmI().Name);
            // Only that some exception is thrown is checked, not its type.
            Assert.ThrowsAny<Exception>(() => new CExternalApiClient(_server.BaseAddress.ToString(), User, "wrong"));
        }

        [Fact]
        public void InfrastructuresAreListedReadAndRegistered()
        {
            Assert.Equal("vcenter01.lab.local", _client.GetInfrastructure(Infra).Name);
            Assert.True(_client.AddInfrastructureProxy("hv02.lab.local", 443, "root", "secret"));
            var names = _client.GetInfrastructures().Members.Select(i => i.Name).ToArray();
            // A registered infrastructure is appended after the preloaded one, and this order is
            // asserted.
            Assert.Equal(new[] { "vcenter01.lab.local", "hv02.lab.local" }, names);
        }

        [Fact]
        public void VirtualMachinesRestorePointsAndSnapshots()
        {
            Assert.Equal(new[] { "web01", "db01" }, _client.GetVirtualMachines(Infra).Members.Select(v => v.Name).ToArray());
            Assert.Equal("db01", _client.GetVirtualMachine(Infra, "vm-102").Name);
            Assert.Equal(2, _client.GetVirtualMachineRestorePoints(Infra, "vm-101").Members.Count);
            Assert.Equal("snap-101-1", _client.GetVirtualMachineSnapshots(Infra, "vm-101").Members.Single().Id);
            // 410 Gone is "not found" for Find, an error for Get.
            Assert.Null(_client.FindVirtualMachine(Infra, "vm-999"));
            Assert.NotNull(_client.FindVirtualMachine(Infra, "vm-101"));
            Assert.ThrowsAny<Exception>(() => _client.GetVirtualMachine(Infra, "vm-999"));
        }

        [Fact]
        public void SnapshotsAreListedAndRead()
        {
            Assert.Equal("snap-101-1", _client.GetSnapshots().Members.Single().Id);
            Assert.Equal("web01 nightly 2026-12-13", _client.GetSnapshot("snap-101-1").Name);
        }

        [Fact]
        public void HierarchyIsWalkedByTemplatesAndByODataReferences()
        {
            // The same view is reached both from an infrastructure object and by infrastructure
            // id.
            var view = _client.GetHierarchyViews(_client.GetInfrastructure(Infra)).Members.Single();
            Assert.Equal("HostsAndClusters", _client.GetInfrastructureHierarchyViews(Infra).Members.Single().Name);
            var root = _client.GetHierarchyViewObjects(view).Single();
            Assert.Equal("Lab datacenter", root.Name);
            var cluster = _client.GetHierarchyViewObjectChildren(root).Members.Single();
            Assert.Equal(new[] { "web01", "db01" }, _client.GetHierarchyViewObjectChildren(cluster).Members.Select(o => o.Name).ToArray());

            // Four objects: the datacenter, its cluster and the two VMs in it (1 + 1 + 2).
            Assert.Equal(4, _client.GetInfrastructureHierarchyViewObjects(Infra, view.Name).Members.Count);
            Assert.Equal("Cluster A", _client.GetInfrastructureHierarchyViewObject(Infra, view.Name, "cl-1").Name);
            Assert.Equal("cl-1", _client.GetInfrastructureHierarchyViewChildrenObjects(Infra, view.Name, "dc-1").Members.Single().Id);
        }

        [Fact]
        public void MountTaskResultMountPointUnmountAndDeleteTask()
        {
            var task = _client.StartMountAppliance("snap-101-1");
            bool isFailed;
            string errorMessage;
            // Asking for the result before the task finishes gives null and isFailed with a
            // message, not an exception.
            Assert.Null(_client.GetTaskResult(task, out isFailed, out errorMessage));
            Assert.True(isFailed);
            Assert.Contains("still running", errorMessage);

            task = WaitForTask(task);
            var result = _client.GetTaskResult(task, out isFailed, out errorMessage);
            Assert.False(isFailed);
            Assert.Equal(AsyncTaskResult.ResultEnum.Success, result.Result);
            var mountPoint = _client.GetSnapshotMountPoint(result);
            Assert.StartsWith("/mnt/snap-101-1/", mountPoint.Path);

            var unmount = WaitForTask(_client.StartUnmountAppliance(mountPoint.Id, "snap-101-1"));
            // Once unmounted, reading the mount point from the earlier result throws.
            Assert.ThrowsAny<Exception>(() => _client.GetSnapshotMountPoint(result));
            _client.DeleteTask(unmount);
            // A deleted task can no longer be refreshed.
            Assert.ThrowsAny<Exception>(() => _client.RefreshTask(unmount));
        }

        [Fact]
        public void FileIsUploadedReadAndDeleted()
        {
            // GetTempFileName creates the file. The finally block removes it even when an
            // assertion fails.
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "appliance payload");
                _client.UploadFile(Infra, file, "tools/payload.bin");
                var details = _client.GetFileDetails(Infra, "tools/payload.bin");
                Assert.Equal("tools/payload.bin", details.Path);
                // 17 is the byte count of "appliance payload": ASCII text written as UTF-8 with no
                // BOM, one byte per character.
                Assert.Equal(17, details.Size);
                _client.DeleteFile(Infra, "tools/payload.bin");
                Assert.ThrowsAny<Exception>(() => _client.GetFileDetails(Infra, "tools/payload.bin"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
