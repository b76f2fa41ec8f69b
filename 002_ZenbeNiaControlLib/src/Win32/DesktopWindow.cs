/*
 * Void delegate type taking one bool named Exist.
 */
namespace ZenbeNia.ControlLib.Win32
{
    public delegate void MessageBoxHandler(bool Exist);
}
