/*
 * Wraps MessageBox.Show with fixed button and icon sets for notice, error and question prompts,
 * reached through one shared instance created on first use. Each call blocks until the user closes
 * the box. The two question variants return the DialogResult, so callers branch on Yes/No or on
 * Yes/No/Cancel.
 */
using System.Windows.Forms;

namespace ZenbeNia.Utility
{
    public class MessageDialog
    {
        static MessageDialog _instance;


        public static MessageDialog Instance
        {
            get
            {
                // The instance is created on the first read of Instance and reused after that.
                if (_instance == null)
                {
                    _instance = new MessageDialog();
                }
                return _instance;
            }
        }



        /// <summary>
        /// 显示一个一般消息提示
        /// </summary>
        /// <param name="title"></param>
        /// <param name="infomations"></param>
        public void ShowInfoDialog(string title, string infomations)
        {
            // Notices use the exclamation icon and offer only an OK button.
            MessageBox.Show(infomations, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// 显示一个询问信息
        /// </summary>
        /// <param name="title"></param>
        /// <param name="infomations"></param>
        /// <returns></returns>
        public DialogResult ShowQuentionDialog(string title, string infomations)
        {
            // Button1 is Yes, so pressing Enter answers Yes.
            return MessageBox.Show(infomations, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// 显示一个错误信息
        /// </summary>
        /// <param name="title"></param>
        /// <param name="infomations"></param>
        public void ShowErrorsDialog(string title, string infomations)
        {
            MessageBox.Show(infomations, title, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 显示一个询问信息，带取消按钮
        /// </summary>
        /// <param name="title"></param>
        /// <param name="infomations"></param>
        /// <returns></returns>
        public DialogResult ShowQuentionDialog2(string title, string infomations)
        {
            // With YesNoCancel, closing the box from its title bar returns DialogResult.Cancel,
            // the same as the Cancel button.
            return MessageBox.Show(infomations, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }
    }
}
