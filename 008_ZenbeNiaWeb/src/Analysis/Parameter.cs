using ZenbeNia.Compress;
using System.Data.SqlClient;

namespace ZenbeNia.Web.Analysis
{
    /// <summary>
    /// 参数集
    /// </summary>
    public class Parameter
    {
        #region 常数
        /// <summary>
        /// 缺省逻辑名
        /// </summary>
        public const string DEFAULTLOGIC = "__Default";
        #endregion
    }
}
