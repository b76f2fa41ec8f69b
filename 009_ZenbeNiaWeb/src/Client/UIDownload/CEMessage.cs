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
}
