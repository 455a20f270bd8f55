/*
 * Read-only logon settings: either keep the current account, or log on with the given user,
 * password and machine.
 */
using System.Security;

namespace Cyleno.Commands.Engine.BaseCommands.Base
{
    public interface ILogonConfig
    {
        bool UseCurrentAccount { get; }
        string ServerUserName { get; }
        SecureString ServerPassword { get; }
        string MachineName { get; }
    }

}
