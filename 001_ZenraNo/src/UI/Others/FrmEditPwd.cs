/*
 * Password-change dialog for the user record that GetSpePassword loads. OnLoad fills user.ent with
 * the stored password and prompt. KeyDownOK, reached from the OK key or the toolbar button, checks
 * the fields in a fixed order and then checks the old password against the stored one. It then
 * saves the new password and an "index#answer" prompt through UpdateSpePassword. FrmFetchPwd later
 * compares an answer against that same "index#answer" form. KeyPress handlers limit which
 * characters each box accepts.
 */
#region using

using System;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlServerCe;

using ZenbeNia.Device;
using ZenbeNia.PD.Data;
using ZenbeNia.Utility;
using ZenbeNia.ControlLib;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;

#endregion
namespace ZenraNo.UI.Others
{   
    /// <summary>
    /// 功能:修改密码
    /// </summary>
    public partial class FrmEditPwd : ZenbeNia.ControlLib.BasicForm
    {
        # region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
       
        public FrmEditPwd()
        {
            InitializeComponent();
        }
        #endregion 构造函数

        #region 成员变量
       
        /// <summary>
        /// 用户类
        /// </summary>
        public Users user = new Users();

        #endregion 成员变量

        #region 重载的方法
        /// <summary>
        /// 重载成员方法OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Cursor.Current = Cursors.WaitCursor;

            user.ent.iUserLevel = 0;//在用户检查时检查是否有Spe权限。
            // user.ent is the state KeyDownOK relies on: its strPassword is the value the old
            // password is checked against.
            user.GetSpePassword();
           
           
            //根据分辨率进行控件的大小和位置的调整---替换掉原始界面设计的坐标
            this.SuspendLayout();
            // Runs between SuspendLayout and ResumeLayout so the controls are resized and moved in
            // one layout pass.
            AutoResolution.Resolution(this.Controls);
            this.ResumeLayout();



            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// 重载父类的按键事件:HelpF1为显示帮助信息
        /// </summary>
        protected override void HelpF1()
        {
            //构造帮助信息【HelpF1】
            StringBuilder strTemp = new StringBuilder();
            strTemp.Append("按键说明：");
            strTemp.Append("\r");
            strTemp.Append("    【OK】：保存修改;");
            strTemp.Append("\r");
            strTemp.Append("    【R】：返回(取消);");
            //弹出帮助界面
            FrmHelp frm = FrmHelp.GetInstance("密码修改系统帮助", strTemp.ToString());
            frm.ShowDialog();
            return;

        }

        /// <summary>
        /// 实现父类的虚拟方法KeyDownOK,
        /// </summary>
        protected override void KeyDownOK()
        {
            base.KeyDownOK();
            if (this.tbPrompt.Focused)
            {
                // Moves focus out of the multiline answer box before the fields are checked.
                this.label1.Focus();
            }
            
            // Checks stop at the first failure and show only that message. For example, an empty
            // old password and mismatched new ones report only the empty old password.
            if (this.tbOld.Text.Length <1)
            {
                MessageDialog.Instance.ShowErrorsDialog("提示","旧密码不能为空。");
                return;
            }
            if (this.tbNew1.Text.Length < 1 || this.tbNew2.Text.Length < 1)
            {
                MessageDialog.Instance.ShowErrorsDialog("提示","新密码不能为空。");
                return;
            }
            // string.Equals is ordinal and case-sensitive, so "Abc" and "abc" count as different.
            if (!this.tbNew1.Text.Equals(this.tbNew2.Text))
            {
                MessageDialog.Instance.ShowErrorsDialog("提示","两新密码不一致。");
                return;
            }

            if (this.cbPrompt.SelectedIndex< 0)
            {
                MessageDialog.Instance.ShowErrorsDialog("提示","必须选择密码提示问题。");
                return;
            }
            if (this.tbPrompt.Text.Length < 1)
            {
                MessageDialog.Instance.ShowErrorsDialog("提示","密码提示答案不能为空，以便于找回密码。");
                return;
            }

            // The typed text, untrimmed, must equal the stored password exactly; on a mismatch the
            // text is selected so it can be retyped.
            if (!this.tbOld.Text.Equals(user.ent.strPassword))
            {
                MessageDialog.Instance.ShowErrorsDialog("提示","旧密码不正确。");
                this.tbOld.Focus();
                this.tbOld.SelectAll();
                return;
            }
            
            //构造密码提示信息
            user.ent.strPassword = this.tbNew1.Text.Trim();
            // The prompt is saved as the combo index, "#", and the trimmed answer with CR and LF
            // removed. For example, index 4 with answer " 0101\r\n" is stored as "4#0101".
            user.ent.strPwdPrompt = this.cbPrompt.SelectedIndex.ToString() + "#" + this.tbPrompt.Text.Trim().Replace("\r", "").Replace("\n", "");
            int i=user.UpdateSpePassword();
            // Only a return value of 1 counts as success; any other value keeps the dialog open on
            // the old-password box.
            if (i == 1)
            {
                MessageDialog.Instance.ShowInfoDialog("提示", "密码修改成功。");
                // Setting DialogResult closes the form when it was shown with ShowDialog, and the
                // caller receives OK.
                base.DialogResult = DialogResult.OK;

            }
            else
            {
                MessageDialog.Instance.ShowErrorsDialog("提示", "密码修改失败。");
                this.tbOld.Focus();
                this.tbOld.SelectAll();
                return;

            }
        }

        /// <summary>
        /// 实现父类的虚拟方法OnKeyDownF17
        /// </summary>
        protected override void KeyDownF17()
        {
            // Both the global run configuration and FrmLogin are flagged before the form closes
            // and the base handler runs.
            GlobalRunConfig.GetInstance().iIsF17= 1;
            FrmLogin.iIsF17 = 1;
            this.Close();
            base.KeyDownF17();
        }

        #endregion 重载的方法
        #region 事件
         /// <summary>
        /// 旧密码
        /// <param name="e">KeyPressEventArgs事件</param>
        /// </summary>
        private void tbOld_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled drops the key. Only letters, digits and backspace get through, and
            // char.IsLetter also accepts non-ASCII letters such as CJK characters.
            if (!char.IsDigit(e.KeyChar) && !char.IsLetter(e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// 新密码
        /// </summary>
        /// <param name="e">KeyPressEventArgs事件</param>
        private void tbNew1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsLetter(e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// 验证新密码
        /// </summary>
        /// <param name="e">KeyPressEventArgs事件</param>
        private void tbNew2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsLetter(e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// The toolbar OK button runs the same validation and save path as the OK key.
        /// </summary>
        private void tspOK_Click(object sender, EventArgs e)
        {
            this.KeyDownOK();
        }
        private void tbPrompt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Drops single and double quotes, backslash, slash and percent from the answer text.
            if (e.KeyChar == '\'' || e.KeyChar == '"' || e.KeyChar == '\\' || e.KeyChar == '/' || e.KeyChar == '%')
            {
                e.Handled = true;
            }
        }
        # endregion 事件

       
        
    }
}
