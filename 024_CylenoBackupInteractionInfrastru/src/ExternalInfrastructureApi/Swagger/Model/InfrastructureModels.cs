using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExternalInfrastructureApi.Swagger.Model
{
    /// <summary>
    /// Body of POST /api/v2/infrastructures (registers an infrastructure proxy).
    /// </summary>
    public class RegisterInfrastructureSpec
    {
        /// <summary>
        /// JsonProperty fixes the camelCase wire names, so C# names can change without changing the
        /// JSON.
        /// </summary>
        [JsonProperty("hostName")]
        public string HostName { get; set; }

        /// <summary>
        /// An int, so a missing port reads as 0.
        /// </summary>
        [JsonProperty("port")]
        public int Port { get; set; }

        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("certificateThumbprint")]
        public string CertificateThumbprint { get; set; }

        [JsonProperty("proxyUid")]
        public string ProxyUid { get; set; }

        [JsonProperty("tag")]
        public string Tag { get; set; }

        /// <summary>
        /// With no parameterless constructor, Json.NET builds instances through this one.
        /// </summary>
        public RegisterInfrastructureSpec(string HostName, int Port, string UserName, string Password, string Description,
                                          string CertificateThumbprint, string ProxyUid, string Tag)
        {
            this.HostName = HostName;
            this.Port = Port;
            this.UserName = UserName;
            this.Password = Password;
            this.Description = Description;
            this.CertificateThumbprint = CertificateThumbprint;
            this.ProxyUid = ProxyUid;
            this.Tag = Tag;
        }
    }

    public class Infrastructure
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class InfrastructureCollection
    {
        /// <summary>
        /// Members is null when the response has no "members" key.
        /// </summary>
        [JsonProperty("members")]
        public List<Infrastructure> Members { get; set; }
    }

    public class VirtualMachine
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class VirtualMachineCollection
    {
        [JsonProperty("members")]
        public List<VirtualMachine> Members { get; set; }
    }

    public class VmRestorePoint
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// A missing creationTime reads as DateTime.MinValue, because the property is not nullable.
        /// </summary>
        [JsonProperty("creationTime")]
        public DateTime CreationTime { get; set; }
    }

    public class VmRestorePointCollection
    {
        [JsonProperty("members")]
        public List<VmRestorePoint> Members { get; set; }
    }

    public class Snapshot
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class SnapshotCollection
    {
        [JsonProperty("members")]
        public List<Snapshot> Members { get; set; }
    }

    public class MountPoint
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }
    }

    public class InfrastructureHierarchyView
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("roots")]
        public List<ModelObjectReference> Roots { get; set; }
    }

    public class InfrastructureHierarchyViewCollection
    {
        [JsonProperty("members")]
        public List<InfrastructureHierarchyView> Members { get; set; }
    }

    public class InfrastructureViewObject
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// A single reference, not a list. A JSON array here fails deserialization.
        /// </summary>
        [JsonProperty("children")]
        public ModelObjectReference Children { get; set; }
    }

    public class InfrastructureViewObjectCollection
    {
        [JsonProperty("members")]
        public List<InfrastructureViewObject> Members { get; set; }
    }

    /// <summary>
    /// Details of a file uploaded to a proxy.
    /// </summary>
    public class FileDetails
    {
        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("size")]
        public long Size { get; set; }
    }
}
