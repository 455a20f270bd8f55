/*
 * Gives the Linux file-level restore UI its platform-specific parts, built from three caches that
 * are created on first read and then shared by every caller in the process. The browser,
 * statistics-resolver and network factories switch on the platform: Hyper-V objects get the
 * Hyper-V cache, VMware objects get the VMware hierarchy cache, and any other platform gets null.
 * CreateController reads the startup parameters and picks a setup based on whether a backup is
 * named and on that backup's platform. It then wraps the resulting explorer in a LinFlrController.
 */
using System;
using Cyleno.Backup.Collections;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.Core.Explorers;
using Cyleno.Backup.Core.Explorers.NetworkInfo;
using Cyleno.Backup.Core.Explorers.NetworkInfo.Models;
using Cyleno.Backup.Core.HyperV;
using Cyleno.Backup.Core.Infrastructure;
using Cyleno.Backup.Core.InfrastructureTree;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.HVLib;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Explorer;

namespace Cyleno.Backup.FileRestore
{
   internal static class LinuxFlrHelper
   {
      /// <summary>
      /// Stays null until the matching property below is first read; after that, the same instance
      /// is returned.
      /// </summary>
      private static CHvCache2 _hvCache;
      private static CHierarchyCache _viCache;
      private static CViNetworkInfoCache _networkCache;

      public static CViNetworkInfoCache NetworkInfoCache =>
         _networkCache ?? (_networkCache = CViNetworkInfoCache.GetViNetworkInfoCache());

      public static CHierarchyCache ViHierarchyCache =>
         _viCache ?? (_viCache = new CHierarchyCache(new CLinFlrCacheInitializer()));

      public static CHvCache2 HvHierarchyCache => _hvCache ?? (_hvCache =
         CHvCache2.Create(new RemoteCacheDataLoader(true)));

      /// <summary>
      /// Replaces the VMware hierarchy cache used by later calls; browsers, resolvers and helpers
      /// created before this keep the cache they were given.
      /// </summary>
      public static void SetCache(CHierarchyCache cache)
      {
         _viCache = cache;
      }

      /// <summary>
      /// Returns null for any platform other than Hyper-V or VMware.
      /// </summary>
      public static HostBrowserBase GetHostBrowser(EPlatform platform, IHost host)
      {
         switch (platform)
         {
            case EPlatform.EHyperV:
               return new HvHostBrowser(HvHierarchyCache, host);
            case EPlatform.EVmware:
               return new ViHostBrowser(ViHierarchyCache, host);
            default:
               return null;
         }
      }

      public static IHostStatisticsResolver GetHostStatisticsResolver(EPlatform type)
      {
         switch (type)
         {
            case EPlatform.EVmware:
               return new CStatisticsResolver(ViHierarchyCache);
            case EPlatform.EHyperV:
               return new HvHostStatisticsResolver(HvHierarchyCache);
            default:
               return null;
         }
      }

      /// <summary>
      /// Wraps the host record as a hierarchy item and looks up the reference under it through the
      /// VMware cache; the result is whatever FindResourcePool returns, including its not-found
      /// case.
      /// </summary>
      public static IViItem GetResourcePool(CDBHost host, string ResourcePoolRef)
      {
         var hostItem = (IViItem) CItemFactory.CreateItem(new CHost(host));
         var browser = new CViHierarchyHelper(ViHierarchyCache);

         return browser.FindResourcePool(hostItem, ResourcePoolRef);
      }

      /// <summary>
      /// Only the Hyper-V browser takes a cache; the VMware browser is built without one, and any
      /// other platform yields null.
      /// </summary>
      public static NetworkController GetNetworkBrowser(EPlatform type, INetInfo netInfo)
      {
         switch (type)
         {
            case EPlatform.EVmware:
               return new NetworkController(netInfo, new ViNetworkBrowser());
            case EPlatform.EHyperV:
               return new NetworkController(netInfo, new HvNetworkBrowser(HvHierarchyCache));
            default:
               return null;
         }
      }

      /// <summary>
      /// Chooses the setup in this order: a free context goes straight to the free launch;
      /// otherwise an empty backup ID means shell restore; otherwise the backup's stored platform
      /// decides, with Cloud sharing the VMware path. A platform outside the four listed cases
      /// drops out of the switch and also ends in the free launch.
      /// </summary>
      public static LinFlrController CreateController(CStartupParams startup)
      {
         Guid backupId = startup.BackupId;
         if (!startup.IsFreeContext)
         {
            if (backupId == Guid.Empty)
            {
               return GetForShellRestore(startup);
            }

            // Loads the backup's restore points for this object; the switch below reads the
            // platform from this result, not from the startup parameters.
            var oibs = CObjectOibs.Get(backupId, startup.HierarchyObjId, startup.CloudSvcProviderId);
            switch (oibs.Backup.BackupPlatform)
            {
               case EPlatform.EVmware:
               case EPlatform.ECloud:
                  return GetForVmwareVm(startup, oibs);
               case EPlatform.EHyperV:
                  return GetForHvVm(startup, oibs);
               case EPlatform.EPhysical:
                  return GetForLinPhysical(oibs);
            }
         }

         return GetForFreeLaunch();
      }

      private static LinFlrController GetForLinPhysical(CObjectOibs objectOibs)
      {
         // Physical backups search only job targets, both in the explorer and in its cache.
         var explorerPlatform = EPlatformFlags.EPhysical;
         var targetTypeFlags = CDbBackupJobInfo.ETargetTypeFlags.EJobTarget;
         return new LinFlrController(ExplorerController.Get(objectOibs, explorerPlatform,
            CDbBackupJobInfo.ETargetTypeFlags.EJobTarget,
            new FileExplorerCache(explorerPlatform, targetTypeFlags, false)));
      }

