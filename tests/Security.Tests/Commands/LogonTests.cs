using System;
using System.IO;
using System.Security;
using Cyleno.Commands.Engine.BaseCommands;
using Cyleno.Commands.Engine.BaseCommands.Base;
using Cyleno.Commands.Framework;
using Xunit;

namespace Security.Tests.Commands
{
    public class LogonTests
    {
        /// <summary>
        /// ranAfter is an array so the delegate can set a flag the caller reads.
        /// </summary>
        private static ExecutorResult RunLogon(string user, bool[] ranAfter)
        {
            var password = new SecureString();
            foreach (char c in "pw1")
                password.AppendChar(c);
            var config = new LogonConfig(false, user, password, "SRV");
            return CommandExecutor.Run(new FakeCommandActionObserver(), ex =>
            {
                ex.AddExecute(Logon.Build(config));
                ex.AddExecute(new DelegateCommand(() => ranAfter[0] = true));
            });
        }

        [Fact]
        public void LogonRunsForListedAccountOnlyAndNotForCurrentAccount()
        {
            // Running as the current account builds no step at all.
            Assert.Null(Logon.Build(new LogonConfig(true, null, null, null)));
            // The executor disposes only IDisposable steps; Dispose ends the impersonation.
            Assert.IsAssignableFrom<IDisposable>(Logon.Build(new LogonConfig(false, "op", null, "SRV")));

            string users = Path.GetTempFileName();
            File.WriteAllText(users, "SRV\\op pw1\n");
            // The variable is process-wide and tells Logon where the account file is.
            Environment.SetEnvironmentVariable("CYLENO_LOGON_USERS", users);
            try
            {
                var ran = new bool[1];
                Assert.False(RunLogon("op", ran).IsFailed);
                Assert.True(ran[0]);

                ran[0] = false;
                // An unlisted account fails the logon step, and the step after it never runs.
                Assert.True(RunLogon("other", ran).IsFailed);
                Assert.False(ran[0]);
            }
            finally
            {
                File.Delete(users);
            }
        }
    }
}
