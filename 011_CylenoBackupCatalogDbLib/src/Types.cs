/*
 * Holds two search-server helper types: a deletion-options object whose unregistration flag stays
 * false, since nothing sets it, and a list-backed collection that stores servers and hands back
 * array copies.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Cyleno.Backup.Reporting.DbLayer;

namespace Cyleno.Backup.CatalogDbLib {
    public class CSearchServerDeletionInfo {
        #region Private attributes

        private Boolean m_bUnregSrvSources = false;

        #endregion

        #region Public methods

        public CSearchServerDeletionInfo() {
            this.m_bUnregSrvSources = false;
        }

        public Boolean IsUnregSrvSources() {
            return this.m_bUnregSrvSources;
        }

        #endregion
    }

    public class CSearchServersHive {
        #region Private attributes

        private List<CSearchSrvConfig> m_searchServers;

        #endregion

        #region Public methods

        public CSearchServersHive() {
            this.m_searchServers = new List<CSearchSrvConfig>();
        }

        /// <summary>
        /// ToArray makes a new array, so changing it leaves the hive's list unchanged, though the
        /// configuration objects are shared.
        /// </summary>
        public CSearchSrvConfig[] GetAll() {
            return this.m_searchServers.ToArray();
        }

        /// <summary>
        /// No null or duplicate check: adding one entry twice makes it appear twice in GetAll.
        /// </summary>
        public void AddServer(CSearchSrvConfig serverInfo) {
            this.m_searchServers.Add(serverInfo);
        }

        #endregion
    }
}
