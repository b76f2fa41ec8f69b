using System.Text;


namespace ZenbeNia.Device.Net
{/// <summary>
    /// CF_WIFI通用库
    /// </summary>
    public class WifiUtility 
    {
        /// <summary>
        /// 打开wifi
        /// </summary>
        public static void OpenWifiNet()
        {
            //检测WIFI驱动是否已加载
            if (PosModule.SpIsWIFILoaded() == 0)//未加载
            {
                //加载驱动
                PosModule.SpWifiAutoLoader();
            }
        }
        /// <summary>
        /// 关闭wifi
        /// </summary>
        public static void CloseWifiNet()
        {
            // Calls the same loader as OpenWifiNet, but only when the driver reports loaded (1).
            if (PosModule.SpIsWIFILoaded() == 1)//已加载
            {
                //加载驱动
                PosModule.SpWifiAutoLoader();
            }
        }
        /// <summary>
        /// 重启wifi
        /// </summary>
        public static void ResetWifiNet()
        {
            // Any status other than 1, including an error code, takes the single-call path.
            if (PosModule.SpIsWIFILoaded() == 1)//已加载
            {
                //加载驱动
                PosModule.SpWifiAutoLoader();
                PosModule.SpWifiAutoLoader();
            }
            else
            {
                PosModule.SpWifiAutoLoader();
            }
        }

        ///<summary>
        ///连接指定AP（热点）
        ///</summary>
        public static bool ConnectWifi(string ssid, string pwd, int intPrivacy, int intdisMode)
        {
            // Length matches the ASCII byte count, because ASCII gives one byte per char and turns
            // non-ASCII chars into '?' (for example, a 4-char name gives 4 bytes). A null ssid or
            // pwd throws.
            return WifiModule.WifiConnectForCS(Encoding.ASCII.GetBytes(ssid), ssid.Length, Encoding.ASCII.GetBytes(pwd), pwd.Length, intPrivacy, intdisMode);
        }

        /// <summary>
        /// clear the first saved wifi access point
        /// </summary>
        public static bool ClearFirstWifi()
        {
            return WifiModule.ClearFirstAPInfo();
        }
    }
}
