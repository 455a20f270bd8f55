/*
 * Decrypts with the Windows Data Protection API in the scope fixed at construction, using no extra
 * entropy, and reports the matching CryptType.
 */
using System;
using System.Security.Cryptography;
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class ProtectedDataDecryptor : IDecryptor
    {
        private readonly DataProtectionScope _scope;

        public ProtectedDataDecryptor(DataProtectionScope scope)
        {
            _scope = scope;
        }

        /// <summary>
        /// Nothing to release; the type holds only the scope.
        /// </summary>
        public void Dispose()
        {
        }

        public Byte[] Decrypt(Byte[] encryptedData)
        {
            return ProtectedData.Unprotect(encryptedData, null, _scope);
        }

        public CryptType Type
        {
            get
            {
                // Only CurrentUser and LocalMachine map to a CryptType; any other scope throws
                // NotSupportedException when Type is read.
                switch (_scope)
                {
                    case DataProtectionScope.CurrentUser:
                        return CryptType.ProtectedDataCurrentUser;
                    case DataProtectionScope.LocalMachine:
                        return CryptType.ProtectedDataLocalMachine;
                    default:
                        throw new NotSupportedException(_scope.ToString());
                }
            }
        }
    }
}
