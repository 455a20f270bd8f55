using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.Model;

namespace Cyleno.EndPoint.Backup
{
    /// <summary>The items a backup takes by choice of a kind rather than one by one: system state, user folders.</summary>
    public sealed class CPredefinedItemsCollection
    {
        private readonly CShadowVolumesLayout m_layout;

        public bool BackupSystemState { get; set; }
        public bool BackupUserFolders { get; set; }

        public CPredefinedItemsCollection(CShadowVolumesLayout layout)
        {
            m_layout = layout;
        }

        /// <summary>
        /// Paths are compared ordinally, ignoring case. A matching volume that is not marked system
        /// still gives false.
        /// </summary>
        public bool IsSystemDriveVolumeId(CVolOrPartPath path)
        {
            return m_layout.Volumes.Any(v => v.IsSystem && string.Equals(v.Path.Path, path.Path, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The system and boot volumes.</summary>
        public IItem[] GetSystemItems4VolumesMode()
        {
            // A volume that is both system and boot appears only once.
            return m_layout.Volumes.Where(v => v.IsSystem || v.IsBoot).Select(v => (IItem)new CVolumeItem(v)).ToArray();
        }

        public IItem GetUserFoldersItem()
        {
            return new CFolderItem(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
        }

        /// <summary>
        /// System items come before the user folder. With neither flag set the array is empty.
        /// </summary>
        public IItem[] GetPredefinedItems()
        {
            var items = new List<IItem>();
            if (BackupSystemState)
                items.AddRange(GetSystemItems4VolumesMode());
            if (BackupUserFolders)
                items.Add(GetUserFoldersItem());
            return items.ToArray();
        }
    }
}
