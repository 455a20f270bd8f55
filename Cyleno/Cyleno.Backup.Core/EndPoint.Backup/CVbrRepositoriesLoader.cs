using System;
using System.Globalization;
using System.Linq;
using Cyleno.Backup.Model;
using Cyleno.EndPoint.HostStub;

namespace Cyleno.EndPoint.Backup
{
    /// <summary>Loads the repositories a backup server offers to the given account.</summary>
    public sealed class CVbrRepositoriesLoader
    {
        private readonly CForeignServerConnectionParams m_connection;

        public CVbrRepInfo[] Repositories { get; private set; }

        public CVbrRepositoriesLoader(CForeignServerConnectionParams connection)
        {
            m_connection = connection;
        }

        public void Load()
        {
            // Without credentials, the user name and the password both go to the server as null.
            string userName = m_connection.Creds == null ? null : m_connection.Creds.UserName;
            string password = m_connection.Creds == null ? null : m_connection.Creds.GetPassword();
            // Each row is read by position: fields 4 and 6 must parse as GUIDs, and 7 as an
            // invariant integer. Otherwise Load throws and Repositories keeps its previous value.
            Repositories = SHostData.GetServerRepositories(m_connection.ConnPoint, m_connection.Port, userName, password)
                .Select(r => new CVbrRepInfo(new Guid(r[4]), r[5], string.Empty, new Guid(r[6]), int.Parse(r[7], CultureInfo.InvariantCulture)))
                .ToArray();
        }
    }
}
