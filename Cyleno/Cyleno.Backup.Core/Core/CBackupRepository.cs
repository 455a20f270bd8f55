using System;
using System.Data;
using Cyleno.Backup.Common;
using Cyleno.Backup.DBManager;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.Core
{
    /// <summary>
    /// Where a job stores its backups (table [BackupRepositories]): a local folder, a share, or a
    /// repository of a backup server.
    /// </summary>
    public sealed class CBackupRepository
    {
        public Guid Id;
        public string Name;
        public EDestType Type;
        /// <summary>Local folder (drive name and relative path) or share folder.</summary>
        public string Path;
        public string DriveName;
        public string VolumeId;
        public Guid CredentialsId;
        public string ServerName;
        public ushort ServerPort;
        public CVbrRepInfo RemoteRepository;

        /// <summary>
        /// Null when no row has this id; only the first matching row is read.
        /// </summary>
        public static CBackupRepository Find(Guid id)
        {
            using (IDataReader reader = CDBManager.Instance.DbAccessor.ExecuteReader(
                "SELECT * FROM [BackupRepositories] WHERE [id] = @id", CDbAccessor.Param("@id", id.ToString())))
            {
                if (!reader.Read())
                    return null;
                var repository = new CBackupRepository
                {
                    Id = id,
                    Name = StoredProcedureReturnValue.GetString("name", reader),
                    Type = StoredProcedureReturnValue.GetEnum<EDestType>("type", reader),
                    Path = StoredProcedureReturnValue.GetString("path", reader),
                    DriveName = StoredProcedureReturnValue.GetString("drive_name", reader),
                    VolumeId = StoredProcedureReturnValue.GetString("volume_id", reader),
                    CredentialsId = StoredProcedureReturnValue.GetId("credentials_id", reader, Guid.Empty),
                    ServerName = StoredProcedureReturnValue.GetString("server_name", reader),
                    ServerPort = (ushort)StoredProcedureReturnValue.GetInt32("server_port", reader)
                };
                // The remote repository is kept as one XML value in its own column; NULL means
                // none.
                string remote = StoredProcedureReturnValue.GetString("remote_repository", reader);
                if (remote != null)
                {
                    // These element names must match the ones Save writes.
                    var data = new COutputXmlData("RemoteRepository", remote);
                    repository.RemoteRepository = new CVbrRepInfo(data.FindGuid("Id").Value, data.FindString("Name"),
                        data.FindString("Description"), data.FindGuid("EndPointCryptoKeyId").Value, data.FindInt32("MaxPointsCount").Value);
                }
                return repository;
            }
        }

        public void Save()
        {
            string remote = null;
            if (RemoteRepository != null)
            {
                var data = new CInputXmlData("RemoteRepository");
                data.SetGuid("Id", RemoteRepository.Id);
                data.SetString("Name", RemoteRepository.Name);
                data.SetString("Description", RemoteRepository.Description);
                data.SetGuid("EndPointCryptoKeyId", RemoteRepository.EndPointCryptoKeyId);
                data.SetInt32("MaxPointsCount", RemoteRepository.MaxPointsCount);
                remote = data.Serial();
            }
            // INSERT OR REPLACE overwrites a row that conflicts on a unique key, so Save both
            // creates and updates. Keep the column list in step with Find.
            CDBManager.Instance.DbAccessor.ExecuteNonQuery(
                "INSERT OR REPLACE INTO [BackupRepositories] ([id], [name], [type], [path], [drive_name], [volume_id], [credentials_id], " +
                "[server_name], [server_port], [remote_repository]) VALUES (@id, @name, @type, @path, @drive, @volume, @creds, @server, @port, @remote)",
                CDbAccessor.Param("@id", Id.ToString()), CDbAccessor.Param("@name", Name), CDbAccessor.Param("@type", (int)Type),
                CDbAccessor.Param("@path", Path), CDbAccessor.Param("@drive", DriveName), CDbAccessor.Param("@volume", VolumeId),
                CDbAccessor.Param("@creds", CredentialsId == Guid.Empty ? null : CredentialsId.ToString()),
                CDbAccessor.Param("@server", ServerName), CDbAccessor.Param("@port", (int)ServerPort), CDbAccessor.Param("@remote", remote));
        }
    }
}
