// Stand-in for the machine's volume and disk layout (read through the OS on the real
// machine): the volume list file volumes.txt of the host data folder, one volume a line:
// VolumeId|MountPoint|Disk|DiskState(ReadWrite/ReadOnly/Undefined)|External(true/false)|Flags
// where Flags is a comma list of system, boot, bitlocker, virtual.
using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.EndPoint.HostStub;

namespace Cyleno.Backup.Model
{
    public enum EDiskReadOnlyState
    {
        Undefined,
        ReadWrite,
        ReadOnly
    }

    public sealed class CVolOrPartPath
    {
        public string MountPoint;
        public string Path;

        public CVolOrPartPath()
        {
        }

        public CVolOrPartPath(string mountPoint, string path)
        {
            MountPoint = mountPoint;
            Path = path;
        }
    }

    public sealed class CGuestDiskInfo
    {
        public string DisplayName;
        public EDiskReadOnlyState ReadOnlyState;
        public bool IsExternal;
        public bool IsVirtual;
    }

    public sealed class CLiveVolumeInfo
    {
        public Guid VolumeId;
        public CVolOrPartPath Path;
        public CGuestDiskInfo Disk;
        public bool IsSystem;
        public bool IsBoot;
        public bool IsBitLocked;

        public string DisplayName
        {
            get { return Path.MountPoint; }
        }
    }

    public sealed class CShadowVolumesLayout
    {
        public readonly CLiveVolumeInfo[] Volumes;

        public CShadowVolumesLayout(CLiveVolumeInfo[] volumes)
        {
            Volumes = volumes;
        }

        private static string Normalize(string mountPoint)
        {
            return mountPoint.TrimEnd('\\', '/').ToUpperInvariant();
        }

        public CLiveVolumeInfo FindLiveVolumeByDriveLetterOrMountPoint(string name)
        {
            return Volumes.FirstOrDefault(v => Normalize(v.Path.MountPoint) == Normalize(name));
        }

        public CLiveVolumeInfo FindLiveVolumeByPath(string volumePath)
        {
            return Volumes.FirstOrDefault(v => string.Equals(v.Path.Path, volumePath, StringComparison.OrdinalIgnoreCase));
        }

        public CLiveVolumeInfo FindLiveVolumeById(string volumeId)
        {
            return Volumes.FirstOrDefault(v => v.VolumeId == new Guid(volumeId));
        }

        /// <summary>The volume whose mount point is the longest prefix of the path.</summary>
        public CLiveVolumeInfo FindLiveVolumeOfItem(string itemPath)
        {
            string path = Normalize(itemPath) + "\\";
            return Volumes.Where(v => path.Replace('/', '\\').StartsWith(Normalize(v.Path.MountPoint).Replace('/', '\\') + "\\"))
                .OrderByDescending(v => v.Path.MountPoint.Length).FirstOrDefault();
        }

        public IEnumerable<CGuestDiskInfo> FindGuestDisksByLiveVolume(CLiveVolumeInfo volume)
        {
            return new[] { volume.Disk };
        }

        public IEnumerable<CGuestDiskInfo> Disks
        {
            get { return Volumes.Select(v => v.Disk).Distinct(); }
        }
    }

    public sealed class CShadowVolumesLayoutCache
    {
        private CShadowVolumesLayout m_layout;

        public CShadowVolumesLayout Get()
        {
            return m_layout ?? (m_layout = Load());
        }

        private static CShadowVolumesLayout Load()
        {
            var disks = new Dictionary<string, CGuestDiskInfo>(StringComparer.OrdinalIgnoreCase);
            var volumes = new List<CLiveVolumeInfo>();
            foreach (string[] row in SHostData.ReadTable("volumes.txt"))
            {
                CGuestDiskInfo disk;
                if (!disks.TryGetValue(row[2], out disk))
                {
                    disk = new CGuestDiskInfo
                    {
                        DisplayName = row[2],
                        ReadOnlyState = (EDiskReadOnlyState)Enum.Parse(typeof(EDiskReadOnlyState), row[3], true),
                        IsExternal = bool.Parse(row[4])
                    };
                    disks.Add(row[2], disk);
                }
                string[] flags = row.Length > 5 ? row[5].ToLowerInvariant().Split(',') : new string[0];
                disk.IsVirtual |= flags.Contains("virtual");
                Guid id = new Guid(row[0]);
                volumes.Add(new CLiveVolumeInfo
                {
                    VolumeId = id,
                    Path = new CVolOrPartPath(row[1], string.Format("\\\\?\\Volume{0}\\", id.ToString("B"))),
                    Disk = disk,
                    IsSystem = flags.Contains("system"),
                    IsBoot = flags.Contains("boot"),
                    IsBitLocked = flags.Contains("bitlocker")
                });
            }
            return new CShadowVolumesLayout(volumes.ToArray());
        }
    }
}
