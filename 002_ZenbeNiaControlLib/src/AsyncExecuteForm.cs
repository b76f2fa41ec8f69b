/*
 * Shows one shared borderless form that either runs a work delegate on a background thread behind
 * a progress bar, or shows a message box with an icon and OK or Yes/No buttons. The static Show
 * and ShowDialog overloads configure the shared Instance, store the work and completion delegates
 * in static fields, and call the modal ShowDialog, whose Load handler starts the worker or the
 * auto-close timer thread. The worker reports errors through Abort or finishes through ReleseForm,
 * both marshalled back with Invoke. The volatile actived flag blocks a second display until
 * OnClosed clears it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using ZenbeNia.ControlLib;
using ZenbeNia.ControlLib.Properties;

namespace ZenbeNia.ControlLib
{
    /// <summary>
    /// 提供异步执行并带显示信息的窗口，如果不需要取消按钮，请将Cancel设为false
    /// </summary>
    public sealed class AsyncExecuteForm : System.Windows.Forms.Form
    {
        #region 声明

        const int MAXCOUNT = 17;   //显示进度条
        const float CLOSETIME = 1.5f; //弹出提示框自动消失时间
        const int MAXHEIGHT = 45;  //LABEL 控件最大高度
        const int MINHEIGHT = 32;

        /// <summary>
        /// Set true by Show and false by OnClosing; work code can read it through IsRunning to
        /// learn that the form is closing.
        /// </summary>
        bool isrunning; //异步是否进行
        /// <summary>
        /// When true, a finished job or a message box closes itself after closetime seconds through
        /// AutoCloseForm.
        /// </summary>
        bool autoClose; //是否执行完成自动 OK

        /// <summary>
        /// Chosen by Load: true means a plain message box with no worker, false means a background
        /// job.
        /// </summary>
        private bool dialog;//是否显示的是提示框
        private volatile bool actived;//是否处于显示状态,防止对话框未关闭再次出现提示框

        /// <summary>
        /// Seconds to wait before an automatic close; for example, 1.5 sleeps 1500 ms in
        /// AutoCloseForm.
        /// </summary>
        private float closetime = CLOSETIME; //提示框消失时间
        /// <summary>
        /// Text shown on success; ReleseForm falls back to the title when it is empty, and OnClosed
        /// clears it so it does not carry over to the next job.
        /// </summary>
        private string message = string.Empty;
        public bool IsRunning { get { return isrunning; } }//异步是否进行

        /// <summary>
        /// Holds either the worker thread or the auto-close timer thread, so starting one aborts
        /// any previous one that is still held here.
        /// </summary>
        private System.Threading.Thread t;

        /// <summary>
        /// Static and shared by every display; Show clears both fields first and assigns them just
        /// before ShowDialog so Load sees the new pair.
        /// </summary>
        static AsyncRunHandler work;
        static CompletedHandler completed;

        #endregion

        #region 构造函数
        public AsyncExecuteForm()
        {
            InitializeComponent();
            // 与CE一样构造时即建窗口句柄：进度条线程在窗体显示前就经它BeginInvoke
            CreateHandle();
            //隐藏光标
            Cursor.Hide();
        }

        #endregion

        #region 事件

        private delegate void ChangeMsgHandler(string msg, MessageIcon Icon, bool Close);
        private delegate void ChangeTextHandler(string msg);
        //取消btn的click事件
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Stops a running job or a pending auto-close before closing; closing a modal form
            // this way makes ShowDialog return Cancel.
            if (t != null)
                t.Abort();
            Close();
        }
        //异步开始
        private void Run()
        {
            bool flag = false;
            try
            {
                // The delegate receives this form so it can call SetMessage while it runs on the
                // background thread.
                work(this);
                flag = true;
            }
            catch (ControlException ex)
            {
                // A ControlException supplies its own icon, while any other exception is shown
                // with the Error icon; in both cases the form stays open so the user can read the
                // error.
                Invoke(new ChangeMsgHandler(Abort), ex.Message, ex.MessageIcon, false);
            }
            catch (Exception ex)
            {
                Invoke(new ChangeMsgHandler(Abort), ex.Message, MessageIcon.Error, false);
            }
            // Completion runs only when work returned without throwing, and it is marshalled to
            // the UI thread because ReleseForm touches controls.
            if (flag)
                Invoke(new CompletedHandler(ReleseForm));
        }
        //异步完成
        private void ReleseForm()
        {
            // The caller's completion callback runs on the UI thread before the result text is
            // shown.
            if (completed != null)
                completed();
            Instance.btnCancel.Text = "完成";
            if (string.IsNullOrEmpty(message))
            {
                // With title "导入" and no ShowMessage value, the text becomes "导入 [完成]"; with an
                // empty title it is just "[完成]".
                message = string.IsNullOrEmpty(Text) ? "[完成]" : Text + " [完成]";
            }
            Abort(message, MessageIcon.OK, autoClose);
        }

        //自动退出窗口
        private void AutoCloseForm()
        {
            // Runs on its own background thread; closetime 0 (the value the short Show overloads
            // pass) closes at once.
            System.Threading.Thread.Sleep(Convert.ToInt32(closetime * 1000));
            // A form that was already closed by a button in the meantime is not closed again.
            if (actived)
            {
                Invoke(new CompletedHandler(() =>
                {
                    // Restored to the default so that a later display not setting a time still has
                    // one.
                    closetime = CLOSETIME;
                    Close();
                }));
            }
        }

        private void AsyncExecute_Load(object sender, EventArgs e)
        {
            Application.DoEvents();
            // Centred on the primary screen, then raised by 30 pixels.
            Location = new System.Drawing.Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2, (Screen.PrimaryScreen.Bounds.Height - Height) / 2 - 30) ;
            if (!dialog)
            {
                // With no work delegate there is nothing to run, so the form goes straight to the
                // completed state.
                if (work != null)
                {
                    if (t != null)
                        t.Abort();
                    t = null;
                    t = new System.Threading.Thread(Run);
                    t.IsBackground = true;
                    t.Start();
                }
                else
                {
                    ReleseForm();
                }
            }
            else
            {
                // A message box without auto-close stays until a button closes it.
                if (autoClose)
                {
                    if (t != null)
                        t.Abort();
                    t = null;
                    t = new System.Threading.Thread(AutoCloseForm);
                    t.IsBackground = true;
                    t.Start();
                }
            } //if else
            
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            isrunning = false;
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Clearing this lets the next Show or ShowDialog call go ahead.
            actived = false;
            message = string.Empty;
            progressBarEx1.Visible = false;
            base.OnClosed(e);
        }

        #endregion

        #region 方法

        /// <summary>
        /// Switches the form from progress to result: this handles both failures and, through
        /// ReleseForm, success. MessageIcon.None keeps the current image.
        /// </summary>
        private void Abort(string Msg, MessageIcon icon, bool Close)
        {
            if (icon != MessageIcon.None)
                Instance.picImg.Image = LoadIcon(icon);
            Instance.progressBarEx1.Visible = false;
            // 45 instead of 32 pixels: starting at y 4, the label now reaches y 49 and covers the
            // space left by the hidden progress bar at y 38.
            Instance.lblMsg.Height = MAXHEIGHT;
            Instance.lblMsg.Text = Msg;
            if (t != null)
            {
                t.Abort();
                t = null;
            }
            // Cancellation may have been disabled while the job ran; it is enabled again so the
            // user can dismiss the result.
            if (!Instance.btnCancel.Enabled)
            {
                Instance.btnCancel.Enabled = true;
            }
            btnCancel.Focus();
            // Close is true only when autoClose was set and the job finished, so error results
            // stay on screen.
            if (Close)
            {
                t = new System.Threading.Thread(AutoCloseForm);
                t.IsBackground = true;
                t.Start();
            }
        }

        /// <summary>
        /// Sets the success text of the shared form; it must be set before the job finishes and
        /// applies only to the current display.
        /// </summary>
        public static string ShowMessage
        {
            set
            {
                Instance.message = value;
            }
        }

        /// <summary>
        /// 设置显示信息
        /// </summary>
        /// <param name="Msg"></param>
        public void SetMessage(string Msg)
        {
            // Intended for the work delegate on the background thread; Invoke blocks until the
            // label is updated on the UI thread.
            ChangeTextHandler c = new ChangeTextHandler(ChangeMsg);
            Invoke(c, Msg);
        }

        private void ChangeMsg(string msg)
        {
            lblMsg.Text = msg;
            // Pumps messages so the new text paints even while the UI thread is busy.
            Application.DoEvents();

        }

        /// <summary>
        /// Returns the shared form created by the static field initializer; a new form would be
        /// returned only while that field is still null.
        /// </summary>
        internal static AsyncExecuteForm Instance
        {
            get
            {
                lock (locObj)
                {
                    if (instance == null)
                    {
                        return new AsyncExecuteForm();
                    }
                    else
                    {
                        return instance;
                    }
                }

            }
        }
        private static object locObj = new object();
        private static readonly AsyncExecuteForm instance = new AsyncExecuteForm();

        /// <summary>
        /// 显示异步提示信息
        /// </summary>
        /// <param name="Title">标题</param>
        /// <param name="Msg">提示信息</param>
        /// <param name="WorkMethod">工作</param>
        /// <param name="CompletedMethod">完成</param>
        public static void Show(string Title, string Msg, AsyncRunHandler WorkMethod, CompletedHandler CompletedMethod)
        {
            Show(Title, Msg, WorkMethod, CompletedMethod, false, true);
        }

        /// <summary>
        /// 显示异步提示信息
        /// </summary>
        /// <param name="Title">标题</param>
        /// <param name="Msg">提示信息</param>
        /// <param name="WorkMethod">工作</param>
        /// <param name="CompletedMethod">完成</param>
        /// <param name="EnalbeCancel">是否允许取消</param>
        /// <param name="AutoClose">完成是否自动退出窗口</param>
        public static void Show(string Title, string Msg, AsyncRunHandler WorkMethod, CompletedHandler CompletedMethod, bool EnalbeCancel, bool AutoClose)
        {
            Show(Title, Msg, WorkMethod, CompletedMethod, EnalbeCancel, AutoClose, 0.0F);
        }

        /// <summary>
        /// 显示异步提示信息
        /// </summary>
        /// <param name="Title">标题</param>
        /// <param name="Msg">提示信息</param>
        /// <param name="WorkMethod">工作</param>
        /// <param name="CompletedMethod">完成</param>
        /// <param name="EnalbeCancel">是否允许取消</param>
        /// <param name="AutoClose">完成是否自动退出窗口</param>
        /// <param name="Time">适用于自动退出，关闭的时间</param>
        public static void Show(String Title, String Msg, AsyncRunHandler WorkMethod, CompletedHandler CompletedMethod, bool EnalbeCancel, bool AutoClose, float Time)
        {
            // Show returns silently while the form is displayed, whereas ShowDialog returns Cancel
            // in the same case.
            if (Instance.actived == true)
                return;
            Instance.actived = true;
            work = null;
            completed = null;
            Instance.btnOK.Visible = Instance.btnNo.Visible = false;
            Instance.btnCancel.Visible = true;
            Instance.dialog = false;
            Instance.picImg.Image = null;
            Instance.closetime = Time;
            // Mono毁掉关闭后的模式窗口句柄：再次显示前重建，进度条线程才能BeginInvoke
            if (!Instance.IsHandleCreated) Instance.CreateHandle();

            if (!Instance.progressBarEx1.Visible)
                Instance.progressBarEx1.Visible = true;
            Instance.isrunning = true;
            Instance.Text = Title;
            Instance.lblMsg.Height = MINHEIGHT;
            Instance.lblMsg.Text = Msg;
            Instance.autoClose = AutoClose;
            Instance.btnCancel.Text = "取消";
            // When cancellation is off, the button stays visible but disabled until Abort enables
            // it.
            Instance.btnCancel.Enabled = EnalbeCancel;
            if (EnalbeCancel)
                Instance.btnCancel.Focus();
            // Processes pending messages so the updated controls paint before the modal loop
            // starts.
            Application.DoEvents();
            work = WorkMethod;
            completed = CompletedMethod;
            // Blocks the caller until the form closes; the job starts from the Load handler.
            Instance.ShowDialog();
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="Title">标题</param>
        /// <param name="Msg">提示信息</param>
        /// <param name="Icon">图标</param>
        public static System.Windows.Forms.DialogResult ShowDialog(string Title, string Msg, MessageIcon Icon)
        {
            return ShowDialog(Title, Msg, DialogStyle.Normal, Icon, false, CLOSETIME);
        }


        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="Title">标题</param>
        /// <param name="Msg">提示信息</param>
        /// <param name="Icon">图标</param>
        /// <param name="AutoClose">完成是否自动退出窗口</param>
        public static System.Windows.Forms.DialogResult ShowDialog(string Title, string Msg, MessageIcon Icon, bool AutoClose)
        {
            return ShowDialog(Title, Msg, DialogStyle.Normal, Icon, AutoClose, CLOSETIME);
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="Title">标题</param>
        /// <param name="Msg">提示信息</param>
        /// <param name="Icon">图标</param>
        /// <param name="AutoClose">完成是否自动退出窗口</param>
        /// <param name="Time">适用于自动退出，关闭的时间</param>
        public static System.Windows.Forms.DialogResult ShowDialog(string Title, string Msg, MessageIcon Icon, bool AutoClose, float Time)
        {
            return ShowDialog(Title, Msg, DialogStyle.Normal, Icon, AutoClose, Time);
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="Title">标题</param>
        /// <param name="Msg">提示信息</param>
        /// <param name="Style">择模式</param>
        /// <param name="Icon">图标</param>
        public static System.Windows.Forms.DialogResult ShowDialog(string Title, string Msg, DialogStyle Style, MessageIcon Icon)
        {
            return ShowDialog(Title, Msg, Style, Icon, false, CLOSETIME);
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="Title">标题</param>
        /// <param name="Msg">提示信息</param>
        /// <param name="Icon">图标</param>
        /// <param name="Style">选择模式</param>
        /// <param name="AutoClose">完成是否自动退出窗口</param>
        public static System.Windows.Forms.DialogResult ShowDialog(string Title, string Msg, DialogStyle Style, MessageIcon Icon, bool AutoClose)
        {
            return ShowDialog(Title, Msg, Style, Icon, AutoClose, CLOSETIME);
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="Title">标题</param>
        /// <param name="Msg">提示信息</param>
        /// <param name="Style">择模式</param>
        /// <param name="Icon">图标</param>
        /// <param name="AutoClose">完成是否自动退出窗口</param>
        /// <param name="Time">适用于自动退出，关闭的时间</param>
        public static System.Windows.Forms.DialogResult ShowDialog(string Title, string Msg, DialogStyle Style, MessageIcon Icon, bool AutoClose, float Time)
        {
            if (Instance.actived == true)
                return DialogResult.Cancel;
            Instance.actived = true;
            work = null;
            completed = null;
            Instance.progressBarEx1.Visible = false;
            Instance.autoClose = AutoClose;
            // Makes Load skip the worker and start only the optional auto-close timer.
            Instance.dialog = true;
            Instance.closetime = Time;
            Instance.Text = Title;
            Instance.lblMsg.Height = MAXHEIGHT;
            Instance.lblMsg.Text = Msg;
            Instance.picImg.Image = Instance.LoadIcon(Icon);
            //控件操作
            switch (Style)
            {
                // Normal shows a single button labelled "确定" that closes the form through
                // btnCancel_Click.
                case DialogStyle.Normal:
                    Instance.btnCancel.Text = "确定";
                    Instance.btnOK.Visible = Instance.btnNo.Visible = false;
                    Instance.btnCancel.Visible = true;
                    Instance.btnCancel.Focus();
                    break;
                case DialogStyle.YesNo:
                    Instance.btnOK.Visible = Instance.btnNo.Visible = true;
                    Instance.btnCancel.Visible = false;
                    Instance.btnOK.Focus();
                    break;
            }
            return Instance.ShowDialog();
        }

        /// <summary>
        /// Returns null for None and for any value without a case, which leaves the picture box
        /// empty.
        /// </summary>
        private Image LoadIcon(MessageIcon icon)
        {
            Image img = null;
            switch (icon)
            {
                case MessageIcon.Infomation:
                    img = Resources.Info;
                    break;
                case MessageIcon.Warning:
                    img = Resources.Warning;
                    break;
                case MessageIcon.Error:
                    img = Resources.Error;
                    break;
                case MessageIcon.Question:
                    img = Resources.Question;
                    break;
                case MessageIcon.OK:
                    img = Resources.OK;
                    break;
            }
            return img;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and becomes the return value of
            // ShowDialog.
            if (btnOK.Visible)
                this.DialogResult = DialogResult.OK;
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            if (btnNo.Visible)
                this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMsg;
        private BasicControl.ButtonEx btnCancel;
        private System.Windows.Forms.PictureBox picImg;
        private BasicControl.ButtonEx btnOK;
        private BasicControl.ButtonEx btnNo;
        private BasicControl.ProgressBarEx progressBarEx1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMsg = new System.Windows.Forms.Label();
            this.picImg = new System.Windows.Forms.PictureBox();
            this.btnNo = new BasicControl.ButtonEx();
            this.btnOK = new BasicControl.ButtonEx();
            this.btnCancel = new BasicControl.ButtonEx();
            this.progressBarEx1 = new BasicControl.ProgressBarEx();
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(6, 4);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(152, 32);
            // 
            // picImg
            // 
            this.picImg.Location = new System.Drawing.Point(162, 4);
            this.picImg.Name = "picImg";
            this.picImg.Size = new System.Drawing.Size(31, 31);
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(107, 53);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(72, 20);
            this.btnNo.TabIndex = 9;
            this.btnNo.Text = "否(&No)";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(29, 53);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 20);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "是(&Yes)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(65, 53);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 20);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressBarEx1
            // 
            this.progressBarEx1.Location = new System.Drawing.Point(4, 38);
            this.progressBarEx1.Name = "progressBarEx1";
            this.progressBarEx1.Size = new System.Drawing.Size(189, 12);
            this.progressBarEx1.TabIndex = 13;
            // 
            // AsyncExecuteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(198, 77);
            this.ControlBox = false;
            this.Controls.Add(this.progressBarEx1);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.picImg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMsg);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(20, 100);
            this.Name = "AsyncExecuteForm";
            this.Load += new System.EventHandler(this.AsyncExecute_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
