// Example caller of CExternalApiClient: logs in to the infrastructure API at the address given,
// lists infrastructures and VMs, mounts a snapshot and waits for the task's result, uploads a file
// and reads its details back.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Cyleno.Backup.Interaction.InfrastructureServer;
using ExternalInfrastructureApi.Swagger.Model;

namespace ApiClientExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exit codes: 2 for usage, 1 for a failed login or mount, 0 for success.
            if (args.Length < 4)
            {
                Console.Error.WriteLine("Usage: ApiClientExample.exe <api address> <user> <password> <file to upload>");
                return 2;
            }
            CExternalApiClient client;
            try
            {
                // The constructor logs in, so a failed login leaves nothing to dispose.
                client = new CExternalApiClient(args[0], args[1], args[2]);
            }
            catch (Exception e)
            {
                Console.WriteLine("Login failed: {0}: {1}", e.GetType().Name, e.Message);
                return 1;
            }
            using (client)
            {
                Console.WriteLine("Logged in as {0}", client.WhoAmI().Name);
                var infrastructures = client.GetInfrastructures().Members;
                foreach (var infrastructure in infrastructures)
                    Console.WriteLine("Infrastructure {0} ({1})", infrastructure.Name, infrastructure.Id);
                // The first infrastructure is used for VMs and the upload; First throws when there
                // is none.
                var proxy = infrastructures.First();

                Snapshot snapshot = null;
                foreach (var vm in client.GetVirtualMachines(proxy.Id).Members)
                {
                    var snapshots = client.GetVirtualMachineSnapshots(proxy.Id, vm.Id).Members;
                    Console.WriteLine("VM {0} ({1}), snapshots: {2}", vm.Name, vm.Id, string.Join(", ", snapshots.Select(s => s.Name)));
                    // Keeps the first snapshot found across all VMs. With none, snapshot stays
                    // null and snapshot.Id below throws.
                    snapshot = snapshot ?? snapshots.FirstOrDefault();
                }

                var task = client.StartMountAppliance(snapshot.Id);
                Console.WriteLine("Mounting snapshot {0}: task {1} {2}", snapshot.Name, task.Id, task.State);
                // Polls every 250 ms up to 120 times, about 30 s. A task still running then is
                // passed to GetTaskResult as is.
                for (int i = 0; i < 120 && task.State == AsyncTask.StateEnum.Running; i++)
                {
                    Thread.Sleep(250);
                    task = client.RefreshTask(task);
                }
                bool isFailed;
                string errorMessage;
                var result = client.GetTaskResult(task, out isFailed, out errorMessage);
                if (isFailed)
                {
                    Console.WriteLine("Mount failed: {0}", errorMessage);
                    return 1;
                }
                Console.WriteLine("Task {0} {1}: {2}", task.Id, task.State, result.Result);
                Console.WriteLine("Mount point {0}", client.GetSnapshotMountPoint(result).Path);

                var target = "uploads/" + Path.GetFileName(args[3]);
                client.UploadFile(proxy.Id, args[3], target);
                var details = client.GetFileDetails(proxy.Id, target);
                Console.WriteLine("Uploaded {0}: {1} bytes", details.Path, details.Size);
            }
            return 0;
        }
    }
}
