/*
 * Encryptor for the NoEncryption crypt type. Encrypt hands back the very array it was given, so
 * later changes to either are shared, and Dispose has nothing to release.
 */
using System;
using System.Diagnostics.Contracts;

using Cyleno.Backup.Common.Annotations;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class EmptyEncryptor : IEncryptor
    {
        [NotNull]
        public byte[] Encrypt([NotNull]byte[] decryptedData)
        {
            return decryptedData;
        }

        public void Dispose()
        {
        }
        public CryptType Type
        {
            get { return CryptType.NoEncryption; }
        }
    }
}
