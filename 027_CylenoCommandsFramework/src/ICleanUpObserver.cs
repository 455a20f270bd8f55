/*
 * Sink through which an action registers later cleanup or undo steps.
 */
namespace Cyleno.Commands.Framework {
    public interface ICleanUpObserver
    {
        void ToCleanUp(ICommandAction action);
        void ToUndo(ICommandAction action);
    }
}
