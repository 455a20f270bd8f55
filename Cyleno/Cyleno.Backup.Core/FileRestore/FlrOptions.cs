using System;
using System.IO;
using System.Xml.Serialization;
using Cyleno.Backup.Common;
using Cyleno.Backup.Model;
using Cyleno.Backup.ServerStub;

namespace Cyleno.Backup.Core.Restore.Linux
{
    /// <summary>A network the helper appliance is connected to.</summary>
    public interface INetInfo
    {
        string Name { get; }
    }

    [Serializable]
    public class CNetInfo : INetInfo
    {
        public string Name { get; set; }
        public override string ToString() => Name;
    }

    [Serializable]
    public class CIpProps
    {
        public bool UseStaticIp { get; set; }
        public string StaticIp { get; set; }
        public string SubnetworkMask { get; set; }
        public string DefaultGateway { get; set; }
        public bool StartFtp { get; set; }
    }

    /// <summary>Helper appliance settings: host, network and addressing.</summary>
    public interface ILinuxFlrOptions
    {
        CDBHost Host { get; set; }
        bool UseNovellAppliance { get; set; }
        INetInfo NetInfo { get; set; }
        CIpProps IPProps { get; }
    }

    [Serializable]
    public class ViLinuxFlrOptions : ILinuxFlrOptions
    {
        public CDBHost Host { get; set; }
        public bool UseNovellAppliance { get; set; }
        [XmlIgnore]
        public INetInfo NetInfo { get => Network; set => Network = value == null ? null : new CNetInfo { Name = value.Name }; }
        public CNetInfo Network { get; set; }
        public CIpProps IPProps { get; set; } = new CIpProps();
        [XmlIgnore]
        public IViItem ResourcePool { get; set; }
        /// <summary>
        /// A reference is dropped while Host is null. Keep Host declared before this property so
        /// XmlSerializer writes it first and sets it first on reading.
        /// </summary>
        public string ResourcePoolRef { get => ResourcePool?.Reference; set => ResourcePool = value == null || Host == null ? null : new CViItem(Host, value); }
    }

    [Serializable]
    public class HvLinuxFlrOptions : ILinuxFlrOptions
    {
        public CDBHost Host { get; set; }
        public bool UseNovellAppliance { get; set; }
        [XmlIgnore]
        public INetInfo NetInfo { get => Network; set => Network = value == null ? null : new CNetInfo { Name = value.Name }; }
        /// <summary>
        /// NetInfo is stored through this property, because NetInfo itself is excluded from XML.
        /// </summary>
        public CNetInfo Network { get; set; }
        public CIpProps IPProps { get; set; } = new CIpProps();
        public int ProductionNetworkVlanId { get; set; }
    }

    /// <summary>
    /// Options the product stores for the helper appliance, per FLR type, in the user's settings
    /// folder (FlrAppliance.&lt;type&gt;.xml); with none stored, the backup server's default
    /// appliance host.
    /// </summary>
    public static class CLinuxFlrSettingsHelper
    {
        /// <summary>
        /// The file name comes from the enum name, for example FlrAppliance.Linux.xml. Renaming a
        /// member orphans its stored file.
        /// </summary>
        private static string FilePath(ELinuxFlrType type) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cyleno", "FlrAppliance." + type + ".xml");

        public static ILinuxFlrOptions GetEmptyOptions(ELinuxFlrType type)
        {
            // Only HyperV (and its aliases) get Hyper-V options; Vmware and Linux both get VMware
            // options.
            return type == ELinuxFlrType.HyperV ? (ILinuxFlrOptions)new HvLinuxFlrOptions() : new ViLinuxFlrOptions();
        }

        public static ILinuxFlrOptions FindOrEmpty(ELinuxFlrType type, CStorage storage, CHierarchyCache cache)
        {
            var path = FilePath(type);
            // A stored file always wins over defaults. Read or parse errors propagate instead of
            // falling back.
            if (File.Exists(path))
                return UnserialOptions(File.ReadAllText(path));
            var options = GetEmptyOptions(type);
            // Host stays null when the server has no appliance host or when the lookup finds none.
            var host = SBackupServer.ApplianceHost;
            if (host != null)
                options.Host = CDBHost.Get(host.Id);
            return options;
        }

        public static string SerialOptions(ILinuxFlrOptions options, ELinuxFlrType type)
        {
            var writer = new StringWriter();
            new XmlSerializer(options.GetType()).Serialize(writer, options);
            // The format is "<type name>|<xml>", for example "HvLinuxFlrOptions|<?xml ...".
            return options.GetType().Name + "|" + writer;
        }

        public static ILinuxFlrOptions UnserialOptions(string text)
        {
            // The text is split only at the first '|', so a '|' inside the XML survives. Text with
            // no '|' throws when parts[1] is read.
            var parts = text.Split(new[] { '|' }, 2);
            // Any prefix other than HvLinuxFlrOptions is read as VMware options.
            var type = parts[0] == nameof(HvLinuxFlrOptions) ? typeof(HvLinuxFlrOptions) : typeof(ViLinuxFlrOptions);
            return (ILinuxFlrOptions)new XmlSerializer(type).Deserialize(new StringReader(parts[1]));
        }

        public static void Save(ILinuxFlrOptions options, ELinuxFlrType type)
        {
            var path = FilePath(type);
            // This is needed before the first save; it does nothing if the folder exists.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, SerialOptions(options, type));
        }
    }

    /// <summary>Options of a restore from a storage snapshot.</summary>
    public class CHpFlrOptions
    {
    }
}

namespace Cyleno.Backup.Core
{
    using Cyleno.Backup.Core.Restore.Linux;

    /// <summary>
    /// Kind of helper appliance a guest file restore uses. The older names (VMware, Hv) and the
    /// Hyper-V IP helper appliance name are the same values.
    /// </summary>
    public enum ELinuxFlrType
    {
        Vmware = 0,
        VMware = Vmware,
        HyperV = 1,
        Hv = HyperV,
        /// <summary>
        /// This is the same value as HyperV, so it gets Hyper-V options and shares their settings
        /// file.
        /// </summary>
        EFT_HV_IP_HELPER_APPLIENCE = HyperV,
        Linux = 2
    }

    /// <summary>
    /// Everything the backup server needs to start a guest file restore.
    /// </summary>
    public class CLinuxFlrSpec
    {
        public CLinuxFlrSpec(string applianceHostName, Guid applianceHostId, INetInfo netInfo, int vlanId, string resourcePoolRef,
            Guid restorePointId, string reason, bool useStaticIp, string staticIp, string subnetworkMask, string defaultGateway,
            bool startFtp, Guid credentialsId, bool useNovell, CRestoreSessionUid restoreSessionUid, Guid leaseId,
            EPlatform platform = EPlatform.Vmware)
        {
            ApplianceHostName = applianceHostName;
            RestorePointId = restorePointId;
            Reason = reason;
            RestoreSessionUid = restoreSessionUid;
        }

        public string ApplianceHostName { get; }
        public Guid RestorePointId { get; }
        public string Reason { get; }
        public CRestoreSessionUid RestoreSessionUid { get; }

        public Model.CFileLevelRestore.CData GetFlrDataForOib(string initiator)
        {
            // The initiator comes from the caller; the spec does not hold one.
            return new Model.CFileLevelRestore.CData(RestorePointId, Reason, initiator);
        }
    }
}
