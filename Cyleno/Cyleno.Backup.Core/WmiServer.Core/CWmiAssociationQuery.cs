namespace Cyleno.Backup.WmiServer.Core
{
    /// <summary>A query for the instances of a WMI class, with a WQL condition on their properties.</summary>
    public sealed class CWmiAssociationQuery
    {
        public readonly string ClassName;
        /// <summary>WQL condition, for example "JobSessionUid = '...' AND Usn > 5"; null selects all.</summary>
        public readonly string Where;

        private CWmiAssociationQuery(string className, string where)
        {
            ClassName = className;
            Where = where;
        }

        public static CWmiAssociationQuery SelectAll(string className, string where)
        {
            return new CWmiAssociationQuery(className, where);
        }

        public static CWmiAssociationQuery SelectOne(string className, string instanceUid)
        {
            return new CWmiAssociationQuery(className, string.Format("InstanceUid = '{0}'", instanceUid.Replace("'", "''")));
        }
    }
}
