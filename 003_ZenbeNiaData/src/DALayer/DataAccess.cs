/*
 * Wraps one provider connection behind the IDALayer and IBackup calls, and can mirror writes into
 * a second database. A subclass supplies the provider factory, which the constructor uses to
 * create the connection; the factory also creates each parameter and, later, the clone connection.
 * Each call on the main connection opens it through openConnection, does its work, and closes it
 * in finally through closeConnection; between Open() and Close() the dbStatus flag keeps the
 * connection open across calls. After StartBackup, ExecuteNonQuery, ExecuteScalar and BulkOption
 * repeat their work on the clone connection inside one transaction, which StopBackup commits and
 * any failure rolls back through ThrowException.
 */
namespace ZenbeNia.Data.DALayer
{
    using ZenbeNia.Data;
    using ZenbeNia.Data.Backup;
    using ZenbeNia.Device.Core;
    using ZenbeNia.Data.Properties;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlServerCe;
    using System.IO;

    public abstract class DataAccess : IDALayer, IBackup
    {
        private DBParameterList _params = new DBParameterList();
        /// <summary>
        /// Applied by ExecuteNonQuery, ExecuteScalar, the reader methods, ExecuteTable and Reader;
        /// it is instance state, so a change lasts for all later calls until it is set back.
        /// </summary>
        private CommandType commandType = CommandType.Text;
        private const string ERRORMESSAGE = "Exception->";
        /// <summary>
        /// Created once in the constructor from the subclass override, and used again for
        /// parameters and the clone connection.
        /// </summary>
        private DbProviderFactory factory;
        /// <summary>
        /// Shared by every main-database call on this instance; whether it is open or closed
        /// depends on dbStatus as well as on each call.
        /// </summary>
        private DbConnection _conn;
        /// <summary>
        /// Closed means each call opens and closes the connection itself; Opened, set by Open(),
        /// makes closeConnection leave it open.
        /// </summary>
        private DBStatus dbStatus = DBStatus.Closed;

        // Backup
        private DbConnection cloneConnect;
        /// <summary>
        /// Spans all mirrored writes from StartBackup until StopBackup commits it or ThrowException
        /// rolls it back.
        /// </summary>
        private DbTransaction cloneTran;
        /// <summary>
        /// True only from StartBackup until StopBackup or a failure; it gates the mirror step in
        /// the write methods.
        /// </summary>
        private bool clone;
        /// <summary>
        /// Folder that CloneDB writes bak.sdf into; with this default the target is
        /// \ResidentFlash\bak.sdf.
        /// </summary>
        private string clonePath = @"\ResidentFlash";
        private string cloneConnectionString = string.Empty;

        // Methods
        protected DataAccess()
        {
            // The abstract override runs before any subclass constructor body, so it must not
            // depend on subclass fields.
            this.factory = this.DBProviderFactory();
            this._conn = this.factory.CreateConnection();
        }

        public DbParameter CreateParam(string ParamName, object ParamValue)
        {
            DbParameter parameter = this.factory.CreateParameter();
            parameter.ParameterName = ParamName;
            parameter.Value = ParamValue;
            return parameter;
        }

        public DbParameter CreateParam(string ParamName, DbType dbType)
        {
            DbParameter parameter = this.factory.CreateParameter();
            parameter.ParameterName = ParamName;
            parameter.DbType = dbType;
            return parameter;
        }

        public DbParameter CreateParam(string ParamName, DbType dbType, int size)
        {
            DbParameter parameter = this.factory.CreateParameter();
            parameter.ParameterName = ParamName;
            parameter.DbType = dbType;
            parameter.Size = size;
            return parameter;
        }

        public DbParameter CreateParam(string ParamName, DbType dbType, int size, object ParamValue)
        {
            DbParameter parameter = this.factory.CreateParameter();
            parameter.ParameterName = ParamName;
            parameter.DbType = dbType;
            parameter.Size = size;
            parameter.Value = ParamValue;
            return parameter;
        }

        protected abstract DbProviderFactory DBProviderFactory();

        public void Init(string connectionString)
        {
            // Only the first setting on a closed connection takes effect, and later calls are
            // ignored; ResetConnectionString or the ConnectionString setter are the ways to change
            // it.
            if ((this._conn.State == ConnectionState.Closed) && (this._conn.ConnectionString == string.Empty))
            {
                this._conn.ConnectionString = connectionString;
            }
        }

