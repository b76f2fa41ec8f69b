/*
 * Named integer key codes of the same kind as KeyEventArgs.KeyValue. The F1 to F4, arrow and _OK
 * values match Windows virtual-key codes and the literals ButtonEx checks. _0 to _9 run
 * continuously from 48 to 57, with _4 onward written in hex.
 */
namespace ZenbeNia.ControlLib
{
    public static class cs_KeyValue
    {
        public const int _F1 = 112;
        public const int _F2 = 113;
        public const int _F3 = 114;
        public const int _F4 = 115;
        public const int _Scan = 0x83;
        public const int _F17 = 0x80;
        public const int _OK = 13;
        public const int _R = 0x1b;
        public const int _C = 8;
        public const int _Home = 116;
        public const int _Up = 38;
        public const int _Down = 40;
        public const int _Left = 37;
        public const int _Right = 39;
        public const int _mi = 0x6a;
        public const int _jin = 0x10;
        public const int _jinTwoFive = 0x81;
        public const int _0 = 48;
        public const int _1 = 49;
        public const int _2 = 50;
        public const int _3 = 51;
        public const int _4 = 0x34;
        public const int _5 = 0x35;
        public const int _6 = 0x36;
        public const int _7 = 0x37;
        public const int _8 = 0x38;
        public const int _9 = 0x39;
    }
}
