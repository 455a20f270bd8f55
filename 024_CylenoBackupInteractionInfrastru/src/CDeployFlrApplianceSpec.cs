/*
 * Wraps one required boolean, written as shouldBeFileSystemsMounted, as the JSON body for an
 * appliance deployment.
 */
using Newtonsoft.Json;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{
    [JsonObject]
    public class CDeployFlrApplianceSpec
    {
        [JsonProperty(Required = Required.Always, PropertyName = "shouldBeFileSystemsMounted")]
        public bool ShouldBeFileSystemsMounted { get; set; }

        public CDeployFlrApplianceSpec(bool shouldBeFileSystemsMounted)
        {
            ShouldBeFileSystemsMounted = shouldBeFileSystemsMounted;
        }
    }

    
}
