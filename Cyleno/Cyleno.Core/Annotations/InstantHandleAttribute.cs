using System;

namespace Cyleno.Core.Annotations {
    /// <summary>
    /// Marks a delegate parameter that is run before the method returns and not kept.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InstantHandleAttribute : Attribute {
    }
}
