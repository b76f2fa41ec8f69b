/*
 * Draws an antenna symbol followed by up to five rising bars, vertically centred by offsetting
 * every y by (Height - 14) / 2. Setting Signal repaints the control. The starting value, -1, draws
 * nothing at all, and 0 draws the antenna alone. Values 1 to 5 add that many bars, and any other
 * value shows the antenna without bars.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZenbeNia.ControlLib.Transparent
{
    public class PictureSignal :TransparentControl
    {
        private int signal = -1;

        public int Signal
        {
            get { return signal; }
            set { signal = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (signal != -1)
            {
                Point[] points = new Point[3];

                using (Pen p = new Pen(ForeColor, 1.2f))
                {
                    // Draws a downward triangle from x 8 to 18 with its tip at (13, +8), then a
                    // mast at x 13 from +1 down to +14.
                    points[0] = new Point(8, (this.Height - 14) / 2 + 1);
                    points[1] = new Point(18, (this.Height - 14) / 2 + 1);
                    points[2] = new Point(13, (this.Height - 14) / 2 + 8);

                    e.Graphics.DrawPolygon(p, points);

                    e.Graphics.DrawLine(p, 13, (this.Height - 14) / 2 + 1, 13, (this.Height - 14) / 2 + 14);
                }

                // Bars accumulate from 1 upward, shortest first.
                switch (signal)
                {
                    case 0:
                        {
                            break;
                        }
                    case 1:
                        {
                            DrawSignal(e.Graphics, 1);
                            break;
                        }
                    case 2:
                        {
                            DrawSignal(e.Graphics, 1);
                            DrawSignal(e.Graphics, 2);
                            break;
                        }
                    case 3:
                        {
                            DrawSignal(e.Graphics, 1);
                            DrawSignal(e.Graphics, 2);
                            DrawSignal(e.Graphics, 3);
                            break;
                        }
                    case 4:
                        {
                            DrawSignal(e.Graphics, 1);
                            DrawSignal(e.Graphics, 2);
                            DrawSignal(e.Graphics, 3);
                            DrawSignal(e.Graphics, 4);
                            break;
                        }
                    case 5:
                        {
                            DrawSignal(e.Graphics, 1);
                            DrawSignal(e.Graphics, 2);
                            DrawSignal(e.Graphics, 3);
                            DrawSignal(e.Graphics, 4);
                            DrawSignal(e.Graphics, 5);
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        private void DrawSignal(Graphics g,int i)
        {
            using (SolidBrush b = new SolidBrush(ForeColor))
            {
                // Bar i is 2 px wide and 3i px tall at x = 15 + 3i, with its top at offset + 15 -
                // 3i, so every bar ends on the same baseline at offset + 15; e.g. bar 1 is 3 px
                // tall at x 18, and bar 5 is 15 px tall at x 30, starting at the offset itself.
                g.FillRectangle(b, new Rectangle(15 + i * 3, (this.Height - 14) / 2 + (14 - 3 * i) + 1, 2, 3 * i));
            }
        }
    }
}
