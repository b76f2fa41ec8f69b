/*
 * Wraps native device calls for the handheld terminal: hardware start-up and release, taskbar
 * visibility, system clock, serial number and SIM IMSI reads, auto-sleep, sleep, LCD power and a
 * platform check. Every method is static and forwards to PosModule, except taskbar visibility,
 * which goes through FindWindow and ShowWindow from coredll.dll. Byte-buffer reads are decoded as
 * ASCII and stripped of trailing NUL characters.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZenbeNia.Device.Core
{
    public class Sys
    {

        /// <summary>
        /// 显示任务栏
        /// </summary>
        private const int SW_SHOW = 5;
        /// <summary>
        /// 隐藏任务栏
        /// </summary>
        private const int SW_HIDE = 0;


        /// <summary>
        /// Both imports use int in place of a window handle; FindWindow returns 0 when no window
        /// matches, and TastBarVisible relies on that.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "FindWindow")]
        internal static extern int FindWindow(string lpWindowName, string lpClassName);
        [DllImport("coredll.dll", EntryPoint = "ShowWindow")]
        internal static extern int ShowWindow(int hwnd, int nCmdShow);


        #region 构造函数..
        private Sys() { }
        #endregion

        #region 设备管理..
        /// <summary>
        /// 初始化设备..
        /// </summary>
        public static int Initilize()
        {
            return PosModule.SpHardWareInit();
        }
        /// <summary>
        /// 释放设备..
        /// </summary>
        public static void Deinitilize()
        {
            PosModule.SpHardWareDeInit();
        }
       /// <summary>
        /// 设置任务栏是否可见..
       /// </summary>
        public static void TastBarVisible(bool show)
        {
            const string tastBar="HHTaskBar"; 
            // The literal goes in as the first argument with null as the second; a zero handle
            // means no match, and the visibility change is then skipped without error.
            int hwnd = FindWindow(tastBar, null);
            if (hwnd != 0)
            {
                ShowWindow(hwnd, show ? SW_SHOW : SW_HIDE);
            }
        }
        #endregion

        /// <summary>
        /// 设置当前平台的系统时间...
        /// </summary>
        public static bool SetSystemTime(DateTime dt)
        {
            SystemTime time = new SystemTime();
            time.wYear = (ushort)dt.Year;
            time.wMonth = (ushort)dt.Month;
            time.wDay = (ushort)dt.Day;
            time.wHour = (ushort)dt.Hour;
            time.wMinute = (ushort)dt.Minute;
            time.wSecond = (ushort)dt.Second;
            time.wMilliseconds = (ushort)dt.Millisecond;
            // DayOfWeek casts to 0 for Sunday through 6 for Saturday; every other field is a plain
            // narrowing of the matching DateTime part, so Millisecond 250 becomes wMilliseconds
            // 250.
            time.wDayOfWeek = (ushort)dt.DayOfWeek;
            return PosModule.SpSetTime(ref time);
        }

        /// <summary>
        /// 获取设备的唯一编号..
        /// </summary>
        public static string SerialNumber()
        {
            int len = 50;
            byte[] SerialID = new byte[len];

            // len goes in as 50 and is passed by reference, but the decode below always reads the
            // full 50 bytes and relies on TrimEnd to drop the unused NUL tail; a false return
            // yields an empty string.
            if (!PosModule.SpGetSerialNumber(SerialID, ref len))
            {
                return string.Empty;
            }
            string no = Encoding.ASCII.GetString(SerialID, 0, 50);
            return no.TrimEnd('\0');

        }
        /// <summary>
        /// 获取设备的唯一编号..
        /// </summary>
        [Obsolete("暂停使用!请使用SerialNumber方法.")]
        public static string DeviceID()
        {
            // Any exception from the native read or the decode is swallowed and reported as an
            // empty string, the same result as a missing value.
            try
            {
                byte[] IPsiIMSIContent = new byte[50];
                PosModule.SpReadSIMCARDIMSI(IPsiIMSIContent);
                string IMEI = Encoding.ASCII.GetString(IPsiIMSIContent, 0, 50);
                return IMEI.TrimEnd('\0');
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 设置是否自动切换系统进入待机状态..
        /// </summary>
        public static int AutoSleep(bool Enabled)
        {
            return Enabled ? PosModule.SpAutoSleepEN() : PosModule.SpAutoSleepDI();
        }
        /// <summary>
        /// 进入系统待机状态下节能
        /// </summary>
        public static int EnterSleep()
        {
            return PosModule.SpSleep();
        }

        public static int LCDOpen()
        {
            return PosModule.SpOpenLCD();
        }
        public static int LCDClose()
        {
            return PosModule.SpCloseLCD();
        }

        public static bool ValidSupoinPDA()
        {
            return PosModule.IsSupoinNK();
        }
    }
}
