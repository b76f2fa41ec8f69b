/*
 * System settings menu. Four radio buttons choose which settings form OK opens as a modal dialog,
 * with parameter settings checked by default. After the dialog returns, the form tests the shared
 * F17 flag in GlobalRunConfig and closes itself, so one F17 press in a child closes this form as
 * well. Controls are rescaled to the screen on load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNia.ControlLib;
using ZenraNo.DataBusiness;
using ZenraNo.DataUtility;
using ZenraNo.UI.Others;

namespace ZenraNo.UI.Configure
{
    /// <summary>
    /// 系统设置主界面：进入参数设置、扫描设置、导入导出设置、系统升级
    /// </summary>
    public class FrmSysConfig : BasicForm
    {
        public FrmSysConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 打开选中的设置界面；子界面按了F17时本界面也关闭
        /// </summary>
        protected override void KeyDownOK()
        {
            base.KeyDownOK();

            // Any state other than scan, import/export or upgrade checked opens the parameter
            // form, so rbPara needs no branch of its own.
            Form frm;
            if (rbScan.Checked)
            {
                frm = new FrmSysConfigScan();
            }
            else if (rbImEx.Checked)
            {
                frm = new FrmConfigImAndEx();
            }
            else if (rbUpgrade.Checked)
            {
                frm = new FrmUpgrade();
            }
            else
            {
                frm = new FrmParaConfig();
            }
            frm.ShowDialog();

            // A child's KeyDownF17 sets this flag to 1 before closing, so testing it after
            // ShowDialog returns passes the exit up one more level.
            if (GlobalRunConfig.GetInstance().iIsF17 == (int)EIsF17.ok)
            {
                this.Close();
            }
        }

        protected override void HelpF1()
        {
            System.Text.StringBuilder sbTemp = new System.Text.StringBuilder();
            sbTemp.Append("按键说明：");
            sbTemp.Append("\r");
            sbTemp.Append("    【OK】：进入对应设置;");
            sbTemp.Append("\r");
            sbTemp.Append("    【R】：返回;");

            FrmHelp.GetInstance("系统设置帮助", sbTemp.ToString()).ShowDialog();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.SuspendLayout();
            AutoResolution.Resolution(base.Controls);
            this.ResumeLayout();
        }

        protected override void KeyDownF17()
        {
            // Both flags are set before closing, so a form that opened this one with ShowDialog
            // can test them once it regains control, as KeyDownOK does here for its children.
            GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            this.Close();
            base.KeyDownF17();
        }

        /// <summary>
        /// The on-screen OK button goes through the same KeyDownOK path as the keypad key.
        /// </summary>
        private void tspOK_Click(object sender, EventArgs e)
        {
            this.KeyDownOK();
        }

        #region 设计器代码

        private System.ComponentModel.IContainer components;
        private RadioButton rbPara;
        private RadioButton rbScan;
        private RadioButton rbImEx;
        private RadioButton rbUpgrade;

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
            this.rbPara = new RadioButton();
            this.rbScan = new RadioButton();
            this.rbImEx = new RadioButton();
            this.rbUpgrade = new RadioButton();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.lblTopTitle.Text = "系统设置";
            // 
            // tspOK
            // 
            this.tspOK.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.tspOK.Text = "OK进入";
            this.tspOK.Click += new EventHandler(this.tspOK_Click);
            // 
            // tspExit
            // 
            this.tspExit.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.rbUpgrade);
            this.tspContent.Controls.Add(this.rbImEx);
            this.tspContent.Controls.Add(this.rbScan);
            this.tspContent.Controls.Add(this.rbPara);
            // 
            // rbPara
            // 
            this.rbPara.Checked = true;
            this.rbPara.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.rbPara.ForeColor = Color.White;
            this.rbPara.Location = new Point(51, 39);
            this.rbPara.Name = "rbPara";
            this.rbPara.Size = new Size(159, 34);
            this.rbPara.TabIndex = 0;
            this.rbPara.Text = "参数设置";
            // 
            // rbScan
            // 
            this.rbScan.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.rbScan.ForeColor = Color.White;
            this.rbScan.Location = new Point(51, 78);
            this.rbScan.Name = "rbScan";
            this.rbScan.Size = new Size(159, 33);
            this.rbScan.TabIndex = 1;
            this.rbScan.TabStop = false;
            this.rbScan.Text = "扫描设置";
            // 
            // rbImEx
            // 
            this.rbImEx.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.rbImEx.ForeColor = Color.White;
            this.rbImEx.Location = new Point(51, 118);
            this.rbImEx.Name = "rbImEx";
            this.rbImEx.Size = new Size(159, 27);
            this.rbImEx.TabIndex = 2;
            this.rbImEx.TabStop = false;
            this.rbImEx.Text = "导入导出设置";
            // 
            // rbUpgrade
            // 
            this.rbUpgrade.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.rbUpgrade.ForeColor = Color.White;
            this.rbUpgrade.Location = new Point(51, 151);
            this.rbUpgrade.Name = "rbUpgrade";
            this.rbUpgrade.Size = new Size(159, 27);
            this.rbUpgrade.TabIndex = 3;
            this.rbUpgrade.TabStop = false;
            this.rbUpgrade.Text = "系统升级";
            // 
            // FrmSysConfig
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(240, 320);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmSysConfig";
            this.Text = "FrmSysConfig";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
