/*
 * Offers four query screens as radio buttons and opens the chosen one when the OK key is pressed
 * or the toolbar OK is tapped. Each screen runs modally. When it returns, the shared iIsF17 flag
 * is checked, and if it is set this menu closes too, so an F17 exit also leaves this menu. Load
 * relabels two options from a comma-separated config string and then rescales the controls. The
 * designer code sits inside this class.
 */
using System;

namespace ZenraNo.UI.Statistics
{
    /// <summary>
    /// 统计报表主界面
    /// </summary>
    public class FrmStatistics : ZenbeNia.ControlLib.BasicForm
    {
        #region 初始化

        /// <summary>
        /// 默认构造函数。
        /// </summary>
        public FrmStatistics()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 由于继承体系的问题,造成了不能继续使用RESX文件,用该方法代替;
        /// </summary>
        void ConfigureInterface()
        {
            // ExportStr needs at least three comma-separated fields, or the indexing throws
            // IndexOutOfRangeException; for "a,b,c" the labels become "b查询" and "c查询".
            rbCheckNO.Text = ZenraNo.Config.ConfigLogic.Instance.Param.ExportStr.Split(',')[1] + "查询";
            rbPosition.Text = ZenraNo.Config.ConfigLogic.Instance.Param.ExportStr.Split(',')[2] + "查询";
        }

        #endregion

        #region KeyPress

        protected override void KeyDownOK()
        {
            base.KeyDownOK();

            // Only the first checked option, tested in this order, is opened.
            if (rbOrderSta.Checked)
            {
                //扫描顺序查询
                Statistics.FrmStaScanOrder frm = new FrmStaScanOrder();
                frm.ShowDialog();

                // If the child screen left the flag at 1, this menu closes as well instead of
                // staying open.
                if (ZenraNo.DataUtility.GlobalRunConfig.GetInstance().iIsF17 == 1)
                {
                    this.Close();
                    return;
                }
            }
            else if (rbCheckNO.Checked)
            {
                //编号查询
                Statistics.FrmStaCheckNOS frm = new FrmStaCheckNOS();
                frm.ShowDialog();

                if (ZenraNo.DataUtility.GlobalRunConfig.GetInstance().iIsF17 == 1)
                {
                    this.Close();
                    return;
                }
            }
            else if (rbPosition.Checked)
            {
                //货位查询
                Statistics.FrmStaPositions frm = new FrmStaPositions();
                frm.ShowDialog();

                if (ZenraNo.DataUtility.GlobalRunConfig.GetInstance().iIsF17 == 1)
                {
                    this.Close();
                    return;
                }
            }
            else if (rbBasicSta.Checked)
            {
                FrmStaBasic frm = new FrmStaBasic();
                frm.ShowDialog();

                if (ZenraNo.DataUtility.GlobalRunConfig.GetInstance().iIsF17 == 1)
                {
                    this.Close();
                    return;
                }
            }
        }

        protected override void HelpF1()
        {
            System.Text.StringBuilder sbTemp = new System.Text.StringBuilder();
            sbTemp.Append("按键说明：");
            sbTemp.Append("\r");
            sbTemp.Append("    【OK】：进入对应模块;");
            sbTemp.Append("\r");
            sbTemp.Append("    【R】：返回;");

            FrmHelp frm = FrmHelp.GetInstance("查询系统帮助", sbTemp.ToString());
            frm.ShowDialog();
        }

        #endregion

        #region 执行事件

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The labels come from the config each time the form loads, replacing the designer
            // text.
            ConfigureInterface();

            // Layout is suspended while AutoResolution adjusts the controls, so they are laid out
            // once at ResumeLayout rather than after each change.
            this.SuspendLayout();
            ZenraNo.DataBusiness.AutoResolution.Resolution(base.Controls);
            this.ResumeLayout();
        }
        #endregion

        protected override void KeyDownF17()
        {
            // Both flags are set before Close so that the form that opened this menu sees the F17
            // exit when its ShowDialog returns.
            ZenraNo.DataUtility.GlobalRunConfig.GetInstance().iIsF17 = 1;
            FrmLogin.iIsF17 = 1;
            this.Close();

            base.KeyDownF17();
        }

