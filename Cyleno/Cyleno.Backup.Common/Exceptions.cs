using System;

namespace Cyleno.Backup.Common
{
    public static class Exceptions
    {
        /// <summary>
        /// A non-nullable value type is never null, so the check fires only for references and
        /// nullables.
        /// </summary>
        public static T CheckArgumentNullException<T>(this T value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
            return value;
        }

        public static string CheckArgumentNullOrEmptyException(this string value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
            // Whitespace-only text passes.
            if (value.Length == 0)
                throw new ArgumentException("Value cannot be empty.", name);
            return value;
        }
    }
}
