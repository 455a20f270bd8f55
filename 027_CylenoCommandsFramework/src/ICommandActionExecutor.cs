/*
 * Contract for running actions synchronously or as tasks under one cancellation token, with
 * Completed marking success.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cyleno.Commands.Framework {
    public interface ICommandActionExecutor
    {
        ICommandActionObserver Observer { get; }
        CancellationToken CancellationToken { get; }
        void AddExecute(ICommandAction action);
        Task AsyncAddExecute(ICommandAction action);
        Task AsyncAddExecute(Action action);
        void Completed();
    }
}
