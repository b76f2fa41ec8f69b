using System;
using System.Runtime.InteropServices;

namespace ZenbeNia.Device
{
    /// <summary>
    /// 声音播放
    /// </summary>
    public class SoundPlay
    {
        private const int SND_ASYNC = 0x0001;
        private const int SND_FILENAME = 0x00020000;

        [DllImport("coredll.dll", EntryPoint = "PlaySound")]
        private static extern bool PlaySound(string pszSound, IntPtr hmod, int fdwSound);
        [DllImport("coredll.dll", EntryPoint = "MessageBeep")]
        private static extern bool MessageBeep(uint uType);

        private SoundPlay() { }

        /// <summary>
        /// System sounds go to MessageBeep; the scan results, mail and received sounds go to the
        /// device's scan reminder.
        /// </summary>
        public static void Play(SoundType type)
        {
            switch (type)
            {
                case SoundType.SystemDefault:
                    MessageBeep(0x0);
                    break;
                case SoundType.SystemBeep:
                    MessageBeep(0xFFFFFFFF);
                    break;
                case SoundType.SystemAsterisk:
                    MessageBeep(0x40);
                    break;
                case SoundType.Exclamation:
                    MessageBeep(0x30);
                    break;
                case SoundType.ScanEmpty:
                case SoundType.ScanError:
                    MessageBeep(0x10);
                    break;
                default:
                    SpScanReminder(0);
                    break;
            }
        }

        /// <summary>
        /// Starts playing a .wav file and returns at once; a file that cannot be played gives
        /// silence.
        /// </summary>
        public static void Play(string wav)
        {
            PlaySound(wav, IntPtr.Zero, SND_FILENAME | SND_ASYNC);
        }

        /// <summary>
        /// 扫描提示音
        /// </summary>
        public static void SpScanReminder(int mode)
        {
            PosModule.SpScanReminder(mode);
        }
    }
}
