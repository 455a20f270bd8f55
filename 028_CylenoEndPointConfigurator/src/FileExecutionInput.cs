/*
 * Reads one value from a named file in binary or text form for the execution input abstraction.
 * Every read opens the file from its start and disposes it afterwards, so a file holds a single
 * value and repeated reads return the same one. Text reads use the system default encoding unless
 * a byte order mark says otherwise, and parse numbers with the invariant culture.
 */
using System;
using System.IO;
using System.Text;
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class FileExecutionInput : ExecutionInput
    {
        public readonly String FileName;

        public FileExecutionInput(String fileName)
            : base(ExecutionIOKind.File)
        {
            FileName = fileName.CheckArgumentNullOrEmptyException("fileName");
        }

        public static FileExecutionInput Parse(ExecutionCommandLine commandLine)
        {
            // The argument that follows is taken as the path; the constructor rejects a null or
            // empty value.
            String fileName = commandLine.GetNextArgument();
            return new FileExecutionInput(fileName);
        }

        protected override Int32 ReadBinaryInt32()
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(FileName)))
            {
                return reader.ReadInt32();
            }
        }

        protected override Int32 ReadTextInt32()
        {
            using (StreamReader reader = new StreamReader(FileName, Encoding.Default, true))
            {
                // Only the first line is parsed, so a file starting with "42" returns 42 whatever
                // follows; an empty file makes ReadLine return null and Int32.Parse throw.
                return Int32.Parse(reader.ReadLine(), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        protected override Int64 ReadBinaryInt64()
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(FileName)))
            {
                return reader.ReadInt64();
            }
        }

        protected override Int64 ReadTextInt64()
        {
            using (StreamReader reader = new StreamReader(FileName, Encoding.Default, true))
            {
                return Int64.Parse(reader.ReadLine(), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        protected override String ReadBinaryString()
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(FileName)))
            {
                return reader.ReadString();
            }
        }

        protected override String ReadAllText()
        {
            using (StreamReader reader = new StreamReader(FileName, Encoding.Default, true))
            {
                return reader.ReadToEnd();
            }
        }
        
        protected override DateTime ReadBinaryDateTime()
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(FileName)))
            {
                // The eight bytes are a tick count, and the result is always tagged as UTC.
                return new DateTime(reader.ReadInt64(), DateTimeKind.Utc);
            }
        }

        protected override DateTime ReadTextDateTime()
        {
            using (StreamReader reader = new StreamReader(FileName, Encoding.Default, true))
            {
                // Expects the round-trip "O" format on the first line; any offset in it is
                // converted, so the result is in UTC.
                return DateTime.ParseExact(reader.ReadLine(), "O", System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.AdjustToUniversal);
            }
        }

        protected override Byte[] ReadDataFromBinary()
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(FileName)))
            {
                // Layout is a four-byte length followed by that many bytes, as
                // StandartExecutionOutput.WriteDataAsBinary writes it; a negative length makes the
                // array allocation throw.
                Int32 dataLength = reader.ReadInt32();

                Byte[] data = new Byte[dataLength];
                reader.BaseStream.EnsureRead(data, 0, dataLength);

                return data;
            }
        }

        protected override Byte[] ReadDataFromText()
        {
            using (StreamReader reader = new StreamReader(FileName, Encoding.Default, true))
            {
                // The whole file, not just its first line, must be one Base64 string.
                return Convert.FromBase64String(reader.ReadToEnd());
            }
        }
    }
}
