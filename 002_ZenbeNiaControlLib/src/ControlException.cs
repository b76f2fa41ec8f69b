using System;

namespace ZenbeNia.ControlLib
{
    /// <summary>
    /// 操作异常
    /// </summary>
    public class ControlException : Exception
    {
        /// <summary>
        /// 基本异常
        /// </summary>
        /// <param name="Msg">异常信息</param>
        public ControlException(string Msg):this(Msg,MessageIcon.None)
        {

        }

        /// <summary>
        /// Defaults to None when the one-argument constructor is used.
        /// </summary>
        MessageIcon icon = MessageIcon.None;

        /// <summary>
        /// 带信息图标的异常
        /// </summary>
        /// <param name="Msg">异常信息</param>
        /// <param name="Icon">图标</param>
        public ControlException(string Msg, MessageIcon Icon)
            : base(Msg)
        {
            icon = Icon;
        }

        /// <summary>
        /// 消息图标，该图标为提示图标的ID值
        /// </summary>
        public MessageIcon MessageIcon
        {
            get
            {
                return icon;
            }
        }
    }
}
