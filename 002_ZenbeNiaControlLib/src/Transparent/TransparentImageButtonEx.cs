/*
 * Provides a focusable image button that draws a focus image and, when ShowText is on, a rounded
 * SkyBlue caption strip 28 pixels tall at the bottom. The focus drawing goes straight to the
 * screen through CreateGraphics rather than through the paint event's Graphics. It is triggered
 * from OnPaint, OnGotFocus and OnClick, and DrawLostFocus invalidates the control to clear it.
 * Arrow keys move focus among the parent's tab-stop controls, and Enter raises the click.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZenbeNia.ControlLib.Transparent
{
    public class TransparentImageButtonEx : TransparentControl
    {
        private bool showText=false;
        private Image focusimage;
        public bool ShowText
        {
            get
            {
                return showText;
            }
            set
            {
                showText = value;
                this.Invalidate();
            }
        }

        public Image FocusImage
        {
            get
            {
                return focusimage;
            }
            set
            {
                focusimage = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// With ShowText on, the image area gives up the bottom 28 pixels to the caption. For
        /// example, a 100x120 client area yields a 100x92 image area.
        /// </summary>
        private Rectangle ImageRect
        {
            get
            {
                Rectangle imagerect = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
                if (this.showText)
                {
                    imagerect = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height-28);
                }
                return imagerect;
            }
        }

        private Rectangle TextRect
        {
            get
            {
                Rectangle textrect;
                Rectangle thisrect = this.ClientRectangle;
                textrect = new Rectangle(thisrect.Bottom-28, 0, this.ClientRectangle.Width, 28);
                return textrect;
            }
        }

        /// <summary>
        /// The focus overlay is drawn only while the control holds focus, so an ordinary repaint
        /// after focus is lost leaves it out.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if(this.Focused)
                this.DrawFocus();
            base.OnPaint(e);
        }
        protected override void OnClick(EventArgs e)
        {
            // Taking focus first runs OnGotFocus, which draws the overlay before Click subscribers
            // run.
            this.Focus();
            base.OnClick(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            this.DrawFocus();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            this.DrawLostFocus();
            base.OnLostFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyValue)
            {
                //左
                case 37:
                //上
                case 38:
                    // SelectNextControl with forward false and wrap true moves to the previous
                    // tab-stop control, wrapping from the first control to the last.
                    Parent.SelectNextControl(this, false, true, false, true);
                    break;
                //右
                case 39:
                //下
                case 40:
                    Parent.SelectNextControl(this, true, true, false, true);
                    break;
                //回车
                case 13:
                    // Click subscribers receive null as the EventArgs when the click comes from
                    // the Enter key.
                    OnClick(null);
                    break;
            }
            
        }

        private void DrawFocus()
        {
            if (this.Focused)
            {
                using (Graphics g = this.CreateGraphics())
                {
                    if (this.focusimage != null)
                    {
                        System.Drawing.Imaging.ImageAttributes imageAttr = new System.Drawing.Imaging.ImageAttributes();

                        // Keying white to white makes pure white pixels of the focus image
                        // transparent, so the control's background shows through them.
                        imageAttr.SetColorKey(Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255));
                        g.DrawImage(this.focusimage, ImageRect, 0, 0, this.focusimage.Width, this.focusimage.Height, GraphicsUnit.Pixel, imageAttr);
                    }
                    if (this.showText)
                    {
                        // These eight points trace a rectangle inset 3 pixels into the bottom
                        // 28-pixel strip, with each corner cut by a short diagonal.
                        Point[] points = new Point[8];
                        points[0] = new Point(3, this.Height-28+6);
                        points[1] = new Point(7, this.Height-28+3);
                        points[2] = new Point(this.TextRect.Width- 7,this.Height - 28 + 3);
                        points[3] = new Point(this.TextRect.Width - 3, this.Height - 28 + 6);
                        points[4] = new Point(this.TextRect.Width - 3, this.Height - 6);
                        points[5] = new Point(this.TextRect.Width - 7, this.Height - 3);
                        points[6] = new Point(7, this.Height - 3);
                        points[7] = new Point(3, this.Height - 6);
                        g.FillPolygon(new SolidBrush(Color.SkyBlue), points);
                        //绘制文本
                        SizeF sizeText = g.MeasureString(Text, Font);

                        int x, y;
                        // This centers the text horizontally and vertically within the bottom
                        // strip. For example, with a width of 80, a height of 120 and text
                        // measuring 40x12, x = 40 - 20 = 20 and y = 14 - 6 + 92 = 100.
                        x = (int)(this.TextRect.Width / 2 - sizeText.Width / 2);
                        y = (int)(this.TextRect.Height / 2 - sizeText.Height / 2)+this.Height-28;
                        g.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), x, y);
                        
                    }
                 }
            }
        }

        /// <summary>
        /// The check matters because focus may have returned by the time this runs. Invalidate
        /// schedules a repaint, and OnPaint then skips the overlay while the control is unfocused.
        /// </summary>
        private void DrawLostFocus()
        {
            if (this.Focused == false)
            {
                this.Invalidate();
            }
        }
    }
}
