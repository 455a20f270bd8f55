// Stand-in for Impersonation.LogonUser, which on Windows logs on through advapi32 LogonUser and
// impersonates the token (Mono has neither). It checks the account and password against the user
// list in the file that CYLENO_LOGON_USERS names, one "DOMAIN\user password" per line, and refuses
// every other logon as LogonUser does (error 1326).
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;

namespace Cyleno.Core.Security {
    public sealed class Impersonation : IDisposable {
        public const string UsersVariable = "CYLENO_LOGON_USERS";
        private readonly string _name;
        private readonly Logger _logger;

        private Impersonation(string name, Logger logger) {
            _name = name;
            _logger = logger;
        }

        /// <summary>
        /// The account's own domain, else the machine name, is the logon domain.
        /// </summary>
        public static Impersonation LogonUser(Account account, SecureString password, string machineName, Logger logger) {
            string name = (account.Domain ?? machineName) + "\\" + account.UserName;
            string file = Environment.GetEnvironmentVariable(UsersVariable);
            string given = ToPlain(password);
            bool listed = file != null && File.Exists(file) && File.ReadAllLines(file)
                .Select(l => l.Trim().Split(new[] { ' ', '\t' }, 2))
                .Any(p => p.Length == 2 && string.Equals(p[0], name, StringComparison.OrdinalIgnoreCase) && p[1].Trim() == given);
            if (!listed)
                throw new Win32Exception(1326, "Logon failure for " + name + ": unknown user name or bad password.");
            logger.Message("Impersonating " + name);
            return new Impersonation(name, logger);
        }

        private static string ToPlain(SecureString s) {
            if (s == null)
                return string.Empty;
            IntPtr p = Marshal.SecureStringToGlobalAllocUnicode(s);
            try {
                return Marshal.PtrToStringUni(p);
            }
            finally {
                Marshal.ZeroFreeGlobalAllocUnicode(p);
            }
        }

        /// <summary>
        /// Reverts to the process account.
        /// </summary>
        public void Dispose() {
            _logger.Message("Impersonation of " + _name + " reverted");
        }
    }
}
