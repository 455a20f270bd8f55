/*
 * Encrypts byte arrays with DES under a fixed 64-bit key and IV. The key and IV are given as
 * ulongs and turned into the 8-byte arrays DES needs, and the DES provider and its encryptor are
 * built once in the constructor. Each Encrypt call then pipes its input through that shared
 * transform. Disposing the encryptor releases both objects together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class DesEncryptor : IEncryptor
    {
        readonly ICryptoTransform _encryptionTransform;

        public static DesEncryptor CreateTemp()
        {
            return new DesEncryptor(12382257655957597175, 6596153987748528712);
        }

        /// <summary>
        /// Holds the provider and the transform so that a single Dispose call releases both.
        /// </summary>
        readonly CDisposableList _disposables = new CDisposableList(2, false);

        public DesEncryptor(ulong desKey, ulong desVector)
        {
            // BitConverter writes the 8 bytes of each ulong in machine byte order, which gives the
            // 64-bit key and IV that DES expects.
            byte[] key = BitConverter.GetBytes(desKey);
            byte[] iv = BitConverter.GetBytes(desVector);

            var providerDes = _disposables.Add(new DESCryptoServiceProvider());
            // With zero padding the output rounds up to the 8-byte block size, so 13 input bytes
            // produce 16 encrypted bytes.
            providerDes.Padding = PaddingMode.Zeros;

            _encryptionTransform = _disposables.Add(providerDes.CreateEncryptor(key, iv));
        }

        public void Dispose()
        {
            _disposables.Dispose();
        }

        public byte[] Encrypt(byte[] decryptedData)
        {
            using (MemoryStream input = new MemoryStream(decryptedData))
            using (MemoryStream ms = new MemoryStream(1024))
            //it seems there is no way to create CryptoStream in stateless way. At least i wasn't able to solve it
            using (var cs = new CryptoStream(ms, _encryptionTransform, CryptoStreamMode.Write))
            {
                input.CopyTo(cs);
                // Encrypts and writes the final, padded block; without this call the last partial
                // block would be missing from ms.
                cs.FlushFinalBlock();
                //use cloned buffer as the stream will be disposed
                return ms.ToArray();
            }
        }

        public CryptType Type { get { return CryptType.Des; } }
    }
}
