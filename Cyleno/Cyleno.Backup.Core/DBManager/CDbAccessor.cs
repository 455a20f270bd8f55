using System.Data;
using Mono.Data.Sqlite;

namespace Cyleno.Backup.DBManager
{
    /// <summary>The product database over SQLite (the replacement of the database server).</summary>
    public sealed class CDbAccessor : IDbAccessor
    {
        /// <summary>
        /// A single connection is shared by every command this accessor runs.
        /// </summary>
        private readonly SqliteConnection m_connection;

        public CDbAccessor(SqliteConnection connection)
        {
            m_connection = connection;
        }

        public static IDbDataParameter Param(string name, object value)
        {
            // The value is bound, not pasted into the SQL text. The name must match its
            // placeholder, including the @.
            return new SqliteParameter(name, value);
        }

        private SqliteCommand CreateCommand(string sql, IDbDataParameter[] parameters)
        {
            var command = new SqliteCommand(sql, m_connection);
            foreach (IDbDataParameter parameter in parameters)
                command.Parameters.Add(parameter);
            return command;
        }

        public IDataReader ExecuteReader(string sql, params IDbDataParameter[] parameters)
        {
            using (SqliteCommand command = CreateCommand(sql, parameters))
                return command.ExecuteReader();
        }

        public int ExecuteNonQuery(string sql, params IDbDataParameter[] parameters)
        {
            using (SqliteCommand command = CreateCommand(sql, parameters))
                return command.ExecuteNonQuery();
        }

        public object ExecuteScalar(string sql, params IDbDataParameter[] parameters)
        {
            // Returns the first column of the first row, or null when there is no row. An
            // aggregate over an empty table gives DBNull instead.
            using (SqliteCommand command = CreateCommand(sql, parameters))
                return command.ExecuteScalar();
        }
    }
}
