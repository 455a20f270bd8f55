/*
 * Builds the arguments for the ResolveVersion execution mode. Parse reads no command-line
 * arguments for this mode.
 */
using Cyleno.Backup.Core;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class ResolveVersionExecutionArgs : ExecutionArgs
    {
        #region Creators

        internal ResolveVersionExecutionArgs()
            : base(ExecutionMode.ResolveVersion)
        {
        }

        public static ResolveVersionExecutionArgs Parse(ExecutionCommandLine commandLine)
        {
            return new ResolveVersionExecutionArgs();
        }
        #endregion
    }
}
