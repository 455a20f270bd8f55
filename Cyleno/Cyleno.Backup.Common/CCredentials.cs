namespace Cyleno.Backup.Common
{
    public class CCredentials
    {
        public string UserName;
        public string Password;

        public CCredentials(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }

        /// <summary>
        /// Returns the same value as the public Password field.
        /// </summary>
        public string GetPassword()
        {
            return Password;
        }
    }
}
