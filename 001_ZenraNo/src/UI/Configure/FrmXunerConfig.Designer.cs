namespace ZenraNo.UI.Configure
{
    partial class FrmXunerConfig
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dudCol1 = new System.Windows.Forms.DomainUpDown();
            this.dudCol2 = new System.Windows.Forms.DomainUpDown();
            this.dudCol4 = new System.Windows.Forms.DomainUpDown();
            this.dudCol3 = new System.Windows.Forms.DomainUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "迅尔盘点设置";
            // 
            // tspOK
            // 
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.Click += new System.EventHandler(this.tspOK_Click);
            // 
            // tspExit
            // 
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspExit.Click += new System.EventHandler(this.tspExit_Click);
            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.label5);
            this.tspContent.Controls.Add(this.dudCol4);
            this.tspContent.Controls.Add(this.dudCol3);
            this.tspContent.Controls.Add(this.label3);
            this.tspContent.Controls.Add(this.label4);
            this.tspContent.Controls.Add(this.dudCol2);
            this.tspContent.Controls.Add(this.dudCol1);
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
            this.label1.Location = new System.Drawing.Point(7, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "第一列";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(122, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "第二列";
            // 
            // dudCol1
            // 
            this.dudCol1.Location = new System.Drawing.Point(56, 34);
            this.dudCol1.Name = "dudCol1";
            this.dudCol1.Size = new System.Drawing.Size(62, 24);
            this.dudCol1.TabIndex = 7;
            // 
            // dudCol2
            // 
            this.dudCol2.Location = new System.Drawing.Point(173, 34);
            this.dudCol2.Name = "dudCol2";
            this.dudCol2.Size = new System.Drawing.Size(59, 24);
            this.dudCol2.TabIndex = 8;
            // 
            // dudCol4
            // 
            this.dudCol4.Location = new System.Drawing.Point(173, 66);
            this.dudCol4.Name = "dudCol4";
            this.dudCol4.Size = new System.Drawing.Size(59, 24);
            this.dudCol4.TabIndex = 12;
            // 
            // dudCol3
            // 
            this.dudCol3.Location = new System.Drawing.Point(56, 66);
            this.dudCol3.Name = "dudCol3";
            this.dudCol3.Size = new System.Drawing.Size(62, 24);
            this.dudCol3.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(122, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "第四列";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(7, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.Text = "第三列";
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(7, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.Text = "列宽设置：";
            // 
            // FrmXunerConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(320, 480);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmXunerConfig";
            this.Text = "FrmXunerConfig";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DomainUpDown dudCol1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DomainUpDown dudCol4;
        private System.Windows.Forms.DomainUpDown dudCol3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DomainUpDown dudCol2;
    }
}
