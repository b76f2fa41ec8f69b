using System;
using System.Data;
using ZenbeNia.PD.Data.DALayer;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Collections.Generic;

namespace ZenbeNia.PD.Data
{
    /// <summary>
    /// A client from DalFactory's SqlceDir, SqlceIndir or SqlceDal is one shared object. Disposing
    /// it, or changing CommandType, Transaction or ParameterList, affects every other user of that
    /// accessor.
    /// </summary>
    public interface IDALayer : IDisposable
    {
        /// <summary>
        ///  设置和检索要对数据源执行的 Transact-SQL 语句或存储过程 
        /// </summary>
        CommandType CommandType { get; set; }

        /// <summary>
        /// 获取或设置一个值，该值指示当前执行命令操作是（Ture:默认进行事务处理）
        /// </summary>
        bool Transaction { get; set; }

        /// <summary>
        /// 设置和检索一组表示 DataSource 参数的参数
        /// </summary>
        DBParameterList ParameterList { get; }

        /// <summary>
        /// Takes no string, so the value it uses comes from the instance itself.
        /// </summary>
        void ReSetConnectionString();
        void ReSetConnectionString(string connectionstring);

        string AbsolutePath { set; get; }
        /// <summary>
        /// 连接字符串
        /// </summary>
        string ConnectionString { get; set; }
        /// <summary>
        /// 数据库临时数据库
        /// </summary>
        string SqlceDatabaseName { get; set; }
        /// <summary>
        /// 刷新数据库时间
        /// </summary>
        int FlushInterval { set; get; }
        /// <summary>
        /// 可占用的最大数据空间
        /// </summary>
        int MaxDBCapacity { set; get; }
        /// <summary>
        /// 1立即写入，0加入缓冲队列
        /// </summary>
        int FlushOrImmedia { set; get; }
        /// <summary>
        /// 处理数据表底层批量修改操作
        /// </summary>
        void BulkCopy(string sqlCommand, bool transaction, BulkCopyHandler bulkCp);

        /// <summary>
        /// 处理可进行更改数据集
        /// </summary>
        void BulkOption(BulkUpdateHandler bulkUp);
        /// <summary>
        /// 执行结果集相关的所有挂起更改
        /// </summary>
        void Save();

        /// <summary>
        /// 拒绝对该结果集对象所做的所有挂起的更改
        /// </summary>
        void RejectSave();

        /// <summary>
        /// 创建一个新的IDataPrameters对象
        /// </summary>
        /// <param name="paramName">参数名</param>
        /// <param name="paramValue">参数值</param>
        /// <returns>IDbDataParameter</returns>        
        IDbDataParameter CreateParam(string paramName, object paramValue);

        /// <summary>
        /// 执行SQL语句,返回影响的行数。
        /// </summary>
        /// <param name="sqlCommand">SQL命令标准查询语句</param>
        /// <returns>返回受影响的行数</returns>
        int ExecuteNonQuery(string sqlCommand);
        /// <summary>
        /// 执行SQL语句,返回影响的行数。
        /// </summary>
        /// <param name="sqlCommand">SQL命令标准查询语句</param>
        /// <param name="transaction">是否开启事务（默认为"true"）</param>
        /// <returns>返回受影响的行数</returns>
        int ExecuteNonQuery(string sqlCommand, bool transaction);
        /// <summary>
        /// 执行SQL语句,返回影响的行数。
        /// </summary>
        /// <param name="sqlCommand">SQL命令标准查询语句</param>
        /// <param name="transaction">是否开启事务（默认为"true"）</param>
        /// <param name="rollback">是否执行回滚</param>
        /// <returns>返回受影响的行数</returns>
        int ExecuteNonQuery(string sqlCommand, bool transaction, bool rollback);

