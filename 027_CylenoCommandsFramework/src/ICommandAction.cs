/*
 * A unit of work run with an observer for registering cleanup.
 */
namespace Cyleno.Commands.Framework {
    /// <summary>
    ///     ICommandAction.
    /// </summary>
    public interface ICommandAction
    {
        void Execute(ICleanUpObserver cleanUp);
    }
}
