using System;
using System.Configuration;
using System.IO;
using Mono.Data.Sqlite;

namespace Cyleno.Backup.DBManager
{
    /// <summary>
    /// The product database. Its file is the environment variable CYLENO_DB, else the
    /// "DatabasePath" setting (relative to the program folder), else Data/Cyleno.EndPoint.db
    /// beside the program; a missing file is created from the schema shipped with the code.
    /// </summary>
    public sealed partial class CDBManager
    {
        private static readonly object m_lock = new object();
        private static CDBManager m_instance;

        private readonly SqliteConnection m_connection;
        public readonly IDbAccessor DbAccessor;
        public readonly string DatabasePath;

        public static CDBManager Instance
        {
            get
            {
                // The lock makes only one connection open at a time. After CloseAll, the next get
                // opens the database again.
                lock (m_lock)
                    return m_instance ?? (m_instance = new CDBManager(ResolveDatabasePath()));
            }
        }

        public static string ResolveDatabasePath()
        {
            string path = Environment.GetEnvironmentVariable("CYLENO_DB");
            if (string.IsNullOrEmpty(path))
                path = ConfigurationManager.AppSettings["DatabasePath"];
            if (string.IsNullOrEmpty(path))
                path = Path.Combine("Data", "Cyleno.EndPoint.db");
            // Path.Combine returns a rooted second path unchanged, so an absolute CYLENO_DB or
            // setting is used as is.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }

        private CDBManager(string databasePath)
        {
            DatabasePath = databasePath;
            // Checked before opening, since opening creates an empty file. The schema then runs
            // only for a file that did not exist.
            bool create = !File.Exists(databasePath);
            if (create)
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(databasePath)));
            m_connection = new SqliteConnection("Data Source=" + databasePath + ";Version=3;");
            m_connection.Open();
            DbAccessor = new CDbAccessor(m_connection);
            if (create)
                DbAccessor.ExecuteNonQuery(ReadSchema());
        }

        private static string ReadSchema()
        {
            // The name must match the embedded resource exactly. A wrong name gives a null stream
            // and the StreamReader throws.
            using (Stream stream = typeof(CDBManager).Assembly.GetManifestResourceStream("Cyleno.Backup.DBManager.Schema.sql"))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        public static void CloseAll()
        {
            lock (m_lock)
            {
                if (m_instance == null)
                    return;
                // Objects already taken from this instance keep the disposed connection; only
                // later Instance gets open a new one.
                m_instance.m_connection.Dispose();
                m_instance = null;
            }
        }
    }
}
