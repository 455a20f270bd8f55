using System;
using Cyleno.Backup.Common;

namespace Cyleno.Backup.Model
{
    /// <summary>
    /// SSH credentials record of a Linux host as the database keeps it. The root password is
    /// held in its protected form.
    /// </summary>
    public class CDBSshCreds
    {
        public enum ESshAuthenticationType
        {
            PasswordAuthentication,
            PubKeyAuthentication
        }

        /// <summary>
        /// Setters are private, so a record is fixed once constructed; every value comes through
        /// the constructor.
        /// </summary>
        public Guid Id { get; private set; }
        public Guid HostId { get; private set; }
        public Guid CredsId { get; private set; }
        public bool ElevateToRoot { get; private set; }
        /// <summary>
        /// This holds the protected form of the password, not plain text.
        /// </summary>
        public string RootPassword { get; private set; }
        public int Port { get; private set; }
        /// <summary>
        /// StartFtPort and EndFtPort bound a port range. They are stored as given, without checks.
        /// </summary>
        public int StartFtPort { get; private set; }
        public int EndFtPort { get; private set; }
        public int BufferSize { get; private set; }
        public bool IsFtServer { get; private set; }
        public int Timeout { get; private set; }
        public bool AdjustFirewall { get; private set; }
        public bool NeedSudo { get; private set; }
        public bool UseDirectConnection { get; private set; }
        public ESshAuthenticationType AuthType { get; private set; }
        public string UserName { get; private set; }
        public string PrivateKey { get; private set; }
        public string Fingerprint { get; private set; }
        public ESSHProtocol Protocol { get; private set; }
        public bool AddToCredentials { get; private set; }
        public string Passphrase { get; private set; }

        /// <summary>
        /// Many arguments share a type and are positional, so swapping for example startFtPort and
        /// endFtPort still compiles. Named arguments guard against this.
        /// </summary>
        public CDBSshCreds(Guid id, Guid hostId, Guid credsId, bool elevateToRoot, string rootPassword, int port,
            int startFtPort, int endFtPort, int bufferSize, bool isFtServer, int timeout, bool adjustFirewall,
            bool needSudo, bool useDirectConnection, ESshAuthenticationType authType, string userName,
            string privateKey, string fingerprint, ESSHProtocol protocol, bool addToCredentials, string passphrase)
        {
            Id = id;
            HostId = hostId;
            CredsId = credsId;
            ElevateToRoot = elevateToRoot;
            RootPassword = rootPassword;
            Port = port;
            StartFtPort = startFtPort;
            EndFtPort = endFtPort;
            BufferSize = bufferSize;
            IsFtServer = isFtServer;
            Timeout = timeout;
            AdjustFirewall = adjustFirewall;
            NeedSudo = needSudo;
            UseDirectConnection = useDirectConnection;
            AuthType = authType;
            UserName = userName;
            PrivateKey = privateKey;
            Fingerprint = fingerprint;
            Protocol = protocol;
            AddToCredentials = addToCredentials;
            Passphrase = passphrase;
        }
    }
}
