using System;
using System.Collections.Generic;

namespace Cyleno.Backup.Common
{
    public sealed class LambdaComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> m_equals;
        private readonly Func<T, int> m_hash;

        /// <summary>
        /// The hash must agree with equals: items that compare equal need the same hash, or hash
        /// sets and dictionaries miss them.
        /// </summary>
        public LambdaComparer(Func<T, T, bool> equals, Func<T, int> hash)
        {
            m_equals = equals;
            m_hash = hash;
        }

        public bool Equals(T x, T y)
        {
            return m_equals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return m_hash(obj);
        }
    }
}
