using System;
using System.Data;
using System.Globalization;

namespace Cyleno.Backup.DBManager
{
    /// <summary>Typed reads of the columns of a result row; DBNull gives the default value.</summary>
    public static class StoredProcedureReturnValue
    {
        /// <summary>
        /// Fixed width with leading zeros, so text order equals time order; 09:05 sorts before
        /// 10:00 only because hours have two digits. Seven fraction digits keep every tick, so a
        /// value reads back equal.
        /// </summary>
        private const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss.fffffff";

        /// <summary>The text form dates are stored in, so that they compare in order.</summary>
        public static string ToDbDateTime(DateTime value)
        {
            // InvariantCulture keeps digits and separators independent of the machine's culture.
            // The kind is not stored; GetDateTime sets it on read.
            return value.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
        }

        private static object GetValue(string column, IDataReader reader)
        {
            object value = reader[column];
            // DBNull becomes null so the getters below test a single value.
            return value == DBNull.Value ? null : value;
        }

        public static Guid GetId(string column, IDataReader reader)
        {
            object value = GetValue(column, reader);
            if (value == null)
                throw new InvalidOperationException(string.Format("Column [{0}] is null.", column));
            // Accepts a stored Guid or its text; text that is not a Guid makes the constructor
            // throw.
            return value is Guid ? (Guid)value : new Guid(value.ToString());
        }

        public static Guid GetId(string column, IDataReader reader, Guid defaultValue)
        {
            object value = GetValue(column, reader);
            return value == null ? defaultValue : GetId(column, reader);
        }

        public static string GetString(string column, IDataReader reader)
        {
            return GetString(column, reader, null);
        }

        public static string GetString(string column, IDataReader reader, string defaultValue)
        {
            object value = GetValue(column, reader);
            return value == null ? defaultValue : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static int GetInt32(string column, IDataReader reader)
        {
            object value = GetValue(column, reader);
            // Null gives 0; a value outside the int range makes Convert throw.
            return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public static long GetInt64(string column, IDataReader reader)
        {
            object value = GetValue(column, reader);
            return value == null ? 0 : Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        public static bool GetBoolean(string column, IDataReader reader)
        {
            object value = GetValue(column, reader);
            // Any nonzero number is true; text that is not a number makes Convert throw.
            return value != null && Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
        }

        public static T GetEnum<T>(string column, IDataReader reader)
        {
            // A number with no named member passes through unchecked, and a null column gives the
            // member with value 0.
            return (T)Enum.ToObject(typeof(T), GetInt32(column, reader));
        }

        public static DateTime GetDateTime(string column, IDataReader reader, DateTimeKind kind)
        {
            object value = GetValue(column, reader);
            if (value == null)
                return DateTime.SpecifyKind(DateTime.MinValue, kind);
            DateTime result = value is DateTime
                ? (DateTime)value
                : DateTime.ParseExact(value.ToString(), DateTimeFormat, CultureInfo.InvariantCulture);
            // SpecifyKind only labels the value; the clock time is not converted.
            return DateTime.SpecifyKind(result, kind);
        }
    }
}
