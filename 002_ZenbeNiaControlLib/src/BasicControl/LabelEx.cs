/*
 * Label that can paint an image in its top-left corner at the image's own size, with the text
 * drawn over it. OnPaintBackground fills only the client area outside the image with BackColor.
 * OnPaint then draws the image and lets the base class draw the text on top.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZenbeNia.ControlLib.BasicControl
{
    public class LabelEx : Label
    {
        private Image __background = null;

        public LabelEx()
        {
            Font = new Font("Tahoma", 9, FontStyle.Regular);
        }

        /// <summary>
        /// Rectangle at (0, 0) sized to Background, or empty when no image is set; both paint
        /// methods use it, so the image is drawn at its source size.
        /// </summary>
        private Rectangle ImageRect
        {
            get
            {
                Rectangle r = new Rectangle(0, 0, 0, 0);
                if (Background != null)
                {
                    r.Size = Background.Size;
                }
                return r;
            }
        }

        public Image Background
        {
            get { return __background; }
            set { __background = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Background != null)
            {
                e.Graphics.DrawImage(Background, ImageRect, new Rectangle(0, 0, Background.Width, Background.Height), GraphicsUnit.Pixel);
            }
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Background == null)
            {
                base.OnPaintBackground(e);
            }
            else
            {
                using (Region r = new Region(this.ClientRectangle))
                {
                    r.Exclude(ImageRect);
                    e.Graphics.FillRegion(new SolidBrush(this.BackColor), r);
                }
            }
        }
    }
}
