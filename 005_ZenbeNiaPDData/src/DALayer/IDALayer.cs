using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;

namespace ZenbeNia.PD.Data.DALayer
{
    /// <summary>
    /// 执行SQL命令的QUERY代理
    /// </summary>
    /// <param name="reader">代理返回结果集</param>
    public delegate void ReaderDelegateHandler(IDataReader reader);


    /// <summary>
    /// SqlCeResultSet代理
    /// </summary>
    /// <param name="rsSet">数据表结果集</param>
    /// <param name="rd">返回数据</param>

    public delegate void BulkCopyHandler(SqlCeResultSet rsSet, SqlCeUpdatableRecord rd);

    /// <summary>
    ///  底层数据修改
    /// </summary>
    /// <param name="cmd"> DbCommand  Defined</param>
    public delegate void BulkUpdateHandler(DbCommand cmd);
}
