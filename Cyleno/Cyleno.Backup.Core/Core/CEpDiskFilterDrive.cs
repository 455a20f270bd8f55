using System.Linq;
using System.Xml;
using Cyleno.Backup.Common;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.Core
{
    /// <summary>One drive of an endpoint source: the volume, and for file-level backups its items and masks.</summary>
    public sealed class CEpDiskFilterDrive
    {
        public const string RootTag = "Drive";

        /// <summary>
        /// The defaults are empty rather than null, so a new drive serializes without null checks.
        /// </summary>
        public CVolOrPartPath DrivePath = new CVolOrPartPath();
        public string[] IncludedPaths = new string[0];
        public string[] ExcludedPaths = new string[0];
        public string[] IncludeMasks = new string[0];
        public string[] ExcludeMasks = new string[0];

        public CInputXmlData ToXmlData()
        {
            var data = new CInputXmlData(RootTag);
            // Null parts are not written at all.
            if (DrivePath.MountPoint != null)
                data.SetString("MountPoint", DrivePath.MountPoint);
            if (DrivePath.Path != null)
                data.SetString("Path", DrivePath.Path);
            // Each list becomes one repeated element per item, in order, and Strings reads them
            // back the same way.
            data.SetStrings("Include", IncludedPaths);
            data.SetStrings("Exclude", ExcludedPaths);
            data.SetStrings("IncludeMask", IncludeMasks);
            data.SetStrings("ExcludeMask", ExcludeMasks);
            return data;
        }

        public static CEpDiskFilterDrive FromXmlData(COutputXmlData data)
        {
            return new CEpDiskFilterDrive
            {
                DrivePath = new CVolOrPartPath(data.FindString("MountPoint"), data.FindString("Path")),
                IncludedPaths = Strings(data, "Include"),
                ExcludedPaths = Strings(data, "Exclude"),
                IncludeMasks = Strings(data, "IncludeMask"),
                ExcludeMasks = Strings(data, "ExcludeMask")
            };
        }

        private static string[] Strings(COutputXmlData data, string name)
        {
            // Only direct children with that name, in document order; none yields an empty array.
            return data.Root.SelectNodes(name).Cast<XmlElement>().Select(e => e.InnerText).ToArray();
        }
    }
}
