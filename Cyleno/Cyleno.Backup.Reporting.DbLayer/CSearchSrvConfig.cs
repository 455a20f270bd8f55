using System;
using Cyleno.Common.Remoting;

namespace Cyleno.Backup.Reporting.DbLayer {
    /// <summary>
    /// A search server the catalog indexes backups on: id, host, port, credentials, catalog folder and share, description.
    /// </summary>
    [Serializable]
    public class CSearchSrvConfig {
        public CSearchSrvConfig(Guid id, String host, Int32 port, CNetworkCredential credential,
            String catalogPath, String catalogShare, String description) {
            this.Id = id;
            this.Host = host;
            this.Port = port;
            this.Credential = credential;
            this.CatalogPath = catalogPath;
            this.CatalogShare = catalogShare;
            this.Description = description;
        }

        public Guid Id { get; private set; }
        public String Host { get; private set; }
        public Int32 Port { get; private set; }
        public CNetworkCredential Credential { get; private set; }
        public String CatalogPath { get; private set; }
        public String CatalogShare { get; private set; }
        public String Description { get; private set; }
    }
}
