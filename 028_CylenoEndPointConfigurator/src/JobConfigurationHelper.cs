/*
 * Resolves a drive letter or mount point name to a live volume in the given shadow-volume layout.
 * It never returns null: a name that matches no volume throws
 * ExecutionError.InvalidJobConfiguration with the name in its message. Both the search and the
 * match are logged.
 */
using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Annotations;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.Model;

namespace Cyleno.EndPoint.Configurator
{
    public static class JobConfigurationHelper
    {
        [NotNull]
        public static CLiveVolumeInfo GetTargetVolume([NotNull] CShadowVolumesLayout liveLayout, string driveName)
        {
            Log.Message("Trying to find a living volume by the name [{0}]", driveName);
            var volume = liveLayout.FindLiveVolumeByDriveLetterOrMountPoint(driveName);
            if (volume == null)
            {
                throw ExecutionError.InvalidJobConfiguration(string.Format("Cannot find a living volume by the name [{0}]", driveName));
            }
            Log.Message("The living volume [{0}] was found by the name [{1}]", volume.VolumeId, driveName);
            return volume;
        }
    }
}
