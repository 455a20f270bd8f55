/*
 * Loads a backup job configuration from the supplied input and applies it to the existing backup
 * job. It reads the configuration text, parses it into job info, and rebuilds the job found on the
 * machine under the manager's user name. It then reports the next scheduled run and writes the
 * job, encrypted again, to a local file. Cancellation is polled through the execution manager
 * between steps, and a signalled stop surfaces as an ExecutionError. Reconstruction warnings are
 * stored in the manager's Warnings field. Reporting and dumping are best-effort: their failures
 * are logged, not thrown, except a cancel during the dump.
 */
using System;
using System.Globalization;
using System.Threading;

using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Annotations;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.Endpoint.Tray.Core;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class ConfigurationRestorer : IPerformer
    {
        private readonly LogScope Log = LogScope.TypePrefix<ConfigurationRestorer>();

        [NotNull]
        private readonly ExecutionManager _executionManager;

        [NotNull]
        private readonly LoadConfigurationExecutionArgs _executionArgs;

        public ConfigurationRestorer([NotNull] ExecutionManager executionManager)
        {
            Log.Message("Initialization.");
            _executionManager = executionManager.CheckArgumentNullException("executionManager");

            // The cast assumes the manager was built for LoadConfiguration; any other argument
            // type makes this explicit cast throw InvalidCastException.
            _executionArgs = (LoadConfigurationExecutionArgs) _executionManager.Parameters;
        }

        public void Perform()
        {
            Log.Message("Performing...");
            _executionManager.CheckStopHandle();
            var outputData = LoadData();

            var jobInfo = JobInfo.FromXmlData(outputData);
            _executionManager.CheckStopHandle();

            var job = JobFactory.FindBackupJob();
            _executionManager.CheckStopHandle();
            // Reconstruct takes the job found on the machine plus the parsed info and returns the
            // job used from here on; its warnings go straight into the manager's public Warnings
            // field through the out argument.
            job = JobReconstructor.Reconstruct(job, jobInfo, _executionManager.UserName, out _executionManager.Warnings);

            // Must run before DumpConfigSafe, because WriteInfoToResponse may blank
            // job.ScheduleOptions.NextRun and the dump then serializes that same job object.
            WriteInfoToResponse(job);

            DumpConfigSafe(job);

            Log.Message("Operation completed successfully.");
        }

        /// <summary>
        /// Adds an Info child to the output XML with the next scheduled run. Every exception is
        /// logged and swallowed, so a missing Info element is the only sign of failure.
        /// </summary>
        private void WriteInfoToResponse(CBackupJob job)
        {
            try
            {
                var infoData = new CInputXmlData("Info");

                using (var servicesController = new EndpointServicesController())
                {
                    int i = 0;
                    // Polls the service up to 16 times, with up to 15 two-second sleeps while i
                    // counts 0 to 14, so it waits at most about 30 seconds. VerifyService is then
                    // called whatever CheckService last returned.
                    while (!servicesController.CheckService() && (i++ < 15))
                    {
                        Thread.Sleep(2000);
                        Log.Message("Waiting for services...");
                    }
                    servicesController.VerifyService();

                    var optionsManager = new EndpointOptionsService(servicesController, _executionManager.UserName);
                    optionsManager.LoadOptions();

                    // An empty NextRun marks that no run is pending when scheduled backups are
                    // disabled in the options or the daily schedule is off.
                    if (optionsManager.DisableScheduledBackupsOption || !job.ScheduleOptions.OptionsDaily.Enabled)
                    {
                        job.ScheduleOptions.NextRun = string.Empty;
                    }
                }
                infoData.SetString("NextRunStr", job.ScheduleOptions.NextRun);

                DateTime nextRunDateTime;
                // NextRunStr carries the raw text, possibly empty. NextRun is added only when that
                // text parses; it is read as local time and written in round-trip UTC form. An
                // empty NextRun fails the parse, so only NextRunStr appears.
                if (DateTime.TryParse(job.ScheduleOptions.NextRun, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out nextRunDateTime))
                {
                    infoData.SetString("NextRun", nextRunDateTime.ToUniversalTime().ToString("O"));
                }
                _executionManager.OutputData.InjectChild(infoData);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        [NotNull]
        private COutputXmlData LoadData()
        {
            Log.Message("Loading configuration file...");
            try
            {
                // Any read or decoding failure, whatever its type, is rethrown as
                // ExecutionError.FailedToLoadConfig, so callers see one error kind for bad input.
                string configuration = _executionArgs.ConfigurationInput.ReadText();
                Log.Message("Configuration file successfully loaded: {0}", configuration);

                return new COutputXmlData("JobInfo", configuration);
            }
            catch (Exception ex)
            {
                throw ExecutionError.FailedToLoadConfig(ex);
            }
        }

        /// <summary>
        /// Writes the job, encrypted with local-machine protected data, as XML to the
        /// last-remote-config output. Cancellation is rethrown so that a stop request still aborts
        /// Perform; every other failure is only logged.
        /// </summary>
        private void DumpConfigSafe([NotNull] CBackupJob job)
        {
            try
            {
                Log.Message("Dumping configuration file...");
                _executionManager.CheckStopHandle();

                var jobInfo = JobDisassembler.Disassemble(job, CryptType.ProtectedDataLocalMachine);
                _executionManager.CheckStopHandle();

                var outputData = jobInfo.ToXmlData();
                _executionManager.CheckStopHandle();

                var lastConfig = SpecialPaths.ProvideLastRemoteConfigOutput();
                lastConfig.WriteText(outputData.Root.OuterXml);
                Log.Message("Configuration file successfully dumped: {0}", lastConfig.FileName);
            }
            catch (ExecutionError exeError)
            {
                if (exeError.ExecutionResult == ExecutionResult.CanceledByUser)
                {
                    throw;
                }
                Log.Exception(exeError, "Failed to dump configuration file.");
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Failed to dump configuration file.");
            }
        }
    }
}
