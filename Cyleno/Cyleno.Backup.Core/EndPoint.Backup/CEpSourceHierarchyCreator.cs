using System.Linq;
using Cyleno.Backup.Model;

namespace Cyleno.EndPoint.Backup
{
    public static class CEpSourceHierarchyCreator
    {
        /// <summary>True when an internal disk does not tell whether it is read-only.</summary>
        public static bool IsUndefinedReadonlyStateSourceDiskExists(CShadowVolumesLayoutCache cache)
        {
            return cache.Get().Disks.Any(d => !d.IsExternal && d.ReadOnlyState == EDiskReadOnlyState.Undefined);
        }
    }
}
