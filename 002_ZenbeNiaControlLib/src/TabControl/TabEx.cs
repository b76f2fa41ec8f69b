/*
 * Builds a tab control from two inner panels: pages fill the upper area and tab buttons sit in a
 * bottom strip. Assigning PageCollection and ButtonCollection moves the given pages and buttons
 * into those panels, tags each page with its index and shows only page 0. CurrentPage switches the
 * visible page by that index, while CurPage and CurrentButton are separate fields that the
 * arrow-key handling and ChangeIndex read. ChangeIndex and Close raise PageIndexChanged and
 * TabClose, and an optional background image is painted according to SizeMode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ZenbeNia.ControlLib;
using ZenbeNia.ControlLib.BasicControl;

namespace ZenbeNia.ControlLib.TabControl
{
    public class TabEx : Control
    {
        private PageIndexChangedHandler pageIndexChangeEvent;
        private EventHandler closeEvent;
        private Image __background;
        private PictureBoxSizeMode __sizemode;
        private TabPageEx currentTab;
        private int oldindex;
        private TabPageEx tpg;
        private TabButtonEx tbb;
        private TabButtonEx[] __button;
        private TabPageEx[] __pages;
        private TabPageEx __buttonPanel = new TabPageEx();
        private TabPageEx __mainPanel = new TabPageEx();

        public TabEx()
        {
            // The fill panel is added before the bottom panel; WinForms docks the last-added
            // control first, so the 30-pixel strip takes the bottom and the fill panel gets the
            // rest.
            this.Controls.Add(__mainPanel);
            __mainPanel.Dock = DockStyle.Fill;
            this.Controls.Add(__buttonPanel);
            __buttonPanel.Dock = DockStyle.Bottom;
            __buttonPanel.Height = 30;
            __buttonPanel.BackColor = Color.Transparent;
        }

        #region draw
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Background != null)
            {
                e.Graphics.DrawImage(Background, ImageRect,
                    new Rectangle(0, 0, Background.Width, Background.Height), GraphicsUnit.Pixel);
            }
            base.OnPaint(e);

        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Background == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            // Fills only the client area outside ImageRect with BackColor, leaving the image area
            // for OnPaint to draw.
            using (Region bgRegion = new Region(this.ClientRectangle))
            {
                bgRegion.Exclude(ImageRect);
                e.Graphics.FillRegion(new SolidBrush(this.BackColor), bgRegion);
            }
        }
        #endregion

        public void InitFocus()
        {

            // Focus goes to the first button, then to the first control of page 0 when it has one,
            // so that control ends up focused.
            if (ButtonCollection != null && ButtonCollection.Length > 0)
                ButtonCollection[0].Focus();
            if (PageCollection != null && PageCollection.Length > 0 &&
                PageCollection[0].Controls.Count > 0)
                PageCollection[0].Controls[0].Focus();
        }
        public event PageIndexChangedHandler PageIndexChanged
        {
            add
            {
                this.pageIndexChangeEvent += value;
            }
            remove
            {
                this.pageIndexChangeEvent -= value;
            }
        }
        public event EventHandler TabClose
        {
            add { closeEvent += value; }
            remove { closeEvent -= value; }
        }


        /// <summary>
        /// base.OnKeyDown is not called, so KeyDown handlers on this control are not raised. Left
        /// and Right move among the buttons, and Up and Down move among the controls of CurPage.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case 37:
                    CurButtonPanel.SelectNextControl(CurButtonPanel, false, true, false, true);
                    return;//左方向键
                case 39:
                    CurButtonPanel.SelectNextControl(CurButtonPanel, true, true, false, true);
                    return;//右方向键
                case 38:
                    CurPage.SelectNextControl(CurPage, false, true, false, true);
                    return;//上方向键
                case 40:
                    CurPage.SelectNextControl(CurPage, true, true, false, true);
                    return;//下方向键
            }
        }

        internal void ChangeIndex()
        {
            // Reports CurrentButton and CurPage as last assigned through their setters;
            // CurrentPage is not consulted.
            TabEventArgs e = new TabEventArgs(this.CurrentButton, this.CurPage);
            this.OnChangeIndex(e);
        }

        protected virtual void OnChangeIndex(TabEventArgs args)
        {
            if (this.pageIndexChangeEvent != null)
            {
                this.pageIndexChangeEvent(this, args);
            }
        }

        internal void Close()
        {
            EventArgs e = new EventArgs();
            OnClose(e);
        }

        public virtual void OnClose(EventArgs arg)
        {
            if (closeEvent != null)
            {
                closeEvent(this, arg);
            }
        }

        private Rectangle ImageRect
        {
            get
            {
                Rectangle rect = new Rectangle(0, 0, 0, 0);
                // Normal and CenterImage both place the image at the top-left at its own size.
                // StretchImage covers the client area above the button strip; for example, a
                // 240x320 client with a 30-pixel strip gives 240x290. Other modes return an empty
                // rectangle, so the whole client is filled with BackColor.
                switch (SizeMode)
                {
                    case PictureBoxSizeMode.Normal:
                    case PictureBoxSizeMode.CenterImage:
                        if (Background != null)
                            rect.Size = Background.Size;
                        break;
                    case PictureBoxSizeMode.StretchImage:
                        rect.Size = new Size(this.ClientSize.Width, this.ClientSize.Height - ButtomHeight);
                        break;
                }
                return rect;
            }
        }

        public TabPageEx CurrentPage
        {
            get { return currentTab; }
            set
            {
                currentTab = value;
                // Hides the page at the previously recorded index and shows the new one. The value
                // must be a page from PageCollection, because its Tag supplies the next index.
                // CurPage is not updated here.
                if (PageCollection != null)
                {
                    PageCollection[oldindex].Visible = false;
                    value.Visible = true;
                    oldindex = (int)value.Tag;
                }
            }
        }

        internal TabPageEx CurPage
        {
            get { return tpg; }
            set { tpg = value; }
        }

        internal TabPageEx CurButtonPanel
        {
            get { return __buttonPanel; }
        }

        internal TabButtonEx CurrentButton
        {
            get { return tbb; }
            set { tbb = value; }
        }

        public PictureBoxSizeMode ButtonAreSizeMode
        {
            get { return __buttonPanel.SizeMode; }
            set { __buttonPanel.SizeMode = value; }
        }

        public PictureBoxSizeMode SizeMode
        {
            get { return __sizemode; }
            set
            {
                __sizemode = value;
                this.Invalidate();
            }
        }

        public Image ButtonAreBackground
        {
            get { return __buttonPanel.Background; }
            set { __buttonPanel.Background = value; }
        }

        public Image Background
        {
            get { return __background; }
            // Assigning the image does not invalidate; it appears at the next repaint.
            set { __background = value; }
        }

        [DefaultValue(30)]
        public int ButtomHeight
        {
            get { return __buttonPanel.Height; }
            set
            {
                __buttonPanel.Height = value;
                this.Invalidate();
            }
        }

        public TabButtonEx[] ButtonCollection
        {
            get { return __button; }
            set
            {
                __button = value;
                // Each button's TabIndex is its array index, so focus order follows the array.
                // Setting Parent to this and then adding the button to the strip leaves the strip
                // as its final parent.
                for (int i = value.Length - 1; i >= 0; i--)
                {
                    TabButtonEx button = value[i];
                    button.TabIndex = i;
                    button.Parent = this;
                    __buttonPanel.Controls.Add(button);
                }
            }
        }

        public TabPageEx[] PageCollection
        {
            get { return __pages; }
            set
            {
                __pages = value;
                for (int i = value.Length - 1; i >= 0; i--)
                {
                    TabPageEx page = value[i];
                    // CurrentPage reads this Tag index back; oldindex starts at 0, matching page 0
                    // being the only visible page.
                    page.Tag = i;
                    page.Parent = this;
                    __mainPanel.Controls.Add(page);
                    page.Dock = DockStyle.Fill;
                    page.Visible = i == 0;
                }
            }
        }
    }


}
