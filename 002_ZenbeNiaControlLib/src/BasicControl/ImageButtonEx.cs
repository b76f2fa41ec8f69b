/*
 * Implements a 48×48 clickable control that draws a background image and optional text, and swaps
 * in a focus image with black text while it has keyboard focus. OnPaint draws the normal look and
 * then calls DrawFocus if focused, while the focus-change overrides redraw at once through
 * CreateGraphics instead of waiting for a repaint. ImageRect decides where both images go, and
 * OnPaintBackground fills only the area outside it. Arrow keys move focus among the parent's
 * tab-stop controls, and Enter raises Click.
 */
namespace ZenbeNia.ControlLib.BasicControl
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class ImageButtonEx : Control
    {
        /// <summary>
        /// Normal-state image; when null, OnPaintBackground falls back to the default background
        /// and DrawLostFocus asks for a full repaint.
        /// </summary>
        private System.Drawing.Image __background = null;
        /// <summary>
        /// Only Normal, CenterImage and StretchImage give ImageRect a non-empty size.
        /// </summary>
        private PictureBoxSizeMode __sizemode = PictureBoxSizeMode.Normal;
        private bool _showText = false;
        /// <summary>
        /// Drawn over the background only while the control is focused.
        /// </summary>
        private System.Drawing.Image focusimage = null;
        private TextAlign textalign = TextAlign.MidleCenter;

        public ImageButtonEx()
        {
            base.Size = new Size(0x30, 0x30);
            base.ForeColor = Color.WhiteSmoke;
            base.BackColor = Color.FromArgb(0x35, 0x39, 0x52);
        }

        /// <summary>
        /// Paints the focused look straight onto the control outside the paint cycle, so the change
        /// shows at once; it does nothing unless Focused is true.
        /// </summary>
        protected internal void DrawFocus()
        {
            if (this.Focused)
            {
                using (Graphics graphics = base.CreateGraphics())
                {
                    if (this.focusimage != null)
                    {
                        graphics.DrawImage(this.focusimage, this.ImageRect, new Rectangle(0, 0, this.focusimage.Width, this.focusimage.Height), GraphicsUnit.Pixel);
                    }
                    if (this._showText)
                    {
                        SizeF ef = graphics.MeasureString(this.Text, this.Font);
                        int x = 0;
                        int y = 0;
                        // Text is always centered horizontally, using integer half-width: Width 48
                        // and text 30 wide give x = 24 - 15 = 9.
                        if (this.textalign == TextAlign.MidleCenter)
                        {
                            x = (int) ((base.Width / 2) - (ef.Width / 2f));
                            y = (int) ((base.Height / 2) - (ef.Height / 2f));
                        }
                        else if (this.textalign == TextAlign.MidleTop)
                        {
                            x = (int) ((base.Width / 2) - (ef.Width / 2f));
                            y = 2;
                        }
                        else
                        {
                            x = (int) ((base.Width / 2) - (ef.Width / 2f));
                            // Bottom alignment keeps a 2-pixel margin: Height 48 and text 13 high
                            // give y = 48 - 13 - 2 = 33.
                            y = (int) ((base.Height - ef.Height) - 2f);
                        }
                        graphics.DrawString(this.Text, this.Font, new SolidBrush(Color.Black), (float) x, (float) y);
                    }
                }
            }
        }

        /// <summary>
        /// Restores the unfocused look after focus leaves, mirroring DrawFocus but drawing the text
        /// in ForeColor instead of black.
        /// </summary>
        protected internal void DrawLostFocus()
        {
            if (!this.Focused)
            {
                using (Graphics graphics = base.CreateGraphics())
                {
                    if (this.__background != null)
                    {
                        graphics.DrawImage(this.__background, this.ImageRect, new Rectangle(0, 0, this.__background.Width, this.__background.Height), GraphicsUnit.Pixel);
                    }
                    else
                    {
                        // Without a background image there is nothing to draw over the focus
                        // image, so a full repaint is requested to clear it.
                        base.Invalidate();
                    }
                    if (this._showText)
                    {
                        SizeF ef = graphics.MeasureString(this.Text, this.Font);
                        int x = 0;
                        int y = 0;
                        if (this.textalign == TextAlign.MidleCenter)
                        {
                            x = (int) ((base.Width / 2) - (ef.Width / 2f));
                            y = (int) ((base.Height / 2) - (ef.Height / 2f));
                        }
                        else if (this.textalign == TextAlign.MidleTop)
                        {
                            x = (int) ((base.Width / 2) - (ef.Width / 2f));
                            y = 2;
                        }
                        else
                        {
                            x = (int) ((base.Width / 2) - (ef.Width / 2f));
                            y = (int) ((base.Height - ef.Height) - 2f);
                        }
                        graphics.DrawString(this.Text, this.Font, new SolidBrush(base.ForeColor), (float) x, (float) y);
                    }
                }
            }
        }

        /// <summary>
        /// Taking focus first makes OnGotFocus draw the focused look before any Click handlers run.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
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
                // Key values are the Windows virtual-key codes: Left (0x25) and Up (0x26) step
                // backward, Right (0x27) and Down (40) step forward.
                switch (e.KeyValue)
                {
                    case 0x25:
                    case 0x26:
                        // Moves only among tab-stop controls directly inside the parent, wrapping
                        // around at either end.
                        base.Parent.SelectNextControl(this, false, true, false, true);
                        break;

                    case 0x27:
                    case 40:
                        base.Parent.SelectNextControl(this, true, true, false, true);
                        break;

                    case 13:
                        // Calls the base OnClick, so Enter raises Click without going through this
                        // class's Focus call.
                        base.OnClick(null);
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
            if (this.__background != null)
            {
                e.Graphics.DrawImage(this.__background, this.ImageRect, new Rectangle(0, 0, this.__background.Width, this.__background.Height), GraphicsUnit.Pixel);
            }
            if (this._showText)
            {
                SizeF ef = e.Graphics.MeasureString(this.Text, this.Font);
                int x = 0;
                int y = 0;
                if (this.textalign == TextAlign.MidleCenter)
                {
                    x = (int) ((base.Width / 2) - (ef.Width / 2f));
                    y = (int) ((base.Height / 2) - (ef.Height / 2f));
                }
                else if (this.textalign == TextAlign.MidleTop)
                {
                    x = (int) ((base.Width / 2) - (ef.Width / 2f));
                    y = 2;
                }
                else
                {
                    x = (int) ((base.Width / 2) - (ef.Width / 2f));
                    y = (int) ((base.Height - ef.Height) - 2f);
                }
                // Unfocused text uses ForeColor; if focused, DrawFocus then redraws the focus
                // image and black text on top.
                e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), (float) x, (float) y);
            }
            if (this.Focused)
            {
                this.DrawFocus();
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// With a background image, only the client area outside ImageRect is filled, so the image
        /// region is not cleared before OnPaint draws the image there.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (this.Background == null)
            {
                base.OnPaintBackground(e);
            }
            else
            {
                using (Region region = new Region(base.ClientRectangle))
                {
                    region.Exclude(this.ImageRect);
                    e.Graphics.FillRegion(new SolidBrush(this.BackColor), region);
                }
            }
        }

        /// <summary>
        /// The setter does not invalidate, so a change shows at the next repaint or focus change.
        /// </summary>
        public bool ShowText
        {
            get
            {
                return this._showText;
            }
            set
            {
                this._showText = value;
            }
        }

        public TextAlign TextAlignEx
        {
            get
            {
                return this.textalign;
            }
            set
            {
                this.textalign = value;
                base.Invalidate();
            }
        }

        public Image Background
        {
            get
            {
                return this.__background;
            }
            set
            {
                this.__background = value;
                base.Invalidate();
            }
        }

        public PictureBoxSizeMode SizeMode
        {
            get
            {
                return this.__sizemode;
            }
            set
            {
                this.__sizemode = value;
                base.Invalidate();
            }
        }

        /// <summary>
        /// The setter does not repaint, and because ImageRect takes this image's size, setting it
        /// also changes where the background is drawn.
        /// </summary>
        public Image FocusImage
        {
            get
            {
                return this.focusimage;
            }
            set
            {
                this.focusimage = value;
            }
        }

        /// <summary>
        /// Gives the destination rectangle shared by the background and focus images; each source
        /// image is scaled to fit it.
        /// </summary>
        protected Rectangle ImageRect
        {
            get
            {
                Rectangle rectangle = new Rectangle(0, 0, 0, 0);
                switch (this.SizeMode)
                {
                    // CenterImage is handled like Normal: the rectangle starts at the top-left
                    // corner. When both images are set, the focus image's size wins; for a 32×32
                    // background and a 40×40 focus image, both are drawn into (0,0,40,40).
                    case PictureBoxSizeMode.Normal:
                    case PictureBoxSizeMode.CenterImage:
                        if (this.Background != null)
                        {
                            rectangle.Size = this.Background.Size;
                        }
                        if (this.FocusImage != null)
                        {
                            rectangle.Size = this.FocusImage.Size;
                        }
                        return rectangle;

                    case PictureBoxSizeMode.StretchImage:
                        rectangle.Size = base.ClientSize;
                        return rectangle;
                }
                // Any other mode, such as Zoom or AutoSize, gives an empty rectangle, so nothing
                // visible is drawn.
                return rectangle;
            }
        }
    }
}
