/*
 * Runs the start-up screen. A delayed load loads the configuration, initializes the database layer
 * and copies two registry values into the configuration. After that, OK opens the main form, and
 * Escape or the exit label closes the program through an optional password check. OnLoad hides the
 * taskbar and OnClosed shows it again. OnClosing releases the database layer on every close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ZenbeNia.Utility;
namespace ZenraNo.UI
{
    /// <summary>
    /// 登陆系统
    /// </summary>
    public class FrmLogin : ZenbeNia.ControlLib.BasicForm
    {
        /// <summary>
        /// Set to 1 right after DBAccess.Init returns, before its result is checked. So after a -2
        /// or -4 result, OK still opens FrmMain.
        /// </summary>
        int iInitFinished;
        /// <summary>
        /// Static and public, so it is shared across instances. In this class only KeyDownF17 sets
        /// it, and nothing here resets it.
        /// </summary>
        public static int iIsF17 = 0;
        /// <summary>
        /// Passed to FrmMain as bFlag. It is true only for the first FrmMain opened, because it is
        /// cleared after that dialog returns.
        /// </summary>
        private bool bMark = true;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ZenbeNia.ControlLib.Transparent.TransparentLab lbTester;
        private ZenbeNia.ControlLib.Transparent.TransparentLab lbInit;
        private ZenbeNia.ControlLib.Transparent.TransparentLab label1;
        private ZenbeNia.ControlLib.Transparent.TransparentLab traExit;

        public FrmLogin()
        {
            InitializeComponent();
            this.lbTester.Visible = false;

            #region 设置本界面背景图片
            // back.bmp is loaded from the folder of the running assembly, using CodeBase converted
            // to a local path. If the file is missing, the Bitmap constructor throws and the form
            // cannot be created.
            System.Drawing.Image image = new System.Drawing.Bitmap(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "back.bmp"));
            this.tspContent.Background = image;
            #endregion
        }

        protected override void HelpF1()
        {
            System.Text.StringBuilder strMsg = new System.Text.StringBuilder();
            strMsg.Append("按键说明：");
            strMsg.Append("\r");
            strMsg.Append("    【OK】：进入系统;");
            strMsg.Append("\r");
            strMsg.Append("    【R】：退出系统;");
            FrmHelp frmHelp = FrmHelp.GetInstance("登陆系统帮助", strMsg.ToString());
            frmHelp.ShowDialog();
        }
        /// <summary>
        /// Returns "20" when the key or the SPNewVersion value is missing. Otherwise it keeps only
        /// the first two characters, so "2105" becomes "21" and a one-character value is returned
        /// unchanged.
        /// </summary>
        private string GetPDAVersion()
        {
            string strVersion;
            Microsoft.Win32.RegistryKey CurrentMachine = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey subKey = CurrentMachine.OpenSubKey(@"Drivers\BuiltIn\SalesPIOCtr", true);
            if (null == subKey)
            {
                strVersion = "20";
            }
            else
            {
                strVersion = subKey.GetValue("SPNewVersion", "20").ToString();
            }
            if (strVersion.Length > 1)
            {
                strVersion = strVersion.Substring(0, 2);
            }
            return strVersion;

        }
        /// <summary>
        /// The fallbacks differ: a missing key gives "20", while a missing ScanSound value gives
        /// "-1". The value is not shortened.
        /// </summary>
        private string GetScanSoundType()
        {
            string strScanSound;
            Microsoft.Win32.RegistryKey CurrentMachine = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey subKey = CurrentMachine.OpenSubKey(@"Drivers\BuiltIn\SalesPIOCtr", true);
            if (null == subKey)
            {
                strScanSound = "20";
            }
            else
            {
                strScanSound = subKey.GetValue("ScanSound", "-1").ToString();
            }
            
            return strScanSound;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.SuspendLayout();

            // The title, clock and battery are hidden before AutoResolution rescales the controls.
            this.lblTopTitle.Visible = false;
            this.lblTopTitle.Enabled = false;

            this.topTime.Visible = false;
            this.topTime.Enabled = false;
            this.picBattery.Visible = false;
            this.picBattery.Enabled = false;

            DataBusiness.AutoResolution.Resolution(this.Controls);
            // These colours override the ones set for traExit in InitializeComponent.
            this.traExit.BackColor = Color.FromArgb(10, 10, 175);
            this.traExit.ForeColor = Color.White;

            // Hides the taskbar; OnClosed shows it again.
            ZenbeNia.Device.Core.Sys.TastBarVisible(false);

            this.ResumeLayout();
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            int iKey = e.KeyValue;
            // Escape goes through OnExit. If OnExit refuses (returns 0), the key is consumed and
            // the base handler never sees it.
            if (iKey == (int)Keys.Escape)
            {
                if (this.OnExit() != 1)
                {
                    return;
                }
            }
            base.OnKeyDown(e);
        }
        /// <summary>
        /// 退出，弹出
        /// </summary>
        private int OnExit()
        {
            // Returns 1 to allow leaving and 0 to refuse. A password dialog appears only when
            // ExitPwd is exactly "1", and only DialogResult.OK allows the exit.
            if (Config.ConfigLogic.Instance.Param.ExitPwd.Equals("1") == true)
            {
                if (UI.Others.FrmPassword.GetInstance("退出密码", 0).ShowDialog() == DialogResult.OK)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            return 1;
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            lbInit.Text = "正在释放系统资源...";
            lbInit.Visible = true;
            // Runs on every close, including after KeyDownF17 has already called DeInit.
            DBAccess.DBAccess.DeInit();
            lbInit.Text = "释放系统资源完成";
            base.OnClosing(e);
        }
        protected override void OnClosed(EventArgs e)
        {
            ZenbeNia.Device.Core.Sys.TastBarVisible(true);
            base.OnClosed(e);
        }
        protected override void KeyDownOK()
        {
            // Sends the OK key to the same handler as clicking tspOK. The handler ignores its null
            // arguments.
            this.tspOK_Click(null, null);
            base.KeyDownOK();
        }
        protected override void DelayLoad()
        {
            Cursor.Current = Cursors.WaitCursor;

            lbInit.Visible = true;
            // The configuration must exist first, because every later step reads
            // ConfigLogic.Instance.Param.
            Config.ConfigLogic.Initialize(new Entity.ConfigEntity());
            if (Config.ConfigLogic.Instance.Param.IsForTest.Equals("1"))
            {
                lbTester.Visible = true;
            }
            else
            {
                lbTester.Visible = false;
            }

            int replaceresult = 0;
            // The result selects the path. -1 and -3 show an error and exit, -2 and -4 open the
            // check-and-restore dialog, and any other value continues.
            replaceresult = DBAccess.DBAccess.Init(Config.ConfigLogic.Instance.Param.ReplaceIndirDB,Config.ConfigLogic.Instance.Param.FlashOrST);

            iInitFinished = 1;

            Cursor.Current = Cursors.Default;
            lbInit.Text = "系统初始化完成.";

            // Both registry values go into Param before the result checks. They are saved only on
            // the path that reaches SaveConfig.
            Config.ConfigLogic.Instance.Param.PDAVersion = GetPDAVersion();

            Config.ConfigLogic.Instance.Param.ScanSoundType = GetScanSoundType();

            if (replaceresult == -1)
            {
                MessageDialog.Instance.ShowErrorsDialog("错误1", "数据文件操作出错（错误1），请联系您的供应商！");
                Application.Exit();
                return;
            }
            else if (replaceresult == -3)
            {
                MessageDialog.Instance.ShowErrorsDialog("错误2", "数据文件操作出错（错误2），请联系您的供应商！");
                Application.Exit();
                return;
            }
            else if (replaceresult == -2 || replaceresult == -4)
            {
                // After the restore dialog closes, the method returns without resetting
                // ReplaceIndirDB, saving the configuration or calling base.DelayLoad.
                MessageDialog.Instance.ShowErrorsDialog("提示", "数据文件或已损坏，请按提示进行修复和数据恢复,请确认。");
                FrmCheckAndRestore frmcheck = new FrmCheckAndRestore();
                frmcheck.ShowDialog();
                
                return; 
            }
            // Reached only when Init returned none of the handled error codes. The next start then
            // passes "0" unless something else changes it.
            Config.ConfigLogic.Instance.Param.ReplaceIndirDB = "0";
            Config.ConfigLogic.Instance.SaveConfig();
            
            base.DelayLoad();
        }
        /// <summary>
        /// 进入系统
        /// </summary>
        private void tspOK_Click(object sender, EventArgs e)
        {
            if (iInitFinished == 1)
            {
                UI.FrmMain frmMain = new FrmMain();
                frmMain.bFlag = bMark;
                // ShowDialog blocks until FrmMain closes, and only then is bMark cleared.
                frmMain.ShowDialog();
                bMark = false;
            }
            // Checked after FrmMain returns. Because iIsF17 is public and static, code that sets
            // it while FrmMain is open makes this form close.
            if (iIsF17 == 1)
            {
                this.Close();
            }
        }
        protected override void KeyDownF3()
        {
            base.KeyDownF3();
        }
        private void tspExit_Click(object sender, EventArgs e)
        {
        }
        protected override void KeyDownF17()
        {
            // Sets the static flag, releases the database layer and closes the form. OnClosing
            // then calls DeInit again.
            iIsF17 = 1;
            DBAccess.DBAccess.DeInit();
            this.Close();
            base.KeyDownF17();
        }

        private void traExit_Click(object sender, EventArgs e)
        {
            // Uses the same OnExit gate as Escape, but closes the form directly.
            if (this.OnExit() == 1)
            {
                this.Close();
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// tspExit is disabled and hidden, so the traExit label in the bottom strip is the visible
        /// exit control, wired to traExit_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbTester = new ZenbeNia.ControlLib.Transparent.TransparentLab();
            this.lbInit = new ZenbeNia.ControlLib.Transparent.TransparentLab();
            this.label1 = new ZenbeNia.ControlLib.Transparent.TransparentLab();
            this.traExit = new ZenbeNia.ControlLib.Transparent.TransparentLab();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tspBottom
            // 
            this.tspBottom.Controls.Add(this.traExit);
            this.tspBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tspBottom.Controls.SetChildIndex(this.tspExit, 0);
            this.tspBottom.Controls.SetChildIndex(this.traExit, 0);
            this.tspBottom.Controls.SetChildIndex(this.tspOK, 0);
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "示例盘点";
            this.lblTopTitle.Visible = false;
            // 
            // tspOK
            // 
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.ForeColor = System.Drawing.Color.FromArgb(228, 103, 19);
            this.tspOK.Location = new System.Drawing.Point(0, 0);
            this.tspOK.Size = new System.Drawing.Size(113, 25);
            this.tspOK.Text = "OK进入";
            this.tspOK.Click += new System.EventHandler(this.tspOK_Click);
            // 
            // tspExit
            // 
            this.tspExit.Enabled = false;
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspExit.ForeColor = System.Drawing.Color.FromArgb(228, 103, 19);
            this.tspExit.Location = new System.Drawing.Point(62, 0);
            this.tspExit.Size = new System.Drawing.Size(47, 25);
            this.tspExit.Text = "R退出";
            this.tspExit.Visible = false;
            this.tspExit.Click += new System.EventHandler(this.tspExit_Click);
            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.lbTester);
            this.tspContent.Controls.Add(this.lbInit);
            this.tspContent.Controls.Add(this.label1);
            this.tspContent.Controls.Add(this.pictureBox1);
            this.tspContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tspContent.Location = new System.Drawing.Point(0, 0);
            this.tspContent.Size = new System.Drawing.Size(240, 296);
            // 
            // tspTop
            // 
            this.tspTop.Visible = false;
            this.picSignal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.picBattery.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.topTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.topTime.Text = "10:17";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(-23, 36);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(211, 66);
            this.pictureBox1.Visible = false;
            // 
            // lbTester
            // 
            this.lbTester.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbTester.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbTester.Location = new System.Drawing.Point(-2, 239);
            this.lbTester.Name = "lbTester";
            this.lbTester.Size = new System.Drawing.Size(239, 26);
            this.lbTester.TabIndex = 0;
            this.lbTester.TabStop = false;
            this.lbTester.Text = "(测试演示版)";
            this.lbTester.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleCenter;
            this.lbTester.TransparentBackground = true;
            // 
            // lbInit
            // 
            this.lbInit.Font = new System.Drawing.Font("新宋体", 10F, System.Drawing.FontStyle.Regular);
            this.lbInit.ForeColor = System.Drawing.Color.White;
            this.lbInit.Location = new System.Drawing.Point(3, 210);
            this.lbInit.Name = "lbInit";
            this.lbInit.Size = new System.Drawing.Size(234, 18);
            this.lbInit.TabIndex = 1;
            this.lbInit.TabStop = false;
            this.lbInit.Text = "正在初始化系统...";
            this.lbInit.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleCenter;
            this.lbInit.TransparentBackground = true;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("新宋体", 12F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(228, 103, 19);
            this.label1.Location = new System.Drawing.Point(62, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 18);
            this.label1.TabIndex = 2;
            this.label1.TabStop = false;
            this.label1.Text = "示例科技";
            this.label1.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleCenter;
            this.label1.TransparentBackground = true;
            this.label1.Visible = false;
            // 
            // traExit
            // 
            this.traExit.BackColor = System.Drawing.Color.FromArgb(109, 109, 186);
            this.traExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.traExit.ForeColor = System.Drawing.Color.FromArgb(228, 103, 19);
            this.traExit.Location = new System.Drawing.Point(113, 2);
            this.traExit.Name = "traExit";
            this.traExit.Size = new System.Drawing.Size(125, 21);
            this.traExit.TabIndex = 2;
            this.traExit.TabStop = false;
            this.traExit.Text = "R退出";
            this.traExit.TextAlign = ZenbeNia.ControlLib.TextAlign.MidleCenter;
            this.traExit.TransparentBackground = true;
            this.traExit.Click += new System.EventHandler(this.traExit_Click);
            // 
            // FrmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmLogin";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
