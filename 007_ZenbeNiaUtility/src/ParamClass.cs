/*
 * Holds process-wide settings in static fields for other code to fill in and read: shop, operator,
 * POS, data exchange folders, skin, web service URL and area code. Every string starts empty and
 * every flag starts false. Nothing here loads, saves or checks these values.
 */
namespace ZenbeNia.Utility
{
    public class ParamClass
    {
        public static string ShopID = string.Empty;         //门店ID
        public static string ShopName = string.Empty;       //门店名称
        public static string OperatorName = string.Empty;   //操作员名称
        public static string OperatorID = string.Empty;     //操作员ID
        public static string PassWord = string.Empty;       //操作员密码
        public static string UserLevel = string.Empty;      //操作员级别
        public static bool MsgBox = false;                  //消息提示框
        public static bool ScanVoice = false;               //商品扫描语音
        public static bool CheckStock = false;              //配送单验货扫描控制 false 严格控制，true 灵活控制
        public static string POSID = string.Empty;

        /// <summary>
        /// These stay empty until set, so any path built from them before then has no folder part.
        /// </summary>
        public static string TextInPath = string.Empty; //接收其他系统上传数据的目录.
        public static string TextOutPath = string.Empty; //把数据发送到其他系统的目录.

        //WC 设置
        public static string SkinID = string.Empty;       //套餐皮肤
		public static string WebURL = string.Empty;       //WebService URL
		public static string ConfirmPassword = string.Empty;       //确认ID默认密码
		public static string AreaCode = string.Empty;       //区号
    }
}