        private void openConnection()
        {
            // Skips opening while Opened, so after Open() the connection is opened only once; if
            // Release closed it in the meantime, it stays closed until Close() resets the status.
            if ((this.dbStatus == DBStatus.Closed) && (this._conn.State == ConnectionState.Closed))
            {
                this._conn.Open();
            }
        }

        private void closeConnection()
        {
            // While Opened, the connection survives the finally block of every call and is closed
            // only after Close() sets the status back.
            if ((this.dbStatus == DBStatus.Closed) && (this._conn.State == ConnectionState.Open))
            {
                this._conn.Close();
            }
        }

        public void Release()
        {
            // Closes the connection without touching dbStatus.
            if (this._conn.State == ConnectionState.Open)
            {
                this._conn.Close();
            }
        }

        public void Open()
        {
            // Refuses to run on a device that Sys.ValidSupoinPDA rejects. The message comes from
            // the validPDA resource.
            if (!Sys.ValidSupoinPDA())
            {
                throw new Exception(Resource.validPDA);
            }
            // openConnection must run before the status flips to Opened, because it opens nothing
            // once Opened is set.
            this.openConnection();
            this.dbStatus = DBStatus.Opened;
        }

        public void Close()
        {
            // The status must be reset first, since closeConnection closes nothing while Opened.
            this.dbStatus = DBStatus.Closed;
            this.closeConnection();
        }

        public ConnectionState ConnectionStatus
        {
            get
            {
                return this._conn.State;
            }
        }

        // Exceptions
        private void ThrowException(DbTransaction dbTran, string errorMsg, int errorNo, Exception ex)
        {
            // Ends any active mirror by rolling back the clone transaction, then undoes the main
            // transaction if one is given, logs the original exception, and throws DalyerException
            // with the given number and the original as the inner exception.
            this.RollBackup();
            if (dbTran != null)
            {
                dbTran.Rollback();
            }
            Log.WriteLog(ex);
            throw new DalyerException(errorMsg, errorNo, ex);
        }

        /// <summary>
        /// Runs the handler inside a transaction on the main connection.
        /// </summary>
        public void BulkOption(BulkUpdateHandler bulkUp)
        {
            this.BulkOption(true, bulkUp);
        }

        /// <summary>
        /// The handler receives a fresh command on each run and may execute any number of
        /// statements on it; with backup active it is called a second time on the clone, so it must
        /// produce the same writes when repeated.
        /// </summary>
        public void BulkOption(bool Transaction, BulkUpdateHandler bulkUp)
        {
            DbTransaction dbTran = null;
            try
            {
                this.openConnection();
                using (DbCommand cmd = this._conn.CreateCommand())
                {
                    if (Transaction)
                    {
                        cmd.Transaction = this._conn.BeginTransaction();
                        // dbTran keeps the transaction reachable by ThrowException if the handler
                        // fails before the commit.
                        dbTran = cmd.Transaction;
                    }
                    if (bulkUp != null)
                    {
                        bulkUp(cmd);
                    }
                    if (Transaction)
                    {
                        cmd.Transaction.Commit();
                        // Cleared after the commit so that a failure in the clone step below does
                        // not try to roll back a committed transaction.
                        dbTran = null;

                    }
                }

                //clone
                if (this.clone && bulkUp != null)
                {
                    // Runs only after the main work has committed, inside the open clone
                    // transaction; a failure here rolls back the clone but leaves the main
                    // database changed.
                    using (DbCommand cloneCmd = this.cloneConnect.CreateCommand())
                    {
                        cloneCmd.Transaction = this.cloneTran;
                        bulkUp(cloneCmd);
                    }
                }
            }
            catch (SqlCeException ex)
            {
                this.ThrowException(dbTran, ex.Message, ex.NativeError, ex);
            }
            catch (Exception e)
            {
                this.ThrowException(dbTran, ERRORMESSAGE, -1, e);
            }
            finally
            {
                this.closeConnection();
            }
        }

