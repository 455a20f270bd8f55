/*
 * Names a local target by volume id, drive name and relative path, stored as optional strings on
 * top of the base TargetInfo element. ResolveTargetVolumeInfo merges these values into the
 * caller's current target settings and looks up the volume id from the drive name when only the
 * drive is known.
 */
using System;
using System.IO;
using Cyleno.Backup.Common;
using Cyleno.Backup.Model;

namespace Cyleno.EndPoint.Configurator
{
    public sealed class LocalTargetInfo : TargetInfo
    {
        private const String VolumeIdTag      = "VolumeId";
        private const String DriveNameTag     = "DriveName";
        private const String RelativePathTag  = "RelativePath";

        public readonly String VolumeId;
        public readonly String DriveName;
        public readonly String RelativePath;

        public LocalTargetInfo(String volumeId, String driveName, String relativePath)
            : base(TargetInfoType.Local)
        {
            VolumeId = volumeId;
            DriveName = driveName;
            RelativePath = relativePath;
        }

        public override CInputXmlData ToXmlData()
        {
            CInputXmlData xmlData = base.ToXmlData();

            if (VolumeId != null)
                xmlData.SetString(VolumeIdTag, VolumeId);
            if (DriveName != null)
                xmlData.SetString(DriveNameTag, DriveName);
            if (RelativePath != null)
                xmlData.SetString(RelativePathTag, RelativePath);

            return xmlData;
        }

        public static LocalTargetInfo FromXmlData(COutputXmlData data)
        {
            String volumeId     = data.FindString(VolumeIdTag, null);
            String driveName    = data.FindString(DriveNameTag, null);
            String relativePath = data.FindString(RelativePathTag, null);

            return new LocalTargetInfo(volumeId, driveName, relativePath);
        }

        /// <summary>
        /// Only values present here override the ref arguments. Setting VolumeId or DriveName
        /// replaces targetVolumeId with VolumeId, even when VolumeId is null; if DriveName was
        /// given and no id resulted, the volume is found through the layout cache and its GUID
        /// stored in the braced "B" form. With neither set, the volume arguments keep the caller's
        /// values.
        /// </summary>
        public void ResolveTargetVolumeInfo(CShadowVolumesLayoutCache layoutCache,
            ref String targetVolumeId, ref String targetLocalDriveName, ref String targetLocalRelativePath)
        {
            if (RelativePath != null)
            {
                targetLocalRelativePath = RelativePath;
            }
            if (VolumeId != null || DriveName != null)
            {
                targetVolumeId = VolumeId;
            }
            if (DriveName != null)
            {
                targetLocalDriveName = DriveName;
                if (targetVolumeId == null)
                {
                    CLiveVolumeInfo volume = JobConfigurationHelper.GetTargetVolume(layoutCache.Get(), targetLocalDriveName);
                    if (volume != null)
                    {
                        targetVolumeId = volume.VolumeId.ToString("B");
                    }
                }
            }
            // targetLocalRelativePath must be non-null here. A bare folder name gets a trailing
            // separator, so "Backups" becomes "Backups\" on Windows, while "Backups\Daily" or an
            // empty string stays as it is.
            if (targetLocalRelativePath.Length > 0)
            {
                if (targetLocalRelativePath.IndexOfAny(new [] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }) < 0)
                {
                    targetLocalRelativePath += Path.DirectorySeparatorChar;
                }
            }
        }
    }
}
