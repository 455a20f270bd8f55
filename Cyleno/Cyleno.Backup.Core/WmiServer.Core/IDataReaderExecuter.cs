using System.Data;

namespace Cyleno.Backup.WmiServer.Core
{
    public interface IDataReaderExecuter
    {
        /// <summary>
        /// The caller disposes the returned reader.
        /// </summary>
        IDataReader Exec(CWmiAssociationQuery query);
    }
}
