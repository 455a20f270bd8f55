using System.Linq;
using System.Xml;
using Cyleno.Backup.Common;

namespace Cyleno.Backup.Core.Common
{
    /// <summary>
    /// Endpoint part of a task session's work details (CBackupTaskWorkDetails.PlatformSpecificInfo):
    /// the volumes it processes and the repository it writes to.
    /// </summary>
    public sealed class CEpBackupTaskWorkDetails
    {
        private const string RootTag = "EpWorkDetails";

        public sealed class CTargetRepositoryInfo
        {
            public string DisplayDestination;
            public long FreeSpace;
        }

        public readonly string[] Volumes;
        public readonly CTargetRepositoryInfo TargetRepository;

        public CEpBackupTaskWorkDetails(string[] volumes, string displayDestination, long freeSpace)
        {
            Volumes = volumes;
            TargetRepository = new CTargetRepositoryInfo { DisplayDestination = displayDestination, FreeSpace = freeSpace };
        }

        /// <summary>
        /// Reads the form Serial writes: one Volume element per volume, then DisplayDestination and
        /// FreeSpace under the EpWorkDetails root.
        /// </summary>
        public CEpBackupTaskWorkDetails(string platformSpecificInfo)
        {
            var data = new COutputXmlData(RootTag, platformSpecificInfo);
            Volumes = data.Root.SelectNodes("Volume").Cast<XmlElement>().Select(e => e.InnerText).ToArray();
            TargetRepository = new CTargetRepositoryInfo
            {
                DisplayDestination = data.FindString("DisplayDestination"),
                FreeSpace = data.GetInt64("FreeSpace")
            };
        }

        public string Serial()
        {
            var data = new CInputXmlData(RootTag);
            data.SetStrings("Volume", Volumes);
            data.SetString("DisplayDestination", TargetRepository.DisplayDestination);
            data.SetInt64("FreeSpace", TargetRepository.FreeSpace);
            return data.Serial();
        }

        /// <summary>The report header: "Volumes to process: C:\, D:\".</summary>
        public string CreateVolumesToProcessHdrString()
        {
            // No volumes gives "Volumes to process: none" rather than an empty list.
            return Volumes.Length == 0 ? "Volumes to process: none" : "Volumes to process: " + string.Join(", ", Volumes);
        }
    }
}
