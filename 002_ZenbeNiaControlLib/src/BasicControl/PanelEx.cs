/*
 * A panel that draws an image at its top-left corner at natural size and fills only the rest of
 * the client area with BackColor; assigning a new image repaints.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZenbeNia.ControlLib.BasicControl
{
    /// <summary>
    /// 带背景的面板
    /// </summary>
    public class PanelEx:Panel
    {
        /// <summary>
        /// An image-sized rectangle anchored at (0,0), empty when there is no image; for example, a
        /// 64×32 image gives (0,0,64,32).
        /// </summary>
        Rectangle ImageRect
        {
            get
            {
                Rectangle rect = new Rectangle(0, 0, 0, 0);
                if (Background != null)
                    rect.Size = Background.Size;
                return rect;
            }
        }

        private Image __background;
        /// <summary>
        /// 背景图象
        /// </summary>
        public Image Background
        {
            set
            {
                __background = value;
                Invalidate();
            }
            get
            {
                return __background;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Source and destination have equal sizes, so the image is never scaled; any part
            // beyond the client area is clipped.
            if (Background != null)
                e.Graphics.DrawImage(Background, ImageRect,
                   new Rectangle(0, 0, Background.Width, Background.Height), GraphicsUnit.Pixel);
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Background == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (Region rgn = new Region(ClientRectangle))
            {
                // The image area is left out here because OnPaint covers it.
                rgn.Exclude(ImageRect);
                e.Graphics.FillRegion(new SolidBrush(this.BackColor), rgn);
            }
        }

    }
}
