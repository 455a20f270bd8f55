/*
 * Holds the parsed arguments for the LoadConfiguration mode, which consist of one ExecutionInput
 * for the configuration.
 */
using Cyleno.Backup.Common;
namespace Cyleno.EndPoint.Configurator
{
	internal sealed class LoadConfigurationExecutionArgs : ExecutionArgs
	{
		public readonly ExecutionInput ConfigurationInput;
		/// <summary>
		/// The constructor is private, so Parse is the only way to create these arguments.
		/// </summary>
		private LoadConfigurationExecutionArgs(ExecutionInput configurationInput) : base(ExecutionMode.LoadConfiguration)
		{
			this.ConfigurationInput = configurationInput;
		}
		public static LoadConfigurationExecutionArgs Parse(ExecutionCommandLine commandLine)
		{
			ExecutionInput configurationInput = ExecutionInput.Parse(commandLine);
			return new LoadConfigurationExecutionArgs(configurationInput);
		}
	}
}
