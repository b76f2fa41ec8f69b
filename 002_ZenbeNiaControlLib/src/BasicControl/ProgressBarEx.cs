/*
 * Busy indicator that slides an image back and forth inside the control. A background thread loops
 * every 50 ms and posts a one-step move to the UI thread through BeginInvoke. The go flag holds
 * the direction and is flipped by those posted steps at either edge. Setting the hiding Enabled or
 * Visible properties starts or stops that thread, but only when the control is not sited.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace ZenbeNia.ControlLib.BasicControl
{
    public partial class ProgressBarEx : UserControl
    {
        /// <summary>
        /// True means moving right and false means moving left; the worker thread reads it, and it
        /// is written only inside the posted steps.
        /// </summary>
        private bool go = true;
        private Thread t;
        private delegate void ChangeProgressHandler();
        public ProgressBarEx()
        {
            InitializeComponent();
            this.Visible = false;
        }

        private void ProgressGo()
        {
            while (true)
            {
                if (go)
                {
                    Step(new ChangeProgressHandler(
                        () =>
                        {
                            // Each tick moves the image 4 px; e.g. a 49 px image in a 120 px
                            // client area first has Right at or past 120 at Left 72, after 18
                            // steps or 0.9 s, and then turns back.
                            pictureBox1.Left += 4;
                            if (pictureBox1.Right >= this.ClientSize.Width)
                            {
                                go = false;
                            }
                        })
                        );
                }
                else
                {
                    Step(new ChangeProgressHandler(
                        () =>
                        {
                            pictureBox1.Left -= 4;
                            if (pictureBox1.Left <= 0)
                            {
                                go = true;
                            }
                        }
                        ));
                }
                Thread.Sleep(50);
            }
        }

        private void Step(ChangeProgressHandler h)
        {
            // BeginInvoke throws InvalidOperationException when the control has no window handle
            // yet; that tick is dropped and the loop carries on.
            try
            {
                this.BeginInvoke(h);
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void StartThread()
        {
            if (t == null)
            {
                t = new Thread(new ThreadStart(ProgressGo));
                t.IsBackground = true;
                t.Start();
            }
        }

        private void StopThread()
        {
            if (t != null)
            {
                t.Abort();
                t = null;
            }
        }

        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                // Only reacts outside a designer site; disabling hides the image and ends the
                // thread, and enabling restarts the image from the left edge.
                if (this.Site == null)
                {
                    if (value)
                    {
                        pictureBox1.Left = 0;
                        pictureBox1.Visible = true;
                        StartThread();
                    }
                    else
                    {
                        pictureBox1.Visible = false;
                        StopThread();
                    }
                }
            }
        }

        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                // Hiding stops the thread but leaves the image's own visibility as it was.
                base.Visible = value;
                if (this.Site == null)
                {
                    if (value)
                    {
                        pictureBox1.Left = 0;
                        if (!pictureBox1.Visible)
                        {
                            pictureBox1.Visible = true;
                        }
                        StartThread();
                    }
                    else
                    {
                        StopThread();
                    }
                }
            }
        }
    }
}
