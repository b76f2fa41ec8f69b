// Stands in for SQL Server Compact's SqlCeException (System.Data.SqlServerCe). Errors of the SQLite
// engine underneath reach the callers as this type.
using System.Data.Common;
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
        /// SQL CE's number for a missing (25046) or damaged (25017) file; an error passed on from
        /// SQLite keeps SQLite's result code.
        /// </summary>
        public int NativeError
        {
            get { return nativeError; }
        }

        internal static T Run<T>(Func<T> work)
        {
            try
            {
                return work();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, (int)ex.ErrorCode, ex);
            }
        }
    }
}
