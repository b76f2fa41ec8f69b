/*
 * Settings form for two store values, an ID and a name. On load it splits the stored comma-joined
 * GraspInfo string into the two text boxes. On OK or the Enter key, it writes the trimmed values
 * into four configuration fields and saves them. Exit only sets DialogResult to Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZenbeNia.ControlLib;
using ZenbeNia.Utility;

using ZenraNo.DataBusiness;

namespace ZenraNo.UI.Configure
{
    /// <summary>
    /// 管家婆盘点参数设置窗体类
    /// </summary>
    public class FrmGraspConfig : BasicForm
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox tbShopName;
        private TextBox tbShopID;
        private Label label2;
        private Label label1;

        public FrmGraspConfig()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Layout is suspended while controls are scaled for the screen resolution, before any
            // text is filled in.
            base.SuspendLayout();
            AutoResolution.Resolution(base.Controls);
            base.ResumeLayout();

            initInterface();
        }

        /// <summary>
        /// 按参数初始化界面
        /// </summary>
        private void initInterface()
        {
            string[] strs = ZenraNo.Config.ConfigLogic.Instance.Param.GraspInfo.Split(',');//"ShopID,ShopName"

            // Only a value with exactly two parts is used. Anything else, including a name
            // containing a comma such as "1,A,B", falls back to the sample store shown below.
            if (strs.Length == 2)
            {
                tbShopID.Text = strs[0];
                tbShopName.Text = strs[1];
            }
            else
            {
                tbShopID.Text = "000000,示例门店".Split(',')[0];
                tbShopName.Text = "000000,示例门店".Split(',')[1];
            }
        }

        private void tspOK_Click(object sender, EventArgs e)
        {
            //保存参数
            ZenraNo.Config.ConfigLogic.Instance.Param.ERP = "Grasp";
            // ID and name are joined with a comma so initInterface can split them again. A comma
            // typed into either box yields three parts on the next load.
            ZenraNo.Config.ConfigLogic.Instance.Param.GraspInfo = string.Format("{0},{1}", tbShopID.Text.Trim(), tbShopName.Text.Trim());
            ZenraNo.Config.ConfigLogic.Instance.Param.ShopID = tbShopID.Text.Trim();
            ZenraNo.Config.ConfigLogic.Instance.Param.ShopName = tbShopName.Text.Trim();
            ZenraNo.Config.ConfigLogic.Instance.SaveConfig();

            MessageDialog.Instance.ShowInfoDialog("提示", "管家婆盘点设置保存成功");
        }

        protected override void KeyDownOK()
        {
            base.KeyDownOK();

            // The Enter-key path reuses the OK handler, passing null sender and args, which the
            // handler never reads.
            tspOK_Click(null, null);
        }

        private void tspExit_Click(object sender, EventArgs e)
        {
            // Cancel saves nothing; edits made in the text boxes are discarded.
            base.DialogResult = DialogResult.Cancel;
        }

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
            this.label1 = new Label();
            this.label2 = new Label();
            this.tbShopID = new TextBox();
            this.tbShopName = new TextBox();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.lblTopTitle.Text = "管家婆盘点设置";
            // 
            // tspOK
            // 
            this.tspOK.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.tspOK.Click += new EventHandler(this.tspOK_Click);
            // 
            // tspExit
            // 
            this.tspExit.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.tspExit.Click += new EventHandler(this.tspExit_Click);
            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.tbShopName);
            this.tspContent.Controls.Add(this.tbShopID);
            this.tspContent.Controls.Add(this.label2);
            this.tspContent.Controls.Add(this.label1);
            // 
            // picSignal
            // 
            this.picSignal.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            // 
            // picBattery
            // 
            this.picBattery.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            // 
            // topTime
            // 
            this.topTime.Font = new Font("Arial", 9F, FontStyle.Bold);
            // 
            // label1
            // 
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 20);
            this.label1.Text = "设置门店编号";
            // 
            // label2
            // 
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(13, 46);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 20);
            this.label2.Text = "设置门店名称";
            // 
            // tbShopID
            // 
            this.tbShopID.Location = new Point(100, 13);
            this.tbShopID.Name = "tbShopID";
            this.tbShopID.Size = new Size(127, 23);
            this.tbShopID.TabIndex = 3;
            this.tbShopID.Text = "00001";
            // 
            // tbShopName
            // 
            this.tbShopName.Location = new Point(100, 43);
            this.tbShopName.Name = "tbShopName";
            this.tbShopName.Size = new Size(127, 23);
            this.tbShopName.TabIndex = 4;
            this.tbShopName.Text = "示例门店";
            // 
            // FrmGraspConfig
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(320, 480);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmGraspConfig";
            this.Text = "FrmGraspConfig";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
