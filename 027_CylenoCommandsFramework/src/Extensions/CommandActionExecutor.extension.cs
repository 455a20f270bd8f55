using System;

namespace Cyleno.Commands.Framework.Extensions {
    /// <summary>
    ///     экстеншены для действий
    /// </summary>
    public static class CommandActionExecutorExtension {
        /// <summary>
        ///     экзекьют и вернуть результат
        /// </summary>
        /// <typeparam name="T">действие</typeparam>
        /// <param name="executor">экзекьютор.</param>
        /// <param name="action">действие.</param>
        /// <param name="resultFunc">получение результата</param>
        /// <typeparam name="T1">возвращаемый тип</typeparam>
        /// <returns>результат действия</returns>
        public static T1 GetActionResult<T, T1>(this ICommandActionExecutor executor, T action, Func<T, T1> resultFunc) where T : ICommandAction {
            // AddExecute registers the action's clean up and dispose; the result is read only
            // after a cancellation check, so a cancelled run never returns a value.
            executor.AddExecute(action);
            executor.Observer.OnThrowIfCancellationRequested();
            return resultFunc(action);
        }
    }
}