        /// <summary>
        /// Not mirrored to the clone.
        /// </summary>
        public void BulkCopy(string SqlCommand, BulkCopyHandler bulkCp)
        {
            try
            {
                this.openConnection();
                // The cast requires the factory to produce SqlCeCommand objects; any other
                // provider fails here with InvalidCastException, which is reported with number -1.
                using (SqlCeCommand cmd = (SqlCeCommand)this._conn.CreateCommand())
                {
                    cmd.CommandText = SqlCommand;
                    cmd.CommandType = CommandType.Text;
                    // Scrollable and updatable, so the handler can move through existing rows and
                    // insert or update through the result set.
                    using (SqlCeResultSet rd = cmd.ExecuteResultSet(ResultSetOptions.Scrollable | ResultSetOptions.Updatable))
                    {
                        // One empty record is created from the result set's schema and handed to
                        // the handler together with the result set.
                        SqlCeUpdatableRecord record = rd.CreateRecord();
                        if (bulkCp != null)
                        {
                            bulkCp(rd, record);
                        }
                    }
                }
            }
            catch (SqlCeException ex)
            {
                this.ThrowException(null, ex.Message, ex.NativeError, ex);
            }
            catch (Exception e)
            {
                this.ThrowException(null, ERRORMESSAGE, -1, e);
            }
            finally
            {
                this.closeConnection();
            }
        }

        public string ConnectionString
        {
            get
            {
                if (this._conn != null)
                {
                    return this._conn.ConnectionString;
                }
                return string.Empty;
            }
            set
            {
                if (this._conn != null)
                {
                    this._conn.ConnectionString = value;
                }
            }
        }

        public CommandType CommandType
        {
            get
            {
                return this.commandType;
            }
            set
            {
                this.commandType = value;
            }
        }
        private void AddParameter(DbCommand cmd, DBParameterList paramList)
        {
            if (paramList != null)
            {
                foreach (DbParameter param in paramList)
                {
                    cmd.Parameters.Add(param);
                }
            }
        }

        /// <summary>
        /// Returns the affected-row count; when backup is active, the clone run overwrites the
        /// captured Result, so the clone's count is returned.
        /// </summary>
        public int ExecuteNonQuery(string SqlCommand, DBParameterList paramList)
        {
            int Result = -1;
            // Shared by the main and clone runs so that both execute the identical text, type and
            // parameters.
            Action<DbCommand> execute = (cmd) =>
            {
                cmd.CommandType = this.CommandType;
                cmd.CommandText = SqlCommand;
                this.AddParameter(cmd, paramList);
                Result = cmd.ExecuteNonQuery();
                // Clearing detaches the list's parameter objects from this command before the
                // clone run adds the same objects to another command.
                cmd.Parameters.Clear();
            };

            try
            {
                this.openConnection();
                using (DbCommand cmd = this._conn.CreateCommand())
                {
                    execute(cmd);
                }

                // 克隆数据
                if (this.clone)
                {
                    using (DbCommand cloneCmd = this.cloneConnect.CreateCommand())
                    {
                        // The main command above gets no transaction, while the clone command
                        // joins the backup transaction.
                        cloneCmd.Transaction = this.cloneTran;
                        execute(cloneCmd);
                    }
                }
            }
            catch (SqlCeException ex)
            {
                this.ThrowException(null, ex.Message, ex.NativeError, ex);
            }
            catch (Exception e)
            {
                this.ThrowException(null, ERRORMESSAGE, -1, e);
            }
            finally
            {
                this.closeConnection();
            }
            return Result;
        }

        /// <summary>
        /// Takes no parameters; with backup active the statement also runs on the clone, and the
        /// clone's value is returned.
        /// </summary>
        public object ExecuteScalar(string SqlCommand)
        {
            object Result = null;
            Action<DbCommand> execute = (cmd) =>
            {
               
                cmd.CommandType = this.CommandType;
                cmd.CommandText = SqlCommand;
               
                Result = cmd.ExecuteScalar();
            };

            try
            {
                this.openConnection();
                using (DbCommand cmd = this._conn.CreateCommand())
                {
                    execute(cmd);
                }

                // 克隆数据
                if (this.clone)
                {
                    using (DbCommand cloneCmd = this.cloneConnect.CreateCommand())
                    {
                        cloneCmd.Transaction = this.cloneTran;
                        execute(cloneCmd);
                    }
                }
            }
            catch (SqlCeException ex)
            {
                this.ThrowException(null, ex.Message, ex.NativeError, ex);
            }
            catch (Exception e)
            {
                this.ThrowException(null, ERRORMESSAGE, -1, e);
            }
            finally
            {
                this.closeConnection();
            }
            return Result;
        }

