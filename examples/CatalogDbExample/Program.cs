using System;
using Cyleno.Backup.CatalogDbLib;
using Cyleno.Backup.Interaction.CatalogClient;
using Cyleno.Backup.Reporting.DbLayer;

namespace CatalogDbExample {
    internal static class Program {
        private static int Main(string[] args) {
            var hive = new CSearchServersHive();
            using (var accessor = new CCatDbAccessor()) {
                // Servers listed from the catalog database are put in the hive, then listed back
                // from it.
                foreach (CSearchSrvConfig srv in accessor.ListSearchServers())
                    hive.AddServer(srv);
                Console.WriteLine("search servers:");
                foreach (CSearchSrvConfig srv in hive.GetAll())
                    Console.WriteLine("  {0} {1}:{2} as {3}\\{4}", srv.Id, srv.Host, srv.Port, srv.Credential.Domain, srv.Credential.UserName);
                Console.WriteLine("backup history retention period: {0}", accessor.GetBackupHistoryRetentionPeriod());
            }
            // Read after the accessor is disposed; it does not use it.
            ICatStoreCfg cfg = new CCatDbConfig();
            Console.WriteLine("catalog config: enterprise catalog {0}, retention {1} months", cfg.IsEnterpriseCatalog, cfg.CatRetentionInMonths);
            return 0;
        }
    }
}
