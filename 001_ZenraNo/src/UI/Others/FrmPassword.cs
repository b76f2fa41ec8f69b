/*
 * Shows a modal password prompt that is kept as one shared instance. Callers get it through
 * GetInstance, which stores the required level in a static field and sets the caption, and then
 * show it. Clicks and the Enter, Escape, F1 and F17 keys are routed to the handlers below.
 * OnOKDown checks the typed text against the password that Users loads for levels 0 and 1, or
 * against ValidEncrypt for level 2, and returns OK on a match.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ZenbeNia.Utility;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;
using ZenraNo.Config;

namespace ZenraNo.UI.Others
{
    public class FrmPassword : Form
    {
        /// <summary>
        /// Created on the first GetInstance call and reused after that, so the text box contents
        /// and the link visibility carry over between showings.
        /// </summary>
        private static FrmPassword _instance;
        /// <summary>
        /// Read by OnOKDown and the Load handler, set by GetInstance before each showing, and reset
        /// to 0 after a successful check or Escape.
        /// </summary>
        private static int iLevel;
        private System.ComponentModel.IContainer components;
        private LinkLabel lbOK;
        private LinkLabel lbCancel;
        private Label label1;
        private TextBox tbPassword;
        private LinkLabel lbFetchPW;
        #region
        /// <summary>
        /// The level is stored before the instance check so a reused form still gets the new level;
        /// a blank or whitespace-only title falls back to the default caption.
        /// </summary>
        public static FrmPassword GetInstance(string strTitle,int iL)
        {
            iLevel = iL;
            if (_instance == null)
            {
                _instance = new FrmPassword();
            }
            if (strTitle.Trim().Length > 0)
            {
                _instance.Text = strTitle;
            }
            else
            {
                _instance.Text = "请输入密码:";
            }
            return _instance;
        }
        private FrmPassword()
        {
            InitializeComponent();
        }
        #endregion
        #region
        #region 
        /// <summary>
        /// Empty input is rejected before any lookup. The level is copied into obj.ent before
        /// GetSpePassword, and the comparisons below read obj.ent.strPassword. Any level other than
        /// 0, 1 or 2 does nothing and leaves the dialog open.
        /// </summary>
        public void OnOKDown()
        {
            Users obj = new Users();
            if (tbPassword.Text.Length < 1)
            {
                MessageDialog.Instance.ShowInfoDialog("提示", "密码不能为空。");
                return;
            }
            obj.ent.iUserLevel = iLevel;
            obj.GetSpePassword();
            if (iLevel == 0)
            {
                // CompareTo returns 0 only for equal text; on success the box is cleared so the
                // shared instance opens empty next time.
                if (tbPassword.Text.CompareTo(obj.ent.strPassword) == 0)
                {
                    tbPassword.Text = string.Empty;
                    iLevel = 0;
                    DialogResult = DialogResult.OK;
                }
                else 
                {
                    MessageDialog.Instance.ShowInfoDialog("警告","验证失败。");
                    tbPassword.SelectAll();
                    tbPassword.Focus();
                }
            }
            else if (iLevel == 1)
            {
                if (tbPassword.Text.CompareTo(obj.ent.strPassword) == 0)
                {
                    tbPassword.Text = string.Empty;
                    iLevel = 0;
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageDialog.Instance.ShowInfoDialog("警告", "验证失败。");
                    tbPassword.SelectAll();
                    tbPassword.Focus();
                }
            }
            else if (iLevel == 2)
            {
                // Level 2 accepts the input if any of the five ValidEncrypt calls returns 1; the
                // calls differ only in their second argument and all take the text as ASCII bytes.
                if (ValidEncrypt.ValidTSJJ(Encoding.ASCII.GetBytes(tbPassword.Text), 2, 1) == 1
                ||  ValidEncrypt.ValidTSJJ(Encoding.ASCII.GetBytes(tbPassword.Text), 3, 1) == 1
                ||  ValidEncrypt.ValidTSJJ(Encoding.ASCII.GetBytes(tbPassword.Text), 4, 1) == 1
                ||  ValidEncrypt.ValidTSJJ(Encoding.ASCII.GetBytes(tbPassword.Text), 5, 1) == 1
                ||  ValidEncrypt.ValidTSJJ(Encoding.ASCII.GetBytes(tbPassword.Text), 6, 1) == 1
                )
                {
                    tbPassword.Text = string.Empty;
                    iLevel = 0;
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // Selecting and focusing the text lets the next keystrokes overwrite the
                    // rejected entry.
                    MessageDialog.Instance.ShowInfoDialog("警告", "验证失败。");
                    tbPassword.SelectAll();
                    tbPassword.Focus();
                }
            }
        }
        /// <summary>
        /// Sets the F17 flags in both GlobalRunConfig and FrmLogin, then closes without setting
        /// DialogResult, so a modal caller receives Cancel.
        /// </summary>
        private void KeyDownF17()
        {
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            Close();
        }
        #region
        /// <summary>
        /// Help lines are separated by "\r" and shown in a modal FrmHelp.
        /// </summary>
        protected void HelpF1()
        {
            StringBuilder strHelp = new StringBuilder();
            strHelp.Append("按键说明：");
            strHelp.Append("\r");
            strHelp.Append("    【OK】：验证密码;");
            strHelp.Append("\r");
            strHelp.Append("    【R】：返回;");
            FrmHelp.GetInstance("密码验证系统帮助", strHelp.ToString()).ShowDialog();
        }
        #endregion
        #endregion
        #endregion
        private void FrmPassword_Load(object sender, EventArgs e)
        {
            // Expects InterfaceRGB as "r,g,b". For example, "0,64,128" gives
            // Color.FromArgb(0,64,128), while any other number of parts keeps the default colour.
            string[] strRGB = ConfigLogic.Instance.Param.InterfaceRGB.Split(
                  new char[] { ',' });
            if (strRGB.Length == 3)
            {
                this.BackColor = Color.FromArgb(
                    Convert.ToInt32(strRGB[0]),
                    Convert.ToInt32(strRGB[1]),
                    Convert.ToInt32(strRGB[2]));
            }
            Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2,
                  (Screen.PrimaryScreen.Bounds.Height - Height) / 2);
            // The link is shown at level 0 and hidden at level 2; level 1 keeps whatever
            // visibility the shared instance last had.
            if (iLevel == 0)
            {
                this.lbFetchPW.Visible = true;
            }
            if (iLevel == 2)
            {
                this.lbFetchPW.Visible = false;
            }
            tbPassword.Focus();
        }

 
        private void lbCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void lbOK_Click(object sender, EventArgs e)
        {
            OnOKDown();
        }

        /// <summary>
        /// KeyPreview lets these keys reach the form while the text box has focus. Escape resets
        /// the box and level like the success path but returns Cancel.
        /// </summary>
        private void FrmPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Escape)
            {
                tbPassword.Text = string.Empty;
                iLevel = 0;
                DialogResult = DialogResult.Cancel;
            }
            else if (e.KeyValue == (int)Keys.Enter)
            {
                this.OnOKDown();
            }
            else if (e.KeyValue == (int)Keys.F17)
            {
                KeyDownF17();
            }
            else if (e.KeyValue == (int)Keys.F1)
            {
                this.HelpF1();
            }
        }

        /// <summary>
        /// The recovery form is modal; this prompt stays open after it closes.
        /// </summary>
        private void lbFetchPW_Click(object sender, EventArgs e)
        {
            ZenraNo.UI.Others.FrmFetchPwd frm = new ZenraNo.UI.Others.FrmFetchPwd();
            frm.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// MaxLength caps input at 16 characters, and ControlBox false removes the title-bar
        /// buttons, so the dialog is normally closed through the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbOK = new LinkLabel();
            this.lbCancel = new LinkLabel();
            this.label1 = new Label();
            this.tbPassword = new TextBox();
            this.lbFetchPW = new LinkLabel();
            this.SuspendLayout();
            // 
            // lbOK
            // 
            this.lbOK.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.lbOK.ForeColor = Color.GhostWhite;
            this.lbOK.Location = new Point(18, 60);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new Size(70, 21);
            this.lbOK.TabIndex = 0;
            this.lbOK.Text = "确认(OK)";
            this.lbOK.Click += new EventHandler(this.lbOK_Click);
            // 
            // lbCancel
            // 
            this.lbCancel.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.lbCancel.ForeColor = Color.GhostWhite;
            this.lbCancel.Location = new Point(130, 60);
            this.lbCancel.Name = "lbCancel";
            this.lbCancel.Size = new Size(61, 21);
            this.lbCancel.TabIndex = 1;
            this.lbCancel.Text = "取消(R)";
            this.lbCancel.Click += new EventHandler(this.lbCancel_Click);
            // 
            // label1
            // 
            this.label1.ForeColor = SystemColors.ControlLightLight;
            this.label1.Location = new Point(4, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(52, 22);
            this.label1.Text = "密码";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new Point(42, 20);
            this.tbPassword.MaxLength = 16;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new Size(128, 23);
            this.tbPassword.TabIndex = 3;
            // 
            // lbFetchPW
            // 
            this.lbFetchPW.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.lbFetchPW.ForeColor = Color.GhostWhite;
            this.lbFetchPW.Location = new Point(176, 15);
            this.lbFetchPW.Name = "lbFetchPW";
            this.lbFetchPW.Size = new Size(36, 38);
            this.lbFetchPW.TabIndex = 5;
            this.lbFetchPW.Text = "找回密码";
            this.lbFetchPW.Visible = false;
            this.lbFetchPW.Click += new EventHandler(this.lbFetchPW_Click);
            // 
            // FrmPassword
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(215, 83);
            this.ControlBox = false;
            this.Controls.Add(this.lbFetchPW);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.lbCancel);
            this.Controls.Add(this.lbOK);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Name = "FrmPassword";
            this.Text = "FrmPassword";
            this.Load += new EventHandler(this.FrmPassword_Load);
            this.KeyDown += new KeyEventHandler(this.FrmPassword_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
