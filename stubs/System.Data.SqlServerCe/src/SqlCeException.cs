// Stands in for SQL Server Compact's SqlCeException (System.Data.SqlServerCe). Errors of the SQLite
// engine underneath reach the callers as this type.
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        private readonly int nativeError;

        internal SqlCeException(string message, int nativeError, Exception inner)
            : base(message, inner)
        {
            this.nativeError = nativeError;
        }

        /// <summary>
        /// SQL CE's number for a missing (25046) or damaged (25017) file or a repeated value in a
        /// unique index (25016); another error passed on from SQLite keeps SQLite's result code.
        /// </summary>
        public int NativeError
        {
            get { return nativeError; }
        }

        /// <summary>
        /// A row refused by a unique index of the connection's database is reported as SQL CE does,
        /// naming the table and the index; SQLite's message names only the columns.
        /// </summary>
        internal static T Run<T>(Func<T> work, SqliteConnection connection = null)
        {
            try
            {
                return work();
            }
            catch (SqliteException ex)
            {
                Match unique = Regex.Match(ex.Message, @"UNIQUE constraint failed: (\w+)\.(\w+(?:, \w+\.\w+)*)");
                string index = unique.Success && connection != null ? UniqueIndex(connection, unique.Groups[1].Value, Regex.Replace(unique.Groups[2].Value, @"\w+\.", "")) : null;
                if (index != null)
                    throw new SqlCeException("A duplicate value cannot be inserted into a unique index. [ Table name = " + unique.Groups[1].Value + ",Constraint name = " + index + " ]", 25016, ex);
                throw new SqlCeException(ex.Message, (int)ex.ErrorCode, ex);
            }
        }

        /// <summary>
        /// The unique index of the table over these columns, in this order, from the database's own schema.
        /// </summary>
        private static string UniqueIndex(SqliteConnection connection, string table, string columns)
        {
            using (SqliteCommand find = new SqliteCommand("SELECT i.name FROM pragma_index_list(@table) i WHERE i.\"unique\" = 1"
                + " AND (SELECT group_concat(c.name, ', ') FROM pragma_index_info(i.name) c) = @columns COLLATE NOCASE", connection))
            {
                find.Parameters.Add(new SqliteParameter("@table", table));
                find.Parameters.Add(new SqliteParameter("@columns", columns));
                return find.ExecuteScalar() as string;
            }
        }
    }
}
