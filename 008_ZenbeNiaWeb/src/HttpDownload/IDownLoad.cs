using ZenbeNia.Compress;

namespace ZenbeNia.Web.HttpDownload
{
    #region 枚举类
        /// <summary>
        /// 可选选项
        /// </summary>
        public enum HttpDownOption 
        {
            /// <summary>
            /// 查询
            /// </summary>
            Ask = -3,
            /// <summary>
            /// 使用原有
            /// </summary>
            UserOld =-2,
            /// <summary>
            /// 终止
            /// </summary>
            Cancel = 0,
            /// <summary>
            /// 重新下载
            /// </summary>
            ReDown = 1,
            /// <summary>
            /// 继续下载
            /// </summary>
            Continue = 2,
        }

        /// <summary>
        /// Internal, so only this assembly can use it. Unlike HttpDownOption, its members have
        /// implicit values.
        /// </summary>
        internal enum DownType
        {
            /// <summary>
            /// Value 0, so an unset DownType field or default(DownType) reads as TableName.
            /// </summary>
            TableName,
            /// <summary>
            /// Value 1. Adding a member above it would renumber it.
            /// </summary>
            SqlCommand
        }
        #endregion

    #region 控件编写所需要的泛型型参数
        /// <summary>
        /// 异步执行处理函数
        /// </summary>
        /// <typeparam name="T">数据类型参数，在函数中将调用传递过来的参数</typeparam>
        /// <param name="args">需要在异步函数中传递过去的数据</param>
        /// <param name="msg">执行函数向控件返回的信息</param>
        public delegate void HttpDownRequest<T>(T args, string msg);
    #endregion
}
