namespace ZenbeNia.Web
{
    /// <summary>
    /// Base for classes that report progress text through one caller-supplied MessageHandler.
    /// </summary>
    public abstract class AbstractMessage
    {
        /// <summary>
        /// 消息方法
        /// </summary>
        private MessageHandler messageShow;
        /// <summary>
        /// 实际调用方法
        /// </summary>
        /// <param name="MsgMethod"></param>
        public void MessageMethod(MessageHandler MsgMethod)
        {
            // Replaces any earlier handler rather than adding to it; passing null silences later
            // messages.
            this.messageShow = MsgMethod;
        }
        /// <summary>
        /// 调用消息方法，传递消息
        /// </summary>
        /// <param name="msg"></param>
        protected void MessageShow(string msg)
        {
            if (messageShow != null)
            {
                messageShow(msg);
            }
        }
    }

}
