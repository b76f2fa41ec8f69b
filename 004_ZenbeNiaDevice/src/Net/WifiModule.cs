/*
 * Native WiFi calls. WifiConnectForCS takes the SSID and key as byte arrays with their lengths,
 * which WifiUtility builds from ASCII strings.
 */
using System.Runtime.InteropServices;

namespace ZenbeNia.Device.Net
{
    class WifiModule
    {
        #region WIFI编程
        [DllImport("WifiModule.dll")]
        internal static extern bool WifiConnectForCS(byte[] pcSSID, int ssidLength, byte[] pcKey, int keyLength, int intPrivacy, int intdisMode);

        [DllImport("WifiModule.dll")]
        internal static extern bool ClearFirstAPInfo();

        #endregion
    }
}
