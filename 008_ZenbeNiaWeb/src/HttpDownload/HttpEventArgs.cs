/*
 * Carries one download decision between HttpDownfile and its event handlers: the chosen Option,
 * which handlers may overwrite, and the expected file length and Base64 MD5 that CheckFileEvent
 * handlers may fill in. The defaults are ReDown, 0 and null; a length of 0 leaves the range open,
 * and a null MD5 skips the hash check.
 */
using System;

namespace ZenbeNia.Web.HttpDownload
{
    /// <summary>
    ///包含Http下载事件时触发的事件数据
    /// </summary>
    public class HttpEventArgs : System.EventArgs
    {
        
        private HttpDownOption __option= HttpDownOption.ReDown;
        private long __filelength=0;
        private string _md5;

        /// <summary>
        /// 任务按钮
        /// </summary>
        public HttpDownOption Option
        {
            get
            {
                return __option;
            }
            set 
            {
                __option = value;
            }
          
        }
        /// <summary>
        /// 文件长度
        /// </summary>
        public long Filelength
        {
            get
            {
                return __filelength;
            }
            set
            {
                __filelength = value;
            }

        }


        /// <summary>
        /// MD5校验
        /// </summary>
        public string MD5
        {
            get { return _md5; }
            set { _md5 = value; }
        }

    }
}