        /// <summary>
        /// Tapping the toolbar OK opens the chosen query, as the OK key does.
        /// </summary>
        private void tspOK_Click(object sender, EventArgs e)
        {
            this.KeyDownOK();
        }

        #region 设计器由于改动

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent does not assign components, so it stays null and only
            // base.Dispose does the cleanup here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.rbOrderSta = new System.Windows.Forms.RadioButton();
            this.rbCheckNO = new System.Windows.Forms.RadioButton();
            this.rbPosition = new System.Windows.Forms.RadioButton();
            this.rbBasicSta = new System.Windows.Forms.RadioButton();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "汇总统计";
            // 
            // tspOK
            // 
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.Text = "OK进入";
            this.tspOK.Click += new System.EventHandler(tspOK_Click);
            // 
            // tspExit
            // 
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.rbPosition);
            this.tspContent.Controls.Add(this.rbCheckNO);
            this.tspContent.Controls.Add(this.rbBasicSta);
            this.tspContent.Controls.Add(this.rbOrderSta);
            this.tspContent.Controls.Add(this.label1);
            // 
            // picSignal
            // 
            this.picSignal.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            // 
            // picBattery
            // 
            this.picBattery.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            // 
            // topTime
            // 
            this.topTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.topTime.Text = "14:41";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Location = new System.Drawing.Point(30, 195);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(164, 23);
            this.label1.Text = "正在建设中……";
            this.label1.Visible = false;
            // 
            // rbOrderSta
            // 
            this.rbOrderSta.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.rbOrderSta.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.rbOrderSta.Location = new System.Drawing.Point(51, 118);
            this.rbOrderSta.Name = "rbOrderSta";
            this.rbOrderSta.Size = new System.Drawing.Size(157, 27);
            this.rbOrderSta.TabIndex = 2;
            this.rbOrderSta.TabStop = false;
            this.rbOrderSta.Text = "扫描顺序查询";
            // 
            // rbCheckNO
            // 
            this.rbCheckNO.Checked = true;
            this.rbCheckNO.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.rbCheckNO.ForeColor = System.Drawing.Color.White;
            this.rbCheckNO.Location = new System.Drawing.Point(51, 39);
            this.rbCheckNO.Name = "rbCheckNO";
            this.rbCheckNO.Size = new System.Drawing.Size(159, 34);
            this.rbCheckNO.TabIndex = 0;
            this.rbCheckNO.Text = "编号查询";
            // 
            // rbPosition
            // 
            this.rbPosition.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.rbPosition.ForeColor = System.Drawing.Color.White;
            this.rbPosition.Location = new System.Drawing.Point(51, 78);
            this.rbPosition.Name = "rbPosition";
            this.rbPosition.Size = new System.Drawing.Size(155, 33);
            this.rbPosition.TabIndex = 1;
            this.rbPosition.TabStop = false;
            this.rbPosition.Text = "货位查询";
            // 
            // rbBasicSta
            // 
            this.rbBasicSta.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.rbBasicSta.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.rbBasicSta.Location = new System.Drawing.Point(51, 151);
            this.rbBasicSta.Name = "rbBasicSta";
            this.rbBasicSta.Size = new System.Drawing.Size(157, 27);
            this.rbBasicSta.TabIndex = 3;
            this.rbBasicSta.TabStop = false;
            this.rbBasicSta.Text = "基础数据查询"; 
            // 
            // FrmStatistics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmStatistics";
            this.Text = "FrmStatistics";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// rbCheckNO is checked in the designer, so OK opens it if the user changes nothing.
        /// </summary>
        private System.Windows.Forms.RadioButton rbCheckNO;
        private System.Windows.Forms.RadioButton rbOrderSta;
        private System.Windows.Forms.RadioButton rbPosition;
        private System.Windows.Forms.RadioButton rbBasicSta;
    }
}
