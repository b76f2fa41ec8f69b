using System.Drawing;
using System.Windows.Forms;

namespace ZenbeNia.ControlLib.Transparent
{
    /// <summary>
    /// 透明控件的基类: with TransparentBackground on, the parent's background (its BackColor, and
    /// the image of a parent that is an IPaintControl such as TransparentPanel) is painted behind
    /// the control in place of the control's own BackColor.
    /// </summary>
    public class TransparentControl : Control
    {
        private bool transparentBackground = false;

        public bool TransparentBackground
        {
            get { return transparentBackground; }
            set
            {
                transparentBackground = value;
                this.Invalidate();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!transparentBackground || this.Parent == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (SolidBrush b = new SolidBrush(this.Parent.BackColor))
            {
                e.Graphics.FillRectangle(b, this.ClientRectangle);
            }
            IPaintControl paint = this.Parent as IPaintControl;
            if (paint != null)
            {
                paint.InvokePaintBackground(e, this.Location);
            }
        }
    }
}
