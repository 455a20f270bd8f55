/*
 * Arguments for the InitializeRsaSession mode: one GUID, which Parse takes from the next
 * command-line argument, passing InvalidExecutionParam along to GetNextGuid.
 */
using System;
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class InitializeRsaSessionExecutionArgs : ExecutionArgs
    {
        public readonly Guid Id;

        internal InitializeRsaSessionExecutionArgs(Guid id) : base(ExecutionMode.InitializeRsaSession)
        {
            Id = id;
        }

        public static InitializeRsaSessionExecutionArgs Parse(ExecutionCommandLine commandLine)
        {
            Guid id = commandLine.GetNextGuid(ExecutionError.InvalidExecutionParam);
            return new InitializeRsaSessionExecutionArgs(id);
        }
    }
}
