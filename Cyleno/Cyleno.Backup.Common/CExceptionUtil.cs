using System;

namespace Cyleno.Backup.Common
{
    public static class CExceptionUtil
    {
        /// <summary>Throws a new exception with the given message around the original one.</summary>
        public static void RegenTraceExc(Exception ex, string format, params object[] args)
        {
            throw new Exception(string.Format(format, args), ex);
        }
    }
}
