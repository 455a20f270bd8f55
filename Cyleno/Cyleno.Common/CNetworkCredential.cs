using System;

namespace Cyleno.Common.Remoting {
    /// <summary>
    /// User name, password and domain used to connect to a remote server.
    /// </summary>
    [Serializable]
    public class CNetworkCredential {
        private readonly String m_userName;
        private readonly String m_password;
        private readonly String m_domain;

        public CNetworkCredential(String userName, String password, String domain) {
            this.m_userName = userName;
            this.m_password = password;
            this.m_domain = domain;
        }

        public String UserName { get { return this.m_userName; } }
        public String Password { get { return this.m_password; } }
        public String Domain { get { return this.m_domain; } }
    }
}
