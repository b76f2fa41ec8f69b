/*
 * Draws a pill-shaped button: two ellipse end caps joined by a filled rectangle, with a slate-blue
 * outline and text centred on top. When the button gains focus it paints the same shape straight
 * to the screen through CreateGraphics, with a yellow outline. When it loses focus it invalidates,
 * so OnPaint redraws the normal look. Arrow keys move focus among the sibling controls, and Enter
 * raises Click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNia.Skins;
using System.Drawing.Drawing2D;

namespace ZenbeNia.ControlLib.Transparent
{
    public class TransparentButton : TransparentControl
    {
        public TransparentButton()
        {
            // At this default height of 20, each end cap is a 20 by 18 ellipse (Height - 2).
            this.Size = new System.Drawing.Size(100, 20);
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
                // Invalidates so the new text is repainted at once.
                this.Invalidate();
            }
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            using(Brush b = new SolidBrush(Color.SkyBlue))
            {
                // The caps sit at x = 1 and x = Width - 22. For Width 100, that places the right
                // cap at 78 to 98.
                e.Graphics.FillEllipse(b, 1, 1, 20, this.Height - 2);
                e.Graphics.FillEllipse(b, this.Width - 22, 1, 20, this.Height - 2);
                e.Graphics.DrawEllipse(new Pen(Color.SlateBlue), 1, 1, 20, this.Height - 2);
                e.Graphics.DrawEllipse(new Pen(Color.SlateBlue), this.Width - 22, 1, 20, this.Height - 2);
                // The rectangle runs from x = 11 to Width - 11, roughly from centre to centre of
                // the caps. It is filled after the cap outlines, so it hides their inner arcs. The
                // two lines below then close the top and bottom edges.
                e.Graphics.FillRectangle(b, 11, 1, this.Width - 22, this.Height - 2);
                e.Graphics.DrawLine(new Pen(Color.SlateBlue), 11, 1, this.Width - 11, 1);
                e.Graphics.DrawLine(new Pen(Color.SlateBlue), 11, this.Height - 1, this.Width - 11, this.Height - 1);
            }
            SizeF size = e.Graphics.MeasureString(this.Text, this.Font);
            int x = 0;
            int y = 0;
            // Centres the text, with Width / 2 using integer division. For example, Width 100 and
            // text 40 wide gives x = 50 - 20 = 30.
            x = (int)(this.Width / 2 - size.Width / 2);
            y = (int)(this.Height / 2 - size.Height / 2);

            e.Graphics.DrawString(Text, this.Font, new SolidBrush(ForeColor), x, y);

            base.OnPaint(e);

        }

        protected override void OnClick( EventArgs e )
        {
            // Taking focus on click triggers OnGotFocus, which draws the yellow highlight.
            this.Focus();
            base.OnClick(e);
        }

        protected override void OnGotFocus( EventArgs e )
        {
            DrawFocus();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus( EventArgs e )
        {
            DrawLostFocus();
            base.OnLostFocus(e);
        }

        protected override void OnKeyDown( KeyEventArgs e )
        {
            base.OnKeyDown(e);
            switch(e.KeyValue)
            {
                case (int)Keys.Left:
                case (int)Keys.Up:
                    // Moves to the previous tab-stop sibling, wrapping around at the start. The
                    // call on Down/Right moves forward in the same way.
                    Parent.SelectNextControl(this, false, true, false, true);
                    break;
                case (int)Keys.Right:
                case (int)Keys.Down:
                    Parent.SelectNextControl(this, true, true, false, true);
                    break;
                case 13: // Enter
                    // Passing null still focuses the button and raises Click to any handlers.
                    this.OnClick(null);
                    break;
            }
        }

        private void DrawFocus()
        {
            // The highlight is drawn straight to the screen rather than through OnPaint, so any
            // later repaint replaces it with the slate-blue look.
            if(this.Focused)
            {
                using(Graphics g = this.CreateGraphics())
                {
                    using(Brush b = new SolidBrush(Color.SkyBlue))
                    {
                        g.FillEllipse(b, 1, 1, 20, this.Height - 2);
                        g.FillEllipse(b, this.Width - 22, 1, 20, this.Height - 2);
                        g.DrawEllipse(new Pen(Color.Yellow), 1, 1, 20, this.Height - 2);
                        g.DrawEllipse(new Pen(Color.Yellow), this.Width - 22, 1, 20, this.Height - 2);
                        g.FillRectangle(b, 11, 1, this.Width - 22, this.Height - 2);
                        g.DrawLine(new Pen(Color.Yellow), 11, 1, this.Width - 11, 1);
                        g.DrawLine(new Pen(Color.Yellow), 11, this.Height - 1, this.Width - 11, this.Height - 1);
                    }
                    SizeF size = g.MeasureString(this.Text, this.Font);
                    int x = 0;
                    int y = 0;
                    x = (int)(this.Width / 2 - size.Width / 2);
                    y = (int)(this.Height / 2 - size.Height / 2);
                    g.DrawString(Text, this.Font, new SolidBrush(ForeColor), x, y);
                }
            }
        }

        private void DrawLostFocus()
        {
            if(!this.Focused)
            {
                // Queues a repaint through OnPaint, which restores the unfocused outline.
                this.Invalidate();
            }
        }
    }
}
