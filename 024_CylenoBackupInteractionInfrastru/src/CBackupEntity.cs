/*
 * Holds the list of file names as JSON under fileNames, which must be present and non-null.
 */
using Newtonsoft.Json;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{
    public class CBackupEntity
    {
        [JsonProperty(Required = Required.Always, PropertyName = "fileNames")]
        public string[] FileNames { get; set; }

        public CBackupEntity(string[] fileNames)
        {
            FileNames = fileNames;
        }
    }

}
