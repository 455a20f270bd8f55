/*
 * Defines Json.NET contracts for a task, a VM snapshot and a VM, with JSON key names set through
 * JsonProperty. Uids pass through CEntityUidConverter. Required.Always makes deserialization fail
 * when the key is missing, while Required.AllowNull demands the key but accepts null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{
    [JsonObject]
    public class CTaskEntity
    {
        /// <summary>
        /// None of these classes has a parameterless constructor, so Json.NET creates each through
        /// its single public constructor.
        /// </summary>
        public CTaskEntity(CEntityUid uid, ETaskStates state)
        {
            Uid = uid;
            State = state;
        }

        /// <summary>
        /// Gives a fresh uid in the Started state. ResourceId and ErrorMessage stay null.
        /// </summary>
        public static CTaskEntity CreateNew()
        {
            return new CTaskEntity(CEntityUid.CreateNew(), ETaskStates.Started);
        }

        [JsonProperty(PropertyName = "uid", Required = Required.Always), JsonConverter(typeof(CEntityUidConverter))]
        public CEntityUid Uid { get; set; }

        [JsonProperty(PropertyName = "state", Required = Required.Always)]
        public ETaskStates State { get; set; }

        /// <summary>
        /// Read from and written to the JSON key applianceId, not resourceId.
        /// </summary>
        [JsonProperty(PropertyName = "applianceId", Required = Required.AllowNull),JsonConverter(typeof(CEntityUidConverter))]
        public CEntityUid ResourceId { get; set; }

        [JsonProperty(PropertyName = "errorMessage", Required = Required.AllowNull)]
        public string ErrorMessage { get; set; }
    }

    [JsonObject]
    public class CVmSnapshotEntity
    {
        public CVmSnapshotEntity(CEntityUid uid, CEntityUid virtualMachineUid, DateTime creationTimeUtc)
        {
            Uid = uid;
            VirtualMachineUid = virtualMachineUid;
            CreationTimeUtc = creationTimeUtc;
        }

        /// <summary>
        /// The private setter can still be assigned by Json.NET because the property carries
        /// JsonProperty.
        /// </summary>
        [JsonProperty(PropertyName = "uid", Required = Required.Always), JsonConverter(typeof(CEntityUidConverter))]
        public CEntityUid Uid { get; private set; }

        /// <summary>
        /// IsoDateTimeConverter reads and writes this value as an ISO 8601 string.
        /// </summary>
        [JsonProperty(PropertyName = "creationTimeUtc", Required = Required.Always), JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime CreationTimeUtc { get; set; }

        [JsonProperty(PropertyName = "virtualMachineUid", Required = Required.Always), JsonConverter(typeof(CEntityUidConverter))]
        public CEntityUid VirtualMachineUid { get; set; }
    }

    [JsonObject]
    public class CVmEntity
    {
        public CVmEntity(CEntityUid uid, string computerName, EOsType osType, string ipAddress)
        {
            Uid = uid;
            ComputerName = computerName;
            OsType = osType;
            IpAddress = ipAddress;
        }

        [JsonProperty(PropertyName = "uid", Required = Required.Always), JsonConverter(typeof(CEntityUidConverter))]
        public CEntityUid Uid { get; set; }

        /// <summary>
        /// Serialized under the key name, not computerName.
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string ComputerName { get; set; }

        [JsonProperty(PropertyName = "osType", Required = Required.Always)]
        public EOsType OsType { get; set; }

        [JsonProperty(PropertyName = "ipAddress", Required = Required.Always)]
        public string IpAddress { get; set; }
    }
}
