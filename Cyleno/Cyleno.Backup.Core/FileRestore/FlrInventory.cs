using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.Core.Explorers.NetworkInfo.Models;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.Model;
using Cyleno.Backup.ServerStub;

namespace Cyleno.Backup.Core
{
    /// <summary>A host as an inventory object.</summary>
    public interface IHost
    {
        CDBHost Info { get; }
    }

    public class CHost : IHost
    {
        public CHost(CDBHost info)
        {
            Info = info;
        }

        public CDBHost Info { get; }
        public string Name => Info.Name;

        /// <summary>The host the SOAP connection goes to: the host itself (no managing server here).</summary>
        public static CHost GetSoapConnHost(CDBHost host) => new CHost(host);
    }

    /// <summary>A VMware inventory item: host or resource pool.</summary>
    public interface IViItem
    {
        string Name { get; }
        string Reference { get; }
        CDBHost Host { get; }
    }

    public class CViItem : IViItem, IItem
    {
        /// <summary>
        /// The id and the path are both the reference, so items with one reference share an id.
        /// </summary>
        string IItem.Id => Reference;
        string IItem.Path => Reference;

        public CViItem(CDBHost host, string reference)
        {
            Host = host;
            Reference = reference;
            // The host's own reference gives the host name. Any other reference is matched against
            // column 1 of the pool rows, taking column 0 as the name, or null when no pool
            // matches.
            Name = reference == host.Reference ? host.Name
                : Pools(host).Where(p => p[1] == reference).Select(p => p[0]).FirstOrDefault();
        }

        public string Name { get; }
        public string Reference { get; }
        public CDBHost Host { get; }

        /// <summary>
        /// Pools come from the backup server's host list, matched by host id. An unknown host gives
        /// an empty list, not null. Each row holds the name, then the reference.
        /// </summary>
        internal static List<string[]> Pools(CDBHost host) =>
            SBackupServer.Hosts.FirstOrDefault(h => h.Id == host.Id)?.ResourcePools ?? new List<string[]>();
    }

    /// <summary>The hypervisor inventory cache of VMware hosts, filled by its initializer.</summary>
    public class CHierarchyCache
    {
        public CHierarchyCache(object initializer)
        {
        }

        /// <summary>
        /// A new hierarchy is built on each call, and nothing is kept between calls.
        /// </summary>
        public ViSoap.CHierarchy Get(CDBHost host) => new ViSoap.CHierarchy(host);
    }

    public class CViHierarchyHelper
    {
        private readonly CHierarchyCache _cache;

        public CViHierarchyHelper(CHierarchyCache cache)
        {
            _cache = cache;
        }

        /// <summary>The resource pool of the host with that reference, or null.</summary>
        public IViItem FindResourcePool(IViItem hostItem, string reference)
        {
            // The pool list is checked first, so an unknown reference gives null instead of an
            // item with a null name.
            return CViItem.Pools(hostItem.Host).Any(p => p[1] == reference) ? new CViItem(hostItem.Host, reference) : null;
        }

        /// <summary>
        /// This yields one item per pool row, or an empty list for an unknown host.
        /// </summary>
        public List<IViItem> GetResourcePools(IViItem hostItem) =>
            CViItem.Pools(hostItem.Host).Select(p => (IViItem)new CViItem(hostItem.Host, p[1])).ToList();
    }
}

namespace Cyleno.Backup.Core.Infrastructure
{
    public static class CItemCreator
    {
        /// <summary>
        /// The item always takes the host's own reference, so its Name is the host name.
        /// </summary>
        public static IViItem CreateViItem(CHost host, string name) => new CViItem(host.Info, host.Info.Reference);
    }

    /// <summary>Lists the hosts of one platform that can run the helper appliance.</summary>
    public abstract class HostBrowserBase
    {
        private readonly Func<CDBHost, bool> _filter;

        protected HostBrowserBase(Func<CDBHost, bool> filter)
        {
            _filter = filter;
        }

        /// <summary>
        /// The host list is read anew on every call.
        /// </summary>
        public List<CDBHost> GetHosts() => CDBHost.GetAll().Where(_filter).ToList();
    }

    public class ViHostBrowser : HostBrowserBase
    {
        /// <summary>
        /// This lists ESX and ESXi hosts, and the Hyper-V browser takes all others, so each host
        /// lands in exactly one of the two.
        /// </summary>
        public ViHostBrowser(CHierarchyCache cache, IHost host) : base(h => h.IsEsxOrEsxi())
        {
        }
    }
}

namespace Cyleno.Backup.Core.InfrastructureTree
{
    public static class CItemFactory
    {
        public static object CreateItem(CHost host) => new CViItem(host.Info, host.Info.Reference);
    }
}

namespace Cyleno.Backup.Core.HyperV
{
    public class HvHostBrowser : Infrastructure.HostBrowserBase
    {
        public HvHostBrowser(HVLib.CHvCache2 cache, IHost host) : base(h => !h.IsEsxOrEsxi())
        {
        }
    }
}

namespace Cyleno.Backup.Core.Common
{
    public interface IHostStatisticsResolver
    {
    }

    public class CStatisticsResolver : IHostStatisticsResolver
    {
        public CStatisticsResolver(CHierarchyCache cache)
        {
        }
    }
}

namespace Cyleno.Backup.Collections
{
    /// <summary>Loads the Hyper-V inventory from the backup server.</summary>
    public class RemoteCacheDataLoader
    {
        public RemoteCacheDataLoader(bool loadAll)
        {
        }
    }
}

