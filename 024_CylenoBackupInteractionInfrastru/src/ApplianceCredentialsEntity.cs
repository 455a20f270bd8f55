/*
 * Carries the SSH and file-transfer settings for an appliance as JSON and turns them into a
 * CDBSshCreds storage record. Serial and Unserial round-trip the entity through Json.NET, which
 * follows the JsonProperty names and Required rules declared below. The extension class maps the
 * two nested enums onto the storage enums by member name and passes the other fields into a new
 * record by position. An enum value with no named member throws InvalidOperationException at
 * conversion, not while parsing.
 */
using System;
using Cyleno.Backup.Common;
using Cyleno.Backup.Model;
using Newtonsoft.Json;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{

    /// <summary>
    /// Every property has a private setter but its own JsonProperty attribute, so Json.NET can
    /// still fill it on deserialization while other code can set values only through the
    /// constructor.
    /// </summary>
    [JsonObject]
    public class СApplianceCredentialsEntity
    {

        /// <summary>
        /// AllowNull still requires the key to be present: if fingerprint, userName or rootPassword
        /// is missing, Unserial throws JsonSerializationException, while an explicit null is
        /// accepted.
        /// </summary>
        [JsonProperty(Required = Required.AllowNull, PropertyName = "fingerprint")]
        public string Fingerprint { get; private set; }

        /// <summary>
        /// Required.Always rejects both a missing key and a null value, on reading and also when
        /// Serial writes, so a null encrypted key or password makes either direction throw.
        /// </summary>
        [JsonProperty(Required = Required.Always, PropertyName = "encryptedPrivateKeyRenci")]
        public string EncryptedPrivateKeyRenci { get; private set; }

        [JsonProperty(Required = Required.Always, PropertyName = "encryptedPrivateKey")]
        public string EncryptedPrivateKey { get; private set; }

        [JsonProperty(Required = Required.Always, PropertyName = "needSudo")]
        public bool NeedSudo { get; private set; }

        [JsonProperty(Required = Required.Always, PropertyName = "adjustFirewall")]
        public bool AdjustFirewall { get; private set; }

        [JsonProperty(Required = Required.Always, PropertyName = "isFtServer")]
        public bool IsFtServer { get; private set; }

        [JsonProperty(Required = Required.Always, PropertyName = "bufferSize")]
        public int BufferSize { get; private set; }

        [JsonProperty(Required = Required.Always, PropertyName = "endFtPort")]
        public int EndFtPort { get; private set; }

        [JsonProperty(Required = Required.Always, PropertyName = "startFtPort")]
        public int StartFtPort { get; private set; }

        [JsonProperty(Required = Required.AllowNull, PropertyName = "userName")]
        public string UserName { get; private set; }

        [JsonProperty(Required = Required.Always, PropertyName = "password")]
        public string Password { get; private set; }

        [JsonProperty(Required = Required.AllowNull, PropertyName = "rootPassword")]
        public string RootPassword { get; private set; }

        [JsonProperty(Required = Required.Always, PropertyName = "elevateRoot")]
        public bool ElevateRoot { get; private set; }

        [JsonProperty(Required = Required.Always, PropertyName = "port")]
        public int Port { get; private set; }

        [JsonProperty(Required = Required.Always, PropertyName = "authType")]
        public ESshAuthenticationType AuthType { get; private set; }

        [JsonProperty(Required = Required.Always, PropertyName = "protocol")]
        public ESSHProtocol Protocol { get; private set; }

        /// <summary>
        /// No StringEnumConverter is attached, so Json.NET writes these as integers (Unknown 0,
        /// Rencil 1, Grandos 2), and reordering or inserting members changes the meaning of stored
        /// JSON.
        /// </summary>
        public enum ESSHProtocol
        {
            Unknown,
            Rencil,
            Grandos
        }

        /// <summary>
        /// Also written as integers: PasswordAuthentication is 0 and PubKeyAuthentication is 1.
        /// </summary>
        public enum ESshAuthenticationType
        {
            PasswordAuthentication,
            PubKeyAuthentication
        }

        /// <summary>
        /// Json.NET deserializes through this constructor, matching parameter names to JSON keys
        /// without regard to case. A parameter that matches no key, such as esshProtocol, gets its
        /// default value, and the property is then set from the JSON through its setter.
        /// </summary>
        public СApplianceCredentialsEntity(bool elevatetoroot, string rootpassword, int port, int startFtPort, int endFtPort,
                                            int bufferSize, bool isFtServer, bool adjustFirewall, bool needSudo,
                                            ESshAuthenticationType authType, string encryptedPrivateKey, string encryptedPrivateKeyRenci,
                                            string fingerprint, ESSHProtocol esshProtocol, string password, string userName)
        {

            ElevateRoot = elevatetoroot;
            RootPassword = rootpassword;
            Port = port;
            StartFtPort = startFtPort;
            EndFtPort = endFtPort;
            BufferSize = bufferSize;
            IsFtServer = isFtServer;
            AdjustFirewall = adjustFirewall;
            NeedSudo = needSudo;
            AuthType = authType;
            EncryptedPrivateKey = encryptedPrivateKey;
            EncryptedPrivateKeyRenci = encryptedPrivateKeyRenci;
            Fingerprint = fingerprint;
            Protocol = esshProtocol;
            Password = password;
            UserName = userName;
        }

        public string Serial()
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Returns null for the JSON text null, and throws JsonSerializationException when a
        /// required key is missing or a Required.Always value is null.
        /// </summary>
        public static СApplianceCredentialsEntity Unserial(string value)
        {
            return JsonConvert.DeserializeObject<СApplianceCredentialsEntity>(value);
        }


    }

    public static class ApplianceCredentialsEntityExtension
    {
        #region Other DbCred serialization
        /// <summary>
        /// Builds the record with empty host and credentials ids, for callers that have no ids to
        /// link.
        /// </summary>
        public static CDBSshCreds ToDbSshCreds(this СApplianceCredentialsEntity credentials)
        {
            return ToDbSshCreds(credentials, Guid.Empty, Guid.Empty);
        }

        /// <summary>
        /// Each call creates a new record id with Guid.NewGuid, so converting the same entity twice
        /// gives two records with different ids. Password, UserName and both encrypted private keys
        /// are not read here, and RootPassword goes through ProtectedStorage.PutLocalString before
        /// it is stored.
        /// </summary>
        public static CDBSshCreds ToDbSshCreds(this СApplianceCredentialsEntity credentials, Guid hostId, Guid credsId)
        {
            // Both enum conversions run before the record is built, so an unmapped value throws
            // before ProtectedStorage.PutLocalString is called.
            var authType = ConvertAuthType(credentials.AuthType);
            var protocol = ConvertProtocol(credentials.Protocol);
            CDBSshCreds sshCreds = new CDBSshCreds(Guid.NewGuid(),
                                           hostId,
                                           credsId,
                                           credentials.ElevateRoot,
                                           ProtectedStorage.PutLocalString(credentials.RootPassword),
                                           credentials.Port,
                                           credentials.StartFtPort,
                                           credentials.EndFtPort,
                                           credentials.BufferSize,
                                           credentials.IsFtServer,
                                           20000,
                                           credentials.AdjustFirewall,
                                           credentials.NeedSudo,
                                           true, // use direct connection
                                           authType,
                                           string.Empty, // username is in login creds
                                           string.Empty,
                                           credentials.Fingerprint,
                                           protocol,
                                           false, // existing credentials, no need to add it 
                                           string.Empty
                                           );
            return sshCreds;
        }
        #endregion

        #region Conversion stuff

        /// <summary>
        /// Maps by member name, not by integer value; any other value, such as an integer 5 that
        /// Json.NET placed in the enum, falls to the default branch and throws.
        /// </summary>
        private static CDBSshCreds.ESshAuthenticationType ConvertAuthType(СApplianceCredentialsEntity.ESshAuthenticationType authType)
        {
            switch (authType)
            {
                case СApplianceCredentialsEntity.ESshAuthenticationType.PasswordAuthentication:
                    return CDBSshCreds.ESshAuthenticationType.PasswordAuthentication;
                case СApplianceCredentialsEntity.ESshAuthenticationType.PubKeyAuthentication:
                    return CDBSshCreds.ESshAuthenticationType.PubKeyAuthentication;
                default:
                    throw new InvalidOperationException(string.Format("Unknown type of AuthType: {0}", authType));
            }
        }

        /// <summary>
        /// Uses the same name-based mapping, targeting the top-level ESSHProtocol rather than the
        /// nested one; a JSON protocol value of 3 would throw with the message "Unknown type of
        /// ESSHProtocol: 3".
        /// </summary>
        private static ESSHProtocol ConvertProtocol(СApplianceCredentialsEntity.ESSHProtocol protocol)
        {
            switch (protocol)
            {
                case СApplianceCredentialsEntity.ESSHProtocol.Unknown:
                    return ESSHProtocol.Unknown;
                case СApplianceCredentialsEntity.ESSHProtocol.Grandos:
                    return ESSHProtocol.Grandos;
                case СApplianceCredentialsEntity.ESSHProtocol.Rencil:
                    return ESSHProtocol.Rencil;
                default:
                    throw new InvalidOperationException(string.Format("Unknown type of ESSHProtocol: {0}", protocol));
            }

        }
        #endregion
    }


}
