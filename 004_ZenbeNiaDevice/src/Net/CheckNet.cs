using System.Net.NetworkInformation;

namespace ZenbeNia.Device.Net
{
    /// <summary>
    /// 网络检测
    /// </summary>
    public class CheckNet
    {
        /// <summary>
        /// True when a network interface other than loopback is up.
        /// </summary>
        public static bool Online()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
