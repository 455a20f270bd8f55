/*
 * Carries the registry key path and value name used as an execution input source. Parse takes the
 * next two command-line arguments in order, key first and then value name. The constructor rejects
 * a null or empty value for either one.
 */
using System;
using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Impl;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class RegistryExecutionInput : ExecutionInput
    {
        public readonly string RegistryKey;
        public readonly string ValueName;

        RegistryExecutionInput(string registryKey, string valueName)
            : base(ExecutionIOKind.Registry)
        {
            RegistryKey = Exceptions.CheckArgumentNullOrEmptyException(registryKey, "registryKey");
            ValueName = Exceptions.CheckArgumentNullOrEmptyException(valueName, "valueName");
        }

        #region Parse
        public static RegistryExecutionInput Parse(ExecutionCommandLine commandLine)
        {
            string registryKey = commandLine.GetNextArgument();
            string valueName = commandLine.GetNextArgument();
            return new RegistryExecutionInput(registryKey, valueName);
        }
        #endregion

        #region Read
        protected override int ReadBinaryInt32()
        {
            throw new NotImplementedException();
        }
        protected override int ReadTextInt32()
        {
            throw new NotImplementedException();
        }

        protected override long ReadBinaryInt64()
        {
            throw new NotImplementedException();
        }
        protected override long ReadTextInt64()
        {
            throw new NotImplementedException();
        }

        protected override string ReadBinaryString()
        {
            throw new NotImplementedException();
        }
        protected override string ReadAllText()
        {
            throw new NotImplementedException();
        }

        protected override DateTime ReadBinaryDateTime()
        {
            throw new NotImplementedException();
        }
        protected override DateTime ReadTextDateTime()
        {
            throw new NotImplementedException();
        }

        protected override byte[] ReadDataFromBinary()
        {
            throw new NotImplementedException();
        }
        protected override byte[] ReadDataFromText()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
