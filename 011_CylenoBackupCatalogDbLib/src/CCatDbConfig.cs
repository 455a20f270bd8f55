/*
 * Supplies fixed catalog store settings: not an enterprise catalog, with six-month retention.
 */
using Cyleno.Backup.Interaction.CatalogClient;
namespace Cyleno.Backup.CatalogDbLib {
    public class CCatDbConfig : ICatStoreCfg {
        public CCatDbConfig() {
        }

        /// <summary>
        /// Explicit interface members, so these values are reachable only through an ICatStoreCfg
        /// reference.
        /// </summary>
        bool ICatStoreCfg.IsEnterpriseCatalog { get { return false; } }
        int ICatStoreCfg.CatRetentionInMonths { get { return 6; } }
    }
}
