using System;
using System.Collections.Generic;
using System.Data;
using Cyleno.Backup.Common;
using Cyleno.Backup.DBManager;

namespace Cyleno.Backup.Core
{
    /// <summary>An object a job backs up (table [ObjectsInJob]); for an endpoint job its disk filter.</summary>
    public sealed class CObjectInJob
    {
        public Guid Id;
        public Guid JobId;
        public string Name;
        public string FilterXml;

        public CEpDiskFilter GetEpDiskFilter()
        {
            // FilterXml is parsed on every call; changes to the returned filter do not alter
            // FilterXml.
            return CEpDiskFilter.FromXmlData(new COutputXmlData(CEpDiskFilter.RootTag, FilterXml));
        }

        public static CObjectInJob[] GetByJob(Guid jobId)
        {
            var result = new List<CObjectInJob>();
            using (IDataReader reader = CDBManager.Instance.DbAccessor.ExecuteReader(
                "SELECT * FROM [ObjectsInJob] WHERE [job_id] = @job", CDbAccessor.Param("@job", jobId.ToString())))
            {
                while (reader.Read())
                {
                    result.Add(new CObjectInJob
                    {
                        Id = StoredProcedureReturnValue.GetId("id", reader),
                        JobId = jobId,
                        Name = StoredProcedureReturnValue.GetString("object_name", reader),
                        FilterXml = StoredProcedureReturnValue.GetString("filter", reader)
                    });
                }
            }
            return result.ToArray();
        }

        public void Save()
        {
            // INSERT OR REPLACE: saving an existing Id overwrites its row.
            CDBManager.Instance.DbAccessor.ExecuteNonQuery(
                "INSERT OR REPLACE INTO [ObjectsInJob] ([id], [job_id], [object_name], [filter]) VALUES (@id, @job, @name, @filter)",
                CDbAccessor.Param("@id", Id.ToString()), CDbAccessor.Param("@job", JobId.ToString()),
                CDbAccessor.Param("@name", Name), CDbAccessor.Param("@filter", FilterXml));
        }
    }
}
