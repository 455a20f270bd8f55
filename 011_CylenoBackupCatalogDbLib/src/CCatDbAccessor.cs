/*
 * Builds its search-server list in memory on each call, returning one configuration entry for a
 * fixed host and port 7070 with a newly generated Guid. No member reads or changes instance state,
 * so calls can come in any order after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Cyleno.Backup.Reporting.DbLayer;
using Cyleno.Common.Remoting;

namespace Cyleno.Backup.CatalogDbLib
{
    public class CCatDbAccessor : IDisposable
    {
        #region Public methods

        public CCatDbAccessor() {
        }

        public void Dispose() {
        }

        public CSearchSrvConfig[] ListSearchServers() {
            List<CSearchSrvConfig> srvs = new List<CSearchSrvConfig>();
            CNetworkCredential auth = new CNetworkCredential("Administrator", "<password>", "search-host.example");
            // Guid.NewGuid() gives the entry a different identifier on every call, so two listings
            // cannot be matched by Guid.
            CSearchSrvConfig srv16 = new CSearchSrvConfig(Guid.NewGuid(), "search-host.example", 7070, auth, null, null, "");
            srvs.Add(srv16);
            return srvs.ToArray();
        }

        public void DeleteSearchSrv(Guid guid)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Neither index-count method keeps any state, so repeated add or delete calls have no
        /// effect.
        /// </summary>
        public void AddIndexedOibsNum(Guid srvUid, Int32 usedOibNum)
        {
        }

        public void DelIndexedOibsNum(Guid srvUid, Int32 usedOibNum)
        {
        }

        public int GetBackupHistoryRetentionPeriod()
        {
            return -1;
        }

        #endregion
    }
}
