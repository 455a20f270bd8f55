/*
 * Writes a single value to the process's standard output, as raw bytes through a BinaryWriter or
 * as text through Console.Out, in the same formats FileExecutionInput reads.
 */
using System;
using System.IO;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class StandartExecutionOutput : ExecutionOutput
    {
        public StandartExecutionOutput()
            : base(ExecutionIOKind.Standart)
        {
        }

        public static StandartExecutionOutput Parse(ExecutionCommandLine commandLine)
        {
            return new StandartExecutionOutput();
        }

        protected override void WriteBinaryInt32(Int32 value)
        {
            using (BinaryWriter writer = new BinaryWriter(Console.OpenStandardOutput()))
            {
                writer.Write(value);
            }
        }

        protected override void WriteTextInt32(Int32 value)
        {
            // No newline is added, so the output is exactly the number's text.
            Console.Out.Write(value);
        }

        protected override void WriteBinaryString(String value)
        {
            using (BinaryWriter writer = new BinaryWriter(Console.OpenStandardOutput()))
            {
                writer.Write(value);
            }
        }

        protected override void WriteAllText(String value)
        {
            Console.Out.Write(value);
        }

        protected override void WriteDataAsBinary(Byte[] data)
        {
            using (BinaryWriter writer = new BinaryWriter(Console.OpenStandardOutput()))
            {
                // Length-prefixed: four bytes of length, then the data; a null array throws when
                // Length is read.
                writer.Write(data.Length);
                writer.Write(data, 0, data.Length);
            }
        }

        protected override void WriteDataAsText(Byte[] data)
        {
            // Base64 of the whole array, with no line breaks.
            Console.Out.Write(Convert.ToBase64String(data));
        }
    }
}
