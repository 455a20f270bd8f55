using System;
using System.Diagnostics;
using System.Security;
using Cyleno.Commands.Engine.BaseCommands;
using Cyleno.Commands.Engine.BaseCommands.Base;
using Cyleno.Commands.Framework;
using Cyleno.Core.Files;

namespace CommandsExample {
    /// <summary>
    /// The caller's part: a progress sink that prints what the executor reports.
    /// </summary>
    internal sealed class ConsoleProcessObserver : IProcessObserver {
        /// <summary>
        /// Only prints. CheckEvents does nothing, and requests are printed, not answered.
        /// </summary>
        public void OnStatusChanged(InfoWithPath status, InfoWithPath details) { Console.WriteLine("status: {0} {1}", status, details); }
        public void OnStatusChanged(string status, InfoWithPath details) { Console.WriteLine("status: {0} {1}", status, details); }
        public void OnStatusChanged(string status, string details) { Console.WriteLine("status: {0} {1}", status, details); }
        public void CheckEvents() { }
        public void OnRequestOccured(string title, string msg) { Console.WriteLine("question: {0}: {1}", title, msg); }
    }

    /// <summary>
    /// A step that registers its undo and clean-up actions, then fails if told to.
    /// </summary>
    internal sealed class Step : ICommandAction {
        private readonly string _name;
        private readonly bool _fail;

        public Step(string name, bool fail = false) {
            _name = name;
            _fail = fail;
        }

        public void Execute(ICleanUpObserver cleanUp) {
            Console.WriteLine("execute  " + _name);
            // Undo and clean-up are registered before the failure check, so a failing step has
            // registered both.
            cleanUp.ToUndo(new DelegateCommand(() => Console.WriteLine("undo     " + _name)));
            cleanUp.ToCleanUp(new DelegateCommand(() => Console.WriteLine("clean-up " + _name)));
            if (_fail)
                throw new InvalidOperationException(_name + " failed");
        }
    }

    internal static class Program {
        private static int Main(string[] args) {
            // AutoFlush keeps the executor's traces in order with the Console lines.
            Trace.Listeners.Add(new TextWriterTraceListener(Console.Out));
            Trace.AutoFlush = true;
            var observer = new CommandActionObserver(new ConsoleProcessObserver());

            Console.WriteLine("== sequence with a failing third step");
            ExecutorResult result = CommandExecutor.Run(observer, ex => {
                ex.AddExecute(new Step("create folder"));
                ex.AddExecute(new Step("copy files"));
                // This step throws after registering its actions. The run's IsFailed and exception
                // message are printed below.
                ex.AddExecute(new Step("register service", true));
                ex.AddExecute(new Step("start service"));
            });
            // Exception may be null; an empty text is printed then.
            Console.WriteLine("failed: {0} ({1})", result.IsFailed, result.Exception == null ? "" : result.Exception.Message);

            // Both runs use the same password and domain; only the user name differs.
            foreach (string user in new[] { "operator", "intruder" }) {
                Console.WriteLine("== logon as BACKUPSRV\\" + user);
                var config = new LogonConfig(false, user, Secure("op-secret"), "BACKUPSRV");
                result = CommandExecutor.Run(observer, ex => {
                    ex.AddExecute(Logon.Build(config));
                    ex.AddExecute(new Step("read share as " + user));
                });
                Console.WriteLine("failed: {0} ({1})", result.IsFailed, result.Exception == null ? "" : result.Exception.Message);
            }
            return 0;
        }

        /// <summary>
        /// Copies the text into a SecureString one character at a time.
        /// </summary>
        private static SecureString Secure(string text) {
            var s = new SecureString();
            foreach (char c in text)
                s.AppendChar(c);
            return s;
        }
    }
}
