/*
 * Base class for network connections. Subclasses implement connecting, disconnecting, restarting
 * and signal listening, and report progress through the protected On* methods, which raise the
 * matching events. Connecting and DisConnected pass -1 as the signal value; Connected and
 * DisConnecting pass the subclass's CurrentSemaphore. Helpers query the device's connection count,
 * ping an address and band a signal value.
 */
using System.Net.NetworkInformation;

namespace ZenbeNia.Device.Net
{
    /// <summary>
    /// 网络连接基类 (Mobile, Wifi).
    /// </summary>
    public abstract class AbsNetwork : DeviceMessager
    {
        public event NetworkMessageHandler Connecting;
        public event NetworkMessageHandler Connected;
        public event NetworkMessageHandler DisConnecting;
        public event NetworkMessageHandler DisConnected;
        public event NetworkSemaphoreHandler SemaphoreChanged;

        /// <summary>
        /// 检测用的地址
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// 是否进行Ping的检测
        /// </summary>
        public bool CanPing { get; set; }
        /// <summary>
        /// 连接后是否监听信号
        /// </summary>
        public bool IsListen { get; set; }
        /// <summary>
        /// 监听间隔(毫秒)
        /// </summary>
        public int ListenInterval { get; set; }

        public abstract void Connect();
        public abstract void ConnectAsync();
        public abstract void DisConnect();
        public abstract void DisConnectAsync();
        public abstract void Destory();
        public abstract void ReStart();
        public abstract void StartListening(int interval);
        public abstract void StopListening();
        public abstract int CurrentSemaphore { get; }

        public CONNECTION_STATE CurrentConnection()
        {
            // The raw count from PosModule is cast directly. Only 0 has a name, DISCONNECTED, so
            // any other count becomes an unnamed enum value.
            return (CONNECTION_STATE)PosModule.SpQueryConnections();
        }

        /// <summary>
        /// 检测是否Ping 的通; no address or any failure counts as not reachable.
        /// </summary>
        public bool IsOnline(string IPorName)
        {
            // Any exception from creating or sending the ping, for example for a name that cannot
            // be resolved, is counted as offline.
            try
            {
                using (Ping ping = new Ping())
                {
                    // A null or empty name returns false before Send runs. Otherwise the call
                    // blocks until a reply or a timeout.
                    return !string.IsNullOrEmpty(IPorName) && ping.Send(IPorName).Status == IPStatus.Success;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 根据信号量获取信号的类型, banded by NetworkUtility.GetSemaphore.
        /// </summary>
        public SemaphoreType GetSemaphore(int signal)
        {
            return NetworkUtility.GetSemaphore(signal);
        }

        protected void OnConnecting(string msg)
        {
            // -1 is passed because no signal value applies while connecting.
            if (Connecting != null) Connecting(msg, -1);
        }
        protected void OnConnected(string msg)
        {
            // CurrentSemaphore is read from the subclass only when a handler is attached, at the
            // moment the event is raised.
            if (Connected != null) Connected(msg, CurrentSemaphore);
        }
        protected void OnDisConnecting(string msg)
        {
            if (DisConnecting != null) DisConnecting(msg, CurrentSemaphore);
        }
        protected void OnDisConnected(string msg)
        {
            // -1 is passed because no signal value applies once disconnected.
            if (DisConnected != null) DisConnected(msg, -1);
        }
        protected void OnSemaphoreChanged(SemaphoreType semap)
        {
            if (SemaphoreChanged != null) SemaphoreChanged(semap);
        }
    }
}
