/*
 * Wraps a SQL Server Compact database file behind the IDALayer interface. Callers set the folder,
 * file name, flush settings and size cap, may fill ParameterList, and then call an Execute or Bulk
 * method. Each of those first calls Open, which checks the settings, rebuilds the connection
 * string, creates and opens one shared SqlCeConnection when needed and, if both the Transaction
 * property and the call's flag are true, begins one shared transaction held in _trans. Later
 * transactional calls join it until Save commits it, or RejectSave, an error or CloseConnection
 * rolls it back. Failures are logged through LogCE and rethrown.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using ZenbeNia.PD.Data.DALayer;

namespace ZenbeNia.PD.Data
{
    /// <summary>
    /// State lives per instance: _conn and _trans are reused across calls, so several
    /// ExecuteNonQuery calls with transaction true run inside one transaction until Save or
    /// RejectSave ends it.
    /// </summary>
    public sealed class SqlCeClient : IDALayer, IDisposable
    {
        /// <summary>
        /// Null means no transaction is pending; Open(true) sets it, and commit or rollback
        /// disposes it and sets it back to null.
        /// </summary>
        SqlCeTransaction _trans = null;
        /// <summary>
        /// Created on first Open and kept open across calls until CloseConnection.
        /// </summary>
        SqlCeConnection _conn = null;

        /// <summary>
        /// Every Open overwrites this from AbsolutePath, SqlceDatabaseName, MaxDBCapacity and
        /// FlushInterval, so a value assigned through ConnectionString lasts only until the next
        /// Open.
        /// </summary>
        private string _connectionstring = string.Empty;     //连接字符串

        /// <summary>
        /// The same list is attached to every command this instance builds and is not emptied after
        /// a command runs, so parameters carry over to later calls.
        /// </summary>
        private DBParameterList _params = new DBParameterList(); //参数集

        /// <summary>
        /// Master switch: when false, Open never begins a transaction and no command joins one,
        /// whatever flag a call passes.
        /// </summary>
        private bool _isTransaction = true;     //是否启用事务 默认启用
        private CommandType _commandType = CommandType.Text;  //Sql命令类型
        /// <summary>
        /// CommitTransaction maps 0 to CommitMode.Deferred and 1 to CommitMode.Immediate; Open
        /// rejects any other value.
        /// </summary>
        private int m_flushOrImmedia = 0;  //Commit flush or immedia default 0:commit_flush;1:commit_immedia
        /// <summary>
        /// Written into the connection string as SSCE:flush interval; Open accepts 1 to 1000
        /// inclusive.
        /// </summary>
        private int m_flushInterval = 1; //default 1 ms
        /// <summary>
        /// Written as SSCE:max database size; Open rejects values below 8, so 8 itself passes.
        /// </summary>
        private int m_maxDBCapacity = 512;// default maxDB size 512M
        /// <summary>
        /// Joined to SqlceDatabaseName with a backslash to form the Data Source.
        /// </summary>
        private string m_absolutePath = string.Empty;
        private string m_sqlceDatabaseName = string.Empty;

        public SqlCeClient()
        { }

        public string SqlceDatabaseName
        {
            get { return m_sqlceDatabaseName; }
            set { m_sqlceDatabaseName = value; }
        }
        public string AbsolutePath
        {
            get { return m_absolutePath; }
            set { m_absolutePath = value; }
        }
        public int FlushInterval
        {
            set { m_flushInterval = value; }
            get { return m_flushInterval; }
        }
        public int MaxDBCapacity
        {
            set { m_maxDBCapacity = value; }
            get { return m_maxDBCapacity; }
        }
        public int FlushOrImmedia
        {
            get { return m_flushOrImmedia; }
            set { m_flushOrImmedia = value; }
        }
        /// <summary>
        /// A value set here is replaced by the next Open; TestConnection is the method that copies
        /// it onto the connection.
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionstring; }
            set { _connectionstring = value; }
        }
        public CommandType CommandType
        {
            get { return _commandType; }
            set { _commandType = value; }
        }
        public bool Transaction
        {
            get { return _isTransaction; }
            set { _isTransaction = value; }
        }
        /// <summary>
        /// Read-only reference: callers add to the same list that AddParameter reads.
        /// </summary>
        public DBParameterList ParameterList
        {
            get { return _params; }
        }
        #region BulkModify
        /// <summary>
        /// Opens with the Transaction property as the flag, so with transactions enabled it begins
        /// or joins the pending transaction. It then hands bulkUp a command that already carries
        /// the connection, the transaction and the parameters, and the handler sets the text and
        /// executes it. The command is disposed on return, so the handler must finish with it
        /// first. Nothing is committed here; Save does that.
        /// </summary>
        public void BulkOption(BulkUpdateHandler bulkUp)
        {
            try
            {
                this.Open(this.Transaction);
                using (DbCommand cmd = _conn.CreateCommand())
                {
                    cmd.Connection = _conn;
                    if (_isTransaction)
                    {
                        if (_trans != null && this.Transaction == true)
                        {
                            cmd.Transaction = _trans;
                        }
                    }
                    this.AddParameter(cmd);
                    if(bulkUp!=null)
                    {
                        bulkUp(cmd);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException pSqlEx)
            {
                // A failure rolls back the whole pending transaction, so earlier statements that
                // joined it are discarded too, not only this one.
                this.RollbackTransaction();
                LogCE.Instance.WriteLog("sqlceDAL.BulkOption", pSqlEx);
                // SqlException passes its Number on; the SqlCeException branch below wraps without
                // one.
                throw new DalyerException(pSqlEx.Message, pSqlEx.Number, pSqlEx);
            }
            catch (System.Data.SqlServerCe.SqlCeException pSqlCeEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog("sqlceDAL.BulkOption", pSqlCeEx);
                throw new DalyerException(pSqlCeEx.Message, pSqlCeEx);
            }
            catch (Exception pEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog("sqlceDAL.BulkOption", pEx);
                throw pEx;
            }
        }
        /// <summary>
        /// Passing transaction true throws before the connection is touched. It opens an updatable,
        /// scrollable result set over the rows of sqlCommand and creates one blank record. The
        /// handler fills and inserts records through them, and the result set is closed in finally
        /// once the handler returns.
        /// </summary>
        public void BulkCopy(string sqlCommand,bool transaction, BulkCopyHandler bulkCp)
        {
            if (transaction)
                throw new Exception("BulkCopy方法不允许带事务!");
            try
            {
                this.Open(transaction);
                using (SqlCeCommand cmd = _conn.CreateCommand())
                {
                    cmd.CommandText = sqlCommand ;
                    cmd.CommandType = CommandType.Text;

                    // No parameters are added and no transaction is attached, so sqlCommand must
                    // be complete on its own.
                    SqlCeResultSet resultSet = cmd.ExecuteResultSet((ResultSetOptions.Updatable | ResultSetOptions.Scrollable));
                    try
                    {
                        SqlCeUpdatableRecord updatableRecord = resultSet.CreateRecord();
                        if (bulkCp != null)
                        {
                            bulkCp(resultSet, updatableRecord);
                        }
                    }
                    catch (Exception pEx)
                    {
                        // An error from the handler is logged here and again by the outer catch;
                        // the second rollback finds _trans null and does nothing.
                        this.RollbackTransaction();
                        LogCE.Instance.WriteLog("sqlceDAL.BulkCopy", pEx);
                        throw pEx;
                    }
                    finally
                    {
                        resultSet.Close();
                    }
                }
            }
            catch (System.Data.SqlServerCe.SqlCeException pSqlCeEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog("sqlceDAL.BulkCopy", pSqlCeEx);
                throw pSqlCeEx;
            }
            catch (Exception pEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog("sqlceDAL.BulkCopy", pEx);
                throw pEx;
            }
        }
        /// <summary>
        /// Same flow as BulkCopy, but TableDirect opens the table by name, so tableName is a bare
        /// table name, not a query. Open(false) never starts a transaction here.
        /// </summary>
        public void BulkCopyTable(string tableName, BulkCopyHandler bulkCp)
        {
            try
            {
                this.Open(false);
                using (SqlCeCommand cmd = _conn.CreateCommand())
                {
                    cmd.CommandText = tableName;
                    cmd.CommandType     = CommandType.TableDirect;

                    SqlCeResultSet resultSet = cmd.ExecuteResultSet((ResultSetOptions.Updatable | ResultSetOptions.Scrollable));
                    try
                    {
                        SqlCeUpdatableRecord updatableRecord = resultSet.CreateRecord();
                        if (bulkCp != null)
                        {
                            bulkCp(resultSet, updatableRecord);
                        }
                    }
                    catch (Exception pEx)
                    {
                        this.RollbackTransaction();
                        LogCE.Instance.WriteLog("sqlceDAL.BulkCopyTable", pEx);
                        throw pEx;
                    }
                    finally
                    {
                        resultSet.Close();
                    }
                }
            }
            catch (System.Data.SqlServerCe.SqlCeException pSqlCeEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog("sqlceDAL.BulkCopyTable", pSqlCeEx);
                throw pSqlCeEx;
            }
            catch (Exception pEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog("sqlceDAL.BulkCopyTable", pEx);
                throw pEx;
            }
        }
        #endregion
        /// <summary>
        /// Builds a SqlCeParameter but does not add it to ParameterList; the caller must add it
        /// before it reaches a command.
        /// </summary>
        public IDbDataParameter CreateParam(string paramName, object paramValue)
        {
            IDbDataParameter val = new System.Data.SqlServerCe.SqlCeParameter();
            val.ParameterName   = paramName;
            val.Value           = paramValue;
            return val;
        }

        /// <summary>
        /// Commits the pending transaction, if any; with none pending it does nothing.
        /// </summary>
        public void Save()
        {
            this.CommitTransaction();
        }

        /// <summary>
        /// Discards all work done in the pending transaction; with none pending it does nothing.
        /// </summary>
        public void RejectSave()
        {
            this.RollbackTransaction();
        }

        /// <summary>
        /// Defaults transaction to true, so when Transaction is on, the change stays uncommitted
        /// until Save.
        /// </summary>
        public int ExecuteNonQuery(string sqlCommand)
        {
            return this.ExecuteNonQuery(sqlCommand, true);
        }
        public int ExecuteNonQuery(string sqlCommand, bool transcation)
        {
            return this.ExecuteNonQuery(sqlCommand, transcation, true);
        }
        /// <summary>
        /// With rollback false, an error leaves the pending transaction and its earlier work in
        /// place, and the caller decides whether to call RejectSave.
        /// </summary>
        public int ExecuteNonQuery(string sqlCommand, bool transaction, bool rollback)
        {
            int iRet = 0;
            try
            {
                this.Open(transaction);
                using (DbCommand cmd = _conn.CreateCommand())
                {
                    cmd.Connection = _conn;
                    // The command joins the transaction only when the master switch is on, this
                    // call's flag is true and a transaction exists.
                    if (_isTransaction)
                    {
                        if (_trans != null && transaction)
                        {
                            cmd.Transaction = this._trans;
                        }
                    }

                    // The shared CommandType property applies to every command, so changing it
                    // affects all later calls.
                    cmd.CommandType = CommandType;
                    cmd.CommandText = sqlCommand;
                    this.AddParameter(cmd);
                    // Returns the number of affected rows.
                    iRet = cmd.ExecuteNonQuery();
                }
            }
            catch (System.Data.SqlClient.SqlException pSqlEx)
            {
                if (rollback) this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pSqlEx);
                throw new DalyerException(pSqlEx.Message, pSqlEx.Number, pSqlEx);
            }
            catch (System.Data.SqlServerCe.SqlCeException pSqlCeEx)
            {
                if (rollback) this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pSqlCeEx);
                throw new DalyerException(pSqlCeEx.Message, pSqlCeEx);
            }
            catch (Exception pEx)
            {
                if (rollback) this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pEx);
                throw pEx;
            }
            return iRet;
        }

        /// <summary>
        /// Defaults to no transaction: Open(false) begins none and the command is not attached to
        /// one.
        /// </summary>
        public object ExecuteScalar(string sqlCommand)
        {
            return this.ExecuteScalar(sqlCommand, false);
        }
        public object ExecuteScalar(string sqlCommand, bool transaction)
        {
            object pObj = null;
            try
            {
                this.Open(transaction);
                using (DbCommand cmd = _conn.CreateCommand())
                {
                    cmd.Connection = _conn;
                    cmd.CommandType = CommandType;
                    cmd.CommandText = sqlCommand;
                    if (_isTransaction)
                    {
                        if (_trans != null && transaction)
                        {
                            cmd.Transaction = this._trans;
                        }
                    }
                    this.AddParameter(cmd);
                    // Yields the first column of the first row.
                    pObj = cmd.ExecuteScalar();
                }
            }
            catch (System.Data.SqlClient.SqlException pSqlEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pSqlEx);
                throw new DalyerException(pSqlEx.Message, pSqlEx.Number, pSqlEx);
            }
            catch (System.Data.SqlServerCe.SqlCeException pSqlCeEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pSqlCeEx);
                throw new DalyerException(pSqlCeEx.Message, pSqlCeEx);
            }
            catch (Exception pEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pEx);
                throw pEx;
            }
            return pObj;
        }

        /// <summary>
        /// Defaults to no transaction.
        /// </summary>
        public void ExecuteReader(string sqlCommand, ReaderDelegateHandler dbReader)
        {
            this.ExecuteReader(sqlCommand, false, dbReader);
        }
        public void ExecuteReader(string sqlCommand,bool transaction, ReaderDelegateHandler dbReader)
        {
            try
            {
                this.Open(transaction);
                using (DbCommand cmd = _conn.CreateCommand())
                {
                    cmd.Connection = _conn;
                    cmd.CommandType = this.CommandType;
                    cmd.CommandText = sqlCommand;
                    if (_isTransaction)
                    {
                        if (_trans != null && transaction)
                        {
                            cmd.Transaction = this._trans;
                        }
                    }
                    this.AddParameter(cmd);
                    // The reader is disposed as soon as dbReader returns, so the handler must read
                    // everything it needs inside the callback.
                    using (System.Data.IDataReader pReader = cmd.ExecuteReader())
                    {
                        if (dbReader != null)
                        {
                            dbReader(pReader);
                        }
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException pSqlEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pSqlEx);
                throw new DalyerException(pSqlEx.Message, pSqlEx.Number, pSqlEx);
            }
            catch (System.Data.SqlServerCe.SqlCeException pSqlCeEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pSqlCeEx);
                throw new DalyerException(pSqlCeEx.Message, pSqlCeEx);
            }
            catch (Exception pEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pEx);
                throw pEx;
            }
        }
        /// <summary>
        /// Runs the query and lets DataUtility.ReaderToList fill the caller's list in place; T
        /// needs a parameterless constructor.
        /// </summary>
        public void ExecuteReader<T>(string sqlCommand, IList<T> list) where T : new()
        {
            try
            {
                // The public Open is called here, which reuses an already open connection. It runs
                // without the pending transaction.
                this.Open();
                using (DbCommand cmd = _conn.CreateCommand())
                {
                    cmd.Connection = _conn;
                    cmd.CommandType     = this.CommandType;
                    cmd.CommandText     = sqlCommand;
                    this.AddParameter(cmd);
                    using (System.Data.IDataReader pReader = cmd.ExecuteReader())
                    {
                        DataUtility.ReaderToList<T>(pReader, list);
                    }
                }
            }
            catch (SqlException pSqlEx)
            {
                // Even though this command never joined the pending transaction, an error here
                // still rolls that transaction back.
                this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pSqlEx);
                throw new DalyerException(pSqlEx.Message, pSqlEx.Number, pSqlEx);
            }
            catch (SqlCeException pSqlCeEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pSqlCeEx);
                throw new DalyerException(pSqlCeEx.Message, pSqlCeEx);
            }
            catch (Exception pEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pEx);
                throw pEx;
            }
        }

        /// <summary>
        /// Names the result Table1 when no name is given.
        /// </summary>
        public DataTable ExecuteTable(string sqlCommand)
        {
            return ExecuteTable(sqlCommand, "Table1");
        }
        public DataTable ExecuteTable(string sqlCommand, string tableName)
        {
            return ExecuteTable(sqlCommand, tableName, false);
        }
        /// <summary>
        /// Fills a temporary DataSet through a SqlCeDataAdapter, copies its first table and renames
        /// the copy. The DataSet is then cleared and disposed in finally, so only the independent
        /// copy is returned.
        /// </summary>
        public DataTable ExecuteTable(string sqlCommand, string tableName, bool transaction)
        {
            DataTable dtbRetData = null;
            DataSet pDataSet = new DataSet();
            try
            {
                this.Open(transaction);
                using (DbCommand cmd = _conn.CreateCommand())
                {
                    cmd.CommandType = CommandType;
                    cmd.CommandText = sqlCommand;
                    if (_isTransaction)
                    {
                        if (_trans != null && transaction)
                        {
                            cmd.Transaction = this._trans;
                        }
                    }
                    this.AddParameter(cmd);
                    IDbDataAdapter pDataAdapter = new SqlCeDataAdapter();
                    pDataAdapter.SelectCommand = cmd;
                    pDataAdapter.Fill(pDataSet);
                    
                }
                // A statement that yields no result set leaves the DataSet with no tables, so this
                // index throws and the error goes through the catch blocks below, with rollback.
                dtbRetData = pDataSet.Tables[0].Copy();
                dtbRetData.TableName = tableName;
            }
            catch (SqlException pSqlEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pSqlEx);
                throw new DalyerException(pSqlEx.Message, pSqlEx.Number, pSqlEx);
            }
            catch (SqlCeException pSqlCeEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pSqlCeEx);
                throw new DalyerException(pSqlCeEx.Message, pSqlCeEx);
            }
            catch (Exception pEx)
            {
                this.RollbackTransaction();
                LogCE.Instance.WriteLog(sqlCommand, pEx);
                throw pEx;
            }
            finally
            {
                pDataSet.Clear();
                pDataSet.Dispose();
            }
            return dtbRetData;
        }

        /// <summary>
        /// Returns a sensitive, updatable, scrollable result set that the caller owns and must
        /// close. It stays usable only while the connection is open. No parameters, no transaction
        /// and no CommandType setting are applied, and errors are rethrown without logging or
        /// rollback.
        /// </summary>
        public SqlCeResultSet ExecuteResultSet(string sqlCommand)
        {
            try
            {
                this.Open();
                SqlCeCommand cmd = _conn.CreateCommand();
                cmd.CommandText = sqlCommand;
                SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive);
                
                return rs;
            }
            catch (SqlCeException eSql)
            {
                throw eSql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region DbLayer private function
        /// <summary>
        /// Copies the parameter objects themselves, not clones, onto the given command.
        /// </summary>
        private void AddParameter(DbCommand cmd)
        {
            foreach (IDbDataParameter pParam in ParameterList)
            {
                cmd.Parameters.Add(pParam);
            }

        }
        /// <summary>
        /// Called only from CloseConnection in this class.
        /// </summary>
        private void ClearParameter()
        {
            this.ParameterList.Clear();
        }
        #endregion

        #region DbLayer Transaction public functions
        /// <summary>
        /// Performs the same checks as the private Open. It also replaces a closed connection with
        /// one built from the current settings, then delegates with false, so it never starts a
        /// transaction.
        /// </summary>
        public void Open()
        {
            if (m_absolutePath == string.Empty || m_absolutePath.Length < 1)
                throw new Exception("SqlCE AbsolutePath path is null!");
            if (m_sqlceDatabaseName == string.Empty || m_sqlceDatabaseName.Length < 1)
                throw new Exception("SqlCE Database Name is null!");
            if (FlushOrImmedia != 0 && FlushOrImmedia != 1)
                throw new Exception("FlushOrImmedia Must be Digit 0 Or Digt 1!");
            if (FlushInterval < 1 || FlushInterval > 1000)
                throw new Exception("Flush Interval should be between 1 and 1000MS.");
            if (MaxDBCapacity < 8)
                throw new Exception("Database Capacity should be greater then 8M.");


            // Example: AbsolutePath C:\db, name a.sdf and the defaults 512 and 1 give Data
            // Source=C:\db\a.sdf;SSCE:max database size=512;SSCE:flush interval=1.
            this._connectionstring = "Data Source=" + string.Format(@"{0}\{1};SSCE:max database size={2};SSCE:flush interval={3}", m_absolutePath, this.m_sqlceDatabaseName, this.m_maxDBCapacity,this.m_flushInterval);
            // A new connection is built only when none exists or the current one is closed, so an
            // open connection and its pending transaction are kept.
            if (_conn == null || _conn.State == ConnectionState.Closed)
            {
                _conn = new SqlCeConnection(this._connectionstring);
            }
            this.Open(false);
        }
        /// <summary>
        /// 打开链接
        /// </summary>
        private void Open(bool isTrans)
        {
            // Each command path calls this first, so invalid settings fail here before any SQL
            // runs.
            if (m_absolutePath == string.Empty || m_absolutePath.Length < 1)
                throw new Exception("SqlCE AbsolutePath path is null!");
            if (m_sqlceDatabaseName == string.Empty || m_sqlceDatabaseName.Length<1)
                throw new Exception("SqlCE Database Name is null!");
            if (FlushOrImmedia!=0 && FlushOrImmedia!=1 )
                throw new Exception("FlushOrImmedia Must be Digit 0 Or Digt 1!");
            if (FlushInterval < 1 || FlushInterval > 1000)
                throw new Exception("Flush Interval should be between 1 and 1000MS.");
            if (MaxDBCapacity < 8)
                throw new Exception("Database Capacity should be greater then 8M.");
            
            this._connectionstring = "Data Source=" + string.Format(@"{0}\{1};SSCE:max database size={2};SSCE:flush interval={3}", m_absolutePath, this.m_sqlceDatabaseName, this.m_maxDBCapacity, this.m_flushInterval);

            if ((_conn == null || _conn.ConnectionString == string.Empty) && this.ConnectionString == string.Empty)
            {
                throw new Exception("Must initialize the ConnectionString!");
            }

            // Only a null connection is created here. An existing one, even if closed, keeps its
            // old connection string and is reopened with it, so changed path settings reach it
            // only through the public Open.
            if (_conn == null)
            {
                _conn = new SqlCeConnection(_connectionstring);
            }

            // Only the Closed state triggers a reopen.
            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
            }

            if (Transaction)
            {
                // At most one transaction exists: if one is pending, a further transactional call
                // joins it instead of nesting.
                if (isTrans && _trans == null)
                {
                    _trans = _conn.BeginTransaction();
                }
            }
        }
        /// <summary>
        /// With Deferred, the commit returns before the data is flushed to the file, which happens
        /// on the background flush set by the flush interval. Immediate flushes as part of the
        /// commit.
        /// </summary>
        private void CommitTransaction()
        {
            if (this._trans != null)
            {
                this._trans.Commit(this.m_flushOrImmedia == 0 ? CommitMode.Deferred : CommitMode.Immediate);
                this._trans.Dispose();
                // Resetting to null lets the next transactional Open begin a fresh transaction.
                this._trans = null;
            }
        }
        /// <summary>
        /// Called from every error path and from CloseConnection.
        /// </summary>
        private void RollbackTransaction()
        {
            if (this._trans != null)
            {
                this._trans.Rollback();
                this._trans.Dispose();
                this._trans = null;
            }
        }

        /// <summary>
        /// Clears both the stored string and the connection's own string; does nothing before a
        /// connection exists.
        /// </summary>
        public void ReSetConnectionString()
        {
            if (_conn != null)
            {
                this.ConnectionString = _conn.ConnectionString = string.Empty;
            }
        }
        /// <summary>
        /// Sets the stored string and the connection's string to the same value; does nothing
        /// before a connection exists.
        /// </summary>
        public void ReSetConnectionString(string connectionstring)
        {
            if (_conn != null)
            {
                this.ConnectionString = _conn.ConnectionString = connectionstring;
            }
        }
        /// <summary>
        /// Returns true when the connection is already open, or when it opens after
        /// ConnectionString is copied onto it. An error while opening returns false, but the
        /// empty-string check before the try still throws. A successful test leaves the connection
        /// open.
        /// </summary>
        public bool TestConnection()
        {
            if (_conn.ConnectionString == string.Empty && this.ConnectionString == string.Empty)
            {
                throw new Exception("Must initialize the ConnectionString!");
            }

            try
            {
                if (_conn.State == ConnectionState.Closed || _conn.State == ConnectionState.Broken)
                {

                    _conn.ConnectionString = this.ConnectionString;
                    _conn.Open();
                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 关闭链接
        /// </summary>
        public void CloseConnection()
        {
            // When the connection is already closed, nothing happens, and parameters and any
            // pending transaction stay as they are. Otherwise it clears the parameters, rolls back
            // uncommitted work and closes the connection.
            if (_conn != null && _conn.State != ConnectionState.Closed)
            {
                this.ClearParameter();
                if (_trans != null)
                {
                    this.RollbackTransaction();
                }
                _trans = null;
                _conn.Close();
            }
        }
        #endregion

        #region 释构函数和Dispose
        /// <summary>
        /// Dispose(false) touches no managed objects, so the finalizer leaves the connection to its
        /// own cleanup.
        /// </summary>
        ~SqlCeClient()
        {
            Dispose(false);
        }

        /// <summary>
        /// Closes the connection, rolling back any uncommitted work, and skips the finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Concurrent Dispose calls on one instance run CloseConnection one at a time.
            lock (this)
            {
                if (disposing)
                {
                    this.CloseConnection();
                }
            }
        }
        #endregion

    }
}
