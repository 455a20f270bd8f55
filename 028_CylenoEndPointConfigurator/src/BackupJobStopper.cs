/*
 * Stops the endpoint backup job if it is running, and otherwise only logs that the job is already
 * stopped. Perform finds the job through JobFactory and checks for a stop request. It then sends
 * the stop by job id through the job management service of the current backup service session.
 */
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
namespace Cyleno.EndPoint.Configurator
{
	internal class BackupJobStopper : IPerformer
	{
		private readonly ExecutionManager _executionManager;
		private readonly StopBackupExecutionArgs _executionArgs;
		private readonly LogScope Log = LogScope.TypePrefix<BackupJobStopper>();
		public BackupJobStopper(ExecutionManager executionManager)
		{
			this.Log.Message("Initialization.", new object[0]);
			this._executionManager = Exceptions.CheckArgumentNullException<ExecutionManager>(executionManager, "executionManager");
			this._executionArgs = (StopBackupExecutionArgs)this._executionManager.Parameters;
		}
		public void Perform()
		{
			this.Log.Message("Performing...", new object[0]);
			this._executionManager.CheckStopHandle();
			CBackupJob backupJob = JobFactory.GetBackupJob();
			// Only a running job is sent a stop request, but both branches end with the success
			// message, so an already stopped job is not treated as an error.
			if (backupJob.IsRunning)
			{
				this.Log.Message("Stopping endpoint backup job. Job name [{0}], id = {1}", new object[]
				{
					backupJob.Name,
					backupJob.Id.ToString()
				});
				this._executionManager.CheckStopHandle();
				SCylenoBackupService.Instance.Session.GetJobManagementService().StopJob(backupJob.Id);
			}
			else
			{
				this.Log.Message("Endpoint backup job has already been stopped. Job name [{0}], id = {1}", new object[]
				{
					backupJob.Name,
					backupJob.Id.ToString()
				});
			}
			this.Log.Message("Operation completed successfully.", new object[0]);
		}
	}
}
