using System;

namespace Cyleno.Backup.Core
{
    /// <summary>One update of a product, as recorded in the [ProductUpdates] table.</summary>
    public sealed class CProductUpdateInfo
    {
        public Guid Id;
        public string ProductAlias;
        public Version Version;
        public bool IsUpgrade;
        public string Url;
        public EProductUpdateState State;
        public DateTime StateUpdateDate;
        public string DownloadedPath;
    }
}
