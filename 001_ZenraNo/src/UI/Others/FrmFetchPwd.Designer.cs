namespace ZenraNo.UI.Others
{
    partial class FrmFetchPwd
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbPrompt = new System.Windows.Forms.TextBox();
            this.lbPwd = new System.Windows.Forms.Label();
            this.cbPrompt = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "取回密码";
            // 
            // tspOK
            // 
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            // 
            // tspExit
            // 
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.cbPrompt);
            this.tspContent.Controls.Add(this.tbPrompt);
            this.tspContent.Controls.Add(this.lbPwd);
            this.tspContent.Controls.Add(this.label2);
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
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 15);
            this.label1.Text = "密码提示问题:";
            // 
            // tbPrompt
            // 
            this.tbPrompt.Location = new System.Drawing.Point(20, 87);
            this.tbPrompt.MaxLength = 32;
            this.tbPrompt.Multiline = true;
            this.tbPrompt.Name = "tbPrompt";
            this.tbPrompt.Size = new System.Drawing.Size(205, 42);
            this.tbPrompt.TabIndex = 1;
            this.tbPrompt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPrompt_KeyPress);
            // 
            // lbPwd
            // 
            this.lbPwd.ForeColor = System.Drawing.Color.White;
            this.lbPwd.Location = new System.Drawing.Point(20, 142);
            this.lbPwd.Name = "lbPwd";
            this.lbPwd.Size = new System.Drawing.Size(205, 15);
            this.lbPwd.Text = "密码提示:";
            this.lbPwd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbPwd.Visible = false;
            // 
            // cbPrompt
            // 
            this.cbPrompt.Items.Add("您的门店编号是多少？");
            this.cbPrompt.Items.Add("您的公司简称是什么？");
            this.cbPrompt.Items.Add("您的公司所在地为？");
            this.cbPrompt.Items.Add("您的公司创建日期是多少？");
            this.cbPrompt.Items.Add("您的生日是多少？");
            this.cbPrompt.Items.Add("您的英文名是什么？");
            this.cbPrompt.Items.Add("您的手机号码是多少？");
            this.cbPrompt.Location = new System.Drawing.Point(20, 38);
            this.cbPrompt.Name = "cbPrompt";
            this.cbPrompt.Size = new System.Drawing.Size(205, 23);
            this.cbPrompt.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(20, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 15);
            this.label2.Text = "答案:";
            // 
            // FrmFetchPwd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFetchPwd";
            this.Text = "FrmFetchPwd";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox tbPrompt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbPwd;
        private System.Windows.Forms.ComboBox cbPrompt;
        private System.Windows.Forms.Label label2;
    }
}
