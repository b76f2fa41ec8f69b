using System.Web.UI;
using System.Web.UI.WebControls;
using ZenbeNia.Web;
using ZenbeNia.Web.Security;
using System.Xml.Serialization;
using ZenbeNia.Compress;

namespace ZenbeNia.Web
{
    /// <summary>
    /// 说   明：列表接口
    /// </summary>
    public interface ITableList
    {
        /// <summary>
        /// 清除明细
        /// </summary>
        void Clear();
    }

    /// <summary>
    /// 消息委托函数
    /// </summary>
    /// <param name="msg">信息</param>
    public delegate void MessageHandler(string msg);
}
