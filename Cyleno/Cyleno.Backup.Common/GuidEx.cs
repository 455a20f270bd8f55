using System;

namespace Cyleno.Backup.Common
{
    public static class GuidEx
    {
        public static bool TryParse(string text, out Guid result)
        {
            // Accepts every format Guid.TryParse does and returns false on failure.
            return Guid.TryParse(text, out result);
        }
    }
}
