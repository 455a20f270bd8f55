/*
 * Holds one mount path, required and non-null in JSON under mountPath.
 */
using Newtonsoft.Json;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{
    public class CMountedFsInfo
    {
        [JsonProperty(Required = Required.Always, PropertyName = "mountPath")]
        public string MountPath { get; set; }

        public CMountedFsInfo(string mountPath)
        {
            MountPath = mountPath;
        }
    }

}
