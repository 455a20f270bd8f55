namespace Cyleno.Commands.Framework.Properties {
    /// <summary>
    /// Texts of the executor's messages.
    /// </summary>
    internal static class Resource {
        /// <summary>
        /// Fixed English texts returned directly, with no resource lookup or localisation.
        /// </summary>
        internal static string ExceptionActionCollectorIsDisposed {
            get { return "The command executor is already disposed."; }
        }

        internal static string ActionCleaningUp {
            get { return "Cleaning up..."; }
        }

        internal static string LogCleanUpAfterSuccess {
            get { return "Cleaning up after a successful run."; }
        }

        internal static string LogCleanUpAfterFail {
            get { return "Undoing and cleaning up after a failed run."; }
        }

        internal static string LogCleanUpSuccessfullyCompleted {
            get { return "Clean up completed."; }
        }
    }
}
