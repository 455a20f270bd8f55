using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyleno.Backup.WmiServer.Core
{
    public sealed class CWmiToSqlMatching
    {
        public readonly List<CWmiPropToSqlColumnMatch> Matches = new List<CWmiPropToSqlColumnMatch>();

        /// <summary>
        /// Names match case-insensitively and the first entry wins. An unknown name throws
        /// NotSupportedException rather than returning null.
        /// </summary>
        public CWmiPropToSqlColumnMatch Find(string wmiProperty)
        {
            CWmiPropToSqlColumnMatch match = Matches.FirstOrDefault(m => string.Equals(m.WmiProperty, wmiProperty, StringComparison.OrdinalIgnoreCase));
            if (match == null)
                throw new NotSupportedException(string.Format("WMI property [{0}] has no SQL column.", wmiProperty));
            return match;
        }
    }
}
