using System;
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class EmptyDecryptor : IDecryptor
    {
        /// <summary>
        /// Returns the same array instance, not a copy, so changes to the result show in the input.
        /// </summary>
        public byte[] Decrypt(byte[] encryptedData)
        {
            //EP doesn't support encryption. It just dumps the info as is.
            return encryptedData;
        }

        public void Dispose()
        {
        }

        public CryptType Type { get { return CryptType.NoEncryption; } }
    }
}
