/*
 * Shows one barcode in a small centred dialog and lets the user edit its quantity. The caller sets
 * strBarcode and iQty before showing the form, and Load copies them into the controls. On success
 * the parsed value comes back in iQty with DialogResult.OK. Enter and the OK link both run OnOK,
 * after which a global single-barcode setting can still reject the value. Escape and the cancel
 * link return Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using ZenbeNia.Utility;
using ZenraNo.DataUtility;
namespace ZenraNo.UI.Scan
{
    public partial class FrmModifyQty : Form
    {
        public string strBarcode = string.Empty;
        /// <summary>
        /// The starting quantity shown on load, overwritten by the parsed entry when OK succeeds.
        /// </summary>
        public int iQty;

        public FrmModifyQty()
        {
            InitializeComponent();
            
        }

        private void FrmModifyQty_Load(object sender, EventArgs e)
        {
            lbBarcode.Text = strBarcode;
            tbQty.Text = iQty.ToString();
            tbQty.Focus();
            tbQty.SelectAll();
            // Centres the dialog on the primary screen, e.g. a 240-pixel-wide screen and a
            // 214-pixel form give x = 13.
            Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2,
                (Screen.PrimaryScreen.Bounds.Height - Height) / 2);
        }

        private void FrmModifyQty_Closed(object sender, EventArgs e)
        {
        }

        protected void HelpF1()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("按键说明：");
            sb.Append("\r");
            sb.Append("    【OK】：确认修改并返回;"); 
            sb.Append("\r");
            sb.Append("    【其他】：输入为零确定表示删除;"); 
            sb.Append("\r");
            sb.Append("    【R】：取消并返回;"); 
            sb.Append("\r");
            //新增帮助接口
            FrmHelp frmHelp = FrmHelp.GetInstance("修改数量帮助", sb.ToString());
            frmHelp.ShowDialog();
            return;
        }

        private void KeyDownF17()
        {
            GlobalRunConfig.GetInstance().iIsF17 = 1;//关闭菜单界面用

            FrmLogin.iIsF17 = 1;//关闭菜单界面用
            Close();
        }

        private void FrmModifyQty_KeyDown(object sender, KeyEventArgs e)
        {
            // Key values follow the Keys enum: 13 is Enter, 27 is Escape, 112 is F1 and 128 is
            // F17. KeyPreview lets the form see them while the text box has focus.
            switch (e.KeyValue)
            {
                case 13:
                    lbOK_Click(null, null);
                    break;
                case 27:
                    DialogResult = DialogResult.Cancel;
                    break;
                case 128:
                    KeyDownF17();
                    break;
                case 112:
                    HelpF1();
                    break;
                default:
                    break;
            }
        }

        private int OnOK()
        {
            string strQty = tbQty.Text.Trim();
            // Empty input keeps the form open, and the 0 result tells lbOK_Click to stop.
            if (strQty.Length < 1)
            {
                MessageDialog.Instance.ShowErrorsDialog("警告", "修改数量不能为空!");
                tbQty.Focus();
                tbQty.SelectAll();
                return 0;
            }

            // The digit-only filters and the MaxLength of 4 keep typed input within 0–9999.
            iQty = Convert.ToInt32(strQty);

            return 1;
        }

        private void FrmModifyQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 45 && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void lbOK_Click(object sender, EventArgs e)
        {
            if (OnOK() <= 0)
            {
                return;
            }

            // Zero and one still pass when this setting is on.
            if (GlobalRunConfig.GetInstance().iSingleBarVerify == 1 && iQty > 1)
            {
                MessageDialog.Instance.ShowErrorsDialog("警告", "启用唯一码功能时，单个条码数量不能大于1!");
                tbQty.Focus();
                tbQty.SelectAll();
                return;
            }

            DialogResult = DialogResult.OK;
        }

        private void lbCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void tbQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }
    }
}
