namespace Cyleno.Backup.Model
{
    public sealed class CFileItem : IItem
    {
        public CFileItem(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public string Id
        {
            get { return Path; }
        }

        /// <summary>
        /// Trailing separators are trimmed first, so "a\b\" gives "b", not empty.
        /// </summary>
        public string Name
        {
            get { return System.IO.Path.GetFileName(Path.TrimEnd('\\', '/')); }
        }
    }
}
