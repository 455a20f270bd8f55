/*
 * Maps a CryptType value to the decryptor that matches it, together with an identifier that only
 * the RSAFreak case uses.
 */
using System;
using System.Security.Cryptography;

using Cyleno.Backup.Common.Annotations;

namespace Cyleno.EndPoint.Configurator
{
    public static class Decryptors
    {
        [CanBeNull]
        public static IDecryptor ProvideDecryptor(CryptType cryptType, Guid id)
        {
            switch (cryptType)
            {
                // None yields no decryptor at all, which differs from NoEncryption, which yields
                // an EmptyDecryptor; callers must handle the null.
                case CryptType.None:
                    return null;
                case CryptType.NoEncryption:
                    return new EmptyDecryptor();
                case CryptType.Des:
                    return DesDecryptor.CreateTemp();
                case CryptType.ProtectedDataCurrentUser:
                    return new ProtectedDataDecryptor(DataProtectionScope.CurrentUser);
                case CryptType.ProtectedDataLocalMachine:
                    return new ProtectedDataDecryptor(DataProtectionScope.LocalMachine);
                case CryptType.RSAFreak:
                    return RSADecryptor.CreateRSAFreak(id);
            }
            // Any enum value without a case, including an unnamed numeric value, throws
            // NotImplementedException carrying the value's name.
            throw new NotImplementedException(cryptType.ToString());
        }
    }
}
