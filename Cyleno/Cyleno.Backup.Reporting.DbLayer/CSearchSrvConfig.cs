using System;
using Cyleno.Common.Remoting;

namespace Cyleno.Backup.Reporting.DbLayer {
    /// <summary>
    /// A search server the catalog indexes backups on: id, host, port and credentials (nothing here reads the catalog folder, share or description).
    /// </summary>
    [Serializable]
    public class CSearchSrvConfig {
        public CSearchSrvConfig(Guid id, String host, Int32 port, CNetworkCredential credential,
            String catalogPath, String catalogShare, String description) {
            this.Id = id;
            this.Host = host;
            this.Port = port;
            this.Credential = credential;
        }

        public Guid Id { get; private set; }
        public String Host { get; private set; }
        public Int32 Port { get; private set; }
        public CNetworkCredential Credential { get; private set; }
    }
}
