/*
 * Sequential eight-ushort layout in the Win32 SYSTEMTIME field order, passed by reference to
 * SpSetTime in the hardware library.
 */
using System.Runtime.InteropServices;

namespace ZenbeNia.Device
{
    [StructLayout(LayoutKind.Sequential)]
    struct SystemTime
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }
}