        /// <summary>
        /// Reads only the main database and mirrors nothing; the handler must finish with the
        /// reader before returning, because the reader and connection are closed right after.
        /// </summary>
        public void ExecuteReader(string SqlCommand, ReaderDelegateHandler DBReader)
        {
            try
            {
                this.openConnection();
                using (DbCommand cmd = this._conn.CreateCommand())
                {
                    cmd.CommandType = this.CommandType;
                    cmd.CommandText = SqlCommand;
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        if (DBReader != null)
                        {
                            DBReader(reader);
                        }
                        if (!reader.IsClosed)
                        {
                            reader.Close();
                        }
                    }
                }
            }
            catch (SqlCeException ex)
            {
                this.ThrowException(null, ex.Message, ex.NativeError, ex);
            }
            catch (Exception e)
            {
                this.ThrowException(null, ERRORMESSAGE, -1, e);
            }
            finally
            {
                this.closeConnection();
            }
        }

        /// <summary>
        /// Maps each row to a new T by matching property names to column names through
        /// DataUtility.ReaderToList.
        /// </summary>
        public List<T> ExecuteReader<T>(string SqlCommand) where T : new()
        {
            List<T> list = new List<T>();
            this.ExecuteReader<T>(SqlCommand, list);
            return list;
        }

        /// <summary>
        /// Appends to the given list rather than replacing its contents.
        /// </summary>
        public void ExecuteReader<T>(string SqlCommand, IList<T> list) where T : new()
        {
            try
            {
                this.openConnection();
                using (DbCommand cmd = this._conn.CreateCommand())
                {
                    cmd.CommandType = this.CommandType;
                    cmd.CommandText = SqlCommand;
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        DataUtility.ReaderToList<T>(reader, list);
                        if (!reader.IsClosed)
                        {
                            reader.Close();
                        }
                    }
                }
            }
            catch (SqlCeException ex)
            {
                this.ThrowException(null, ex.Message, ex.NativeError, ex);
            }
            catch (Exception e)
            {
                this.ThrowException(null, ERRORMESSAGE, -1, e);
            }
            finally
            {
                this.closeConnection();
            }
        }

        /// <summary>
        /// Only the first row is mapped; with no rows the result is default(T), which is null for
        /// classes.
        /// </summary>
        public T ExecuteReaderToObject<T>(string SqlCommand) where T : new()
        {
            T result = default(T);
            try
            {
                this.openConnection();
                using (DbCommand cmd = this._conn.CreateCommand())
                {
                    cmd.CommandType = this.CommandType;
                    cmd.CommandText = SqlCommand;
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        result = DataUtility.ReaderToObject<T>(reader);
                        if (!reader.IsClosed)
                        {
                            reader.Close();
                        }
                    }
                }
            }
            catch (SqlCeException ex)
            {
                this.ThrowException(null, ex.Message, ex.NativeError, ex);
            }
            catch (Exception e)
            {
                this.ThrowException(null, ERRORMESSAGE, -1, e);
            }
            finally
            {
                this.closeConnection();
            }
            return result;
        }

        public DataTable ExecuteTable(string SqlCommand)
        {
            // Uses Table1 as the default table name.
            return this.ExecuteTable(SqlCommand, "Table1");
        }

        public DataTable ExecuteTable(string SqlCommand, string TableName)
        {
            DataTable result = null;
            try
            {
                this.openConnection();
                using (DbCommand cmd = this._conn.CreateCommand())
                {
                    cmd.CommandType = this.CommandType;
                    cmd.CommandText = SqlCommand;
                    DbDataReader reader = cmd.ExecuteReader();
                    result = new DataTable(TableName);
                    result.Load(reader);
                    if (!reader.IsClosed)
                    {
                        reader.Close();
                    }
                }
            }
            catch (SqlCeException ex)
            {
                this.ThrowException(null, ex.Message, ex.NativeError, ex);
            }
            catch (Exception e)
            {
                this.ThrowException(null, ERRORMESSAGE, -1, e);
            }
            finally
            {
                this.closeConnection();
            }
            return result;
        }

        /// <summary>
        /// Unlike Init, replaces the connection string whatever its current value.
        /// </summary>
        public void ResetConnectionString(string connectionString)
        {
            if (this._conn != null)
            {
                this._conn.ConnectionString = connectionString;
            }
        }

        // Backup
        public void StartBackup()
        {
            // The clone connection is created once and reused by later backups and by Reader.
            if (this.cloneConnect == null)
            {
                this.cloneConnect = this.factory.CreateConnection();
            }
            // CloneConnectionString must be set before this call; it is reapplied each time, so it
            // can change between backups.
            this.cloneConnect.ConnectionString = this.CloneConnectionString;
            this.cloneConnect.Open();
            // Everything mirrored until StopBackup or a failure goes into this one transaction, so
            // the clone gets either all of it or none of it.
            this.cloneTran = this.cloneConnect.BeginTransaction();
            this.clone = true;
        }

        /// <summary>
        /// Called only from ThrowException; discards every mirrored write since StartBackup and
        /// turns mirroring off.
        /// </summary>
        private void RollBackup()
        {
            if (this.cloneConnect != null)
            {
                if (this.cloneTran != null)
                {
                    this.cloneTran.Rollback();
                }
                this.cloneConnect.Close();
                this.cloneTran = null;
                this.clone = false;
            }
        }

        /// <summary>
        /// Commits the mirrored writes and turns mirroring off; if no clone connection was ever
        /// created, it does nothing.
        /// </summary>
        public void StopBackup()
        {
            if (this.cloneConnect != null)
            {
                if (this.cloneTran != null)
                {
                    this.cloneTran.Commit();
                }
                this.cloneConnect.Close();
                this.cloneTran = null;
                this.clone = false;
            }
        }

        public void CloneDB(string sourceDatabasePath)
        {
            // For example, ClonePath \ResidentFlash gives \ResidentFlash\bak.sdf; the copy happens
            // only when that file is absent, so an existing backup is kept.
            string destinationDatabasePath = string.Format(@"{0}\bak.sdf", this.clonePath);
            if (!File.Exists(destinationDatabasePath))
            {
                File.Copy(sourceDatabasePath, destinationDatabasePath);
            }
        }

        public void CloneDB(string sourceDatabasePath, bool overwrite)
        {
            string destinationDatabasePath = string.Format(@"{0}\bak.sdf", this.clonePath);
            // With overwrite false and the file present, File.Copy throws IOException instead of
            // replacing the file.
            if (overwrite && File.Exists(destinationDatabasePath))
            {
                File.Delete(destinationDatabasePath);
            }
            File.Copy(sourceDatabasePath, destinationDatabasePath);

        }

        public string CloneConnectionString
        {
            get
            {
                return this.cloneConnectionString;
            }
            set
            {
                this.cloneConnectionString = value;
            }
        }

        public string ClonePath
        {
            get
            {
                return this.clonePath;
            }
            set
            {
                this.clonePath = value;
            }
        }

        /// <summary>
        /// Reads from the clone database instead of the main one, opening and closing the clone
        /// connection for this call alone.
        /// </summary>
        public void Reader(string SqlCommand, ReaderDelegateHandler DBReader)
        {
            #region reset clone connection...
            // The connection string is applied only when the connection is first created here; if
            // StartBackup created it, CloneConnectionString was applied there.
            if (this.cloneConnect == null)
            {
                this.cloneConnect = this.factory.CreateConnection();
                this.cloneConnect.ConnectionString = this.cloneConnectionString;
            } 
            #endregion

            try
            {
                // Between StartBackup and StopBackup the clone connection is already open, so this
                // Open throws and ThrowException rolls the backup back.
                this.cloneConnect.Open();
                using (DbCommand cmd = this.cloneConnect.CreateCommand())
                {
                    cmd.CommandType = this.CommandType;
                    cmd.CommandText = SqlCommand;
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        if (DBReader != null)
                        {
                            DBReader(reader);
                        }
                        if (!reader.IsClosed)
                        {
                            reader.Close();
                        }
                    }
                }
            }
            catch (SqlCeException ex)
            {
                this.ThrowException(null, ex.Message, ex.NativeError, ex);
            }
            catch (Exception e)
            {
                this.ThrowException(null, ERRORMESSAGE, -1, e);
            }
            finally
            {
                // Closes the clone connection whatever happened, including after ThrowException
                // has already closed it.
                this.cloneConnect.Close();
            }
        }
    }
}
