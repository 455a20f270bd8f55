namespace Cyleno.Backup.WmiServer.Core
{
    /// <summary>A WMI property and the SQL column it stands for.</summary>
    public sealed class CWmiPropToSqlColumnMatch
    {
        public readonly string WmiProperty;
        public readonly string SqlColumn;
        public readonly IWmiPropToSqlValueConverter Converter;

        private CWmiPropToSqlColumnMatch(string wmiProperty, string sqlColumn, IWmiPropToSqlValueConverter converter)
        {
            WmiProperty = wmiProperty;
            SqlColumn = sqlColumn;
            Converter = converter;
        }

        /// <summary>The same column for every WMI class of the query.</summary>
        public static CWmiPropToSqlColumnMatch ForAllEntities(string wmiProperty, string sqlColumn, IWmiPropToSqlValueConverter converter)
        {
            return new CWmiPropToSqlColumnMatch(wmiProperty, sqlColumn, converter);
        }
    }
}
