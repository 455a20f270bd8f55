using Cyleno.Backup.CatalogDbLib;
using Cyleno.Backup.Reporting.DbLayer;
using Xunit;

namespace Security.Tests.CatalogDb
{
    public class CatalogDbTests
    {
        [Fact]
        public void ListsTheSearchServerIntoTheHive()
        {
            var hive = new CSearchServersHive();
            // The accessor is disposed after listing, and the hive keeps the configs it was given.
            using (var accessor = new CCatDbAccessor())
                foreach (CSearchSrvConfig srv in accessor.ListSearchServers())
                    hive.AddServer(srv);
            // Assert.Single fails on an empty hive as well as on duplicates.
            CSearchSrvConfig one = Assert.Single(hive.GetAll());
            Assert.Equal("search-host.example", one.Host);
            Assert.Equal(7070, one.Port);
            Assert.Equal("Administrator", one.Credential.UserName);
        }
    }
}
