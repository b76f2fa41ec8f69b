namespace ZenraNo.UI.Others
{
    partial class FrmEditPwd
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbOld = new System.Windows.Forms.TextBox();
            this.tbNew2 = new System.Windows.Forms.TextBox();
            this.tbNew1 = new System.Windows.Forms.TextBox();
            this.tbPrompt = new System.Windows.Forms.TextBox();
            this.cbPrompt = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "密码修改";
            // 
            // tspOK
            // 
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.Location = new System.Drawing.Point(28, 0);
            this.tspOK.Size = new System.Drawing.Size(98, 25);
            this.tspOK.Text = "OK保存修改";
            this.tspOK.Click += new System.EventHandler(this.tspOK_Click);
            // 
            // tspExit
            // 
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.cbPrompt);
            this.tspContent.Controls.Add(this.tbNew1);
            this.tspContent.Controls.Add(this.tbPrompt);
            this.tspContent.Controls.Add(this.tbNew2);
            this.tspContent.Controls.Add(this.tbOld);
            this.tspContent.Controls.Add(this.label3);
            this.tspContent.Controls.Add(this.label6);
            this.tspContent.Controls.Add(this.label5);
            this.tspContent.Controls.Add(this.label4);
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
            this.label1.Location = new System.Drawing.Point(11, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 19);
            this.label1.Text = "现密码：";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(11, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 19);
            this.label2.Text = "新密码(确认)：";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(11, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 19);
            this.label3.Text = "新密码：";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(11, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 19);
            this.label4.Text = "密码提示：";
            // 
            // tbOld
            // 
            this.tbOld.Location = new System.Drawing.Point(104, 13);
            this.tbOld.MaxLength = 12;
            this.tbOld.Name = "tbOld";
            this.tbOld.PasswordChar = '*';
            this.tbOld.Size = new System.Drawing.Size(118, 23);
            this.tbOld.TabIndex = 0;
            this.tbOld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbOld_KeyPress);
            // 
            // tbNew2
            // 
            this.tbNew2.Location = new System.Drawing.Point(104, 70);
            this.tbNew2.MaxLength = 12;
            this.tbNew2.Name = "tbNew2";
            this.tbNew2.PasswordChar = '*';
            this.tbNew2.Size = new System.Drawing.Size(118, 23);
            this.tbNew2.TabIndex = 2;
            this.tbNew2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbNew2_KeyPress);
            // 
            // tbNew1
            // 
            this.tbNew1.Location = new System.Drawing.Point(104, 42);
            this.tbNew1.MaxLength = 12;
            this.tbNew1.Name = "tbNew1";
            this.tbNew1.PasswordChar = '*';
            this.tbNew1.Size = new System.Drawing.Size(118, 23);
            this.tbNew1.TabIndex = 1;
            this.tbNew1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbNew1_KeyPress);
            // 
            // tbPrompt
            // 
            this.tbPrompt.Location = new System.Drawing.Point(40, 193);
            this.tbPrompt.MaxLength = 32;
            this.tbPrompt.Multiline = true;
            this.tbPrompt.Name = "tbPrompt";
            this.tbPrompt.Size = new System.Drawing.Size(187, 48);
            this.tbPrompt.TabIndex = 4;
            this.tbPrompt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPrompt_KeyPress);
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
            this.cbPrompt.Location = new System.Drawing.Point(41, 145);
            this.cbPrompt.Name = "cbPrompt";
            this.cbPrompt.Size = new System.Drawing.Size(186, 23);
            this.cbPrompt.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(23, 127);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 19);
            this.label5.Text = "提示问题：";
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(23, 171);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 19);
            this.label6.Text = "答案：";
            // 
            // FrmEditPwd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEditPwd";
            this.Text = "FrmEditPwd";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox tbNew1;
        private System.Windows.Forms.TextBox tbPrompt;
        private System.Windows.Forms.TextBox tbNew2;
        private System.Windows.Forms.TextBox tbOld;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPrompt;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
    }
}
