namespace Cyleno.Commands.Framework {
    /// <summary>
    ///     Для случая, когда дейтсвия вобще не требуют clean up
    /// </summary>
    public class CleanUpObserver : ICleanUpObserver {
        /// <summary>
        /// Takes no record, so actions registered here for clean up are never run again.
        /// </summary>
        public void ToCleanUp(ICommandAction action) {
        }

        /// <summary>
        /// Undo requests are dropped as well; this is the observer handed to clean-up actions while
        /// the executor disposes.
        /// </summary>
        public void ToUndo(ICommandAction action) {
        }
    }
}
