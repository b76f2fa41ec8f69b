/* Stands in for WifiModule.dll, the handheld's Wi-Fi access point library called by 004
 * WifiModule. There is no Wi-Fi module here: joining is refused and no access point is saved. */

int WifiConnectForCS(unsigned char *pcSSID, int ssidLength, unsigned char *pcKey, int keyLength,
                     int intPrivacy, int intdisMode)
{
    return 0;
}

int ClearFirstAPInfo(void) { return 0; }
