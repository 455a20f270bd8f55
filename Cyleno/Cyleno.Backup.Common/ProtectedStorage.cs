using System;
using System.Security.Cryptography;
using System.Text;

namespace Cyleno.Backup.Common
{
    /// <summary>
    /// Protects secrets that are stored on this machine (data protection API, current user).
    /// </summary>
    public static class ProtectedStorage
    {
        /// <summary>
        /// Returns the protected form of the string as base64; null stays null.
        /// </summary>
        public static string PutLocalString(string value)
        {
            if (value == null)
                return null;
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser));
        }
    }
}
