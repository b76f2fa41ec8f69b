/*
 * Callback types through which callers receive the open result set, command or reader while the
 * data layer owns the connection.
 */
namespace ZenbeNia.Data.DALayer
{
    using System.Data.Common;
    using System.Data.SqlServerCe;

    public delegate void BulkCopyHandler(SqlCeResultSet rsSet, SqlCeUpdatableRecord rd);

    public delegate void BulkUpdateHandler(DbCommand cmd);

    public delegate void ReaderDelegateHandler(DbDataReader reader);
}
