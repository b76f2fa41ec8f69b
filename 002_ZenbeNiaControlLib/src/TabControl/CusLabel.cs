/*
 * A label control that draws an optional background image, its text at offset (3,3) and, when
 * focused, a dashed rectangle. ImageRect turns SizeMode into the image area, and both OnPaint and
 * OnPaintBackground use it, so the image and the BackColor fill do not overlap. Clicking takes
 * focus, and arrow keys move focus to the previous or next tab-stop sibling, wrapping around.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZenbeNia.ControlLib.TabControl
{
    #region 透明标签类
    /// <summary>
    /// 透明标签类
    /// </summary>
    public class CusLabel : Control
    {
        private Image __background;
        private PictureBoxSizeMode __sizemode;
        private bool showFocus = true;

        public CusLabel()
        {
            Size = new Size(100, 30);
        }
        /// <summary>
        /// The area at the top-left covered by the image. Normal and AutoSize use the image's own
        /// size and StretchImage the whole client area; other modes give an empty rectangle, so no
        /// image shows and BackColor fills the control. Example: a 40x20 image in a 100x30 label
        /// with Normal gives (0,0,40,20).
        /// </summary>
        protected Rectangle ImageRect
        {
            get
            {
                Rectangle rect = new Rectangle(0, 0, 0, 0);
                switch (SizeMode)
                {
                    case PictureBoxSizeMode.Normal:
                    case PictureBoxSizeMode.AutoSize:
                        {
                            if (Background != null)
                            {
                                rect.Size = Background.Size;
                            }
                            break;
                        }
                    case PictureBoxSizeMode.StretchImage:
                        {
                            rect.Size = ClientSize;
                            break;
                        }
                    default:
                        break;
                }
                return rect;
            }
        }

        /// <summary>
        /// 显示焦点
        /// </summary>
        public bool ShowFocus
        {
            get { return showFocus; }
            set { showFocus = value; }
        }

        public Image Background
        {
            get { return __background; }
            set
            {
                __background = value;
                Invalidate();
            }
        }
        public PictureBoxSizeMode SizeMode
        {
            get { return __sizemode; }
            set
            {
                __sizemode = value;
                Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Background != null)
            {
                e.Graphics.DrawImage(Background, ImageRect, new Rectangle(0, 0, Background.Width, Background.Height), GraphicsUnit.Pixel);
            }
            e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), 3, 3);
            // Redrawing the focus box here keeps it visible after a repaint, which would otherwise
            // paint over the box drawn in OnGotFocus.
            if (Focused)
                DrawFocus();
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Background == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            // Fills only the area outside ImageRect, so the image area is not painted twice. In
            // the 100x30 example the 40x20 corner is left for OnPaint.
            using (Region region = new Region(this.ClientRectangle))
            {
                region.Exclude(ImageRect);
                e.Graphics.FillRegion(new SolidBrush(BackColor), region);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // Taking focus on click makes the focus box appear for pointer clicks, not only for
            // keyboard navigation.
            Focus();
            base.OnClick(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            DrawFocus();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Invalidate queues a full repaint; Focused is false by then, so OnPaint skips the box
            // and it disappears.
            DrawLostFocus();
            base.OnLostFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {

            if (!e.Handled)
            {
                switch (e.KeyValue)
                {
                    case (int)Keys.Up:
                    case (int)Keys.Left:
                        // The arguments mean: move backward, stop only at tab-stop controls, do
                        // not descend into children, and wrap at the end. Right and Down move
                        // forward the same way. Keys already marked handled are left alone.
                        this.Parent.SelectNextControl(this, false, true, false, true);
                        break;
                    case (int)Keys.Right:
                    case (int)Keys.Down:
                        this.Parent.SelectNextControl(this, true, true, false, true);
                        break;
                }
            }
            base.OnKeyDown(e);
        }

        protected internal void DrawLostFocus()
        {
            this.Invalidate();
        }

        protected internal void DrawFocus()
        {
            // Draws straight to the screen through CreateGraphics, outside a paint cycle, so a
            // later repaint can erase it; OnPaint redraws it while the control is focused.
            if (this.TabStop && ShowFocus)
            {
                using (Graphics g = this.CreateGraphics())
                {
                    // The box is inset 2 pixels on every side. In a 100x30 label the rectangle is
                    // (2,2,95,25); because DrawRectangle spans width+1 pixels, it runs from x=2 to
                    // x=97 and leaves pixels 98 and 99 clear.
                    var rect = new Rectangle(this.ClientRectangle.X + 2, this.ClientRectangle.Y + 2, this.Width - 5, this.Height - 5);
                    using (Pen pen = new Pen(Color.Black, 1))
                    {
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        g.DrawRectangle(pen, rect);
                    }
                }
            }
        }

    }
    #endregion
}
