namespace ZenbeNia.Web.Client.UIDownload
{
    /// <summary>
    /// 下载端的消息
    /// </summary>
    public class CEMessage
    {
        /// <summary>
        /// 下载程序消息
        /// </summary>
        public const int WM_PDA_Down = 0x0500;
    }
    /// <summary>
    /// 下载窗口的下载方式(DownForm构造函数的int参数)
    /// </summary>
    public class DownFormMode
    {
        public const int httpdownload = 0;
        public const int webdownload = 1;
    }
}
