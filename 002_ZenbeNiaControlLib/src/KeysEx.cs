namespace ZenbeNia.ControlLib
{
    /// <summary>
    /// 终端按键: the keypad codes of cs_KeyValue as an enum, compared with KeyEventArgs.KeyValue.
    /// </summary>
    public enum KeysEx
    {
        Enter = cs_KeyValue._OK,
        Escape = cs_KeyValue._R,
        Backspace = cs_KeyValue._C,
        Shift = cs_KeyValue._jin,
        Left = cs_KeyValue._Left,
        Up = cs_KeyValue._Up,
        Right = cs_KeyValue._Right,
        Down = cs_KeyValue._Down
    }
}
