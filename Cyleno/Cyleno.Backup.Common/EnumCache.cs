using System;

namespace Cyleno.Backup.Common
{
    public static class EnumCache<T> where T : struct
    {
        /// <summary>Parses a name or a number of T; fails on values T does not define.</summary>
        public static T Parse(string value, StringComparison comparison)
        {
            // Names are tried first with the given comparison, then digits. "2" works only if some
            // member has the value 2; undefined flag combinations fail.
            foreach (string name in Enum.GetNames(typeof(T)))
                if (string.Equals(name, value, comparison))
                    return (T)Enum.Parse(typeof(T), name);
            long number;
            if (long.TryParse(value, out number))
            {
                object result = Enum.ToObject(typeof(T), number);
                if (Enum.IsDefined(typeof(T), result))
                    return (T)result;
            }
            throw new ArgumentException(string.Format("[{0}] is not a value of {1}.", value, typeof(T).Name));
        }
    }
}
