using System;
using System.Collections.Generic;
using Cyleno.Commands.Framework;
using Xunit;

namespace Security.Tests.Commands
{
    public class CommandExecutorTests
    {
        /// <summary>
        /// Undo and clean-up are registered before the step may throw, so a failing step is rolled
        /// back as well.
        /// </summary>
        private sealed class Step : ICommandAction
        {
            private readonly string _name;
            private readonly bool _fail;
            private readonly List<string> _log;

            public Step(List<string> log, string name, bool fail = false)
            {
                _log = log;
                _name = name;
                _fail = fail;
            }

            public void Execute(ICleanUpObserver cleanUp)
            {
                cleanUp.ToUndo(new DelegateCommand(() => _log.Add("undo " + _name)));
                cleanUp.ToCleanUp(new DelegateCommand(() => _log.Add("clean " + _name)));
                if (_fail)
                    throw new InvalidOperationException(_name);
            }
        }

        [Fact]
        public void FailedStepUndoesAndCleansUpNewestFirst()
        {
            var log = new List<string>();
            // Run returns the step's exception in the result instead of rethrowing it.
            ExecutorResult result = CommandExecutor.Run(new FakeCommandActionObserver(), ex =>
            {
                ex.AddExecute(new Step(log, "a"));
                ex.AddExecute(new Step(log, "b", true));
                ex.AddExecute(new Step(log, "c"));
            });
            Assert.True(result.IsFailed);
            Assert.Equal("b", result.Exception.Message);
            // Step c never runs. Steps are handled newest first, starting with the one that
            // failed, and within each step clean-up comes before undo.
            Assert.Equal(new[] { "clean b", "undo b", "clean a", "undo a" }, log);
        }

        [Fact]
        public void CompletedRunOnlyCleansUp()
        {
            var log = new List<string>();
            ExecutorResult result = CommandExecutor.Run(new FakeCommandActionObserver(), ex =>
            {
                ex.AddExecute(new Step(log, "a"));
                ex.AddExecute(new Step(log, "b"));
            });
            Assert.False(result.IsFailed);
            // On success no undo runs, but clean-ups still run newest first.
            Assert.Equal(new[] { "clean b", "clean a" }, log);
        }
    }
}
