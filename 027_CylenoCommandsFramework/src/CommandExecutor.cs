/*
 * Runs command actions in a scope that collects cleanup and undo steps and disposes resources when
 * the scope ends. Actions get the executor itself as their ICleanUpObserver, so ToCleanUp entries
 * are always replayed and ToUndo entries only when Completed was never called. Run does the work,
 * checks cancellation and marks completion; Dispose then cancels the shared token, replays entries
 * newest first and disposes tracked objects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cyleno.Commands.Framework.Properties;
using Cyleno.Core;
using Cyleno.Core.Annotations;
using Cyleno.Core.Utility;

namespace Cyleno.Commands.Framework {
    /// <summary>
    /// Undo-stack entry: OnlyIfFail is true for entries from ToUndo, which Dispose runs only when
    /// the executor was not completed, and false for ToCleanUp entries, which always run.
    /// </summary>
    public class UndoStackAction {
        private readonly ICommandAction _action;
        private readonly bool _onlyIfFail;

        public UndoStackAction(bool onlyIfFail, ICommandAction action) {
            _onlyIfFail = onlyIfFail;
            _action = action;
        }

        public ICommandAction Action {
            get { return _action; }
        }

        public bool OnlyIfFail {
            get { return _onlyIfFail; }
        }
    }

    public sealed class CommandExecutor : ICommandActionExecutor, IDisposable, ICleanUpObserver
    {
        private bool _disposed;
        private readonly ICommandActionObserver _commandActionObserver;
        private readonly CancellationTokenSource _ctSource;
        /// <summary>
        /// Set to null by Dispose; VerifyNotDisposed treats null as the disposed state.
        /// </summary>
        private Stack<UndoStackAction> _undo;
        private Stack<IDisposable> _dispose;
        private bool _completed;

        public CommandExecutor(ICommandActionObserver observer) {
            Verifiers.ArgNullVerify(() => observer);
            _ctSource = new CancellationTokenSource();
            _undo = new Stack<UndoStackAction>();
            _dispose = new Stack<IDisposable>();
            _commandActionObserver = observer;
        }

        /// <summary>
        /// Hands the caller a delegate to Completed, so code without a reference to the executor
        /// can mark success.
        /// </summary>
        public CommandExecutor(ICommandActionObserver observer, out Action completedAction)
            : this(observer)
        {
            completedAction = Completed;
        }

        public static ExecutorResult Run(ICommandActionObserver observer, [InstantHandle] Action<CommandExecutor> action)
        {
            // Disposing here replays cleanup and, unless Run reached Completed, the undo entries
            // too, so a failed result still gets its undo.
            using (var executor = new CommandExecutor(observer))
                return executor.Run(() => action(executor));
        }

        public ExecutorResult Run([InstantHandle] Action action)
        {
            try
            {
                action();
                // The check comes before Completed, so a cancellation noticed here throws and
                // leaves the executor uncompleted, making Dispose replay undo entries.
                _commandActionObserver.OnThrowIfCancellationRequested();
                Completed();
                return new ExecutorResult(false);
            }
            catch (OperationCanceledException)
            {
                // The observer may throw first; if it does not, the cancellation is converted to
                // StopException.
                _commandActionObserver.OnThrowIfCancellationRequested();
                throw new StopException();
            }
            catch (StopException)
            {
                _commandActionObserver.OnThrowIfCancellationRequested();
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is logged and reported as a failed result instead of
                // propagating; Completed is not set.
                Log.Exception(ex);
                return new ExecutorResult(true, ex);
            }
        }

        public CancellationToken CancellationToken {
            get { return _ctSource.Token; }
        }

        public ICommandActionObserver Observer {
            get { return _commandActionObserver; }
        }

        public void AddExecute(ICommandAction action)
        {
            if (action == null)
                return;
            VerifyNotDisposed();
            // Registered before Execute, so a disposable action is still disposed if Execute
            // throws.
            CareAboutDispose(action);
            // Passing the executor as the ICleanUpObserver lets the action push cleanup and undo
            // entries onto this executor.
            action.Execute(this);
        }

        private void CareAboutDispose(ICommandAction action)
        {
            var disposable = action as IDisposable;
            if (disposable != null)
                CareAboutDispose(disposable);
        }

        public void CareAboutDispose(IDisposable disposable)
        {
            _dispose.Push(disposable);
        }

        public Task AsyncAddExecute(ICommandAction action) {
            if (action == null)
                return null;
            CareAboutDispose(action);
            return AsyncAddExecute(() => action.Execute(this));
        }

        /// <summary>
        /// Expected, that user will configure task and call Task.Start
        /// </summary>
        /// <param name="action"></param>
        /// <returns>new task</returns>
        [SuppressMessage("AsyncUsage.CSharp.Warnings", "AsyncFixer03:AvoidTaskCastingUsage",
            Justification =
                "нет смысла в вычислении асинхронности: результат всегда один.")]
        public Task AsyncAddExecute(Action action)
        {
            if (action == null)
                return null;
            VerifyNotDisposed();
            // The task carries this executor's token, and the continuation attached here runs only
            // if the task faults.
            return Disposable.Create(() => new Task(action, CancellationToken),
                    task =>
                    {
                        task.ContinueWith(ContinuationAction, TaskContinuationOptions.OnlyOnFaulted);
                        task.Start();
                    });
        }

        private void ContinuationAction(Task task) {
            Log.Exception(task.Exception);
            // A faulted task cancels the shared token, so other tasks and actions using
            // CancellationToken see the cancellation; the check avoids cancelling twice.
            if (!_ctSource.IsCancellationRequested)
                _ctSource.Cancel();
        }

        private void VerifyNotDisposed() {
            if (_undo == null)
                throw new ObjectDisposedException(Resource.ExceptionActionCollectorIsDisposed);
        }

        #region Dispose

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Dispose всегда не должен ничего бросить.")]
        public void Dispose() {
            if (_disposed)
                return;

            _ctSource.Cancel();
            _ctSource.Dispose();

            if (_undo != null) {
                // Replayed actions get a no-op observer, so anything they try to register during
                // cleanup is ignored.
                ICleanUpObserver cleanUp = new CleanUpObserver();

                _commandActionObserver.OnStatusChanged(Resource.ActionCleaningUp, string.Empty);

                if (_completed)
                    Log.Message1(Resource.LogCleanUpAfterSuccess);
                else
                    Log.Message1(Resource.LogCleanUpAfterFail);

                // Stack enumeration goes newest first, so later steps are undone before earlier
                // ones; each failure is logged and the loop continues.
                foreach (UndoStackAction command in _undo.Where(u => !u.OnlyIfFail || !_completed))
                {
                    try
                    {
                        command.Action.Execute(cleanUp);
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(ex);
                    }
                }
            }
            _undo = null;

            if (_dispose != null)
            {
                foreach (IDisposable command in _dispose)
                {
                    try
                    {
                        command.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(ex);
                    }
                }
            }
            Log.Message1(Resource.LogCleanUpSuccessfullyCompleted);
            _dispose = null;
            _disposed = true;
        }

        #endregion Dispose

        public void Completed()
        {
            _completed = true;
        }

        public void ToCleanUp(ICommandAction action)
        {
            _undo.Push(new UndoStackAction(false, action));
        }

        public void ToUndo(ICommandAction action)
        {
            _undo.Push(new UndoStackAction(true, action));
        }
    }

    /// <summary>
    /// Outcome of Run: IsFailed is true only for an exception caught there, which Exception then
    /// holds; it is null on success.
    /// </summary>
    public class ExecutorResult
    {
        public bool IsFailed { get; private set; }
        public Exception Exception { get; private set; }

        public ExecutorResult(bool isFailed, Exception exception = null)
        {
            IsFailed = isFailed;
            Exception = exception;
        }
    }
}
