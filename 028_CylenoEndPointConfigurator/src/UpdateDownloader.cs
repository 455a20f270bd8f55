/*
 * Downloads a product update through the endpoint services and reports where it was saved. Perform
 * waits for the services and asks them to check for updates. It then picks an update record from
 * the local database, starts the download and polls the download state every 5 seconds until it
 * reports Downloaded. A Failed or Invalid state throws at once, and too many polls in Ready or an
 * unknown state throw as well. After the download it looks up the record again, requiring the
 * Downloaded state this time, and writes the version, upgrade flag and downloaded path into the
 * output data.
 */
using System;
using System.Linq;
using System.Threading;
using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Annotations;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.DBManager;
using Cyleno.Backup.Model;
using Cyleno.Endpoint.Tray.Core;

namespace Cyleno.EndPoint.Configurator
{
	internal sealed class UpdateDownloader : IPerformer
	{
		private readonly LogScope Log = LogScope.TypePrefix<VersionResolver>();

		private readonly ExecutionManager _executionManager;

		private readonly DownloadUpdateExecutionArgs _executionArgs;

		public UpdateDownloader([NotNull] ExecutionManager executionManager)
		{
			Log.Message("Initialization.");
			_executionManager = Exceptions.CheckArgumentNullException(executionManager, "executionManager");
			_executionArgs = (DownloadUpdateExecutionArgs)_executionManager.Parameters;
		}

		public void Perform()
		{
			Log.Message("Performing...");
			_executionManager.CheckStopHandle();
			using (EndpointServicesController endpointServicesController = new EndpointServicesController())
			{
				int num = 0;
				// num++ < 15 allows at most 15 waits of 2 seconds each, about 30 seconds, before
				// the loop gives up.
				while (!endpointServicesController.CheckService() && num++ < 15)
				{
					Thread.Sleep(2000);
					Log.Message("Waiting for services...");
				}
				// Runs whether or not the wait above saw the services come up.
				endpointServicesController.VerifyService();
				endpointServicesController.ProductUpdater.CheckForUpdates();
				CLocalProductUpdateDataProvider updateDataProvider = new CLocalProductUpdateDataProvider(CDBManager.Instance);
				// This first lookup accepts any state except NotAvailable; the state requirement
				// is added only after the download.
				CProductUpdateInfo updateInfo = GetUpdateInfo(updateDataProvider);
				_executionManager.CheckStopHandle();
				Log.Message("Downloading...");
				endpointServicesController.ProductUpdater.StartUpdateDownload(updateInfo);
				// Ready and unknown states share this allowance and it is never reset, so the
				// sixth such poll (5 → 4, 3, 2, 1, 0, -1) throws after about 30 seconds.
				int num2 = 5;
				bool loop = true;
				while (loop)
				{
					// The sleep comes before each state read, so the first check happens 5 seconds
					// after the download starts. Downloading and Verifying leave the counter
					// unchanged, and the loop keeps polling for as long as either is reported.
					Thread.Sleep(5000);
					EProductUpdateState downloadingState = endpointServicesController.ProductUpdater.GetDownloadingState();
					switch (downloadingState)
					{
					case EProductUpdateState.Ready:
						num2--;
						if (num2 < 0)
						{
							throw new Exception("Failed to start download an update.");
						}
						break;
					case EProductUpdateState.Downloading:
					case EProductUpdateState.Verifying:
						break;
					case EProductUpdateState.Downloaded:
						loop = false;
						break;
					case EProductUpdateState.Failed:
						throw new Exception("Failed to download an update.");
					case EProductUpdateState.Invalid:
						throw new Exception("Failed to validate an update.");
					default:
						num2--;
						if (num2 < 0)
						{
							throw new NotSupportedException("Failed to download an update. Unknown state: " + downloadingState);
						}
						break;
					}
				}
				updateInfo = GetUpdateInfo(updateDataProvider, EProductUpdateState.Downloaded);
				string downloadedPath = endpointServicesController.ProductUpdater.ProvideUpdatePath(updateInfo);
				WriteResult(updateInfo, downloadedPath);
			}
			Log.Message("Operation completed successfully.");
		}

		/// <summary>
		/// With a version given, it takes the first record in provider order with that version.
		/// Without one, it takes the record with the newest StateUpdateDate. NotAvailable records
		/// are always skipped, and when state is given the record must also be in that state. If
		/// nothing matches it throws, and the message shows the requested version, which may be
		/// null.
		/// </summary>
		private CProductUpdateInfo GetUpdateInfo(CLocalProductUpdateDataProvider updateDataProvider, EProductUpdateState? state = default(EProductUpdateState?))
		{
			CProductUpdateInfo[] productUpdatesForProduct = updateDataProvider.GetProductUpdatesForProduct(SProduct.Instance.Alias);
			CProductUpdateInfo updateInfo = (_executionArgs.Version != null) ? ((!state.HasValue) ? productUpdatesForProduct.FirstOrDefault((CProductUpdateInfo u) => u.State != EProductUpdateState.NotAvailable && u.Version == _executionArgs.Version) : productUpdatesForProduct.FirstOrDefault((CProductUpdateInfo u) => u.State != EProductUpdateState.NotAvailable && u.Version == _executionArgs.Version && u.State == state.Value)) : ((!state.HasValue) ? productUpdatesForProduct.OrderByDescending((CProductUpdateInfo u) => u.StateUpdateDate).FirstOrDefault((CProductUpdateInfo u) => u.State != EProductUpdateState.NotAvailable) : productUpdatesForProduct.OrderByDescending((CProductUpdateInfo u) => u.StateUpdateDate).FirstOrDefault((CProductUpdateInfo u) => u.State != EProductUpdateState.NotAvailable && u.State == state.Value));
			if (updateInfo == null)
			{
				throw ExceptionFactory.Create("Update [{0}] not found.", _executionArgs.Version);
			}
			return updateInfo;
		}

		private void WriteResult(CProductUpdateInfo updateInfo, string downloadedPath)
		{
			CInputXmlData cInputXmlData = new CInputXmlData("UpdateInfo");
			// The version goes in both as a string and in the structured form VersionHelper
			// writes.
			cInputXmlData.SetString("Version", updateInfo.Version.ToString());
			VersionHelper.ToXmlData(updateInfo.Version, cInputXmlData);
			cInputXmlData.SetBool("IsUpgrade", updateInfo.IsUpgrade);
			cInputXmlData.SetString("DownloadedPath", downloadedPath);
			_executionManager.OutputData.InjectChild(cInputXmlData);
		}
	}
}
