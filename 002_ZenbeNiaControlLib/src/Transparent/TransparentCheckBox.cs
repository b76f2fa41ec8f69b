/*
 * A transparent-backed check box that paints its own 12-pixel box, tick and caption. Height and
 * width are kept at 20 or more. The box is centered vertically with an equal left margin, and the
 * caption fills the space to its right. A click or the CheckState setter changes the state, and
 * both repaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZenbeNia.ControlLib.Transparent
{
    /// <summary>
    /// 透明背景的选择框
    /// </summary>
    public class TransparentCheckBox : TransparentControl
    {

        /// <summary>
        /// Starts unchecked, and only a mouse press changes it from inside the control: each tap
        /// checks or clears the box.
        /// </summary>
        private CheckState _CheckState = CheckState.Unchecked;

        private Rectangle CheckRect
        {
            get
            {
                // Example: Height 20 gives (20-12)/2 = 4, so the box is (4,4,12,12); Height 30
                // gives (9,9,12,12).
                return new Rectangle((Height - 12) / 2, (Height - 12) / 2, 12, 12);
            }
        }

        /// <summary>
        /// 获取/设置选择状态
        /// </summary>
        public CheckState CheckState
        {
            set
            {
                _CheckState = value;
                // The setter only stores the value and repaints.
                Invalidate();
            }
            get
            {
                return _CheckState;
            }
        }
        /// <summary>
        /// 新建透明控件
        /// </summary>
        public TransparentCheckBox()
        {
            Size = new Size(100, 20);
        }
        /// <summary>
        /// 重新设定大小不会小于20*20
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Setting Height or Width here raises OnResize again, which then finds the size in
            // range.
            if (Height < 20)
                Height = 20;
            if (Width < 20)
                Width = 20;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Pen p = new Pen(Color.Green);
            e.Graphics.FillRectangle(new SolidBrush(Color.White), CheckRect);
            p.Width = 1;
            e.Graphics.DrawRectangle(p, CheckRect);
            // The caption is centered both ways in the area right of the box, which starts at
            // CheckRect.Right + 1 and is Width - Height wide, for example 80 pixels at 100×20.
            StringFormat sf = new StringFormat();
            sf.Alignment = sf.LineAlignment = StringAlignment.Center;
            // Only Checked draws a tick; Indeterminate paints as an empty box.
            if (_CheckState == CheckState.Checked)
            {
                p.Width = 2;
                //划线
                e.Graphics.DrawLine(p, CheckRect.Left + 1, CheckRect.Top + CheckRect.Height / 2, CheckRect.Left + CheckRect.Height / 2, CheckRect.Top + CheckRect.Height - 1);
                e.Graphics.DrawLine(p, CheckRect.Left + CheckRect.Height / 2, CheckRect.Top + CheckRect.Height - 1, CheckRect.Right - 1, CheckRect.Top + 1);
            }
            //写文字
            e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), new RectangleF(CheckRect.Right + 1, 0, Width - Height, Height), sf);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Any mouse button toggles between Checked and Unchecked; from Indeterminate it goes
            // to Checked.
            _CheckState = _CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            Invalidate();
        }
    }
}
