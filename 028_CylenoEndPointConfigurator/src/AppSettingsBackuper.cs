/*
 * Reads the endpoint options saved for the execution manager's user and appends them, as
 * AppSettings XML, to the manager's output data. Perform loads the options, converts them and
 * writes the output in that order. It checks for a stop request before loading and again before
 * writing.
 */
using Cyleno.Backup.Common;
using Cyleno.Endpoint.Tray.Core;
namespace Cyleno.EndPoint.Configurator
{
	internal sealed class AppSettingsBackuper : IPerformer
	{
		private readonly ExecutionManager _executionManager;
		private readonly SaveAppSettingsExecutionArgs _executionArgs;
		private readonly LogScope Log = LogScope.TypePrefix<AppSettingsBackuper>();
		public AppSettingsBackuper(ExecutionManager executionManager)
		{
			this.Log.Message("Initialization.", new object[0]);
			this._executionManager = Exceptions.CheckArgumentNullException<ExecutionManager>(executionManager, "executionManager");
			this._executionArgs = (SaveAppSettingsExecutionArgs)this._executionManager.Parameters;
		}
		public void Perform()
		{
			this.Log.Message("Performing...", new object[0]);
			this._executionManager.CheckStopHandle();
			AppSettings appSettings;
			// The controller is disposed as soon as the options are converted, so AppSettings must
			// be built inside this block while the service can still use it.
			using (EndpointServicesController endpointServicesController = new EndpointServicesController())
			{
				EndpointOptionsService endpointOptionsService = new EndpointOptionsService(endpointServicesController, this._executionManager.UserName);
				endpointOptionsService.LoadOptions();
				appSettings = AppSettings.FromEndpointOptions(endpointOptionsService);
			}
			this._executionManager.CheckStopHandle();
			this._executionManager.OutputData.InjectChild(appSettings.ToXmlData());
			this.Log.Message("Operation completed successfully.", new object[0]);
		}
	}
}
