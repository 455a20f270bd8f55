using System;
using System.Globalization;
using Cyleno.Backup.DBManager;

namespace Cyleno.Backup.WmiServer.Core
{
    /// <summary>Converts a WQL literal to the property's type and then to the form the database stores.</summary>
    public sealed class CDefaultWmiPropToSqlValueConverter : IWmiPropToSqlValueConverter
    {
        private readonly Type m_type;

        public CDefaultWmiPropToSqlValueConverter(Type type)
        {
            m_type = type;
        }

        public object Convert(string wmiValue)
        {
            // Guids are passed on in string form, the same form the tables' id columns are written
            // with.
            if (m_type == typeof(Guid))
                return new Guid(wmiValue).ToString();
            // RoundtripKind keeps a trailing Z or offset. The value is then shifted to local time
            // before it is stored.
            if (m_type == typeof(DateTime))
                return StoredProcedureReturnValue.ToDbDateTime(DateTime.Parse(wmiValue, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).ToLocalTime());
            // Other types go through ChangeType with the invariant culture, so "1.5" parses with a
            // dot everywhere.
            return System.Convert.ChangeType(wmiValue, m_type, CultureInfo.InvariantCulture);
        }
    }
}