        /// <summary>
        /// 执行查询，并返回查询的满足第一行，第一列的内容。
        /// </summary>
        /// <param name="sqlCommand">SQL命令标准或存储过程查询语句</param>
        /// <returns>该查询返回的结果集中的第一行的第一列。如果结果集为空，返回空引用(null)</returns>
        object ExecuteScalar(string sqlCommand);
        /// <summary>
        /// 执行查询，并返回查询的满足第一行/第一列的内容。
        /// </summary>
        /// <param name="sqlCommand">SQL命令标准或存储过程查询语句</param>
        /// <param name="transaction">是否开启事务（默认为"true"）</param>
        /// <returns>该查询返回的结果集中的第一行的第一列。如果结果集为空，返回空引用(null)</returns>
        object ExecuteScalar(string sqlCommand, bool transaction);

        /// <summary>
        /// 与EXECUTERESULTSET 和 DBHelper.Reader()相似 执行SQL语句,返回IDataReader,由调用者再进行关闭（IDataReader.Close();）
        /// </summary>
        /// <param name="sqlCommand">SQL命令标准SELECT/INSET/DELETE/UPDATE查询语句或存储过程</param>
        /// <param name="dbReader">返回IDataReader代理</param>
        void ExecuteReader(string sqlCommand, ReaderDelegateHandler dbReader);
        /// <summary>
        /// 与EXECUTERESULTSET 和 DBHelper.Reader()相似 执行SQL语句,返回IDataReader,由调用者再进行关闭（IDataReader.Close();）
        /// </summary>
        /// <param name="sqlCommand">SQL命令标准SELECT/INSET/DELETE/UPDATE查询语句或存储过程</param>
        /// <param name="transaction">是否开启事务（默认为"true"）</param>
        /// <param name="dbReader">返回IDataReader代理</param>
        void ExecuteReader(string sqlCommand, bool transaction, ReaderDelegateHandler dbReader);

        /// <summary>
        /// Fills the list the caller passes in. The new() constraint matches
        /// DataUtility.ReaderToList, which creates one T per row and sets each public property from
        /// the column of the same name.
        /// </summary>
        void ExecuteReader<T>(string sqlCommand, IList<T> list) where T : new();

        /// <summary>
        /// 适用DataTable数据集添加
        /// </summary>
        /// <param name="sqlCommand">SQL命令标准查询语句</param>
        /// <returns>DataTable</returns>
        DataTable ExecuteTable(string sqlCommand);
        /// <summary>
        /// 适用DataTable数据集添加
        /// </summary>
        /// <param name="sqlCommand">SQL命令标准查询语句</param>
        /// <param name="tableName">数据表名称</param>
        /// <returns>DataTable</returns>
        DataTable ExecuteTable(string sqlCommand, string tableName);
        /// <summary>
        /// 适用DataTable数据集添加
        /// </summary>
        /// <param name="sqlCommand">SQL命令标准查询语句</param>
        /// <param name="tableName">数据表名称</param>
        /// <param name="transaction">是否开启事务（默认为"true"）</param>
        /// <returns>DataTable</returns>
        DataTable ExecuteTable(string sqlCommand, string tableName, bool transaction);

        /// <summary>
        /// 执行查询（SQL语句），并返回SqlCeResultSet
        ///  1.便于视图的连贯性
        ///  2.快速添加的数据
        /// </summary>
        /// <param name="sqlCommand">SQL命令标准查询语句</param>
        /// <returns>返回底层数据修改的结果集</returns>
        SqlCeResultSet ExecuteResultSet(string sqlCommand);

        /// <summary>
        /// 与ExecuteResultSet一样，只不过直接操作后替换原先数据，不会像ExecuteResultSet那样被刷新。
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="bulkCp">委托引用</param>
        void BulkCopyTable(string tableName, BulkCopyHandler bulkCp);

        /// <summary>
        ///  测试数据库连接是否可用
        /// </summary>
        bool TestConnection();
        /// <summary>
        /// Explicit connection control next to Dispose; the closing counterpart is CloseConnection.
        /// </summary>
        void Open();
        void CloseConnection();
    }
}
