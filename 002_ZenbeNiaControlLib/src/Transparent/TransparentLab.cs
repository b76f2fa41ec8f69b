/*
 * Draws a label's text at one of nine anchored positions, computed from the measured text size and
 * the control's size, and repaints whenever Text or TextAlign changes. The label does not take
 * focus from Tab or a click.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZenbeNia.ControlLib.Transparent
{
    public class TransparentLab : TransparentControl
    {
        private TextAlign textalign = TextAlign.MidleCenter;
        public TransparentLab()
        {
            this.ClientSize = new Size(100, 20);
            this.BackColor = Color.FromArgb(53, 57, 82);
            this.TabStop = false;
            // Nor by a tap, as on the device (the desktop gives a clicked control the focus).
            this.SetStyle(ControlStyles.Selectable, false);
        }

        private Rectangle ImgRect
        {
            get { return new Rectangle(4, (this.Height - 16) / 2, 16, 16); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // MeasureString gives the text's width and height, which the placements below subtract
            // from the control's size.
            SizeF size = e.Graphics.MeasureString(this.Text, this.Font);

            int x = 0;
            int y = 0;
            // Right and bottom placements keep a 2-pixel margin. Width/2 and Height/2 use integer
            // division, so for lblOK's 68x23 with a 50x16 text, MidleCenter gives x = 34 - 25 = 9
            // and y = 11 - 8 = 3. An alignment not listed draws at (0, 0).
            switch (textalign)
            {
                case TextAlign.MidleLeft:
                    x = 0;
                    y = (int)(Height - size.Height) / 2;
                    break;
                case TextAlign.MidleRight:
                    x = (int)(Width - size.Width - 2);
                    y = (int)(Height / 2 - size.Height / 2);
                    break;
                case TextAlign.MidleCenter:
                    x = (int)(Width / 2 - size.Width / 2);
                    y = (int)(Height / 2 - size.Height / 2);
                    break;
                case TextAlign.MidleTop:
                    x = (int)(Width / 2 - size.Width / 2);
                    y = 2;
                    break;
                case TextAlign.LeftTop:
                    x = y = 0;
                    break;
                case TextAlign.RightTop:
                    x = (int)(Width - size.Width - 2);
                    y = 2;
                    break;
                case TextAlign.MidleBottom:
                    x = (int)(Width / 2 - size.Width / 2);
                    y = (int)(Height - size.Height - 2);
                    break;
                case TextAlign.LeftBottom:
                    x = 2;
                    y = (int)(Height - size.Height - 2);
                    break;
                case TextAlign.RightBottom:
                    x = (int)(Width - size.Width - 2);
                    y = (int)(Height - size.Height - 2);
                    break;
            }
            // Text wider than the control gives a negative x for centred and right alignments, so
            // the start of the text is cut off.
            g.DrawString(this.Text, this.Font, new System.Drawing.SolidBrush(this.ForeColor), x, y);
        }
        public TextAlign TextAlign
        {
            get { return this.textalign; }
            set
            {
                this.textalign = value;
                this.Invalidate();
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Invalidate makes the new text appear, since OnPaint draws the text itself.
                this.Invalidate();
            }
        }
    }
}
