/*
 * Shows a scanned barcode and asks how many to record for it. The caller sets strBar and iQty
 * before showing the form, and Load displays both with the quantity preselected. Enter or the OK
 * link runs KeyDownOK, which stores a valid quantity in iQty and returns OK. Escape, the cancel
 * link or a number under 1 return Cancel instead. Key value 128 raises the shared F17 flags and
 * closes the form, leaving callers to check those flags.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ZenraNo.UI.Scan
{
    /// <summary>
    /// 扫描数量输入窗口
    /// </summary>
    public partial class FrmScanQtyInput : Form
    {
        #region 变量定义
        /// <summary>
        /// 扫描的条码
        /// </summary>
        public string strBar = string.Empty;
        /// <summary>
        /// 输入的数量
        /// </summary>
        public int iQty = 1;
        #endregion
        #region 基本方法
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public FrmScanQtyInput()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 确定事件
        /// </summary>
        public void KeyDownOK()
        {
            int iTemp = 0;
            // A blank or non-numeric entry is rejected and the dialog stays open. MaxLength 5 keeps a typed
            // value at 99999 or less, so Int32 cannot overflow.
            try
            {
                iTemp = Convert.ToInt32(tbQty.Text.Trim());
            }
            catch (FormatException)
            {
                tbQty.SelectAll();
                return;
            }
            // Zero or a negative entry such as "-5" ends the dialog as Cancel and leaves iQty at
            // its earlier value.
            if (iTemp < 1)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            iQty = iTemp;
            // Assigning DialogResult closes the modal form, so iQty has to be stored first for the
            // caller to read it.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 帮助界面
        /// </summary>
        protected void HelpF1()
        {
            StringBuilder sbTemp = new StringBuilder();
            sbTemp.Append("按键说明：");
            sbTemp.Append("\r");
            sbTemp.Append("    【OK】：确定输入的数量;");
            sbTemp.Append("\r");
            sbTemp.Append("    【R】：返回;");
            sbTemp.Append("\r");

            FrmHelp frm = FrmHelp.GetInstance("数量输入系统帮助", sbTemp.ToString());
            frm.ShowDialog();
        }

        #endregion
        #region 界面事件

        private void FrmScanQtyInput_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case (int)Keys.Enter:
                    this.KeyDownOK();
                    return;
                case (int)Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    return;
                case 128://F17
                    KeyDownF17();
                    return;
            }
        }
        /// <summary>
        /// Both flags are set before closing so that a form which opened this one can see the F17
        /// exit once its ShowDialog returns.
        /// </summary>
        void KeyDownF17()
        {
            ZenraNo.DataUtility.GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            this.Close();
        }
        private void FrmScanQtyInput_Load(object sender, EventArgs e)
        {
            lbBar.Text = "条码：" + strBar;
            tbQty.Text = iQty.ToString();
            // Centers the form on the primary screen: with a 240-pixel-wide screen and a
            // 214-pixel-wide form, x is (240 - 214) / 2 = 13.
            this.Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
               (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            // Selecting the preset quantity lets the first typed digit replace it.
            tbQty.SelectAll();
        }
        #endregion

        private void lbOK_Click(object sender, EventArgs e)
        {
            KeyDownOK();
        }

        private void lbCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
