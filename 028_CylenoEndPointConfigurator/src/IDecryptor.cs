using System;

namespace Cyleno.EndPoint.Configurator
{
    /// <summary>
    /// Provides data decryption
    /// </summary>
    public interface IDecryptor : IDisposable
    {
        /// <summary>
        /// Return encryption type
        /// </summary>
        CryptType Type { get; }

        /// <summary>
        /// Decrypts data
        /// </summary>
        /// <param name="encryptedData">Data to decrypt</param>
        /// <returns>Decrypted data</returns>
        byte[] Decrypt(byte[] encryptedData);
    }
}
