/*
 * Edits one separator-based barcode split rule. iIndex 0 selects the style/color/size rule with
 * two separators and 1 the article/size rule with one. OnLoad reads rule item iIndex+3 into
 * barSet.entLen and shows its values. OK checks that the visible separators are not empty, writes
 * them and the field positions back, and saves with UpdateInUsage. Only a result of 1 makes the
 * rule the global barSplitSet. The caller sets iIndex before the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNia.ControlLib;
using ZenbeNia.Utility;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;

namespace ZenraNo.UI.Configure
{
    /// <summary>
    /// 条码按分隔符拆分设置：iIndex 0 为款、色、码分隔符拆分（BarSplitLenSet 第3项），
    /// 1 为货号、尺码分隔符拆分（第4项）。OK保存并启用该拆分方式。
    /// </summary>
    public class FrmSysConfigBarSplitSep : BasicForm
    {
        /// <summary>
        /// Both OnLoad and KeyDownOK branch on this value: 0 takes the style branch and any other
        /// value takes the article branch.
        /// </summary>
        public int iIndex;
        /// <summary>
        /// OnLoad fills and KeyDownOK edits this same entLen, so lengths and other unshown fields
        /// are saved as loaded.
        /// </summary>
        private BarSplitSet barSet = new BarSplitSet();

        public FrmSysConfigBarSplitSep()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Separator rules are items 3 and 4; for example, iIndex 0 reads item 3.
            barSet.entLen.iItem = iIndex + 3;
            barSet.GetSpecifiedItem(barSet.entLen);
            // Separator one is used by both rule kinds; separator two and the order combo only by
            // the style/color/size rule.
            tbSep1.Text = barSet.entLen.strSeparator1;
            if (iIndex == 0)
            {
                lblTopTitle.Text = "款、色、码分隔符拆分";
                tbSep2.Text = barSet.entLen.strSeparator2;
                // 款号总在最前；颜色序号为2表示款、色、码，尺码序号为2表示款、码、色
                cbOrder.SelectedIndex = barSet.entLen.iSizeSerial == 2 ? 1 : 0;
            }
            else
            {
                lblTopTitle.Text = "货号、尺码分隔符拆分";
                lbSep2.Visible = tbSep2.Visible = false;
                lbOrder.Visible = cbOrder.Visible = false;
            }

            this.SuspendLayout();
            AutoResolution.Resolution(base.Controls);
            this.ResumeLayout();
        }

        protected override void KeyDownOK()
        {
            base.KeyDownOK();

            // 扫描拆分时取分隔符的第一个字符，为空则无法拆分
            if (tbSep1.Text.Length < 1 || (iIndex == 0 && tbSep2.Text.Length < 1))
            {
                // For the article/size rule, separator two is hidden and not checked, so only
                // separator one must be present.
                MessageDialog.Instance.ShowErrorsDialog("警告", "分隔符不能为空,请确认检查。");
                return;
            }
            // MaxLength 1 on both text boxes limits typed input to one character.
            barSet.entLen.strSeparator1 = tbSep1.Text;
            if (iIndex == 0)
            {
                barSet.entLen.strSeparator2 = tbSep2.Text;
                barSet.entLen.iStyleSerial = 1;
                // Style is always field 1. Order index 0 gives color 2 and size 3; index 1 gives
                // color 3 and size 2, matching the mapping in OnLoad.
                barSet.entLen.iColorSerial = cbOrder.SelectedIndex == 0 ? 2 : 3;
                barSet.entLen.iSizeSerial = cbOrder.SelectedIndex == 0 ? 3 : 2;
            }
            else
            {
                // The article branch leaves strSeparator2 as loaded and fixes the article number
                // at field 1 and size at field 2.
                barSet.entLen.iArtNOSerial = 1;
                barSet.entLen.iSizeSerial = 2;
            }
            // Any result other than 1 leaves GlobalRunConfig unchanged and shows no message here.
            if (barSet.UpdateInUsage() == 1)
            {
                GlobalRunConfig.GetInstance().barSplitSet = barSet.entLen;
                MessageDialog.Instance.ShowInfoDialog("提示", "保存条码拆分设置成功。");
            }
        }

        protected override void HelpF1()
        {
            System.Text.StringBuilder sbTemp = new System.Text.StringBuilder();
            sbTemp.Append("按键说明：");
            sbTemp.Append("\r");
            sbTemp.Append("    【OK】：保存并启用该拆分方式;");
            sbTemp.Append("\r");
            sbTemp.Append("    【R】：返回;");
            FrmHelp.GetInstance("条码拆分设置帮助", sbTemp.ToString()).ShowDialog();
        }

        protected override void KeyDownF17()
        {
            // Sets the shared exit flags before closing, so the form that opened this dialog also
            // closes.
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            this.Close();
            base.KeyDownF17();
        }

        private void tspOK_Click(object sender, EventArgs e)
        {
            this.KeyDownOK();
        }

        #region 设计器代码

        private System.ComponentModel.IContainer components;
        private Label lbSep1;
        private Label lbSep2;
        private Label lbOrder;
        private TextBox tbSep1;
        private TextBox tbSep2;
        private ComboBox cbOrder;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbSep1 = new Label();
            this.lbSep2 = new Label();
            this.lbOrder = new Label();
            this.tbSep1 = new TextBox();
            this.tbSep2 = new TextBox();
            this.cbOrder = new ComboBox();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            this.lblTopTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.tspOK.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.tspOK.Text = "OK保存";
            this.tspOK.Click += new EventHandler(this.tspOK_Click);
            this.tspExit.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.tspContent.Controls.Add(this.cbOrder);
            this.tspContent.Controls.Add(this.tbSep2);
            this.tspContent.Controls.Add(this.tbSep1);
            this.tspContent.Controls.Add(this.lbOrder);
            this.tspContent.Controls.Add(this.lbSep2);
            this.tspContent.Controls.Add(this.lbSep1);
            this.lbSep1.ForeColor = Color.White;
            this.lbSep1.Location = new Point(13, 19);
            this.lbSep1.Size = new Size(100, 20);
            this.lbSep1.Text = "分隔符一：";
            this.lbSep2.ForeColor = Color.White;
            this.lbSep2.Location = new Point(13, 49);
            this.lbSep2.Size = new Size(100, 20);
            this.lbSep2.Text = "分隔符二：";
            this.lbOrder.ForeColor = Color.White;
            this.lbOrder.Location = new Point(13, 79);
            this.lbOrder.Size = new Size(100, 20);
            this.lbOrder.Text = "拆分顺序：";
            this.tbSep1.Location = new Point(110, 16);
            this.tbSep1.MaxLength = 1;
            this.tbSep1.Size = new Size(110, 23);
            this.tbSep1.TabIndex = 0;
            this.tbSep2.Location = new Point(110, 46);
            this.tbSep2.MaxLength = 1;
            this.tbSep2.Size = new Size(110, 23);
            this.tbSep2.TabIndex = 1;
            this.cbOrder.Items.Add("款、色、码");
            this.cbOrder.Items.Add("款、码、色");
            this.cbOrder.Location = new Point(110, 76);
            this.cbOrder.Size = new Size(110, 23);
            this.cbOrder.TabIndex = 2;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(240, 320);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmSysConfigBarSplitSep";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
