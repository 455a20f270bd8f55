using System.Collections.Generic;
using Cyleno.Backup.Model;

namespace Cyleno.EndPoint.Backup
{
    public static class CEpItemHelper
    {
        /// <summary>The volume an item lies on, null when none of the layout holds it.</summary>
        public static CLiveVolumeInfo FindVolume(IItem item, CShadowVolumesLayout layout)
        {
            return item is CVolumeItem ? layout.FindLiveVolumeByPath(item.Id) : layout.FindLiveVolumeOfItem(item.Path);
        }

        /// <summary>Gives the items that are not on virtual disks; the others come out in packagedItemsToRemove.</summary>
        public static IItem[] ExcludeItemsOnVirtualDisks(IItem[] items, CShadowVolumesLayoutCache cache, out IItem[] packagedItemsToRemove)
        {
            var kept = new List<IItem>();
            var removed = new List<IItem>();
            foreach (IItem item in items)
            {
                CLiveVolumeInfo volume = FindVolume(item, cache.Get());
                if (volume != null && volume.Disk.IsVirtual)
                    removed.Add(item);
                else
                    kept.Add(item);
            }
            packagedItemsToRemove = removed.ToArray();
            return kept.ToArray();
        }
    }
}
