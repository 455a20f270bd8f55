using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Cyleno.Backup.DBManager;

namespace Cyleno.Backup.Core
{
    /// <summary>The product updates recorded in the local product database.</summary>
    public sealed class CLocalProductUpdateDataProvider
    {
        private readonly CDBManager m_db;

        public CLocalProductUpdateDataProvider(CDBManager db)
        {
            m_db = db;
        }

        public CProductUpdateInfo[] GetProductUpdatesForProduct(string productAlias)
        {
            var result = new List<CProductUpdateInfo>();
            using (IDataReader reader = m_db.DbAccessor.ExecuteReader(
                "SELECT * FROM [ProductUpdates] WHERE [product_alias] = @alias", CDbAccessor.Param("@alias", productAlias)))
            {
                while (reader.Read())
                {
                    // The columns read by direct cast throw on NULL; url and downloaded_path
                    // become null instead.
                    result.Add(new CProductUpdateInfo
                    {
                        Id = new Guid((string)reader["id"]),
                        ProductAlias = (string)reader["product_alias"],
                        Version = new Version((string)reader["version"]),
                        IsUpgrade = Convert.ToInt64(reader["is_upgrade"]) != 0,
                        Url = reader["url"] as string,
                        State = (EProductUpdateState)Convert.ToInt32(reader["state"]),
                        StateUpdateDate = DateTime.ParseExact((string)reader["state_update_date"], "O",
                            CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                        DownloadedPath = reader["downloaded_path"] as string,
                    });
                }
            }
            return result.ToArray();
        }

        public void AddUpdate(CProductUpdateInfo info)
        {
            // downloaded_path is not written here; SetState sets it later.
            m_db.DbAccessor.ExecuteNonQuery(
                "INSERT INTO [ProductUpdates] ([id], [product_alias], [version], [is_upgrade], [url], [state], [state_update_date]) " +
                "VALUES (@id, @alias, @version, @isUpgrade, @url, @state, @date)",
                CDbAccessor.Param("@id", info.Id.ToString()), CDbAccessor.Param("@alias", info.ProductAlias),
                CDbAccessor.Param("@version", info.Version.ToString()), CDbAccessor.Param("@isUpgrade", info.IsUpgrade ? 1 : 0),
                CDbAccessor.Param("@url", info.Url), CDbAccessor.Param("@state", (int)info.State),
                CDbAccessor.Param("@date", info.StateUpdateDate.ToString("O", CultureInfo.InvariantCulture)));
        }

        public void SetState(CProductUpdateInfo info, EProductUpdateState state, string downloadedPath)
        {
            // The passed object is updated before the database, so the caller's copy matches what
            // is written.
            info.State = state;
            info.StateUpdateDate = DateTime.UtcNow;
            info.DownloadedPath = downloadedPath;
            m_db.DbAccessor.ExecuteNonQuery(
                "UPDATE [ProductUpdates] SET [state] = @state, [state_update_date] = @date, [downloaded_path] = @path WHERE [id] = @id",
                CDbAccessor.Param("@state", (int)state),
                CDbAccessor.Param("@date", info.StateUpdateDate.ToString("O", CultureInfo.InvariantCulture)),
                CDbAccessor.Param("@path", downloadedPath), CDbAccessor.Param("@id", info.Id.ToString()));
        }
    }
}
