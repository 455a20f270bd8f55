/*
 * Holds a username and password as byte arrays for storage in XML under RootTag. Encrypt turns
 * strings into bytes, passing only the password through the supplied encryptor; Decrypt reverses
 * this, again using the caller's decryptor only for the password. ToXmlData and FromXmlData move
 * the two arrays to and from UserName and Password elements, omitting any array that is null.
 */
using System;
using System.Text;
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator
{
    public sealed class EncryptedCredentialsInfo
    {
        public const String RootTag      = "EncryptedCredentialsInfo";

        private const String UserNameTag = "UserName";
        private const String PasswordTag = "Password";

        /// <summary>
        /// Null and empty arrays differ: null decrypts to a null string, an empty array to
        /// String.Empty without calling the decryptor.
        /// </summary>
        public readonly Byte[] UserName;
        public readonly Byte[] Password;

        private EncryptedCredentialsInfo(Byte[] encryptedUserName, Byte[] encryptedpassword)
        {
            UserName = encryptedUserName;
            Password = encryptedpassword;
        }

        public CInputXmlData ToXmlData()
        {
            CInputXmlData xmlData = new CInputXmlData(RootTag);

            if (UserName != null)
                xmlData.SetBytes(UserNameTag, UserName);
            if (Password != null)
                xmlData.SetBytes(PasswordTag, Password);

            return xmlData;
        }

        public static EncryptedCredentialsInfo FromXmlData(COutputXmlData data)
        {
            // A missing element yields null rather than an object with two null arrays, so callers
            // can pass FindChild results straight in.
            if (data == null)
                return null;

            Byte[] encryptedUserName = data.FindBytes(UserNameTag, null);
            Byte[] encryptedpassword = data.FindBytes(PasswordTag, null);

            return new EncryptedCredentialsInfo(encryptedUserName, encryptedpassword);
        }
        
        public CCredentials Decrypt(IDecryptor decryptor)
        {
            String userName, password;
            Decrypt(decryptor, out userName, out password);
            // A null or empty username means no credentials, even when a password was stored.
            if (String.IsNullOrEmpty(userName))
                return null;
            return new CCredentials(userName, password);
        }

        public void Decrypt(IDecryptor decryptor, out String userName, out String password)
        {
            decryptor.CheckArgumentNullException("decryptor");

            userName = DecryptUserName();
            password = DecryptPassword(decryptor);
        }

        private String DecryptUserName()
        {
            // The username goes through EmptyDecryptor rather than the caller's decryptor,
            // matching Encrypt, which stores it as plain UTF-8 bytes without the encryptor.
            return Decrypt(new EmptyDecryptor(), UserName);
        }

        private String DecryptPassword(IDecryptor decryptor)
        {
            return Decrypt(decryptor, Password);
        }

        private static String Decrypt(IDecryptor decryptor, Byte[] data)
        {
            if (data == null)
                return null;
            if (data.Length == 0)
                return String.Empty;

            // Trailing NUL characters are removed after UTF-8 decoding, so bytes that decode to
            // "abc\0\0" give "abc".
            return Encoding.UTF8.GetString(decryptor.Decrypt(data)).TrimEnd(new Char[]{ '\0' } );
        }

        public static EncryptedCredentialsInfo Encrypt(CCredentials credentials, IEncryptor encryptor)
        {
            if (credentials == null)
                return null;

            return Encrypt(credentials.UserName, credentials.GetPassword(), encryptor);
        }

        public static EncryptedCredentialsInfo Encrypt(String userName, String password, IEncryptor encryptor)
        {
            encryptor.CheckArgumentNullException("encryptor");

            Byte[] encryptedUserName = null;
            Byte[] encryptedpassword = null;

            if (userName != null)
                encryptedUserName = Encoding.UTF8.GetBytes(userName);

            if (password != null)
                encryptedpassword = encryptor.Encrypt(Encoding.UTF8.GetBytes(password));

            return new EncryptedCredentialsInfo(encryptedUserName, encryptedpassword);
        }
    }
}