      private static LinFlrController GetForHvVm(CStartupParams startup, CObjectOibs objectOibs)
      {
         EPlatformFlags explorerPlatform = EPlatformFlags.EHyperVEx;
         // For a replica, the cache covers repository and replica targets while the explorer gets
         // repository targets only. Otherwise, the cache covers job, backup sync and cloud targets
         // while the explorer gets job targets only.
         CDbBackupJobInfo.ETargetTypeFlags targetTypeFlags = startup.IsReplica
            ? (CDbBackupJobInfo.ETargetTypeFlags.EBackupRepoTarget |
               CDbBackupJobInfo.ETargetTypeFlags.EReplicaTarget)
            : (CDbBackupJobInfo.ETargetTypeFlags.EJobTarget | CDbBackupJobInfo.ETargetTypeFlags.EBackupSyncTarget |
               CDbBackupJobInfo.ETargetTypeFlags.ECloudTarget);

         var controller = new LinFlrController(ExplorerController.Get(
            objectOibs,
            explorerPlatform,
            startup.IsReplica ? CDbBackupJobInfo.ETargetTypeFlags.EBackupRepoTarget : CDbBackupJobInfo.ETargetTypeFlags.EJobTarget,
            new FileExplorerCache(explorerPlatform, targetTypeFlags, false)));

         // An empty restore-point ID leaves the controller's selection untouched; otherwise, the
         // point is fetched from the database and preselected.
         if (startup.OibId != Guid.Empty)
         {
            controller.SelectedRestorePoint = SDbMethodsInterceptorThreadRouter.DbMethodsInterceptorInstance.GetOib(startup.OibId);
         }

         return controller;
      }

      private static LinFlrController GetForVmwareVm(CStartupParams startup, CObjectOibs objectOibs)
      {
         EPlatformFlags explorerPlatform = EPlatformFlags.EVmware;
         CDbBackupJobInfo.ETargetTypeFlags targetTypeFlags = CDbBackupJobInfo.ETargetTypeFlags.EJobTarget |
                                                             CDbBackupJobInfo.ETargetTypeFlags.EBackupSyncTarget |
                                                             CDbBackupJobInfo.ETargetTypeFlags.ECloudTarget;

         // A replica adds the replica bit to the platform flags and narrows both the cache and the
         // explorer target to replica targets.
         if (startup.IsReplica)
         {
            explorerPlatform |= EPlatformFlags.EVmReplica;
            targetTypeFlags = CDbBackupJobInfo.ETargetTypeFlags.EReplicaTarget;
         }

         var controller = new LinFlrController(ExplorerController.Get(
            objectOibs,
            explorerPlatform,
            startup.IsReplica ? CDbBackupJobInfo.ETargetTypeFlags.EReplicaTarget : CDbBackupJobInfo.ETargetTypeFlags.EJobTarget,
            new FileExplorerCache(explorerPlatform, targetTypeFlags, false)));

         if (startup.OibId != Guid.Empty)
         {
            controller.SelectedRestorePoint = SDbMethodsInterceptorThreadRouter.DbMethodsInterceptorInstance.GetOib(startup.OibId);
         }

         return controller;
      }

      /// <summary>
      /// No object restore points are passed, and the platform comes from the startup parameters.
      /// For a replica, the explorer gets replica targets and the cache gets repository plus
      /// replica targets. Otherwise, the explorer gets job targets and the cache gets the four
      /// flags above, which add endpoint targets to the VMware set.
      /// </summary>
      private static LinFlrController GetForShellRestore(CStartupParams startup)
      {
         CDbBackupJobInfo.ETargetTypeFlags shellFlags = CDbBackupJobInfo.ETargetTypeFlags.EJobTarget |
                                                        CDbBackupJobInfo.ETargetTypeFlags.EBackupSyncTarget |
                                                        CDbBackupJobInfo.ETargetTypeFlags.ECloudTarget |
                                                        CDbBackupJobInfo.ETargetTypeFlags.EEndPointTarget;

         return new LinFlrController(ExplorerController.Get(
            null,
            startup.Platform,
            startup.IsReplica ? CDbBackupJobInfo.ETargetTypeFlags.EReplicaTarget : CDbBackupJobInfo.ETargetTypeFlags.EJobTarget,
            new FileExplorerCache(startup.Platform,
               startup.IsReplica
                  ? (CDbBackupJobInfo.ETargetTypeFlags.EBackupRepoTarget | CDbBackupJobInfo.ETargetTypeFlags.EReplicaTarget)
                  : shellFlags, false)));
      }

      /// <summary>
      /// Lists every platform and puts all six target kinds in the cache, with no object restore
      /// points, while the explorer itself starts from job targets.
      /// </summary>
      private static LinFlrController GetForFreeLaunch()
      {
         CDbBackupJobInfo.ETargetTypeFlags shellFlags = CDbBackupJobInfo.ETargetTypeFlags.EReplicaTarget |
                                                        CDbBackupJobInfo.ETargetTypeFlags.EJobTarget |
                                                        CDbBackupJobInfo.ETargetTypeFlags.EBackupSyncTarget |
                                                        CDbBackupJobInfo.ETargetTypeFlags.ECloudTarget |
                                                        CDbBackupJobInfo.ETargetTypeFlags.EEndPointTarget |
                                                        CDbBackupJobInfo.ETargetTypeFlags.EBackupRepoTarget;

         var platformFlags = EPlatformFlags.EListPlatforms;

         return new LinFlrController(ExplorerController.Get(
            null,
            platformFlags,
            CDbBackupJobInfo.ETargetTypeFlags.EJobTarget,
            new FileExplorerCache(platformFlags, shellFlags, false)));
      }
   }
}
