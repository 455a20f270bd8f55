using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using Cyleno.Backup.DBManager;

namespace Cyleno.Backup.Model
{
    /// <summary>Credentials stored in the database; the password is kept protected (DPAPI, machine scope).</summary>
    public partial class CDbCredentials
    {
        public Guid Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Description { get; set; }

        public CDbCredentials(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }

        /// <summary>
        /// The stored form is Base64 of the machine-scope DPAPI blob. A null password is stored as
        /// the protected empty string, so it reads back as "".
        /// </summary>
        private static string Protect(string password)
        {
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password ?? string.Empty), null, DataProtectionScope.LocalMachine));
        }

        /// <summary>
        /// Only data protected on this machine reads back. Elsewhere ProtectedData.Unprotect throws
        /// CryptographicException.
        /// </summary>
        private static string Unprotect(string data)
        {
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(data), null, DataProtectionScope.LocalMachine));
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public static CDbCredentials Find(Guid id)
        {
            using (IDataReader reader = CDBManager.Instance.DbAccessor.ExecuteReader(
                "SELECT * FROM [Credentials] WHERE [id] = @id", CDbAccessor.Param("@id", id.ToString())))
            {
                if (!reader.Read())
                    return null;
                return new CDbCredentials((string)reader["user_name"], Unprotect((string)reader["password"]))
                {
                    Id = id,
                    Description = reader["description"] as string
                };
            }
        }

        /// <summary>
        /// Gives the stored credentials with this user name and password, or stores new ones.
        /// </summary>
        public static CDbCredentials FindOrCreate(string userName, string password, string description, bool isLocalProtect)
        {
            var ids = new System.Collections.Generic.List<Guid>();
            // All matching ids are collected and this reader is closed before Find opens its own
            // reader for each id.
            using (IDataReader reader = CDBManager.Instance.DbAccessor.ExecuteReader(
                "SELECT [id] FROM [Credentials] WHERE [user_name] = @user", CDbAccessor.Param("@user", userName)))
            {
                while (reader.Read())
                    ids.Add(new Guid((string)reader["id"]));
            }
            foreach (Guid id in ids)
            {
                CDbCredentials found = Find(id);
                // The comparison is made on the unprotected text, one row at a time. The first row
                // whose password equals the given one wins.
                if (found.Password == password)
                    return found;
            }
            // No row matched, or none has this user name: a fresh id is made and only the
            // protected password is written.
            var created = new CDbCredentials(userName, password) { Id = Guid.NewGuid(), Description = description };
            CDBManager.Instance.DbAccessor.ExecuteNonQuery(
                "INSERT INTO [Credentials] ([id], [user_name], [password], [description]) VALUES (@id, @user, @password, @description)",
                CDbAccessor.Param("@id", created.Id.ToString()), CDbAccessor.Param("@user", userName),
                CDbAccessor.Param("@password", Protect(password)), CDbAccessor.Param("@description", description));
            return created;
        }
    }
}
