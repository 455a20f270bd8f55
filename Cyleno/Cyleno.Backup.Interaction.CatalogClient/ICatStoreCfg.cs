namespace Cyleno.Backup.Interaction.CatalogClient {
    /// <summary>
    /// Settings of the catalog store.
    /// </summary>
    public interface ICatStoreCfg {
        bool IsEnterpriseCatalog { get; }
        int CatRetentionInMonths { get; }
    }
}
