/*
 * Two owner-drawn controls that paint text over an optional image. TopTitle stretches its
 * Background across the whole client area, then places Text at one of nine positions chosen by
 * TestAlign, with a 2-pixel margin at the edges. Its background pass fills BackColor only around a
 * top-left rectangle sized to the image. LinkButtonEx lets PictureBox draw its own image, then
 * draws TextMsg in its own font and colour, aligned inside the client rectangle. Every appearance
 * setter invalidates, so a change shows on the next paint.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace ZenbeNia.ControlLib.BasicControl
{
    public class TopTitle : Control
    {
        private Image background;
        /// <summary>
        /// Defaults to MidleCenter, which centres the text both ways; the constructor sets a 100 by
        /// 20 size.
        /// </summary>
        private TextAlign testAlign=TextAlign.MidleCenter;

        public TopTitle()
        {
            this.Size = new Size(100, 20);
        }

        /// <summary>
        /// 需要进行处理背景图片的范围
        /// </summary>
        protected Rectangle ImageRect
        {
            // Rectangle at the origin with the image's own pixel size, not the stretched size
            // OnPaint draws at; empty when Background is null.
            get
            {
                Rectangle image_rect = new Rectangle(0, 0, 0, 0);
                if (Background != null)
                {
                    image_rect.Size = Background.Size;
                }
                return image_rect;
            }
        }

        public Image Background
        {
            get
            {
                return background;
            }
            set
            {
                background = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 显示的文本
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Invalidate so OnPaint measures the new text and redraws it at its new position.
                this.Invalidate();
            }
        }

        /// <summary>
        /// 标题显示类型
        /// </summary>
        public TextAlign TestAlign
        {
            get
            {
                return testAlign;
            }
            set
            {
                this.testAlign = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (background != null)
            {
                // The whole source image is scaled into the full client rectangle, whatever its
                // aspect ratio.
                e.Graphics.DrawImage(this.Background, this.ClientRectangle,
                    new Rectangle(0, 0, this.Background.Width, this.Background.Height),
                    GraphicsUnit.Pixel);
            }
            // The measured size drives every case below. Offsets are truncated to int and can go
            // negative when the text is larger than the control, which clips it.
            SizeF size = e.Graphics.MeasureString(this.Text,this.Font);
            int textx = 0, texty = 0;
            switch (testAlign)
            {
                // Example: Height 20 and a text height of 13 give (int)7.0 / 2 = 3.
                case TextAlign.MidleLeft:
                    textx = 2;
                    texty = (int)(this.Height-size.Height) / 2;
                    break;
                case TextAlign.MidleRight:
                    // Example: Width 100 and a text width of 40.5 give (int)57.5 = 57.
                    textx = (int)(this.Width - size.Width - 2);
                    texty = (int)(this.Height / 2 - size.Height / 2);
                    break;
                case TextAlign.MidleCenter:
                    // Example: a 100 by 20 control with 40.5 by 13 text gives x = 50 - 20.25,
                    // truncated to 29, and y = 10 - 6.5, truncated to 3.
                    textx = (int)(this.Width / 2 - size.Width / 2);
                    texty = (int)(this.Height / 2 - size.Height / 2);
                    break;
                case TextAlign.MidleTop:
                    textx = (int)(this.Width / 2 - size.Width / 2);
                    texty = 2;
                    break;
                case TextAlign.LeftTop:
                    textx = texty = 2;
                    break;
                case TextAlign.RightTop:
                    textx = (int)(this.Width - size.Width - 2);
                    texty = 2;
                    break;
                case TextAlign.MidleBottom:
                    textx = (int)(this.Width / 2 - size.Width / 2);
                    texty = (int)(this.Height - size.Height - 2);
                    break;
                case TextAlign.LeftBottom:
                    textx = 2;
                    texty = (int)(this.Height - size.Height - 2);
                    break;
                case TextAlign.RightBottom:
                    textx = (int)(this.Width - size.Width - 2);
                    texty = (int)(this.Height - size.Height-2);
                    break;
            }

            // The text is drawn before base.OnPaint, so Paint event handlers draw on top of the
            // title.
            e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor),
                textx, texty);
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Background == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            // BackColor fills only the part outside ImageRect, so the top-left image area is not
            // filled before OnPaint draws the image over it.
            using (Region region = new Region(ClientRectangle))
            {
                region.Exclude(ImageRect);
                e.Graphics.FillRegion(
                    new SolidBrush(this.BackColor), region);
            }
        }
        
    }

    /// <summary>
    /// 带图片的链接按钮
    /// </summary>
    public class LinkButtonEx : PictureBox
    {
        /// <summary>
        /// Backing field for TextMsg, separate from the inherited Text property; null until set.
        /// </summary>
        private string text = null;
        private StringAlignment _halign = StringAlignment.Center;
        private StringAlignment _valign = StringAlignment.Center;
        /// <summary>
        /// Default caption font and colour. The TextFont setter only replaces the reference and
        /// does not dispose the old font.
        /// </summary>
        private Font font = new Font("Tahoma", 10f, FontStyle.Regular);
        private Color color = Color.FromArgb(41, 17, 0);

        public LinkButtonEx() : base()
        {}

        /// <summary>
        /// 横向显示位置
        /// </summary>
        public StringAlignment TextHAlign
        {
            get
            {
                return _halign;
            }
            set
            {
                _halign = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 纵向显示位置
        /// </summary>
        public StringAlignment TextVAlign
        {
            get
            {
                return _valign;
            }
            set
            {
                _valign = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // PictureBox first draws its Image and raises Paint, so the caption lands on top of
            // both.
            base.OnPaint(e);
           
           // Both alignments default to Center, which puts the caption in the middle of
           // ClientRectangle. Near moves it to the left or top, and Far to the right or bottom.
           StringFormat format = new StringFormat();
           format.Alignment = _halign;
           format.LineAlignment = _valign;
           SizeF sizef = e.Graphics.MeasureString(text, TextFont);
           e.Graphics.DrawString(text, TextFont, new SolidBrush(TextColor),
               ClientRectangle, format);
        }

        public Font TextFont
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
                Invalidate();
            }
        }

        public string TextMsg
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                Invalidate();
            }
        }

        public Color TextColor
        {
            get
            {
                return color;
            }
            set
            {
                color=value;
                Invalidate();
            }
        }
    }
}
