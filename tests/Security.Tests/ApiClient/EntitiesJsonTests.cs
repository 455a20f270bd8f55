using System;
using System.Security.Cryptography;
using System.Text;
using Cyleno.Backup.Common;
using Cyleno.Backup.Interaction.InfrastructureServer;
using Cyleno.Backup.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Security.Tests.ApiClient
{
    public class EntitiesJsonTests
    {
        [Fact]
        public void EntityUidsTravelAsPlainStrings()
        {
            var task = CTaskEntity.CreateNew();
            task.ErrorMessage = "none";
            var json = JsonConvert.SerializeObject(task);
            // The uid travels as its raw string under "uid", not as a nested object.
            Assert.Equal(task.Uid.RawUid, (string)JObject.Parse(json)["uid"]);

            var back = JsonConvert.DeserializeObject<CTaskEntity>(json);
            Assert.Equal(task.Uid, back.Uid);
            // State is never set above, so Started is the state CreateNew gives, kept through the
            // round trip.
            Assert.Equal(ETaskStates.Started, back.State);

            var vm = new CVmEntity(CEntityUid.CreateExisting("vm-1"), "web01", EOsType.ubuntu64, "10.0.0.5");
            var vmBack = JsonConvert.DeserializeObject<CVmEntity>(JsonConvert.SerializeObject(vm));
            Assert.Equal(CEntityUid.CreateExisting("vm-1"), vmBack.Uid);
            Assert.Equal(EOsType.ubuntu64, vmBack.OsType);

            var snapshot = new CVmSnapshotEntity(CEntityUid.CreateNew(), vm.Uid, new DateTime(2026, 12, 13, 22, 0, 0, DateTimeKind.Utc));
            var snapshotBack = JsonConvert.DeserializeObject<CVmSnapshotEntity>(JsonConvert.SerializeObject(snapshot));
            Assert.Equal(snapshot.Uid, snapshotBack.Uid);
            Assert.Equal(vm.Uid, snapshotBack.VirtualMachineUid);
            // Normalised to UTC so the comparison holds whatever DateTimeKind deserialisation
            // returns.
            Assert.Equal(snapshot.CreationTimeUtc, snapshotBack.CreationTimeUtc.ToUniversalTime());

            // The root reads its id from "uniqueuid", and ToString returns that id.
            var root = JsonConvert.DeserializeObject<CVmsRootEntity>("{\"uniqueuid\":\"root-7\",\"name\":\"Lab\"}");
            Assert.Equal("root-7", root.ToString());
        }

        [Fact]
        public void RequiredEntityKeysAreEnforced()
        {
            // JSON without a "uid" key is rejected rather than producing an entity with no uid.
            Assert.Throws<JsonSerializationException>(() => JsonConvert.DeserializeObject<CTaskEntity>("{\"state\":1,\"applianceId\":null,\"errorMessage\":null}"));
            // A null "id" is rejected in the same way.
            Assert.Throws<JsonSerializationException>(() => CFlrApplianceEntity.Unserial("{\"id\":null,\"mountPoints\":[],\"credentials\":null}"));
        }

        [Fact]
        public void OsTypesConvertBothWays()
        {
            Assert.Equal(EGuestOsType.centos7_64, OsTypeConverter.ConvertToEGuestOsType(EOsType.centos7_64));
            Assert.Equal(EOsType.windows9_1903Server64Guest, OsTypeConverter.ConvertToEOsType(EGuestOsType.windows9_1903Server64Guest));
            // The mapping is not symmetric. sjds maps to rhel7, but rhel7 maps back to
            // EOsType.rhel7, not to sjds.
            Assert.Equal(EGuestOsType.rhel7, OsTypeConverter.ConvertToEGuestOsType(EOsType.sjds));
            Assert.Equal(EOsType.rhel7, OsTypeConverter.ConvertToEOsType(EGuestOsType.rhel7));
            // A value with no counterpart throws instead of falling back to a default.
            Assert.Throws<InvalidOperationException>(() => OsTypeConverter.ConvertToEGuestOsType(EOsType.windows7Server));
        }

        private static СApplianceCredentialsEntity Credentials()
        {
            return new СApplianceCredentialsEntity(true, "root-secret", 22, 2500, 3300, 65536, true, false, true,
                СApplianceCredentialsEntity.ESshAuthenticationType.PubKeyAuthentication, "key", "keyRenci",
                "aa:bb", СApplianceCredentialsEntity.ESSHProtocol.Grandos, "pass", "flruser");
        }

        [Fact]
        public void ApplianceEntityRoundTripsWithCredentials()
        {
            var appliance = new CFlrApplianceEntity("app-1", "flr.lab.local", new[] { new CMountedFsInfo("/mnt/sda1") }, Credentials());
            var back = CFlrApplianceEntity.Unserial(appliance.Serial());
            Assert.Equal("flr.lab.local", back.DnsName);
            Assert.Equal("/mnt/sda1", back.MountPoints[0].MountPath);
            // Comparing the serialised forms checks every credential field at once.
            Assert.Equal(appliance.Credentials.Serial(), back.Credentials.Serial());
            Assert.Equal(СApplianceCredentialsEntity.ESSHProtocol.Grandos, back.Credentials.Protocol);
            Assert.True(back.Credentials.ElevateRoot);
        }

        [Fact]
        public void CredentialsBecomeDbSshCredsWithProtectedRootPassword()
        {
            var hostId = Guid.NewGuid();
            var creds = Credentials().ToDbSshCreds(hostId, Guid.Empty);
            Assert.Equal(hostId, creds.HostId);
            Assert.Equal(CDBSshCreds.ESshAuthenticationType.PubKeyAuthentication, creds.AuthType);
            Assert.Equal(ESSHProtocol.Grandos, creds.Protocol);
            Assert.Equal(string.Empty, creds.UserName);
            // The root password is stored as Base64 of DPAPI-protected UTF-8 bytes under
            // CurrentUser scope with no extra entropy. Only the same user account can unprotect
            // it.
            Assert.Equal("root-secret", Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(creds.RootPassword), null, DataProtectionScope.CurrentUser)));
        }
    }
}
