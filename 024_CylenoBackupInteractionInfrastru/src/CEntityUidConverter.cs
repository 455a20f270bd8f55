/*
 * Json.NET converter that writes a CEntityUid as the JSON string returned by its Serial method and
 * rebuilds it with CEntityUid.Unserial when reading. ReadJson loads the whole token first, then
 * throws for any target type other than CEntityUid; CVmsRootEntity attaches it to its UniqueUid
 * property.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{
    public class CEntityUidConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(JTokenType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken t = JToken.Load(reader);
            if (objectType == typeof(CEntityUid))
            {
                return CEntityUid.Unserial(t.ToString());
            }
            throw new Exception("Unexpected type: " + objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            CEntityUid uid = (CEntityUid)value;
            serializer.Serialize(writer, uid.Serial());
        }
    }
}
