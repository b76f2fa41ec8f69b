using System.Web.Services;
using System.Web.Services.Protocols;

/// <summary>
/// 用于加密的防非常授信类
/// </summary>
namespace ZenbeNia.Web.SoapExtension
{
    /// <summary>
    /// SOAP header sent with each call. SPSoapExtension rejects server requests unless ValidString
    /// equals SoapValid.ValidString; it does not check UserID or Password.
    /// </summary>
    public class SPSecuritySoap : System.Web.Services.Protocols.SoapHeader
    {
        #region 对象属态变量

        /// <summary>
        /// 定义访问有效性字符
        /// </summary>
        private string validString;
      /// <summary>
      /// 用户ID
      /// </summary>
        private string userid;
      /// <summary>
      /// 密码
      /// </summary>
        private string password;
        #endregion
        /// <summary>
        /// 定义访问有效性字符
        /// </summary>
        public string ValidString
        {
            set { validString = value; }
            get { return validString; }
        }
      /// <summary>
      /// 用户ID
      /// </summary>
        public string UserID
        {
            set { userid = value; }
            get { return userid; }
        }
      /// <summary>
      /// 密码
      /// </summary>
        public string Password
        {
            set { password = value; }
            get { return password; }
        }
    }
}
