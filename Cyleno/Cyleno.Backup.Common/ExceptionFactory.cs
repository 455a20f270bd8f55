using System;

namespace Cyleno.Backup.Common
{
    public static class ExceptionFactory
    {
        public static Exception Create(string format, params object[] args)
        {
            // A plain Exception. Placeholders without matching args throw FormatException instead.
            return new Exception(string.Format(format, args));
        }
    }
}
