using System;

namespace Cyleno.Backup.Core
{
    public static class CUserName
    {
        /// <summary>The account the process runs under, DOMAIN\user.</summary>
        public static string Current
        {
            get { return Environment.UserDomainName + "\\" + Environment.UserName; }
        }
    }
}
