/*
 * Plain holder for one log entry: a text description and the login it belongs to. Both properties
 * simply wrap their backing fields.
 */
namespace ZenraNo.DataUtility
{
    public class CreateAndDelLogEntity
    {
        /// <summary>
        /// 盘点、撤销盘点描述
        /// </summary>
        private string _strContent;
        /// <summary>
        /// 盘点人员
        /// </summary>
        private string _strLogin;

        /// <summary>
        /// 盘点、撤销盘点描述
        /// </summary>
        public string strContent
        {
            get { return _strContent; }
            set { _strContent = value; }
        }

        /// <summary>
        /// 盘点人员
        /// </summary>
        public string strLogin
        {
            get { return _strLogin; }
            set { _strLogin = value; }
        }
    }
}
