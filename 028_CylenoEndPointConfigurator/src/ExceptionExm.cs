/*
 * Picks the ExecutionError that best describes a failure by walking the exception's inner chain
 * and the inner exceptions of any aggregate.
 */
using System;
using System.Collections.Generic;

namespace Cyleno.EndPoint.Configurator {
    internal static class ExceptionExm {
        public static ExecutionError GetPrimeExecutionError(this Exception ex) {
            var errors = new Stack<ExecutionError>();
            SearchExecutionErrors(ex, errors);
            // The stack pops the last error pushed, which is the deepest one. For an outer
            // ExecutionError A wrapping ExecutionError B, B is returned. When none is found, the
            // exception is wrapped as an unexpected error.
            return errors.Count > 0
                ? errors.Pop()
                : ExecutionError.UnexpectedError(ex);
        }

        private static void SearchExecutionErrors(Exception exception, Stack<ExecutionError> errors) {
            while (exception != null) {
                var epEx = exception as ExecutionError;
                if (epEx != null)
                    errors.Push(epEx);
                var aggregatedEx = exception as AggregateException;
                if (aggregatedEx != null) {
                    foreach (Exception innerEx in aggregatedEx.InnerExceptions)
                        SearchExecutionErrors(innerEx, errors);
                    exception = null;
                } else {
                    exception = exception.InnerException;
                }
            }
        }
    }
}
