/*
 * Drives the Wi-Fi link through the AbsNetwork members: connect checks reachability through
 * CheckNet, loads Wi-Fi via PosModule when it is not loaded, and polls until online or out of
 * tries, raising the base class's events. Disconnect and restart use the same SpWifiAutoLoader
 * call as connect, chosen by whether SpIsWIFILoaded reports 1 or 0; signal polling is not
 * supported.
 */
using ZenbeNia.Device.Core;
using System.Threading;

namespace ZenbeNia.Device.Net
{
    /// <summary>
    /// WIFI 设置操作..
    /// </summary>
    public sealed class Wifi : AbsNetwork
    {
        public override void Connect()
        {
            ShowMessage("正在检测网络...");
            if (!CheckNet.Online())
            {
                bool isConnected = false;
                // Any value other than 0 skips both the connecting event and the loader call, so
                // the poll below just waits on an existing link.
                if (PosModule.SpIsWIFILoaded() == 0)
                {
                    ShowMessage("正在连接网络...");
                    OnConnecting("Connection is start.");
                    PosModule.SpWifiAutoLoader();
                }
                // Trace: checks run at count 1 to 4 with a 4000 ms wait after each miss, so a
                // failed connect makes four checks over about 16 s; failure only shows a message
                // and raises no event.
                int count = 1;
                do
                {
                    //当前已经连接了..
                    if (CheckNet.Online())
                    {
                        isConnected = true;
                        break;
                    }
                    Thread.Sleep(4000);
                    count ++;
                } while (count < 5);
                if (isConnected)
                {
                    OnConnected("Connection is complete.");
                }
                else
                {
                    ShowMessage("网络连接失败!");
                }
            }
            else
            {
                OnConnected("Connection is complete.");
            }
        }

        public override void ConnectAsync()
        {
            new Thread(Connect).Start();
        }

        public override void DisConnect()
        {
            if (PosModule.SpIsWIFILoaded() == 1)
            {
                OnDisConnecting("Disconnection is start.");
                PosModule.SpWifiAutoLoader();
                OnDisConnected("Disconnected is complete");
            }
        }

        public override void DisConnectAsync()
        {
            // Runs on the caller's thread with the same steps as DisConnect.
            if (PosModule.SpIsWIFILoaded() == 1)
            {
                OnDisConnecting("Disconnection is start.");
                PosModule.SpWifiAutoLoader();
                OnDisConnected("Disconnected is complete");
            }
        }

        public override void StartListening(int interval) { }

        public override void Destory()
        {
            DisConnect();
        }
        /// <summary>
        /// 重启Wifi 连接..
        /// </summary>
        public override void ReStart()
        {
            if (PosModule.SpIsWIFILoaded() == 1)
            {
                PosModule.SpWifiAutoLoader();
                PosModule.SpWifiAutoLoader();
            }
            else
            {
                PosModule.SpWifiAutoLoader();
            }
        }
        /// <summary>
        /// Wifi 信号转义..
        /// 因为Wifi 信号好和网络类型不同，暂不进行转换操作
        /// </summary>
        public override int CurrentSemaphore
        {
            get
            {
                return -101;
            }
        }
        public override void StopListening() { }
    }
}
