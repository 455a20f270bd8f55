using System;
using Cyleno.Endpoint.Tray.Core;

namespace Cyleno.Backup.Core
{
    /// <summary>The backup service of this machine and the session to it.</summary>
    public partial class SCylenoBackupService
    {
        /// <summary>
        /// One instance per process, created when the type is first used; Session lives as long as
        /// it.
        /// </summary>
        public static readonly SCylenoBackupService Instance = new SCylenoBackupService();

        public readonly CBackupServiceSession Session = new CBackupServiceSession();
    }

    public partial class CBackupServiceSession
    {
        public CJobManagementService GetJobManagementService()
        {
            // Returns a new service on each call. It holds no state, and each call below opens and
            // disposes its own controller.
            return new CJobManagementService();
        }
    }

    /// <summary>Starts and stops jobs through the endpoint agent.</summary>
    public sealed class CJobManagementService
    {
        public void StartJob(Guid jobId)
        {
            StartJob(jobId, CEpBackupSpec.Create(false, null));
        }

        public void StartJob(Guid jobId, CEpBackupSpec spec)
        {
            // The controller is disposed when the agent call returns, and also when it throws.
            using (var controller = new EndpointServicesController())
                controller.Agent.StartJob(jobId, spec);
        }

        public void StopJob(Guid jobId)
        {
            using (var controller = new EndpointServicesController())
                controller.Agent.StopJob(jobId);
        }
    }
}
