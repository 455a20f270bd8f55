using System.IO;
using System.Xml.Serialization;

namespace Cyleno.Backup.Core
{
    /// <summary>Options of a job, stored serialized with the job.</summary>
    public sealed class CJobOptions
    {
        /// <summary>
        /// XmlSerializer needs these public fields and parameterless constructors.
        /// </summary>
        public sealed class CBackupStorageOptions
        {
            /// <summary>Restore points to keep.</summary>
            public int RetainCycles = 7;
        }

        public sealed class CJobRunOptions
        {
            public bool RunManually;
        }

        public CBackupStorageOptions BackupStorageOptions = new CBackupStorageOptions();
        public CJobRunOptions JobOptions = new CJobRunOptions();

        public static CJobOptions CreateDefault()
        {
            return new CJobOptions();
        }

        public string Serial()
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(CJobOptions)).Serialize(writer, this);
            return writer.ToString();
        }

        /// <summary>
        /// Fields missing from the stored XML keep their initializer values, so RetainCycles stays
        /// 7. Malformed XML throws InvalidOperationException.
        /// </summary>
        public static CJobOptions Unserial(string xml)
        {
            return (CJobOptions)new XmlSerializer(typeof(CJobOptions)).Deserialize(new StringReader(xml));
        }
    }
}
