/*
 * A borderless base window with a title bar (title, battery icon, hidden signal icon, hidden
 * clock), a content panel and a bottom strip with OK and return labels. At run time OnLoad sizes
 * it to the primary screen, subscribes to the device network and battery utilities, seeds the
 * icons from their current state and applies skin colours, and OnClosing removes the same
 * subscriptions. Device events can arrive off the UI thread, so each Instance_ or netUtility_
 * handler hands the work to an Event_ method that updates picSignal or picBattery. While charging
 * below full, timerBattery animates the battery icon.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZenbeNia.Device;
using ZenbeNia.Device.Battery;
using ZenbeNia.Device.Net;
using ZenbeNia.Skins;
using ZenbeNia.ControlLib.Transparent;
using ZenbeNia.ControlLib.HardCore;
using PowerStatus = ZenbeNia.Device.Battery.PowerStatus;

namespace ZenbeNia.ControlLib
{
    public class BasicForm : BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        public TransparentPanel tspBottom;
        public TransparentLab lblTopTitle;
        public TransparentLab tspOK;
        public TransparentLab tspExit;
        public TransparentPanel tspContent;
        private Timer timerBattery;
        public TransparentPanel tspTop;
        public PictureSignal picSignal;
        public PictureBattery picBattery;
        public TransparentLab topTime;
        private Timer timerTime;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // timerBattery is created directly and not added to components, so it has to be
            // disposed here on its own.
            if (disposing && timerBattery != null) timerBattery.Dispose();
            base.Dispose(disposing);
        }

        #region 窗体 设计器生成的代码
        /// <summary>
        /// Lays out a 240x320 client area: a 26-pixel top bar at y=0, a content panel 270 high from
        /// y=27 and a 24-pixel bottom strip from y=296. OnLoad later resizes the form to the
        /// screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.timerBattery = new System.Windows.Forms.Timer();
            this.tspContent = new ZenbeNia.ControlLib.Transparent.TransparentPanel();
            this.tspTop = new ZenbeNia.ControlLib.Transparent.TransparentPanel();
            this.topTime = new ZenbeNia.ControlLib.Transparent.TransparentLab();
            this.picBattery = new ZenbeNia.ControlLib.Transparent.PictureBattery();
            this.lblTopTitle = new ZenbeNia.ControlLib.Transparent.TransparentLab();
            this.picSignal = new ZenbeNia.ControlLib.Transparent.PictureSignal();
            this.tspBottom = new ZenbeNia.ControlLib.Transparent.TransparentPanel();
            this.tspOK = new ZenbeNia.ControlLib.Transparent.TransparentLab();
            this.tspExit = new ZenbeNia.ControlLib.Transparent.TransparentLab();
            this.timerTime = new System.Windows.Forms.Timer();
            this.tspTop.SuspendLayout();
            this.tspBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerBattery
            // 
            this.timerBattery.Interval = 1000;
            this.timerBattery.Tick += new System.EventHandler(this.timerBattery_Tick);
            // 
            // tspContent
            // 
            this.tspContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(186)))));
            this.tspContent.Background = null;
            this.tspContent.Location = new System.Drawing.Point(0, 27);
            this.tspContent.Name = "tspContent";
            this.tspContent.Size = new System.Drawing.Size(240, 270);
            // 
            // tspTop
            // 
            this.tspTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.tspTop.Background = null;
            this.tspTop.Controls.Add(this.topTime);
            this.tspTop.Controls.Add(this.picBattery);
            this.tspTop.Controls.Add(this.lblTopTitle);
            this.tspTop.Controls.Add(this.picSignal);
            this.tspTop.Location = new System.Drawing.Point(0, 0);
            this.tspTop.Name = "tspTop";
            this.tspTop.Size = new System.Drawing.Size(240, 26);
            // 
            // topTime
            // 
            this.topTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.topTime.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.topTime.Location = new System.Drawing.Point(168, 3);
            this.topTime.Name = "topTime";
            this.topTime.Size = new System.Drawing.Size(45, 24);
            this.topTime.TabIndex = 3;
            this.topTime.TabStop = false;
            this.topTime.Text = "11:52";
            this.topTime.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleCenter;
            this.topTime.TransparentBackground = true;
            this.topTime.Click += new System.EventHandler(this.topTime_Click);
            // 
            // picBattery
            // 
            this.picBattery.BatteryValue = 5;
            this.picBattery.ForeColor = System.Drawing.Color.White;
            this.picBattery.Location = new System.Drawing.Point(210, 0);
            this.picBattery.Name = "picBattery";
            this.picBattery.Size = new System.Drawing.Size(30, 30);
            this.picBattery.TabIndex = 2;
            this.picBattery.TabStop = false;
            this.picBattery.Text = "pictureBattery1";
            this.picBattery.TransparentBackground = true;
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.ForeColor = System.Drawing.Color.White;
            this.lblTopTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTopTitle.Name = "lblTopTitle";
            this.lblTopTitle.Size = new System.Drawing.Size(240, 26);
            this.lblTopTitle.TabIndex = 0;
            this.lblTopTitle.TabStop = false;
            this.lblTopTitle.Text = "标题";
            this.lblTopTitle.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleLeft;
            this.lblTopTitle.TransparentBackground = true;
            // 
            // picSignal
            // 
            this.picSignal.Enabled = false;
            this.picSignal.ForeColor = System.Drawing.Color.White;
            this.picSignal.Location = new System.Drawing.Point(0, 0);
            this.picSignal.Name = "picSignal";
            this.picSignal.Signal = 0;
            this.picSignal.Size = new System.Drawing.Size(38, 30);
            this.picSignal.TabIndex = 1;
            this.picSignal.TabStop = false;
            this.picSignal.Text = "pictureSignal1";
            this.picSignal.TransparentBackground = true;
            this.picSignal.Visible = false;
            // 
            // tspBottom
            // 
            this.tspBottom.Background = null;
            this.tspBottom.Controls.Add(this.tspOK);
            this.tspBottom.Controls.Add(this.tspExit);
            this.tspBottom.Location = new System.Drawing.Point(0, 296);
            this.tspBottom.Name = "tspBottom";
            this.tspBottom.Size = new System.Drawing.Size(240, 24);
            // 
            // tspOK
            // 
            this.tspOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(186)))));
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.ForeColor = System.Drawing.Color.White;
            this.tspOK.Location = new System.Drawing.Point(30, 0);
            this.tspOK.Name = "tspOK";
            this.tspOK.Size = new System.Drawing.Size(50, 25);
            this.tspOK.TabIndex = 0;
            this.tspOK.TabStop = false;
            this.tspOK.Text = "OK确定";
            this.tspOK.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleCenter;
            this.tspOK.TransparentBackground = true;
            // 
            // tspExit
            // 
            this.tspExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(186)))));
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspExit.ForeColor = System.Drawing.Color.White;
            this.tspExit.Location = new System.Drawing.Point(170, 0);
            this.tspExit.Name = "tspExit";
            this.tspExit.Size = new System.Drawing.Size(40, 25);
            this.tspExit.TabIndex = 1;
            this.tspExit.TabStop = false;
            this.tspExit.Text = "R返回";
            this.tspExit.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleCenter;
            this.tspExit.TransparentBackground = true;
            this.tspExit.Click += new System.EventHandler(this.tspExit_Click);
            // 
            // timerTime
            // 
            this.timerTime.Tick += new System.EventHandler(this.timerTime_Tick);
            // 
            // BasicForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.tspContent);
            this.Controls.Add(this.tspTop);
            this.Controls.Add(this.tspBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "BasicForm";
            this.Text = "BasicForm";
            this.tspTop.ResumeLayout(false);
            this.tspBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public BasicForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The clock label is hidden on every form at load, whatever the designer set.
            topTime.Visible = false;
            this.SuspendLayout();
            this.Size = new System.Drawing.Size(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height);
            // Site is null outside the Windows Forms designer. Timers and device hooks are
            // therefore wired up only at run time, not while the form is being edited.
            if (this.Site == null)
            {
                // Slows the charging animation to one step every 1.2 seconds, overriding the
                // designer's 1000 ms.
                timerBattery.Interval = 1200;
                timerTime.Enabled = false;
                timerTime.Interval = 1000 * 60 * 60;
                DeviceRef.netUtility.OnConnected += new NetworkMessageHandler(Instance_GprsConnected);
                DeviceRef.netUtility.OnDisonnected += new NetworkMessageHandler(Instance_GprsDisConnected);
                DeviceRef.netUtility.OnSemaphoreChanged += new NetworkSemaphoreHandler(netUtility_OnSemaphoreChanged);
                // Connection events raised before these subscriptions are missed, so the current
                // signal is applied once by hand.
                if (DeviceRef.netUtility.IsConnected)
                {
                    Event_GprsConnected(DeviceRef.netUtility.CurrentSemaphore);
                }
                DeviceRef.netUtility.ShowMessageEvent += new ShowMessageHandler(AsyncExecuteForm.Instance.SetMessage);

                DeviceRef.batUtility.BatteryChanged += new BatteryValueHandler(Instance_BatteryChanged);
                DeviceRef.batUtility.BatteryCompleted += new BatteryValueHandler(Instance_BatteryCompleted);
                DeviceRef.batUtility.LowBattery += new BatteryValueHandler(Instance_LowBattery);
                // Seeds the battery icon, or starts the charging animation, from the current
                // reading instead of waiting for the first change event.
                Instance_BatteryChanged(DeviceRef.batUtility.BatteryValue, DeviceRef.batUtility.Powerstatus);
                FreshUI(SkinsFactory.CurrentSkin);
            }
            this.FormBorderStyle = FormBorderStyle.None;
            this.ResumeLayout();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Each subscription made in OnLoad is removed here. A handler left attached would keep
            // a delegate to this closed form in the utility, which would go on calling into it.
            // Removing a handler that was never added has no effect, which covers forms where
            // OnLoad skipped subscribing.
            DeviceRef.batUtility.BatteryChanged -= Instance_BatteryChanged;
            DeviceRef.batUtility.BatteryCompleted -= Instance_BatteryCompleted;
            DeviceRef.batUtility.LowBattery -= Instance_LowBattery;
            DeviceRef.netUtility.OnConnected -= Instance_GprsConnected;
            DeviceRef.netUtility.OnDisonnected -= Instance_GprsDisConnected;
            DeviceRef.netUtility.OnSemaphoreChanged -= netUtility_OnSemaphoreChanged;
            DeviceRef.netUtility.ShowMessageEvent -= AsyncExecuteForm.Instance.SetMessage;
            base.OnClosing(e);
        }

        /// <summary>
        /// OK (Enter) and R (Escape) reach the form's key handling while a list has the focus: Mono's
        /// DataGrid takes both in its own key processing before KeyPreview hands them to the form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter || keyData == Keys.Escape)
            {
                // Walks from the control that owns the message window up through its parents to
                // the form. FromHandle yields null for a window with no managed control, which
                // ends the walk.
                for (Control c = Control.FromHandle(msg.HWnd); c != null && c != this; c = c.Parent)
                {
                    if (c is DataGrid)
                    {
                        // Raises the form's own KeyDown directly and reports the key as processed,
                        // so the grid never receives it.
                        this.OnKeyDown(new KeyEventArgs(keyData));
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Copies skin colours and the top-bar image onto the bars, labels and icons. OnLoad calls
        /// it once at run time, and subclasses can override it to restyle their own controls.
        /// </summary>
        protected virtual void FreshUI(ISkin skin)
        {
            skin = SkinsFactory.CreateBlueSkin();
            this.BackColor = skin.BackColor;
            picSignal.BackColor = skin.BackColor;
            picBattery.BackColor = skin.BackColor;
            topTime.BackColor = skin.BackColor;
            this.tspTop.BackColor = skin.BackColor;
            this.lblTopTitle.BackColor = skin.BackColor;
            this.topTime.ForeColor = this.lblTopTitle.ForeColor = skin.ActiveFontColor;
            this.picBattery.ForeColor = skin.SignalAndBartteryColor;
            this.picSignal.ForeColor = skin.SignalAndBartteryColor;
            this.tspContent.BackColor = skin.BackColor;
            this.tspBottom.BackColor = skin.TopBackColor;

            this.tspOK.ForeColor = this.tspExit.ForeColor = skin.ActiveFontColor;

            this.tspTop.Background = skin.B_Top;
            this.tspOK.BackColor = skin.TopBackColor;
            this.tspExit.BackColor = skin.TopBackColor;
        }

        /// <summary>
        /// Battery events can come from a non-UI thread. BeginInvoke queues BatteryChange on the
        /// form's thread and returns at once. Any exception is swallowed, including the one
        /// BeginInvoke throws when the form has no window handle.
        /// </summary>
        private void Instance_BatteryChanged(BatvalueEnum batteriesValue, PowerStatus status)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new BatteryValueHandler(BatteryChange), new object[] { batteriesValue, status });
                }
                else
                {
                    BatteryChange(batteriesValue, status);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// On AC power below Full, timerBattery animates the icon instead of showing the level;
        /// otherwise the animation stops and the real level is drawn. For example, a non-Full
        /// reading on AC starts the timer, while the same reading on battery stops it and shows
        /// that level.
        /// </summary>
        private void BatteryChange(BatvalueEnum batteriesValue, PowerStatus status)
        {
            try
            {
                if (batteriesValue != BatvalueEnum.Full && status == PowerStatus.AC)
                {
                    timerBattery.Enabled = true;
                }
                else
                {
                    timerBattery.Enabled = false;
                    Event_BatteryChanged(batteriesValue);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// When charging completes, the icon is fixed at Full and the animation stopped; the passed
        /// level and power state are not used.
        /// </summary>
        private void Instance_BatteryCompleted(BatvalueEnum batteriesValue, PowerStatus status)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((BatteryChangedHandler)(() =>
                        this.Event_BatteryCompleted()));
                }
                else
                {
                    Event_BatteryCompleted();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the modal low-battery warning on the UI thread; the passed values are not used.
        /// </summary>
        private void Instance_LowBattery(BatvalueEnum batteriesValue, PowerStatus status)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((BatteryChangedHandler)(() =>
                            this.Event_BatteryLow()));
                }
                else
                {
                    Event_BatteryLow();
                }
            }
            catch
            {
            }
        }

        protected void Event_BatteryChanged(BatvalueEnum batteriesValue)
        {
            picBattery.BatteryValue = (int)batteriesValue;
        }
        protected void Event_BatteryCompleted()
        {
            picBattery.BatteryValue = (int)BatvalueEnum.Full;
            timerBattery.Enabled = false;
        }

        protected void Event_BatteryLow()
        {
            MessageBoxEx.Instance.ShowDialog("报警", "电量低,请及时保存目前工作!", MessageIcon.Warning);
        }

        /// <summary>
        /// Signal-strength changes are cast from SemaphoreType to int and go through the same path
        /// as a new connection.
        /// </summary>
        private void netUtility_OnSemaphoreChanged(SemaphoreType semap)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((SemaphoreChangedHandler)((sem) =>
                            this.Event_GprsConnected(sem)), new object[] { (int)semap });
                }
                else
                    this.Event_GprsConnected((int)semap);
            }
            catch
            {
            }
        }

        private void Instance_GprsConnected(string Message, int semaphore)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((SemaphoreChangedHandler)
                        ((sem) => this.Event_GprsConnected(sem)), new object[] { semaphore });
                }
                else
                    Event_GprsConnected(semaphore);
            }
            catch
            {
            }

        }
        private void Instance_GprsDisConnected(string Message, int semaphore)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((SemaphoreChangedHandler)
                        ((sem) => this.Event_GprsDisConnected(sem)), new object[] { semaphore });
                }
                else
                    Event_GprsDisConnected(semaphore);
            }
            catch
            {
            }
        }

        protected void Event_GprsConnected(int semaphore)
        {
            picSignal.Signal = semaphore;
        }
        protected void Event_GprsDisConnected(int semaphore)
        {
            // A disconnect always puts -1 on the signal icon, whatever semaphore value was passed.
            picSignal.Signal = -1;
        }

        protected void Event_BatteryAC(int level)
        {
            picBattery.BatteryValue = level;
        }

        /// <summary>
        /// The next level drawn by the charging animation. It starts at 0, so the first cycle shows
        /// 0,1,2,3,4,5 and later cycles run 1 to 5, because the wrap in timerBattery_Tick resets it
        /// to 1.
        /// </summary>
        int tmpvalue = 0;
        private void tspExit_Click(object sender, EventArgs e)
        {
            this.CloseForm();
        }

        private void timerBattery_Tick(object sender, EventArgs e)
        {
            this.Event_BatteryAC(tmpvalue);
            tmpvalue++;
            if (tmpvalue > 5) tmpvalue = 1;
        }

        /// <summary>
        /// 设置 时间
        /// </summary>
        protected virtual void SettingTime()
        {
        }

        private void topTime_Click(object sender, EventArgs e)
        {
            // SettingTime is a hook that subclasses override. After it returns, the label shows
            // the current clock in 24-hour HH:mm, e.g. 14:05.
            SettingTime();
            topTime.Text = DateTime.Now.ToString("HH:mm");
        }

        private void tspHelp_Click(object sender, EventArgs e)
        {

        }

        private void timerTime_Tick(object sender, EventArgs e)
        {

        }

        private void tspLock_Click(object sender, EventArgs e)
        {

        }
    }
}
