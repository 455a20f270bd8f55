using System;
using Cyleno.Backup.Common;

namespace Cyleno.Backup.Core.Common
{
    public static class VersionHelper
    {
        /// <summary>Writes the parts of a version as Major, Minor, Build and Revision.</summary>
        public static void ToXmlData(Version version, CInputXmlData data)
        {
            data.SetInt32("Major", version.Major);
            data.SetInt32("Minor", version.Minor);
            data.SetInt32("Build", version.Build);
            data.SetInt32("Revision", version.Revision);
        }
    }
}
