/*
 * Immutable holder for logon settings, filled once by the constructor and then read only through
 * the interface.
 */
using System.Security;

namespace Cyleno.Commands.Engine.BaseCommands.Base
{
    public class LogonConfig : ILogonConfig
    {
        /// <summary>
        /// No argument is checked, so nulls are stored as given; the password is kept by reference,
        /// so disposing it elsewhere affects this config.
        /// </summary>
        public LogonConfig(bool useCurrentAccount, string serverUserName, SecureString serverPassword, string machineName)
        {
            UseCurrentAccount = useCurrentAccount;
            ServerUserName = serverUserName;
            ServerPassword = serverPassword;
            MachineName = machineName;
        }

        public bool UseCurrentAccount { get; private set; }

        public string ServerUserName { get; private set; }

        public SecureString ServerPassword { get; private set; }

        public string MachineName { get; private set; }
    }

}
