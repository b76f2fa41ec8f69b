/*
 * Panel used as a tab page that paints an optional background image according to SizeMode.
 * ImageRect decides where the image goes: top-left at its native size for Normal and CenterImage,
 * the whole client area for StretchImage, and an empty rectangle for any other mode.
 * OnPaintBackground fills BackColor only outside that rectangle, and OnPaint then draws the image
 * into it before raising the base Paint event. The owning TabEx is held in a separate internal
 * Parent property.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNia.ControlLib.Transparent;

namespace ZenbeNia.ControlLib.TabControl
{
    /// <summary>
    /// Kept out of the designer's toolbox.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class TabPageEx : System.Windows.Forms.Panel
    {
        private Image __background;
        private PictureBoxSizeMode __sizemode;
        private TabEx parent;

        public TabPageEx()
        {
        }

        private Rectangle ImageRect
        {
            get
            {
                Rectangle image_rect = new Rectangle(0, 0, 0, 0);
                // SizeMode defaults to Normal, and CenterImage is placed exactly like Normal.
                // AutoSize and Zoom keep the empty rectangle, so no image is drawn and BackColor
                // covers the whole page.
                switch (SizeMode)
                {
                    case PictureBoxSizeMode.CenterImage:
                    case PictureBoxSizeMode.Normal:
                        if (Background != null)
                        {
                            image_rect.Size = Background.Size;
                        }
                        break;
                    case PictureBoxSizeMode.StretchImage:
                        image_rect.Size = this.ClientSize;
                        break;
                }
                return image_rect;
            }
        }

        /// <summary>
        /// Hides Control.Parent behind the owning TabEx and is assigned from inside the assembly.
        /// The control's real WinForms parent is not affected.
        /// </summary>
        internal TabEx Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        public Image Background
        {
            get
            {
                return __background;
            }
            set
            {
                __background = value;
                this.Invalidate();
            }
        }

        public PictureBoxSizeMode SizeMode
        {
            get
            {
                return __sizemode;
            }
            set
            {
                __sizemode = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.Background != null)
            {
                // The source is always the whole image, so StretchImage scales it to the client
                // size while Normal draws it 1:1.
                e.Graphics.DrawImage(this.Background, ImageRect,
                    new Rectangle(0, 0, this.Background.Width, this.Background.Height),
                    GraphicsUnit.Pixel);
            }
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Background == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (Region region = new Region(ClientRectangle))
            {
                region.Exclude(ImageRect);
                e.Graphics.FillRegion(
                    new SolidBrush(this.BackColor), region);
            }
        }
    }
}
