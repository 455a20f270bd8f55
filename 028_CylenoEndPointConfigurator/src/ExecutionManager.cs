/*
 * Holds the shared state of one configurator run: the parsed arguments, a stop event used for
 * cancellation, the XML root that performers add results to, and warnings from job reconstruction.
 * GetPerformer maps the argument mode to the performer for it and passes itself along. The
 * performer then reads Parameters, polls CheckStopHandle between steps and injects its output.
 * Disposing signals the stop event, so any later CheckStopHandle call fails as a cancellation.
 */
using System;
using System.Diagnostics.Contracts;
using System.Threading;

using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Annotations;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class ExecutionManager : IDisposable
    {
        private readonly LogScope Log = LogScope.TypePrefix<ExecutionManager>();

        [NotNull]
        public readonly ExecutionArgs Parameters;

        [NotNull]
        public readonly ManualResetEvent StopHandle;

        [NotNull]
        public readonly CInputXmlData OutputData;

        /// <summary>
        /// Null until a performer fills it; ConfigurationRestorer assigns it through the out
        /// argument of job reconstruction.
        /// </summary>
        [CanBeNull]
        public Exception[] Warnings;

        /// <summary>
        /// Fixed to Configurator by the constructor; performers pass it on to service and option
        /// calls.
        /// </summary>
        [NotNull]
        public string UserName { get; private set; }

        public ExecutionManager([NotNull] ExecutionArgs parameters,
                                [NotNull] ManualResetEvent stopHandle,
                                [NotNull] CInputXmlData outputData)
        {
            Contract.Requires(stopHandle != null);
            Contract.Requires(outputData != null);

            Log.Message("Initialization.");
            Parameters = parameters.CheckArgumentNullException("parameters");
            StopHandle = stopHandle.CheckArgumentNullException("stopHandle");
            OutputData = outputData.CheckArgumentNullException("outputData");

            UserName = "Configurator";
        }

        public void Dispose()
        {
            StopHandle.Set();
        }

        /// <summary>
        /// Each performer casts Parameters to its own argument type. This works because
        /// ExecutionArgs.Parse builds the subclass whose mode matches.
        /// </summary>
        public IPerformer GetPerformer()
        {
            Log.Message("Choice performer for execution mode: {0}.", Parameters.Mode);
            CheckStopHandle();
            switch (Parameters.Mode)
            {
                case ExecutionMode.SaveConfiguration:
                    return new ConfigurationBackuper(this);

                case ExecutionMode.LoadConfiguration:
                    return new ConfigurationRestorer(this);

                case ExecutionMode.SaveAppSettings:
                    return new AppSettingsBackuper(this);

                case ExecutionMode.LoadAppSettings:
                    return new AppSettingsRestorer(this);

                case ExecutionMode.RunBackup:
                    return new BackupJobRunner(this);

                case ExecutionMode.StopBackup:
                    return new BackupJobStopper(this);

                case ExecutionMode.GetSessionsInfo:
                    return new SessionsCollector(this);

                case ExecutionMode.CollectLogs:
                    return new LogsCollector(this);

                case ExecutionMode.ResolveVersion:
                    return new VersionResolver(this);

                case ExecutionMode.DownloadUpdate:
                    return new UpdateDownloader(this);

                case ExecutionMode.InitializeRsaSession:
                    return new RsaSessionInitializer(this);

                case ExecutionMode.SetContract:
                    return new ContractSetter(this);
            }
            throw ExecutionError.InvalidExecutionMode(Parameters.Mode);
        }

        public void CheckStopHandle()
        {
            // WaitOne with a zero timeout only polls the event and never blocks. Once the event is
            // signalled, for example by Dispose, every call throws CanceledByUser.
            if (StopHandle.WaitOne(0))
            {
                throw ExecutionError.CanceledByUser();
            }
        }
    }
}
