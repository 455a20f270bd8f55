/*
 * Describes a deployed appliance as JSON: id, DNS name, mount paths and credentials, the
 * credentials nested under their own attributes. Serial and Unserial round-trip it; the id and
 * credentials keys must be present but may be null, while dnsName and mountPoints must be present
 * and non-null.
 */
using Newtonsoft.Json;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{
    [JsonObject]
    public class CFlrApplianceEntity
    {
        [JsonProperty(Required = Required.AllowNull, PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(Required = Required.Always, PropertyName = "dnsName")]
        public string DnsName { get; set; }

        [JsonProperty(Required = Required.Always, PropertyName = "mountPoints")]
        public CMountedFsInfo[] MountPoints { get; set; }

        [JsonProperty(Required = Required.AllowNull, PropertyName = "credentials")]
        public СApplianceCredentialsEntity Credentials { get; set; }

        public CFlrApplianceEntity(string applianceId, string dnsName, CMountedFsInfo[] mountPoints, СApplianceCredentialsEntity credentials)
        {
            Id = applianceId;
            DnsName = dnsName;
            MountPoints = mountPoints;
            Credentials = credentials;
        }

        public string Serial()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static CFlrApplianceEntity Unserial(string value)
        {
            return JsonConvert.DeserializeObject<CFlrApplianceEntity>(value);
        }
    }
}
