/*
 * Holds the parsed arguments for the CollectLogs mode: one ExecutionIOType that says whether the
 * log archive is returned as is or Base64-encoded.
 */
using System;
using Cyleno.Backup.Common;
namespace Cyleno.EndPoint.Configurator
{
	internal sealed class CollectLogsExecutionArgs : ExecutionArgs
	{
		public readonly ExecutionIOType ArchiveEncoding;
		internal CollectLogsExecutionArgs(ExecutionIOType archiveEncoding) : base(ExecutionMode.CollectLogs)
		{
			this.ArchiveEncoding = archiveEncoding;
		}
		public static CollectLogsExecutionArgs Parse(ExecutionCommandLine commandLine)
		{
			// If the next token is not an ExecutionIOType, ExecutionError.InvalidExecutionIOType
			// turns it into the reported error.
			ExecutionIOType next = commandLine.GetNextEnum<ExecutionIOType>(new Func<Exception, string, Exception>(ExecutionError.InvalidExecutionIOType));
			return new CollectLogsExecutionArgs(next);
		}
	}
}
