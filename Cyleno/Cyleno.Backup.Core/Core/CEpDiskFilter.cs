using System.Linq;
using System.Xml;
using Cyleno.Backup.Common;

namespace Cyleno.Backup.Core
{
    /// <summary>The source of an endpoint job: entire computer, volumes, or files and folders.</summary>
    public sealed class CEpDiskFilter
    {
        public const string RootTag = "EpDiskFilter";

        public EEpBackupMode BackupMode;
        public bool BackupSystemState;
        public bool BackupUserFolders;
        public CEpDiskFilterDrive[] Drives = new CEpDiskFilterDrive[0];

        public CInputXmlData ToXmlData()
        {
            var data = new CInputXmlData(RootTag);
            data.SetInt32("BackupMode", (int)BackupMode);
            data.SetBool("BackupSystemState", BackupSystemState);
            data.SetBool("BackupUserFolders", BackupUserFolders);
            foreach (CEpDiskFilterDrive drive in Drives)
                data.InjectChild(drive.ToXmlData());
            return data;
        }

        public static CEpDiskFilter FromXmlData(COutputXmlData data)
        {
            return new CEpDiskFilter
            {
                BackupMode = (EEpBackupMode)data.GetInt32("BackupMode"),
                BackupSystemState = data.FindBool("BackupSystemState", false).Value,
                BackupUserFolders = data.FindBool("BackupUserFolders", false).Value,
                Drives = data.Root.SelectNodes(CEpDiskFilterDrive.RootTag).Cast<XmlElement>()
                    .Select(e => CEpDiskFilterDrive.FromXmlData(new COutputXmlData(e))).ToArray()
            };
        }
    }
}