namespace Cyleno.Backup.HVLib
{
    public class CHvCache2
    {
        public static CHvCache2 Create(Collections.RemoteCacheDataLoader loader) => new CHvCache2();
    }

    public class HvHostStatisticsResolver : Core.Common.IHostStatisticsResolver
    {
        public HvHostStatisticsResolver(CHvCache2 cache)
        {
        }
    }
}

namespace Cyleno.Backup.Core.Explorers
{
    /// <summary>Fills the VMware cache of the file restore wizard.</summary>
    public class CLinFlrCacheInitializer
    {
    }
}

namespace Cyleno.Backup.Core.Explorers.NetworkInfo.Models
{
    public interface INetworkBrowser
    {
        List<INetInfo> GetNetworks(CDBHost host);
    }
}

namespace Cyleno.Backup.Core.Explorers.NetworkInfo
{
    public class CViNetworkInfoCache
    {
        public static CViNetworkInfoCache GetViNetworkInfoCache() => new CViNetworkInfoCache();
    }

    public class ViNetworkBrowser : INetworkBrowser
    {
        /// <summary>
        /// Hosts are matched by id, and each network name becomes one item. No matching host gives
        /// an empty list.
        /// </summary>
        public List<INetInfo> GetNetworks(CDBHost host) =>
            SBackupServer.Hosts.Where(h => h.Id == host.Id).SelectMany(h => h.Networks).Select(n => (INetInfo)new CNetInfo { Name = n }).ToList();
    }

    public class HvNetworkBrowser : ViNetworkBrowser
    {
        public HvNetworkBrowser(HVLib.CHvCache2 cache)
        {
        }
    }

    /// <summary>The appliance's network: the one chosen and those the host offers.</summary>
    public class NetworkController
    {
        private readonly INetworkBrowser _browser;

        public NetworkController(INetInfo netInfo, INetworkBrowser browser)
        {
            NetInfo = netInfo;
            _browser = browser;
        }

        public INetInfo NetInfo { get; set; }

        /// <summary>
        /// A null host gives an empty list without asking the browser.
        /// </summary>
        public List<INetInfo> GetNetworks(CDBHost host) => host == null ? new List<INetInfo>() : _browser.GetNetworks(host);
    }
}

namespace ViSoap
{
    public class CEntity
    {
        public enum EType
        {
            Folder,
            ComputeResource,
            HostSystem,
            ResourcePool
        }

        public CEntity(string reference, EType type)
        {
            Ref = reference;
            Type = type;
        }

        public string Ref { get; }
        public EType Type { get; }
        public CEntity Parent { get; private set; }
        public List<CEntity> Children { get; } = new List<CEntity>();

        /// <summary>
        /// The parent link is set while adding, which is what lets GetParentCluster walk upward.
        /// The child comes back with the type it was passed, so adds can chain.
        /// </summary>
        public T Add<T>(T child) where T : CEntity
        {
            child.Parent = this;
            Children.Add(child);
            return child;
        }

        /// <summary>
        /// The search is depth-first: each child is tested before its subtree, and the first match
        /// in that order wins. Reference and type must both match.
        /// </summary>
        public CEntity GetChild(string reference, EType type, bool recursive)
        {
            foreach (var child in Children)
            {
                if (child.Ref == reference && child.Type == type)
                    return child;
                var found = recursive ? child.GetChild(reference, type, true) : null;
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public class HostSystem : CEntity
    {
        public HostSystem(string reference) : base(reference, EType.HostSystem) { }
    }

    public class ResourcePool : CEntity
    {
        public ResourcePool(string reference, string name) : base(reference, EType.ResourcePool)
        {
            Name = name;
        }
        public string Name { get; }
    }

    public class ComputeResource : CEntity
    {
        public ComputeResource(string reference) : base(reference, EType.ComputeResource) { }
        public ResourcePool ResourcePool { get; set; }
    }

    /// <summary>One host's inventory: each host is its own compute resource with its pools.</summary>
    public class CHierarchy
    {
        private readonly CDBHost _host;

        public CHierarchy(CDBHost host)
        {
            _host = host;
        }

        /// <summary>
        /// For example, host reference "host-12" gives the cluster reference "domain-host-12".
        /// </summary>
        private string ClusterRef => "domain-" + _host.Reference;

        public CEntity HostsAndVms()
        {
            var root = new CEntity("group-h", CEntity.EType.Folder);
            // Add returns the compute resource, so the host goes beneath it rather than beneath
            // the folder.
            root.Add(new ComputeResource(ClusterRef)).Add(new HostSystem(_host.Reference));
            return root;
        }

        public CEntity ResourcePoolsAndVms()
        {
            var root = new CEntity("group-r", CEntity.EType.Folder);
            var cluster = root.Add(new ComputeResource(ClusterRef));
            // Only the first pool becomes the cluster's pool and child. Later pools leave it
            // unchanged.
            foreach (var pool in Cyleno.Backup.Core.CViItem.Pools(_host))
                cluster.ResourcePool = cluster.ResourcePool ?? cluster.Add(new ResourcePool(pool[1], pool[0]));
            return root;
        }
    }

    public static class CHierarchyHelper
    {
        public static ComputeResource GetParentCluster(CEntity node, HostSystem host)
        {
            // This walks up from the host and returns the nearest compute resource. A null host,
            // or a host with none above it, gives null.
            for (var e = host?.Parent; e != null; e = e.Parent)
                if (e is ComputeResource cr)
                    return cr;
            return null;
        }
    }
}
