using System;
using System.Linq;

namespace Cyleno.Backup.Core
{
    /// <summary>
    /// The installed version: the newest update recorded as installed, else the version the
    /// product ships as.
    /// </summary>
    public sealed class CProductVersionResolver
    {
        private readonly SProduct m_product;
        private readonly CLocalProductUpdateDataProvider m_dataProvider;

        public CProductVersionResolver(SProduct product, CLocalProductUpdateDataProvider dataProvider)
        {
            m_product = product;
            m_dataProvider = dataProvider;
        }

        public Version ResolveInstalledVersion()
        {
            Version installed = m_dataProvider.GetProductUpdatesForProduct(m_product.Alias)
                .Where(u => u.State == EProductUpdateState.Installed)
                .Select(u => u.Version)
                .DefaultIfEmpty(m_product.Version)
                .Max();
            // An installed update older than the shipped version is ignored. Shipped 2.0 with 1.5
            // installed gives 2.0; with 2.1 installed it gives 2.1.
            return installed > m_product.Version ? installed : m_product.Version;
        }
    }
}
