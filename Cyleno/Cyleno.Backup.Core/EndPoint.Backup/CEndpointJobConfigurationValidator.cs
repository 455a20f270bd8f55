using System;
using System.Linq;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;

namespace Cyleno.EndPoint.Backup
{
    /// <summary>
    /// Checks a source against a local target. Where a combination needs the caller's decision it
    /// asks through an event: the handler returns true to go on, false to refuse.
    /// </summary>
    public sealed class CEndpointJobConfigurationValidator
    {
        public event Func<bool> AttemptToBackupEverythingToFixedDrive;
        public event Func<bool> AttemptToBackupVolumeToItself;

        public void ValidateSourceAndLocalRepCompatibility(EEpBackupMode backupMode, IItem[] includedItems, IItem[] excludedItems,
            string[] includeMasks, string[] excludeMasks, string targetVolumeId, CShadowVolumesLayoutCache cache)
        {
            // With no local target volume there is nothing to check.
            if (targetVolumeId == null)
                return;
            CLiveVolumeInfo target = cache.Get().FindLiveVolumeById(targetVolumeId);
            // A target id missing from the current layout throws, whatever the backup mode.
            if (target == null)
                throw new InvalidOperationException(string.Format("Target volume [{0}] not found.", targetVolumeId));

            switch (backupMode)
            {
                case EEpBackupMode.Entire:
                    if (!target.Disk.IsExternal)
                        Ask(AttemptToBackupEverythingToFixedDrive, "Entire computer backup to an internal disk is refused.");
                    break;
                case EEpBackupMode.Volume:
                    // Item ids are compared with the target's volume path, ignoring case. Only
                    // Entire and Volume modes have a check here.
                    if (includedItems.Any(i => string.Equals(i.Id, target.Path.Path, StringComparison.OrdinalIgnoreCase)))
                        Ask(AttemptToBackupVolumeToItself, string.Format("Volume [{0}] cannot be backed up to itself.", target.DisplayName));
                    break;
            }
        }

        private static void Ask(Func<bool> handler, string refusal)
        {
            // No handler counts as a refusal. With several handlers subscribed, only the last
            // one's return value decides.
            if (handler == null || !handler())
                throw new InvalidOperationException(refusal);
        }
    }
}
