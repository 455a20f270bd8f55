/*
 * Wraps an RSA private key so that data encrypted with the matching public key can be decrypted,
 * and reports its kind as CryptType.RSAFreak.
 */
using System; 
using System.IO;
using System.Security.Cryptography;
namespace Cyleno.EndPoint.Configurator
{
	internal sealed class RSADecryptor : IDecryptor, IDisposable
    {
        private readonly bool _oaep;
        private readonly RSACryptoServiceProvider _provider;
        /// <summary>
        /// Reads the stored key data for the given id and removes its DPAPI protection in
        /// CurrentUser scope, so only the same Windows user can unprotect it. It then builds a
        /// 4096-bit decryptor that uses OAEP padding.
        /// </summary>
        public static RSADecryptor CreateRSAFreak(Guid id)
        {
            var input = SpecialPaths.ProvideRsaPrivateKeyInput(id);
            var encryptedKey = input.ReadData();
            using (var prot = new ProtectedDataDecryptor(DataProtectionScope.CurrentUser))
            {
                encryptedKey = prot.Decrypt(encryptedKey);
            }

            return new RSADecryptor(encryptedKey, 4096, true);
        }

        public RSADecryptor(byte[] privateKey, int keySize, bool oaep)
        {
            _oaep = oaep;

            var mem = new MemoryStream(privateKey);
            RSAParameters prm = new RSAParameters();
            RSAHelper.ReadKeyFromStream(mem, ref prm);

            _provider = new RSACryptoServiceProvider(keySize);
            _provider.ImportParameters(prm);
        }

        public void Dispose()
        {
            _provider.Dispose();
        }

        public Byte[] Decrypt(Byte[] encryptedData)
        {
            // With _oaep true the provider expects OAEP padding, and otherwise PKCS#1 v1.5
            // padding, so the flag must match how the data was encrypted.
            return _provider.Decrypt(encryptedData, _oaep);
        }

        public CryptType Type
        {
            get { return CryptType.RSAFreak; }
        }
    }
}
