/*
 * Output for the Argument channel that supports no operation: Parse and every write override throw
 * NotSupportedException, so choosing this output on a command line or writing any value through it
 * fails at once.
 */
using System;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class ArgumentExecutionOutput : ExecutionOutput
    {
        public ArgumentExecutionOutput()
            : base(ExecutionIOKind.Argument)
        {
        }

        /// <summary>
        /// The command line is not read at all; the exception is thrown before any argument is
        /// consumed.
        /// </summary>
        public static ArgumentExecutionOutput Parse(ExecutionCommandLine commandLine)
        {
            throw new NotSupportedException();
        }

        protected override void WriteBinaryInt32(Int32 value)
        {
            throw new NotSupportedException();
        }

        protected override void WriteTextInt32(Int32 value)
        {
            throw new NotSupportedException();
        }

        protected override void WriteBinaryString(String value)
        {
            throw new NotSupportedException();
        }

        protected override void WriteAllText(String value)
        {
            throw new NotSupportedException();
        }

        protected override void WriteDataAsBinary(Byte[] data)
        {
            throw new NotSupportedException();
        }

        protected override void WriteDataAsText(Byte[] data)
        {
            throw new NotSupportedException();
        }
    }
}
