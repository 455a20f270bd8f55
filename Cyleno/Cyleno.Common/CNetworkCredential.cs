using System;

namespace Cyleno.Common.Remoting {
    /// <summary>
    /// The account used to connect to a remote server: user name and domain (nothing here reads the password).
    /// </summary>
    [Serializable]
    public class CNetworkCredential {
        private readonly String m_userName;
        private readonly String m_domain;

        public CNetworkCredential(String userName, String password, String domain) {
            this.m_userName = userName;
            this.m_domain = domain;
        }

        public String UserName { get { return this.m_userName; } }
        public String Domain { get { return this.m_domain; } }
    }
}
