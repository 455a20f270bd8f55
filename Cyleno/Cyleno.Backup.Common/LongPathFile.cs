using System.IO;

namespace Cyleno.Backup.Common
{
    /// <summary>
    /// File.Exists returns false, not an exception, for a missing or inaccessible path.
    /// </summary>
    public static class LongPathFile
    {
        public static bool Exists(string path)
        {
            return File.Exists(path);
        }
    }
}
