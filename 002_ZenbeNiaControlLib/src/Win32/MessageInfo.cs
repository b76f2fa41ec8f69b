/*
 * Holds one shared MessageInfo whose MsgBoxEvent passes subscribers the true or false flag given
 * to OnMessageBoxEvent; with no subscribers the call does nothing.
 */
namespace ZenbeNia.ControlLib.Win32
{
    public class MessageInfo
    {
        private static readonly MessageInfo _instance = new MessageInfo();

        private MessageBoxHandler mbhandler;
        public static MessageInfo Instance
        {
            get { return _instance; }
        }
        public event MessageBoxHandler MsgBoxEvent
        {
            add
            {
                mbhandler += value;
            }
            remove
            {
                mbhandler -= value;
            }
        }

        public void OnMessageBoxEvent(bool Exist)
        {
            if (mbhandler != null)
                mbhandler(Exist);
        }
    }
}
