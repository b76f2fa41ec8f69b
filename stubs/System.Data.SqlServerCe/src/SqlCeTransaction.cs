// Stands in for SQL Server Compact's SqlCeTransaction and CommitMode (System.Data.SqlServerCe): a
// SQLite transaction on the connection, through Mono.Data.Sqlite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum CommitMode
    {
        Deferred,
        Immediate
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;
        private readonly SqliteTransaction sqlite;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction sqlite)
        {
            this.connection = connection;
            this.sqlite = sqlite;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return sqlite.IsolationLevel; } }

        public override void Commit()
        {
            SqlCeException.Run(() => { sqlite.Commit(); return 0; });
        }

        /// <summary>
        /// SQLite has written the changes when Commit returns, so Deferred acts as Immediate.
        /// </summary>
        public void Commit(CommitMode mode)
        {
            Commit();
        }

        public override void Rollback()
        {
            SqlCeException.Run(() => { sqlite.Rollback(); return 0; });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) sqlite.Dispose();
            base.Dispose(disposing);
        }
    }
}
