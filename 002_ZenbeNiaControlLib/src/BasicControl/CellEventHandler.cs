/*
 * Void delegate type taking a single CellEventArgs.
 */
namespace ZenbeNia.ControlLib.BasicControl
{
    public delegate void CellEventHandler(CellEventArgs e);
}
