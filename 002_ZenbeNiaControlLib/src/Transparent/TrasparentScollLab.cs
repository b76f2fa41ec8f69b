/*
 * Transparent label whose text slides to the right in 10-pixel steps. A Windows Forms timer ticks
 * every 200 ms. Each tick re-centres the text vertically from its measured height, invalidates,
 * advances the x offset and wraps it to zero near the right edge. OnPaint draws the text at the
 * stored offsets after the base transparent painting. Dispose stops and unhooks the timer, and the
 * tick handler returns early once the control is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenbeNia.ControlLib.Transparent
{
    public class TrasparentScollLab : TransparentControl
    {
        private Timer scolltimer;
        private int startx = 0, starty = 0;

        public TrasparentScollLab()
        {
            scolltimer = new Timer();
            scolltimer.Tick += new EventHandler(scolltimer_Tick);
            scolltimer.Enabled = true;
            scolltimer.Interval = 200;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && scolltimer != null)
            {
                scolltimer.Enabled = false;
                scolltimer.Tick -= new EventHandler(scolltimer_Tick);
                scolltimer.Dispose();
                scolltimer = null;
            }
            base.Dispose(disposing);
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
                this.Invalidate();
            }
        }

        private void scolltimer_Tick(Object sender, EventArgs e)
        {
            if (scolltimer == null || this.IsDisposed)
            {
                return;
            }
            // The timer is paused while this work runs and restarted at the end.
            scolltimer.Enabled = false;
            using(Graphics graph=this.CreateGraphics())
            {
                SizeF size = graph.MeasureString(this.Text, this.Font);
                starty = (int)(this.Height - size.Height) / 2;
            }
            this.Invalidate();
            // The repaint queued above runs after this handler returns, so it uses the advanced
            // offset. Example with Width 100: x runs 0, 10, …, 80; reaching 90 meets Width - 10
            // and resets to 0.
            startx+=10;
            if(startx>=this.Width-10)
            {
                startx=0;
            }
            scolltimer.Enabled = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), startx, starty);            
        }
    }
}
