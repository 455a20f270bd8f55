/*
 * Pairs a CEntityUid, written through CEntityUidConverter as its serialized string, with a
 * required name; ToString returns the uid's RawUid and throws NullReferenceException when
 * UniqueUid is null.
 */
using Newtonsoft.Json;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{
    [JsonObject]
    public class CVmsRootEntity
    {
        [JsonProperty(Required = Required.Always, PropertyName = "uniqueuid")]
        [JsonConverter(typeof(CEntityUidConverter))]
        public CEntityUid UniqueUid { get; private set; }

        [JsonProperty(Required = Required.Always, PropertyName = "name")]
        public string Name { get; private set; }

        public CVmsRootEntity(CEntityUid uniqueUid, string name)
        {
            UniqueUid = uniqueUid;
            Name = name;
        }

        public override string ToString()
        {
            return UniqueUid.RawUid;
        }

    }
}
