/*
 * Provides a focusable image button drawn over a transparent base control. OnPaint stretches the
 * assigned image over the client area, and while the control has focus, yellow corner brackets are
 * drawn on top using a separate Graphics. Focus drives the rest: a click focuses the button, arrow
 * keys move focus among the parent's tab-stop controls, and losing focus invalidates so the next
 * paint leaves the brackets out.
 */
namespace ZenbeNia.ControlLib.Transparent
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class TransparentImageButton : TransparentControl
    {
        private Image _background;

        public TransparentImageButton()
        {
            base.Size = new Size(0x30, 0x30);
        }

        private void DrawBorder()
        {
            using (Graphics graphics = base.CreateGraphics())
            {
                Rectangle clientRectangle = base.ClientRectangle;
                // Width and height are reduced by 2 because DrawRectangle covers Width+1 pixels;
                // on a 48x48 button the frame runs from 0 to 46.
                Rectangle rect = new Rectangle(clientRectangle.X, base.ClientRectangle.Y, base.Width - 2, base.Height - 2);
                using (Pen pen = new Pen(Color.Black, 1f))
                {
                    pen.DashStyle = DashStyle.Solid;
                    graphics.DrawRectangle(pen, rect);
                }
            }
        }

        /// <summary>
        /// Each corner gets two 8-pixel arms, 2 pixels thick, inset 1 pixel; on a 48x48 button the
        /// top-left arms run from (1,1) to (1,9) and (9,1), and the bottom-right arms from (46,46)
        /// to (46,38) and (38,46). Nothing is drawn unless the control is focused and is a tab
        /// stop.
        /// </summary>
        protected internal void DrawFocus()
        {
            if (this.Focused && base.TabStop)
            {
                using (Graphics graphics = base.CreateGraphics())
                {
                    using (Pen pen = new Pen(Color.Yellow, 2f))
                    {
                        pen.DashStyle = DashStyle.Solid;
                        graphics.DrawLine(pen, base.ClientRectangle.X + 1, base.ClientRectangle.Y + 1, base.ClientRectangle.X + 1, base.ClientRectangle.Y + 9);
                        graphics.DrawLine(pen, base.ClientRectangle.X + 1, base.ClientRectangle.Y + 1, base.ClientRectangle.X + 9, base.ClientRectangle.Y + 1);
                        graphics.DrawLine(pen, base.ClientRectangle.X + 1, base.Height - 2, base.ClientRectangle.X + 1, base.Height - 10);
                        graphics.DrawLine(pen, base.ClientRectangle.X + 1, base.Height - 2, base.ClientRectangle.X + 9, base.Height - 2);
                        graphics.DrawLine(pen, base.Width - 2, base.ClientRectangle.Y + 1, base.Width - 10, base.ClientRectangle.Y + 1);
                        graphics.DrawLine(pen, base.Width - 2, base.ClientRectangle.Y + 1, base.Width - 2, base.ClientRectangle.Y + 9);
                        graphics.DrawLine(pen, base.Width - 2, base.Height - 2, base.Width - 2, base.Height - 10);
                        graphics.DrawLine(pen, base.Width - 2, base.Height - 2, base.Width - 10, base.Height - 2);
                    }
                }
            }
        }

        protected internal void DrawLostFocus()
        {
            if (!this.Focused)
            {
                // The brackets are not stored anywhere, so a full repaint is the only way to erase
                // them.
                base.Invalidate();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // Focusing first makes a clicked button show its brackets before Click handlers run.
            base.Focus();
            base.OnClick(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            this.DrawFocus();
            base.OnGotFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!e.Handled)
            {
                switch (e.KeyValue)
                {
                    // Enter (key value 13) raises Click through the base method, so this
                    // override's Focus call is skipped and handlers receive null event args.
                    case 13:
                        base.OnClick(null);
                        break;

                    // Left and Up move to the previous tab-stop sibling, Right and Down to the
                    // next, wrapping around at either end.
                    case 0x25:
                    case 0x26:
                        base.Parent.SelectNextControl(this, false, true, false, true);
                        break;

                    case 0x27:
                    case 40:
                        base.Parent.SelectNextControl(this, true, true, false, true);
                        break;
                }
            }
            base.OnKeyDown(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            this.DrawLostFocus();
            base.OnLostFocus(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this._background != null)
            {
                e.Graphics.DrawImage(this._background, base.ClientRectangle, new Rectangle(0, 0, this._background.Width, this._background.Height), GraphicsUnit.Pixel);
            }
            // Drawing the image covers the brackets, so they are drawn again afterwards.
            if (this.Focused)
            {
                this.DrawFocus();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (this.Focused)
            {
                this.DrawFocus();
            }
        }

        public Image Background
        {
            get
            {
                return this._background;
            }
            set
            {
                // Invalidate makes the new image appear on the next paint; null leaves only the
                // base background.
                this._background = value;
                base.Invalidate();
            }
        }
    }
}
