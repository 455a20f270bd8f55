using System.IO;

namespace Cyleno.Backup.Common
{
    /// <summary>
    /// Directory.Exists returns false, not an exception, for a missing or inaccessible path.
    /// </summary>
    public static class LongPathDirectory
    {
        public static bool Exists(string path)
        {
            return Directory.Exists(path);
        }
    }
}
