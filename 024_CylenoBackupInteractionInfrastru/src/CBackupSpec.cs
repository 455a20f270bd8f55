/*
 * Names a VM for a backup request by object id and VM name; both keys are required, and a null
 * vmName fails with JsonSerializationException.
 */
using Newtonsoft.Json;
using System;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{
    [JsonObject]
    public class CBackupSpec
    {
        [JsonProperty(Required = Required.Always, PropertyName = "objectId")]
        public Guid ObjectId { get; set; }

        [JsonProperty(Required = Required.Always, PropertyName = "vmName")]
        public string VmName { get; set; }

        public CBackupSpec(Guid objectId, string vmName)
        {
            ObjectId = objectId;
            VmName = vmName;
        }
    }
}
