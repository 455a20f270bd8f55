using System.Data;

namespace Cyleno.Backup.DBManager
{
    /// <summary>Runs SQL on the product database; values go in as parameters (@name).</summary>
    public interface IDbAccessor
    {
        IDataReader ExecuteReader(string sql, params IDbDataParameter[] parameters);
        int ExecuteNonQuery(string sql, params IDbDataParameter[] parameters);
        object ExecuteScalar(string sql, params IDbDataParameter[] parameters);
    }
}
