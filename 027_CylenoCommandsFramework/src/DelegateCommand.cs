/*
 * Wraps a delegate as an ICommandAction; the cleanup observer is ignored, so it registers no
 * cleanup or undo.
 */
using System;
using Cyleno.Core;

namespace Cyleno.Commands.Framework {
    public sealed class DelegateCommand : ICommandAction {
        private readonly Action _action;

        public DelegateCommand(Action action) {
            Verifiers.ArgNullVerify(() => action);
            _action = action;
        }

        public void Execute(ICleanUpObserver cleanUp) {
            _action();
        }
    }
}
