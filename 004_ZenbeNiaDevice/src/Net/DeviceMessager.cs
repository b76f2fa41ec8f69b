namespace ZenbeNia.Device.Net
{
    /// <summary>
    /// Passes progress texts of a device operation to whoever shows them.
    /// </summary>
    public class DeviceMessager
    {
        public event ShowMessageHandler ShowMessageEvent;

        protected void ShowMessage(string msg)
        {
            ShowMessageHandler handler = ShowMessageEvent;
            if (handler != null)
            {
                handler(msg);
            }
        }
    }
}
