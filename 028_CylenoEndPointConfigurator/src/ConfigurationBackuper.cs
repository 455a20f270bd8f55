/*
 * Exports the single existing endpoint backup job as XML. Perform fetches the job through
 * JobFactory, turns it into a JobInfo with JobDisassembler using the crypt type from the save
 * arguments, and injects the result into the execution manager's output data. The stop handle is
 * checked before each of these steps.
 */
using Cyleno.Backup.Core;
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator {
    internal sealed class ConfigurationBackuper : IPerformer {
        private readonly ExecutionManager _executionManager;
        private readonly SaveConfigurationExecutionArgs _executionArgs;
        private readonly LogScope Log = LogScope.TypePrefix<ConfigurationBackuper>();

        public ConfigurationBackuper(ExecutionManager executionManager) {
            Log.Message("Initialization.");
            _executionManager = executionManager.CheckArgumentNullException("executionManager");
            // Any other parameter type throws InvalidCastException here.
            _executionArgs = (SaveConfigurationExecutionArgs)_executionManager.Parameters;
        }

        public void Perform() {
            Log.Message("Performing...");
            _executionManager.CheckStopHandle();
            var job = JobFactory.GetBackupJob();
            _executionManager.CheckStopHandle();
            JobInfo info = JobDisassembler.Disassemble(job, _executionArgs.CryptType);
            _executionManager.CheckStopHandle();
            _executionManager.OutputData.InjectChild(info.ToXmlData());
            Log.Message("Operation completed successfully.");
        }
    }
}
