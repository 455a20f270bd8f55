/*
 * Applies a saved settings document to the endpoint's live options. It reads the text named by the
 * execution arguments, parses it into AppSettings, waits for the endpoint services, loads the
 * current options and overlays the non-null settings on them, calling CheckStopHandle before the
 * load and again before parsing.
 */
using System;
using System.Threading;
using Cyleno.Backup.Common;
using Cyleno.Endpoint.Tray.Core;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class AppSettingsRestorer : IPerformer
    {
        private readonly ExecutionManager _executionManager;
        private readonly LoadAppSettingsExecutionArgs _executionArgs;
        private readonly LogScope Log = LogScope.TypePrefix<AppSettingsRestorer>();

        public AppSettingsRestorer(ExecutionManager executionManager)
        {
            Log.Message("Initialization.");

            _executionManager = executionManager.CheckArgumentNullException("executionManager");
            // The cast assumes the manager was started for loading app settings; any other
            // argument type throws InvalidCastException here.
            _executionArgs = (LoadAppSettingsExecutionArgs)_executionManager.Parameters;
        }

        #region IPerformer Members

        public void Perform()
        {
            Log.Message("Performing...");
            _executionManager.CheckStopHandle();
            COutputXmlData setting = LoadData();
            _executionManager.CheckStopHandle();
            AppSettings appSettings = AppSettings.FromXmlData(setting);

            using(EndpointServicesController controller = new EndpointServicesController())
            {
                int cnt = 0;
                // Polls at most 15 times, two seconds apart, so about 30 seconds: cnt runs 0
                // through 14 while the check fails, and the loop ends at 15 or on success.
                // VerifyService runs in either case.
                while (!controller.CheckService() && cnt++ < 15)
                {
                    Thread.Sleep(2000);
                    Log.Message("Waiting for services...");
                }
                controller.VerifyService();
                EndpointOptionsService optionsService = new EndpointOptionsService(controller, _executionManager.UserName);
                // Current options are loaded first so settings left null in the document keep
                // their existing values.
                optionsService.LoadOptions();

                appSettings.ToEndpointOptions(optionsService);
            }

            Log.Message("Operation completed successfully.");
        }

        #endregion

        private COutputXmlData LoadData()
        {
            Log.Message("Loading configuration file...");

            try
            {
                // Read application settings.
                string settings = _executionArgs.ConfigurationInput.ReadText();
                Log.Message("Configuration file successfully loaded: {0}", settings);
                return new COutputXmlData(AppSettings.RootTag, settings);
            }
            catch (Exception ex)
            {
                // Any read or parse failure is rethrown as the config-load error, with the
                // original exception passed along.
                throw ExecutionError.FailedToLoadConfig(ex);
            }
        }
    }
}
