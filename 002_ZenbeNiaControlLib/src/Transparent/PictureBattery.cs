/*
 * Draws a battery outline with up to five filled bars, vertically centred by offsetting every y by
 * (Height - 14) / 2. Setting BatteryValue repaints the control. Values 1 to 5 give that many bars,
 * and any other value draws only the outline.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZenbeNia.ControlLib.Transparent
{
    public class PictureBattery : TransparentControl
    {
        private int batteryvalue = 0;

        public int BatteryValue
        {
            get { return batteryvalue; }
            set
            {
                batteryvalue = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Point[] points = new Point[8];

            using (Pen p = new Pen(this.ForeColor, 1.2f))
            {
                // The eight points trace a terminal nub at x 5 to 8 (rows +3 to +8) joined to a
                // body at x 8 to 25 (rows 0 to 11); e.g. Height 20 gives offset 3, so the body
                // spans y 3 to 14.
                points[0] = new Point(5, (this.Height - 14) / 2 + 3);
                points[1] = new Point(8, (this.Height - 14) / 2 + 3);
                points[2] = new Point(8, (this.Height - 14) / 2);
                points[3] = new Point(25, (this.Height - 14) / 2);
                points[4] = new Point(25, (this.Height - 14) / 2 + 11);
                points[5] = new Point(8, (this.Height - 14) / 2 + 11);
                points[6] = new Point(8, (this.Height - 14) / 2 + 8);
                points[7] = new Point(5, (this.Height - 14) / 2 + 8);

                e.Graphics.DrawPolygon(p, points);
            }

            // Bars are added from slot 5 downward, so the first bar sits at the end farthest from
            // the nub and further bars fill toward it.
            switch (batteryvalue)
            {
                case 1:
                    {
                        DrawSignal(e.Graphics, 5);
                        break;
                    }
                case 2:
                    {
                        DrawSignal(e.Graphics, 5);
                        DrawSignal(e.Graphics, 4);
                        break;
                    }
                case 3:
                    {
                        DrawSignal(e.Graphics, 5);
                        DrawSignal(e.Graphics, 4);
                        DrawSignal(e.Graphics, 3);
                        break;
                    }
                case 4:
                    {
                        DrawSignal(e.Graphics, 5);
                        DrawSignal(e.Graphics, 4);
                        DrawSignal(e.Graphics, 3);
                        DrawSignal(e.Graphics, 2);
                        break;
                    }
                case 5:
                    {
                        DrawSignal(e.Graphics, 5);
                        DrawSignal(e.Graphics, 4);
                        DrawSignal(e.Graphics, 3);
                        DrawSignal(e.Graphics, 2);
                        DrawSignal(e.Graphics, 1);
                        break;
                    }
                default:
                    break;
            }

        }

        /// <summary>
        /// Slot i is a 2 x 8 px bar at x = 7 + 3i, 2 px below the outline top; slot 5 covers x 22
        /// to 23, and slot 1 covers x 10 to 11.
        /// </summary>
        private void DrawSignal(Graphics g, int i)
        {
            using (SolidBrush b = new SolidBrush(this.ForeColor))
            {
                g.FillRectangle(b,
                    new Rectangle(7 + i * 3,
                        (this.Height - 14) / 2 + 2,
                        2,
                        8));
            }
        }
    }
}
