/*
 * Native entry points in spHardWareInterface.dll used by the device classes, such as Cashier,
 * Mobile and WifiUtility. They cover the WiFi driver, link checks, serial number, scanner, GPRS,
 * sleep, clock, battery and LCD, control panel, printing and the cash drawer. The class is
 * internal and declares no managed logic; every call goes straight to the native library.
 * Functions declared as bool are marshalled as a 4-byte Win32 BOOL by default.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZenbeNia.Device
{
    class PosModule
    {
        #region WIFI
        /// <summary>
        /// EntryPoint is needed because the exported name starts with a lowercase s; without it the
        /// lookup would use the C# name.
        /// </summary>
        [DllImport("spHardWareInterface.dll", EntryPoint = "spIsWIFILoaded")]
        internal static extern int SpIsWIFILoaded();

        /// <summary>
        /// WifiUtility calls this both when SpIsWIFILoaded returns 0 and when it returns 1.
        /// </summary>
        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpWifiAutoLoader();

        #endregion

        [DllImport("spHardWareInterface.dll")]
        internal static extern bool IsSupoinNK();

        #region IP

        /// <summary>
        /// Mobile's online checks are in the base class; this takes the address as a byte array.
        /// </summary>
        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpIsOnConnect(byte[] ip);
        #endregion

        #region PDA
        /// <summary>
        /// The caller supplies the buffer; its length is passed by reference, so the native side
        /// can update it.
        /// </summary>
        [DllImport("spHardWareInterface.dll")]
        internal static extern bool SpGetSerialNumber(byte[] sernum, ref int len);

        #endregion

        #region SCAN
        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpScanPwrOn();

        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpScanPwrOff();

        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpHardWareInit();

        [DllImport("spHardWareInterface.dll")]
        internal static extern void SpHardWareDeInit();

        
        [DllImport("spHardWareInterface.dll")]
        internal static extern void SpScanReminder(int mode);

    
        /// <summary>
        /// Takes a caller-supplied buffer and its length as separate arguments.
        /// </summary>
        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpStartScan(byte[] barCode, uint barLen);

        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpSetScanCode(uint iCodeType, bool bEnabled, uint iReserve);

        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpReSetScan();
        #endregion

        #region GPRS
        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpReadSignal();

        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpReadSIMCARDIMSI(byte[] ID);
        #endregion

        #region GPRS
        /// <summary>
        /// Mobile passes a local set to 0 and does not read it afterwards.
        /// </summary>
        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpGPRSConnect(ref int pSignal);

        /// <summary>
        /// Mobile calls this before each dial attempt, on disconnect, and in Destory.
        /// </summary>
        [DllImport("spHardWareInterface.dll")]
        internal static extern void SpGPRSDisConnect();
        #endregion

        #region SLEEP
        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpAutoSleepEN();

        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpAutoSleepDI();

        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpSetSleepTime(uint time);
        #endregion

        #region TIME
        /// <summary>
        /// SystemTime is passed by reference with sequential layout, matching the Win32 SYSTEMTIME
        /// field order.
        /// </summary>
        [DllImport("spHardWareInterface.dll")]
        internal static extern bool SpSetTime(ref SystemTime st); 
        #endregion

        #region SLEEP
        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpSleep();
        #endregion

        #region BATTERY
        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpGetBatState(ref uint pBatVol);


        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpCloseLCD();

        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpOpenLCD();
        #endregion

        #region Connections
        [DllImport("spHardWareInterface.dll")]
        internal static extern void SpCallControlPanel(int num);
        #endregion

        #region FORM
        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpQueryConnections();
        #endregion

        #region PRINT
        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpPrintInit();

        [DllImport("spHardWareInterface.dll")]
        internal static extern int SpStartPrint();

        [DllImport("spHardWareInterface.dll")]
        internal static extern void SpPrinter(byte[] data);

        [DllImport("spHardWareInterface.dll")]
        internal static extern void SpEndPrint();

        [DllImport("spHardWareInterface.dll")]
        internal static extern void SpPrintDeInit();

        #endregion

        #region CASH
        [DllImport("spHardWareInterface.dll")]
        internal static extern void SpOpenMoney();
        #endregion
    }
}
