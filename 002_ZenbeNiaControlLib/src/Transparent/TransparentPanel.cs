/*
 * Panel that draws its Background image stretched over the whole client area, and can repaint the
 * matching slice of that image into another control's Graphics through InvokePaintBackground.
 */
using System.Windows.Forms;

using System.Drawing;

namespace ZenbeNia.ControlLib.Transparent
{
    /// <summary>
    /// 透明Panel
    /// </summary>
    public class TransparentPanel : Panel, IPaintControl
    {
        private Image background;

        public Image Background
        {
            get { return background; }
            set
            {
                background = value;
                // Only a non-null image triggers a repaint; clearing the image leaves the old
                // picture until the next paint.
                if (background != null)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Panel默认构造方法
        /// </summary>
        public TransparentPanel()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ////绘画背景图片
            if (background != null)
            {
                e.Graphics.DrawImage(
                    background,
                    this.ClientRectangle,
                    new Rectangle(0, 0, background.Width, background.Height),
                    GraphicsUnit.Pixel);
            }

            base.OnPaint(e);
        }

        public void InvokePaintBackground(PaintEventArgs e, Point location)
        {
            // Shifts the stretched image by the caller's location: for a location of (10, 20) the
            // image is drawn at (-10, -20), so panel pixel (10, 20) lands at the target's origin.
            Rectangle rect = new Rectangle(-1 * location.X, -1 * location.Y, this.ClientRectangle.Width, this.ClientRectangle.Height);
            if (background != null)
            {
                e.Graphics.DrawImage(
                    background,
                    rect,
                    new Rectangle(0, 0, background.Width, background.Height),
                    GraphicsUnit.Pixel);
            }
        }
    }
}
