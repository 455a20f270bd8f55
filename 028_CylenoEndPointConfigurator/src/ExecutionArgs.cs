/*
 * Turns the command line into a typed argument object. The first token picks an ExecutionMode, and
 * the matching subclass's Parse consumes the tokens that mode needs from the same
 * ExecutionCommandLine cursor. Each subclass shown passes its own mode to the base constructor, so
 * Mode agrees with the concrete type. ExecutionManager relies on that when it picks a performer,
 * and performers cast Parameters back to the subclass they expect.
 */
using System.Diagnostics.Contracts;

using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Annotations;

namespace Cyleno.EndPoint.Configurator
{
    internal abstract class ExecutionArgs
    {
        /// <summary>
        /// Set once by the subclass constructor; ExecutionManager.GetPerformer switches on it to
        /// pick the performer.
        /// </summary>
        public readonly ExecutionMode Mode;

        protected ExecutionArgs(ExecutionMode mode)
        {
            this.Mode = mode;
        }

        [NotNull]
        public static ExecutionArgs Parse(ExecutionCommandLine commandLine)
        {
            Log.Message("Parsing command line arguments.");
            var mode = commandLine.GetNextEnum<ExecutionMode>(ExecutionError.InvalidExecutionMode);
            switch (mode)
            {
                case ExecutionMode.SaveConfiguration:
                    return SaveConfigurationExecutionArgs.Parse(commandLine);

                case ExecutionMode.LoadConfiguration:
                    return LoadConfigurationExecutionArgs.Parse(commandLine);

                case ExecutionMode.SaveAppSettings:
                    return SaveAppSettingsExecutionArgs.Parse(commandLine);

                case ExecutionMode.LoadAppSettings:
                    return LoadAppSettingsExecutionArgs.Parse(commandLine);

                case ExecutionMode.RunBackup:
                    return RunBackupExecutionArgs.Parse(commandLine);

                case ExecutionMode.StopBackup:
                    return StopBackupExecutionArgs.Parse(commandLine);

                case ExecutionMode.GetSessionsInfo:
                    return GetSessionsInfoExecutionArgs.Parse(commandLine);

                case ExecutionMode.CollectLogs:
                    return CollectLogsExecutionArgs.Parse(commandLine);

                case ExecutionMode.ResolveVersion:
                    return ResolveVersionExecutionArgs.Parse(commandLine);

                case ExecutionMode.DownloadUpdate:
                    return DownloadUpdateExecutionArgs.Parse(commandLine);

                case ExecutionMode.InitializeRsaSession:
                    return InitializeRsaSessionExecutionArgs.Parse(commandLine);

                case ExecutionMode.SetContract:
                    return SetContractExecutionArgs.Parse(commandLine);
            }
            // Reached when the parsed mode has no case in the switch above.
            throw ExecutionError.InvalidExecutionMode(mode);
        }
    }

    /// <summary>
    /// This mode consumes no tokens after the mode token.
    /// </summary>
    internal sealed class SaveAppSettingsExecutionArgs : ExecutionArgs
    {
        internal SaveAppSettingsExecutionArgs() :
            base(ExecutionMode.SaveAppSettings)
        {
        }

        [NotNull]
        public static SaveAppSettingsExecutionArgs Parse([NotNull] ExecutionCommandLine commandLine)
        {
            Contract.Requires(commandLine != null);
            Contract.Ensures(Contract.Result<SaveAppSettingsExecutionArgs>() != null);

            return new SaveAppSettingsExecutionArgs();
        }
    }

    internal sealed class LoadAppSettingsExecutionArgs : ExecutionArgs
    {
        /// <summary>
        /// Where the settings are read from. It is mandatory for this mode because
        /// ExecutionInput.Parse is used rather than TryParse.
        /// </summary>
        public readonly ExecutionInput ConfigurationInput;

        private LoadAppSettingsExecutionArgs([NotNull] ExecutionInput configurationInput) :
            base(ExecutionMode.LoadAppSettings)
        {
            Contract.Requires(configurationInput != null);

            this.ConfigurationInput = configurationInput;
        }

        [NotNull]
        public static LoadAppSettingsExecutionArgs Parse([NotNull] ExecutionCommandLine commandLine)
        {
            Contract.Requires(commandLine != null);
            Contract.Ensures(Contract.Result<LoadAppSettingsExecutionArgs>() != null);

            var configurationInput = ExecutionInput.Parse(commandLine);
            return new LoadAppSettingsExecutionArgs(configurationInput);
        }
    }

    internal sealed class RunBackupExecutionArgs : ExecutionArgs
    {
        /// <summary>
        /// Null when no input description follows the mode on the command line.
        /// </summary>
        public readonly ExecutionInput ParameterizedInput;

        private RunBackupExecutionArgs([CanBeNull] ExecutionInput parameterizedInput) :
            base(ExecutionMode.RunBackup)
        {
            Contract.Ensures(this.IsParameterized == (parameterizedInput != null));

            ParameterizedInput = parameterizedInput;
        }

        public bool IsParameterized
        {
            [Pure]
            get
            {
                return ParameterizedInput != null;
            }
        }

        [NotNull]
        public static RunBackupExecutionArgs Parse([NotNull] ExecutionCommandLine commandLine)
        {
            Contract.Requires(commandLine != null);
            Contract.Ensures(Contract.Result<RunBackupExecutionArgs>() != null);

            // TryParse returns null when no further input type token can be read, which makes the
            // input optional; a token that is present leads into the full input grammar.
            ExecutionInput parameterizedInput = ExecutionInput.TryParse(commandLine);
            return new RunBackupExecutionArgs(parameterizedInput);
        }
    }

    internal sealed class StopBackupExecutionArgs : ExecutionArgs
    {
        private StopBackupExecutionArgs() :
            base(ExecutionMode.StopBackup)
        {
        }

        public static StopBackupExecutionArgs Parse([NotNull] ExecutionCommandLine commandLine)
        {
            Contract.Requires(commandLine != null);
            Contract.Ensures(Contract.Result<StopBackupExecutionArgs>() != null);

            return new StopBackupExecutionArgs();
        }
    }

    internal sealed class SetContractExecutionArgs : ExecutionArgs
    {
        public readonly string ContractId;
        public readonly string ContractDate;

        internal SetContractExecutionArgs(string contractId, string contractDate) :
            base(ExecutionMode.SetContract)
        {
            ContractId = contractId;
            ContractDate = contractDate;
        }

        [NotNull]
        public static SetContractExecutionArgs Parse([NotNull] ExecutionCommandLine commandLine)
        {
            // Two positional arguments, the identifier first and the date second; ContractSetter
            // encrypts each one as given.
            var contractId = commandLine.GetNextArgument();
            var contractDate = commandLine.GetNextArgument();

            return new SetContractExecutionArgs(contractId, contractDate);
        }
    }
}
