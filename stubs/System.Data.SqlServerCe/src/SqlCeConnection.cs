// Stands in for SQL Server Compact's SqlCeConnection (System.Data.SqlServerCe): the .sdf file is a
// SQLite database opened through Mono.Data.Sqlite.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString = string.Empty;
        internal SqliteConnection Sqlite;

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? string.Empty; }
        }
        public override string Database { get { return string.Empty; } }
        public override string DataSource { get { return FilePath(connectionString); } }
        public override string ServerVersion { get { return Sqlite.ServerVersion; } }
        public override ConnectionState State { get { return Sqlite == null ? ConnectionState.Closed : Sqlite.State; } }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        /// <summary>
        /// Opens the file named by "Data Source"; the other keys (SSCE:...) are dropped. A missing
        /// file is not created, and an empty or damaged file is refused here, as SQL CE does.
        /// </summary>
        public override void Open()
        {
            if (Sqlite != null) throw new InvalidOperationException("The connection is already open.");
            string path = FilePath(connectionString);
            if (!File.Exists(path))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]", 25046, null);
            // The program copies .sdf files, so the journal stays in DELETE mode (no -wal file).
            SqliteConnection sqlite = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True;Journal Mode=Delete");
            try
            {
                SqlCeException.Run(() =>
                {
                    sqlite.Open();
                    using (SqliteCommand check = new SqliteCommand("PRAGMA quick_check(1)", sqlite))
                        if (new FileInfo(path).Length == 0 || !"ok".Equals(check.ExecuteScalar()))
                            throw new SqlCeException("The database file may be corrupted. Run the repair utility to check the database file. [ Database name = " + path + " ]", 25017, null);
                    return 0;
                });
            }
            catch
            {
                sqlite.Dispose();
                throw;
            }
            Sqlite = sqlite;
        }

        public override void Close()
        {
            if (Sqlite != null)
            {
                Sqlite.Dispose();
                Sqlite = null;
            }
        }

        public new SqlCeCommand CreateCommand()
        {
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = this;
            return cmd;
        }

        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        public new SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(this, SqlCeException.Run(() => Sqlite.BeginTransaction()));
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return BeginTransaction(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The host path of "Data Source": a leading "file:" (the program builds its paths from
        /// CodeBase) is dropped and "\" separators become "/"; a relative path is taken from the
        /// current folder.
        /// </summary>
        internal static string FilePath(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0 || !part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    continue;
                string path = part.Substring(eq + 1).Trim().Replace('\\', '/');
                if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                {
                    path = path.Substring(5);
                    if (path.StartsWith("/")) path = "/" + path.TrimStart('/');
                }
                return Path.GetFullPath(path);
            }
            throw new ArgumentException("The connection string names no Data Source.");
        }
    }
}
