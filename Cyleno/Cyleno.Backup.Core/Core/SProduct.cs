using System;

namespace Cyleno.Backup.Core
{
    /// <summary>The product this process belongs to: its alias and the version it ships as.</summary>
    public sealed class SProduct
    {
        public static SProduct Instance { get; private set; }

        public readonly string Alias;
        public readonly Version Version;

        private SProduct(string alias, Version version)
        {
            Alias = alias;
            Version = version;
        }

        public static void Init(string alias, Version version)
        {
            Instance = new SProduct(alias, version);
        }
    }
}
