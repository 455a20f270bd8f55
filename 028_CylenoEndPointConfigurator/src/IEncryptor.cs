using System;

namespace Cyleno.EndPoint.Configurator
{
    /// <summary>
    /// Specifies encryption type
    /// </summary>
    public enum CryptType
    {
        /// <summary>
        /// No encryption is required
        /// </summary>
        None = 0,
        /// <summary>
        /// Separate value from None with its own meaning; code comparing against None will not
        /// match it.
        /// </summary>
        NoEncryption = 10,
        /// <summary>
        /// DES encryption
        /// </summary>
        Des = 20,
        /// <summary>
        /// ProtectedData with DataProtectionScope.CurrentUser
        /// </summary>
        ProtectedDataCurrentUser = 30,
        /// <summary>
        /// ProtectedData with DataProtectionScope.LocalMachine
        /// </summary>
        ProtectedDataLocalMachine = 31,
        /// <summary>
        /// RSA encryption
        /// </summary>
        RSAFreak = 40,
    }

    /// <summary>
    /// Provides data encryption
    /// </summary>
    public interface IEncryptor : IDisposable
    {
        /// <summary>
        /// Return encryption type
        /// </summary>
        CryptType Type { get; }

        /// <summary>
        /// Encrypts data
        /// </summary>
        /// <param name="decryptedData">Data to encrypt</param>
        /// <returns>Encrypted data</returns>
        byte[] Encrypt(byte[] decryptedData);
    }
}
