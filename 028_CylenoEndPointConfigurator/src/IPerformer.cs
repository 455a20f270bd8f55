/*
 * Declares a one-method contract for running an operation that takes no arguments and returns
 * nothing.
 */
namespace Cyleno.EndPoint.Configurator
{
    interface IPerformer
    {
        void Perform();
    }
}
