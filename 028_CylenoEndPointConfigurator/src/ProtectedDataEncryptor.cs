/*
 * Encrypts with the Windows Data Protection API in a fixed scope with no extra entropy;
 * CurrentUser output can be decrypted only by the same user, and LocalMachine output only on the
 * same machine.
 */
using System;
using System.Security.Cryptography;
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class ProtectedDataEncryptor : IEncryptor
    {
        private readonly DataProtectionScope _scope;

        public ProtectedDataEncryptor(DataProtectionScope scope)
        {
            _scope = scope;
        }

        /// <summary>
        /// Holds no resources, so disposal does nothing.
        /// </summary>
        public void Dispose()
        {
        }

        public Byte[] Encrypt(Byte[] decryptedData)
        {
            return ProtectedData.Protect(decryptedData, null, _scope);
        }

        public CryptType Type
        {
            get
            {
                // Scopes other than these two throw NotSupportedException.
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
