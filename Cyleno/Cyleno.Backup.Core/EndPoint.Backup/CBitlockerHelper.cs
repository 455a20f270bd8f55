using System.Linq;
using Cyleno.Backup.Model;

namespace Cyleno.EndPoint.Backup
{
    public static class CBitlockerHelper
    {
        /// <summary>The items that lie on volumes locked by BitLocker.</summary>
        public static IItem[] GetBitLockedVolumesAndDrives(IItem[] items)
        {
            // The layout is read once for all items. Items whose volume is not in it are left out.
            CShadowVolumesLayout layout = new CShadowVolumesLayoutCache().Get();
            return items.Where(i =>
            {
                CLiveVolumeInfo volume = CEpItemHelper.FindVolume(i, layout);
                return volume != null && volume.IsBitLocked;
            }).ToArray();
        }
    }
}
