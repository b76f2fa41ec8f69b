/*
 * Contract for the main-database operations that DataAccess implements: parameter creation,
 * command execution returning counts, scalars, readers, mapped objects or tables, and connection
 * control. Open and Close keep one connection open across a batch of calls; without them, each
 * call opens and closes its own.
 */
namespace ZenbeNia.Data
{
    using ZenbeNia.Data.DALayer;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

    public interface IDALayer
    {
        void BulkCopy(string SqlCommand, BulkCopyHandler bulkCp);
        void BulkOption(BulkUpdateHandler bulkUp);
        void BulkOption(bool Transaction, BulkUpdateHandler bulkUp);
        CommandType CommandType { get; set; }
        /// <summary>
        /// Read-only here, though DataAccess also has a setter.
        /// </summary>
        string ConnectionString { get; }
        DbParameter CreateParam(string ParamName, DbType dbType, int size, object ParamValue);
        DbParameter CreateParam(string ParamName, DbType dbType);
        DbParameter CreateParam(string ParamName, object ParamValue);
        DbParameter CreateParam(string ParamName, DbType dbType, int size);
        int ExecuteNonQuery(string SqlCommand, DBParameterList paramList);
        void ExecuteReader(string SqlCommand, ReaderDelegateHandler DBReader);
        T ExecuteReaderToObject<T>(string SqlCommand) where T : new();
        List<T> ExecuteReader<T>(string SqlCommand) where T : new();
        void ExecuteReader<T>(string SqlCommand, IList<T> list) where T : new();
        object ExecuteScalar(string SqlCommand);
        DataTable ExecuteTable(string SqlCommand, string TableName);
        DataTable ExecuteTable(string SqlCommand);
        /// <summary>
        /// Takes effect only while the connection string is still empty; ResetConnectionString
        /// always replaces it.
        /// </summary>
        void Init(string connectionString);
        void Release();
        void Close();
        void Open();
        void ResetConnectionString(string connectionString);
        ConnectionState ConnectionStatus { get; }
    }
}
