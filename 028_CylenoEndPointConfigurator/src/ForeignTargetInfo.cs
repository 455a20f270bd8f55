/*
 * Describes a target of the Foreign type (server name and port, credentials, remote repository id
 * and name) and serializes it on top of the common TargetInfo element. Every field is optional:
 * ToXmlData writes only those that are set, and FromXmlData leaves a field null when its tag is
 * absent.
 */
using System;
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator
{
    public sealed class ForeignTargetInfo : TargetInfo
    {
        private const String ServerNameTag             = "ServerName";
        private const String ServerPortTag             = "ServerPort";
        private const String ServerCredentialsTag      = "ServerCredentials";
        private const String RemoteRepositoryIdTag     = "RemoteRepositoryId";
        private const String RemoteRepositoryNameTag   = "RemoteRepositoryName";

        public String ServerName;
        /// <summary>
        /// Null means no port was given; a stored value is limited to the UInt16 range 0 to 65535.
        /// </summary>
        public UInt16? ServerPort;
        public EncryptedCredentialsInfo ServerCredentials;
        public Guid? RemoteRepositoryId;
        public String RemoteRepositoryName;

        public ForeignTargetInfo()
            : base(TargetInfoType.Foreign)
        {
        }

        public override CInputXmlData ToXmlData()
        {
            CInputXmlData xmlData = base.ToXmlData();

            if (ServerName != null)
                xmlData.SetString(ServerNameTag, ServerName);

            if (ServerPort != null)
                xmlData.SetUInt16(ServerPortTag, ServerPort.Value);

            if (ServerCredentials != null)
                xmlData.InjectChild(ServerCredentialsTag, ServerCredentials.ToXmlData());

            if (RemoteRepositoryId.HasValue)
                xmlData.SetGuid(RemoteRepositoryIdTag, RemoteRepositoryId.Value);

            if (RemoteRepositoryName != null)
                xmlData.SetString(RemoteRepositoryNameTag, RemoteRepositoryName);

            return xmlData;
        }

        public static ForeignTargetInfo FromXmlData(COutputXmlData data)
        {
            ForeignTargetInfo foreignTargetInfo = new ForeignTargetInfo()
            {
                ServerName = data.FindString(ServerNameTag, null),
                ServerPort = data.FindUInt16(ServerPortTag, null),
                ServerCredentials = EncryptedCredentialsInfo.FromXmlData(data.FindChild(ServerCredentialsTag)),
                RemoteRepositoryId = data.FindGuid(RemoteRepositoryIdTag, null),
                RemoteRepositoryName = data.FindString(RemoteRepositoryNameTag, null),
            };

            return foreignTargetInfo;
        }
    }
}
