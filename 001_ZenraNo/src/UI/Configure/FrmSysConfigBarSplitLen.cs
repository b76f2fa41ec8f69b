/*
 * Edits one fixed-length barcode split rule. iIndex 0 selects the style/color/size rule and 1 the
 * article/size rule. OnLoad reads rule item iIndex+1 into barSet.entLen and shows its values. OK
 * writes the lengths and field positions back to entLen and saves them with UpdateInUsage. Only a
 * result of 1 makes the rule the global barSplitSet. The caller must set iIndex before the form
 * loads.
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
    /// 条码按位长拆分设置：iIndex 0 为款、色、码位长拆分（BarSplitLenSet 第1项），
    /// 1 为货号、尺码位长拆分（第2项）。OK保存并启用该拆分方式。
    /// </summary>
    public class FrmSysConfigBarSplitLen : BasicForm
    {
        /// <summary>
        /// Both OnLoad and KeyDownOK branch on this value: 0 takes the style branch and any other
        /// value takes the article branch.
        /// </summary>
        public int iIndex;
        /// <summary>
        /// OnLoad loads and KeyDownOK edits this same entLen object, so fields not shown on this
        /// form, such as separators, are saved with their loaded values.
        /// </summary>
        private BarSplitSet barSet = new BarSplitSet();

        public FrmSysConfigBarSplitLen()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Length rules are items 1 and 2; for example, iIndex 1 reads item 2.
            barSet.entLen.iItem = iIndex + 1;
            barSet.GetSpecifiedItem(barSet.entLen);
            if (iIndex == 0)
            {
                lblTopTitle.Text = "款、色、码位长拆分";
                lbFirst.Text = "款号长度：";
                // NumericUpDown.Value throws when given a stored length outside 0 to 42, the
                // designer's range.
                nuFirst.Value = barSet.entLen.iStyle;
                nuColor.Value = barSet.entLen.iColor;
                // 款号总在最前；颜色序号为2表示款、色、码，尺码序号为2表示款、码、色
                cbOrder.SelectedIndex = barSet.entLen.iSizeSerial == 2 ? 1 : 0;
            }
            else
            {
                lblTopTitle.Text = "货号、尺码位长拆分";
                lbFirst.Text = "货号长度：";
                nuFirst.Value = barSet.entLen.iArtNO;
                lbColor.Visible = nuColor.Visible = false;
                lbOrder.Visible = cbOrder.Visible = false;
            }
            nuSize.Value = barSet.entLen.iSize;

            this.SuspendLayout();
            AutoResolution.Resolution(base.Controls);
            this.ResumeLayout();
        }

        protected override void KeyDownOK()
        {
            base.KeyDownOK();

            if (iIndex == 0)
            {
                barSet.entLen.iStyle = (int)nuFirst.Value;
                barSet.entLen.iColor = (int)nuColor.Value;
                // Style is always field 1. Order index 0 gives color 2 and size 3; index 1 gives
                // color 3 and size 2, which OnLoad maps back to index 1.
                barSet.entLen.iStyleSerial = 1;
                barSet.entLen.iColorSerial = cbOrder.SelectedIndex == 0 ? 2 : 3;
                barSet.entLen.iSizeSerial = cbOrder.SelectedIndex == 0 ? 3 : 2;
            }
            else
            {
                // The article branch leaves iStyle and iColor as loaded and fixes the article
                // number at field 1 and size at field 2.
                barSet.entLen.iArtNO = (int)nuFirst.Value;
                barSet.entLen.iArtNOSerial = 1;
                barSet.entLen.iSizeSerial = 2;
            }
            barSet.entLen.iSize = (int)nuSize.Value;
            // Any result other than 1 leaves GlobalRunConfig unchanged and shows no message from
            // this form.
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
        private Label lbFirst;
        private Label lbColor;
        private Label lbSize;
        private Label lbOrder;
        private NumericUpDown nuFirst;
        private NumericUpDown nuColor;
        private NumericUpDown nuSize;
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
            this.lbFirst = new Label();
            this.lbColor = new Label();
            this.lbSize = new Label();
            this.lbOrder = new Label();
            this.nuFirst = new NumericUpDown();
            this.nuColor = new NumericUpDown();
            this.nuSize = new NumericUpDown();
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
            this.tspContent.Controls.Add(this.nuSize);
            this.tspContent.Controls.Add(this.nuColor);
            this.tspContent.Controls.Add(this.nuFirst);
            this.tspContent.Controls.Add(this.lbOrder);
            this.tspContent.Controls.Add(this.lbSize);
            this.tspContent.Controls.Add(this.lbColor);
            this.tspContent.Controls.Add(this.lbFirst);
            this.lbFirst.ForeColor = Color.White;
            this.lbFirst.Location = new Point(13, 19);
            this.lbFirst.Size = new Size(100, 20);
            this.lbColor.ForeColor = Color.White;
            this.lbColor.Location = new Point(13, 49);
            this.lbColor.Size = new Size(100, 20);
            this.lbColor.Text = "颜色长度：";
            this.lbSize.ForeColor = Color.White;
            this.lbSize.Location = new Point(13, 79);
            this.lbSize.Size = new Size(100, 20);
            this.lbSize.Text = "尺码长度：";
            this.lbOrder.ForeColor = Color.White;
            this.lbOrder.Location = new Point(13, 109);
            this.lbOrder.Size = new Size(100, 20);
            this.lbOrder.Text = "拆分顺序：";
            this.nuFirst.Location = new Point(110, 16);
            this.nuFirst.Maximum = 42;
            this.nuFirst.Size = new Size(110, 24);
            this.nuFirst.TabIndex = 0;
            this.nuColor.Location = new Point(110, 46);
            this.nuColor.Maximum = 42;
            this.nuColor.Size = new Size(110, 24);
            this.nuColor.TabIndex = 1;
            this.nuSize.Location = new Point(110, 76);
            this.nuSize.Maximum = 42;
            this.nuSize.Size = new Size(110, 24);
            this.nuSize.TabIndex = 2;
            this.cbOrder.Items.Add("款、色、码");
            this.cbOrder.Items.Add("款、码、色");
            this.cbOrder.Location = new Point(110, 106);
            this.cbOrder.Size = new Size(110, 23);
            this.cbOrder.TabIndex = 3;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(240, 320);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmSysConfigBarSplitLen";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
