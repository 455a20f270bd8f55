using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;

namespace Cyleno.EndPoint.Backup
{
    public static class CEpDiskFilterHelper
    {
        /// <summary>
        /// The items and masks of a disk filter: for an entire-computer backup the volumes of the
        /// internal disks, for a volume backup its volumes, for a file-level backup its files and folders.
        /// </summary>
        public static void ParseDiskFilter(CEpDiskFilter filter, CShadowVolumesLayout layout,
            out IItem[] includedItems, out IItem[] excludedItems, out string[] includeMasks, out string[] excludeMasks)
        {
            var included = new List<IItem>();
            var excluded = new List<IItem>();
            switch (filter.BackupMode)
            {
                case EEpBackupMode.Entire:
                    // Entire mode ignores filter.Drives and takes every volume on a non-external
                    // disk of the current layout.
                    included.AddRange(layout.Volumes.Where(v => !v.Disk.IsExternal).Select(v => (IItem)new CVolumeItem(v)));
                    break;
                case EEpBackupMode.Volume:
                    foreach (CEpDiskFilterDrive drive in filter.Drives)
                    {
                        // The volume is looked up by its path first, then by its mount point.
                        CLiveVolumeInfo volume = (drive.DrivePath.Path == null ? null : layout.FindLiveVolumeByPath(drive.DrivePath.Path))
                            ?? (drive.DrivePath.MountPoint == null ? null : layout.FindLiveVolumeByDriveLetterOrMountPoint(drive.DrivePath.MountPoint));
                        // A missing volume is logged and skipped rather than thrown, so the rest
                        // of the job's volumes are still returned.
                        if (volume == null)
                            Log.Warning("Volume [{0}] of the job is not present.", drive.DrivePath.MountPoint ?? drive.DrivePath.Path);
                        else
                            included.Add(new CVolumeItem(volume));
                    }
                    break;
                case EEpBackupMode.ManualItems:
                    foreach (CEpDiskFilterDrive drive in filter.Drives)
                    {
                        included.AddRange(drive.IncludedPaths.Select(ToItem));
                        excluded.AddRange(drive.ExcludedPaths.Select(ToItem));
                    }
                    break;
            }
            includedItems = included.ToArray();
            excludedItems = excluded.ToArray();
            // Masks come from every drive in every mode. Distinct folds the copies that
            // CreateFilter puts on each drive.
            includeMasks = filter.Drives.SelectMany(d => d.IncludeMasks).Distinct().ToArray();
            excludeMasks = filter.Drives.SelectMany(d => d.ExcludeMasks).Distinct().ToArray();
        }

        private static IItem ToItem(string path)
        {
            // A path that is not an existing file, a missing one included, becomes a folder item.
            return File.Exists(path) ? (IItem)new CFileItem(path) : new CFolderItem(path);
        }
    }
}
