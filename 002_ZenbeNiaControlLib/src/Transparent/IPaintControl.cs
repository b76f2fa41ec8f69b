/*
 * Single-method contract: InvokePaintBackground takes paint arguments and a Point location.
 */
using System.Drawing;
using System.Windows.Forms;
namespace ZenbeNia.ControlLib.Transparent
{
    public interface IPaintControl
    {
        void InvokePaintBackground(PaintEventArgs e,Point location);
    }
}
