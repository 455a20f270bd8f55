/*
 * Runs a command step that logs on as a configured server account and keeps the resulting
 * impersonation until disposal. Build decides whether the step exists, Execute performs the logon
 * and stores the result, and Dispose releases it, so Dispose frees something only after Execute.
 */
using Cyleno.Commands.Engine.BaseCommands.Base;
using Cyleno.Commands.Framework;
using Cyleno.Core;
using Cyleno.Core.Security;

namespace Cyleno.Commands.Engine.BaseCommands
{
    public sealed class Logon : ICommandAction, System.IDisposable
    {
        private readonly ILogonConfig _machineConfig;

        private Impersonation _impersonation;

        private Logon(ILogonConfig machineConfig)
        {
            _machineConfig = machineConfig;
        }

        #region Build

        /// <summary>
        /// Returns null for a missing config or current-account mode, so callers must skip the step
        /// when they get null.
        /// </summary>
        public static Logon Build(ILogonConfig machineConfig)
        {
            if (machineConfig == null || machineConfig.UseCurrentAccount)
            {
                return null;
            }
            return new Logon(machineConfig);
        }

        #endregion Build

        public void Execute(ICleanUpObserver cleanUp)
        {
            // Re-checks what Build guaranteed, because the flag is read from the config again at
            // run time.
            Verifiers.Verify(!_machineConfig.UseCurrentAccount);

            var account = new Account(_machineConfig.ServerUserName);
            _impersonation = Impersonation.LogonUser(account, _machineConfig.ServerPassword, _machineConfig.MachineName, Log.CurrentLogger);
        }

        public void Dispose()
        {
            if (!ReferenceEquals(_impersonation, null))
            {
                // The field is cleared before disposing, so a second Dispose call finds null and
                // does nothing.
                Impersonation temp = _impersonation;
                _impersonation = null;
                temp.Dispose();
            }
        }
    }
}
