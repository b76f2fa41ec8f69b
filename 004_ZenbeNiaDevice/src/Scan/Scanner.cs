/*
 * Controls the barcode scanner: power on and off guarded by a static open flag, single scans
 * decoded from a 50-byte ASCII buffer, symbology settings, and optional sounds after a scan
 * through SoundPlay.
 */
using ZenbeNia.Device.Core;
using System;
using System.Text;
namespace ZenbeNia.Device.Scan
{

    /// <summary>
    /// 扫描接口
    /// </summary>
    public class Scanner
    {
        /// <summary>
        /// Makes Initilize and Deinitilize idempotent: repeated calls reach PosModule only when the
        /// state actually changes.
        /// </summary>
        private static bool isOpen=false;

        private Scanner() { }
        /// <summary>
        /// 初始化扫描
        /// </summary>
        public static void Initilize()
        {
            if (!isOpen)
            {
                isOpen = true;
                PosModule.SpScanPwrOn();
            }
        }

        /// <summary>
        /// 释放扫描
        /// </summary>
        public static void Deinitilize()
        {
            if (isOpen)
            {
                isOpen = false;
                PosModule.SpScanPwrOff();
            }
        }

        /// <summary>
        /// 开始扫描..
        /// </summary>
        public static string StartScan()
        {
            try
            {
                byte[] buf = new byte[50];
                PosModule.SpStartScan(buf, 50);
                // All 50 bytes are decoded and trailing NULs trimmed, so an empty read gives an
                // empty string; an exception returns the literal text Scan Error!, which arrives
                // the same way as scanned data.
                string value = Encoding.ASCII.GetString(buf, 0, 50);
                return value.TrimEnd('\0'); ;
            }
            catch
            {
                return "Scan Error!";
            }
        }


        public static int SpSetScanCode(uint iCodeType, bool bEnabled, uint iReserve)
        {
            return PosModule.SpSetScanCode(iCodeType, bEnabled, iReserve);
        }
        public void SpReSetScan()
        {
            PosModule.SpReSetScan();
        }

        /// <summary>
        /// 开始扫描..
        /// </summary>
        /// <param name="mode">扫描模式..</param>
        public static string StartScan(ScanType mode)
        {
            try
            {
                byte[] buf = new byte[50];
                PosModule.SpStartScan(buf, 50);
                string value = Encoding.ASCII.GetString(buf, 0, 50);
                value=  value.TrimEnd('\0');
                // Sound plays the scan tone only for a non-empty value, ScanEmptySound also plays
                // the empty tone when nothing was read, and any other mode stays silent.
                if (mode == ScanType.Sound)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        SoundPlay.Play(SoundType.ScanSound);
                    }
                }
                else if (mode == ScanType.ScanEmptySound)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        SoundPlay.Play(SoundType.ScanSound);
                    }
                    else
                    {
                        SoundPlay.Play(SoundType.ScanEmpty);
                    }
                }

                return value;

            }
            catch
            {
                return "Scan Error!";
            }
        }


    }
}
