/*
 * Windows CE download window. The constructor builds the form, stores the download mode, and
 * attaches a WM message window bound to the form.
 */
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using System.Windows.Forms;

namespace ZenbeNia.Web.Client.UIDownload
{
    /// <summary>
    /// 供外部调用的下载窗口
    /// </summary>
    public class DownForm : Form
    {
        private WM _msg;

        /// <summary>
        /// 下载方式
        /// </summary>
        private int _downMode;

        /// <summary>
        /// downMode takes the DownFormMode values: 0 for http download and 1 for web download.
        /// </summary>
        public DownForm(int downMode)
        {
            InitializeComponent();
            _downMode = downMode;
            _msg = new WM(this);
        }

        internal class WM : MessageWindow
        {
            DownForm _f;

            public WM(DownForm _form)
            {
                _f = _form;
            }

            /// <summary>
            /// No message has its own case, so every message goes to MessageWindow's default
            /// handling.
            /// </summary>
            protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message m)
            {
                switch (m.Msg)
                {
                    default:
                        //接着调用窗口基类的默认方法处理
                        base.WndProc(ref m);
                        break;
                }
            }
        }

        /// <summary>
        /// 释放程序用过的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // DownForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownForm";
            this.Text = "基础资料下载";
            this.ResumeLayout(false);
        }
    }
}
