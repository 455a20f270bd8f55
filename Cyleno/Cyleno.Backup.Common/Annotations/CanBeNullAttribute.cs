using System;

namespace Cyleno.Backup.Common.Annotations
{
    /// <summary>Marks a value that may be null.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }
}
