/*
 * Describes where a performer reads its input from and how the data is decoded. On the command
 * line an input is a type token such as Binary, Text or Special. Unless the type is Special, a
 * kind token and any kind-specific tokens follow; a Special input resolves to a fixed location.
 * The public Read methods switch on IOType to reach the concrete kind's binary or text reader, so
 * the kind decides the source and IOType decides the decoding. Every Read method rejects any
 * IOType other than Binary or Text.
 */
using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.IO;

using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Annotations;

namespace Cyleno.EndPoint.Configurator
{
    internal abstract class ExecutionInput
    {
        /// <summary>
        /// Source of the data, fixed at construction by each subclass.
        /// </summary>
        public readonly ExecutionIOKind Kind;

        /// <summary>
        /// Decoding mode, assigned by Parse after the concrete input is built rather than through
        /// the constructor.
        /// </summary>
        public ExecutionIOType IOType;

        protected ExecutionInput(ExecutionIOKind kind)
        {
            this.Kind = kind;
        }

        [CanBeNull]
        public static ExecutionInput TryParse(ExecutionCommandLine commandLine)
        {
            ExecutionIOType type;
            // Returns null when no type token is available; RunBackupExecutionArgs treats that as
            // a run without parameters.
            if (!commandLine.TryGetNextEnum(ExecutionError.InvalidExecutionIOType, out type))
            {
                return null;
            }
            return Parse(type, commandLine);
        }

        [NotNull]
        public static ExecutionInput Parse(ExecutionCommandLine commandLine)
        {
            ExecutionIOType type = commandLine.GetNextEnum<ExecutionIOType>(ExecutionError.InvalidExecutionIOType);
            return Parse(type, commandLine);
        }

        [NotNull]
        private static ExecutionInput Parse(ExecutionIOType type, ExecutionCommandLine commandLine)
        {
            // Special inputs skip the kind token and return early, so this method does not assign
            // their IOType.
            if (type == ExecutionIOType.Special)
            {
                return ParseSpecialInput(commandLine);
            }

            var kind = commandLine.GetNextEnum<ExecutionIOKind>(ExecutionError.InvalidExecutionIOType);
            ExecutionInput input;
            switch (kind)
            {
                case ExecutionIOKind.Argument:
                    input = ArgumentExecutionInput.Parse(commandLine);
                    break;
                case ExecutionIOKind.Standart:
                    input = StandartExecutionInput.Parse(commandLine);
                    break;
                case ExecutionIOKind.Registry:
                    input = RegistryExecutionInput.Parse(commandLine);
                    break;
                case ExecutionIOKind.File:
                    input = FileExecutionInput.Parse(commandLine);
                    break;
                default:
                    throw ExecutionError.InvalidExecutionIOType(kind);
            }
            // Set after the switch, so every kind parsed here gets the type token read from the
            // command line.
            input.IOType = type;
            return input;
        }

        [NotNull]
        private static ExecutionInput ParseSpecialInput(ExecutionCommandLine commandLine)
        {
            var special = commandLine.GetNextEnum<ExecutionIOSpecial>(ExecutionError.InvalidExecutionIOSpecial);
            switch (special)
            {
                // Only LastRemoteConfig is recognised; every other value falls through to
                // InvalidExecutionIOSpecial.
                case ExecutionIOSpecial.LastRemoteConfig:
                    return SpecialPaths.ProvideLastRemoteConfigInput();
            }
            throw ExecutionError.InvalidExecutionIOSpecial(special);
        }

        [Pure]
        public int ReadInt32()
        {
            switch (IOType)
            {
                case ExecutionIOType.Binary:
                    return ReadBinaryInt32();
                case ExecutionIOType.Text:
                    return ReadTextInt32();
                default:
                    throw ExecutionError.NotSupportedFeature(IOType.ToString());
            }
        }

        [Pure]
        public long ReadInt64()
        {
            switch (IOType)
            {
                case ExecutionIOType.Binary:
                    return ReadBinaryInt64();
                case ExecutionIOType.Text:
                    return ReadTextInt64();
                default:
                    throw ExecutionError.NotSupportedFeature(IOType.ToString());
            }
        }

        [Pure]
        public DateTime ReadDateTime()
        {
            switch (IOType)
            {
                case ExecutionIOType.Binary:
                    return ReadBinaryDateTime();
                case ExecutionIOType.Text:
                    return ReadTextDateTime();
                default:
                    throw ExecutionError.NotSupportedFeature(IOType.ToString());
            }
        }

        [NotNull, Pure]
        public string ReadText()
        {
            switch (IOType)
            {
                case ExecutionIOType.Binary:
                    return ReadBinaryString();
                case ExecutionIOType.Text:
                    return ReadAllText();
                default:
                    throw ExecutionError.NotSupportedFeature(IOType.ToString());
            }
        }

        [NotNull, Pure]
        public byte[] ReadData()
        {
            switch (IOType)
            {
                case ExecutionIOType.Binary:
                    return ReadDataFromBinary();
                case ExecutionIOType.Text:
                    return ReadDataFromText();
                default:
                    throw ExecutionError.NotSupportedFeature(IOType.ToString());
            }
        }

        [Pure]
        protected abstract int ReadBinaryInt32();

        [Pure]
        protected abstract int ReadTextInt32();

        [Pure]
        protected abstract long ReadBinaryInt64();

        [Pure]
        protected abstract long ReadTextInt64();

        [NotNull, Pure]
        protected abstract string ReadBinaryString();

        [NotNull, Pure]
        protected abstract string ReadAllText();

        [Pure]
        protected abstract DateTime ReadBinaryDateTime();

        [Pure]
        protected abstract DateTime ReadTextDateTime();

