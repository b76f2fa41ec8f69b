/*
 * Password-recovery dialog. OnLoad loads the stored password and prompt into user.ent. KeyDownOK
 * rebuilds the "index#answer" string from the chosen question and typed answer, then compares it
 * with the stored prompt saved by the password-change dialog. On a match it shows the stored
 * password in a message. The answer box rejects the same five characters that the change dialog
 * blocks.
 */
#region  using

using System;
using System.Text;

using System.Windows.Forms;

using ZenbeNia.ControlLib;
using ZenbeNia.PD.Data;
using ZenbeNia.Utility;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;

#endregion
namespace ZenraNo.UI.Others
{
    public partial class FrmFetchPwd : BasicForm
    {
        # region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmFetchPwd()
        {
            InitializeComponent();

        }
        # endregion 构造函数

        # region 成员变量
        /// <summary>
        /// 用户类
        /// </summary>
        public Users user =new Users();

        # endregion 成员变量
        #region 重载的方法
        /// <summary>
        /// 重载成员方法OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Cursor.Current = Cursors.WaitCursor;

            user.ent.iUserLevel=0;//在用户检查时检查是否有Spe权限。
            // The stored strPwdPrompt and strPassword read by KeyDownOK come from this call.
            user.GetSpePassword();
           

            //根据分辨率进行控件的大小和位置的调整---替换掉原始界面设计的坐标
            this.SuspendLayout();
            AutoResolution.Resolution(this.Controls);
            this.ResumeLayout();

            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// 重载父类的按键事件:HelpF1为显示帮助信息
        /// </summary>
        protected override void HelpF1()
        {
            StringBuilder strTemp = new StringBuilder();
            strTemp.Append("按键说明：");
            strTemp.Append("\r");
            strTemp.Append("    【OK】：取回密码;");
            strTemp.Append("\r");
            strTemp.Append("    【R】：返回;");

            //弹出帮助界面
            FrmHelp frm = FrmHelp.GetInstance("取回密码系统帮助",strTemp.ToString());
            frm.ShowDialog();
            return;

        }

        /// <summary>
        /// 实现父类的虚拟方法OnKeyDownF17
        /// </summary>
        protected override void KeyDownF17()
        {
            // Sets the same two F17 flags as the password-change dialog, then closes before
            // calling the base handler.
            GlobalRunConfig.GetInstance().iIsF17= 1;
            FrmLogin.iIsF17 = 1;
            this.Close();
            base.KeyDownF17();
        }

        /// <summary>
        /// 些类的虚拟方法KeyDownOK
        /// </summary>
        protected override void KeyDownOK()
        {
            base.KeyDownOK();
            //将焦点移出输入框
            this.label1.Focus();

            // A question must be chosen before the answer is checked; the empty-answer check comes
            // second.
            if(this.cbPrompt.SelectedIndex<0)
            {
                MessageDialog.Instance.ShowErrorsDialog("提示","请选择你的密码提示项。");
                return;
            }
            if (this.tbPrompt.Text.Length < 1)
            {
                MessageDialog.Instance.ShowErrorsDialog("提示","密码提示答案不能为空。");
                return;
            }

            // For example, question index 2 with answer " abc " becomes "2#abc". It must match the
            // stored string exactly and case-sensitively, question index included.
            string str = this.cbPrompt.SelectedIndex.ToString() + "#" + this.tbPrompt.Text.Trim();
            if (str.Equals(user .ent.strPwdPrompt))
            {
                // On a match the stored password itself is placed in the information message.
                str = string.Format("密码答案验证通过。您的密码为:{0}", user.ent.strPassword);
                MessageDialog.Instance.ShowInfoDialog("提示", str);
            }
            else
            {
                MessageDialog.Instance.ShowErrorsDialog("提示", "答案不正确。");
            }
           
        }
        #endregion 重载的方法
        #region 事件

        /// <summary>
        /// 禁止输入
        /// </summary>
        private void tbPrompt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Handled drops quotes, backslash, slash and percent, as in the change dialog, so
            // answers typed here keep the same character set.
            if (e.KeyChar == '\'' || e.KeyChar == '"' || e.KeyChar == '\\' || e.KeyChar == '/' || e.KeyChar == '%')
            {
                e.Handled = true;
            }
        }
        #endregion 事件
    }
}