        [NotNull, Pure]
        protected abstract byte[] ReadDataFromBinary();

        [NotNull, Pure]
        protected abstract byte[] ReadDataFromText();
    }

    /// <summary>
    /// Reads from the process's standard input. Each binary read wraps a newly opened stdin stream
    /// in a BinaryReader and disposes it on return, which also disposes that stream; text reads go
    /// through Console.In.
    /// </summary>
    internal sealed class StandartExecutionInput : ExecutionInput
    {
        public StandartExecutionInput() :
            base(ExecutionIOKind.Standart)
        {
        }

        [NotNull]
        public static StandartExecutionInput Parse(ExecutionCommandLine commandLine)
        {
            return new StandartExecutionInput();
        }

        [Pure]
        protected override int ReadBinaryInt32()
        {
            using (var stdinReader = new BinaryReader(Console.OpenStandardInput()))
            {
                // BinaryReader reads four bytes as a little-endian integer; if fewer bytes remain
                // it throws EndOfStreamException.
                return stdinReader.ReadInt32();
            }
        }

        [Pure]
        protected override int ReadTextInt32()
        {
            // ReadLine returns null at end of input, which int.Parse rejects with
            // ArgumentNullException; parsing uses the invariant culture.
            return int.Parse(Console.In.ReadLine(), CultureInfo.InvariantCulture);
        }

        [Pure]
        protected override long ReadBinaryInt64()
        {
            using (var stdinReader = new BinaryReader(Console.OpenStandardInput()))
            {
                return stdinReader.ReadInt64();
            }
        }

        [Pure]
        protected override long ReadTextInt64()
        {
            return long.Parse(Console.In.ReadLine(), CultureInfo.InvariantCulture);
        }

        [NotNull, Pure]
        protected override string ReadBinaryString()
        {
            using (var stdinReader = new BinaryReader(Console.OpenStandardInput()))
            {
                // BinaryReader.ReadString expects a 7-bit encoded length prefix followed by UTF-8
                // bytes, for example 05 then the five bytes of hello.
                return stdinReader.ReadString();
            }
        }

        [NotNull, Pure]
        protected override string ReadAllText()
        {
            return Console.In.ReadToEnd();
        }

        [Pure]
        protected override DateTime ReadBinaryDateTime()
        {
            using (var stdinReader = new BinaryReader(Console.OpenStandardInput()))
            {
                // The eight bytes are taken as a tick count and marked UTC without any conversion.
                long dateTimeUtcTicks = stdinReader.ReadInt64();
                return new DateTime(dateTimeUtcTicks, DateTimeKind.Utc);
            }
        }

        [Pure]
        protected override DateTime ReadTextDateTime()
        {
            // Uses the round-trip format with AdjustToUniversal, so a value carrying an offset is
            // converted to UTC. For example, 12:00 at +02:00 comes back as 10:00 UTC.
            return DateTime.ParseExact(Console.In.ReadLine(), "O", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
        }

        [NotNull, Pure]
        protected override byte[] ReadDataFromBinary()
        {
            using (var stdinReader = new BinaryReader(Console.OpenStandardInput()))
            {
                // The payload is a four-byte little-endian length followed by that many bytes. For
                // example, 03 00 00 00 AA BB CC yields a three-byte array. A negative length makes
                // the array allocation throw OverflowException.
                int length = stdinReader.ReadInt32();
                var stdinData = new byte[length];
                stdinReader.BaseStream.EnsureRead(stdinData, 0, length);
                return stdinData;
            }
        }

        [NotNull, Pure]
        protected override byte[] ReadDataFromText()
        {
            // All remaining stdin is decoded as Base64; any invalid character throws
            // FormatException.
            return Convert.FromBase64String(Console.In.ReadToEnd());
        }
    }

    /// <summary>
    /// Serves a single command-line token as text. Only the text readers work and each binary
    /// reader throws NotImplementedException, so this kind is usable only with IOType Text.
    /// </summary>
    internal sealed class ArgumentExecutionInput : ExecutionInput
    {
        private readonly string _value;

        public ArgumentExecutionInput([NotNull] string value) :
            base(ExecutionIOKind.Argument)
        {
            Contract.Requires(value != null);

            _value = value;
        }

        [NotNull]
        public static ArgumentExecutionInput Parse(ExecutionCommandLine commandLine)
        {
            string value = commandLine.GetNextArgument();
            return new ArgumentExecutionInput(value);
        }

        [Pure]
        protected override int ReadBinaryInt32()
        {
            throw new NotImplementedException();
        }

        [Pure]
        protected override int ReadTextInt32()
        {
            // Uses int.Parse with the current culture, whereas the stdin reader passes the
            // invariant one.
            return int.Parse(_value);
        }

        [Pure]
        protected override long ReadBinaryInt64()
        {
            throw new NotImplementedException();
        }

        [Pure]
        protected override long ReadTextInt64()
        {
            return long.Parse(_value);
        }

        [NotNull, Pure]
        protected override string ReadBinaryString()
        {
            throw new NotImplementedException();
        }

        [NotNull, Pure]
        protected override string ReadAllText()
        {
            // Returns the token unchanged, so a configuration can be passed inline on the command
            // line.
            return _value;
        }

        [Pure]
        protected override DateTime ReadBinaryDateTime()
        {
            throw new NotImplementedException();
        }

        [Pure]
        protected override DateTime ReadTextDateTime()
        {
            return DateTime.ParseExact(_value, "O", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
        }

        [NotNull, Pure]
        protected override byte[] ReadDataFromBinary()
        {
            throw new NotImplementedException();
        }

        [NotNull, Pure]
        protected override byte[] ReadDataFromText()
        {
            return Convert.FromBase64String(_value);
        }
    }
}
