namespace ZenraNo.UI.Scan
{
    partial class FrmScanQtyInput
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbPrompt = new System.Windows.Forms.Label();
            this.tbQty = new System.Windows.Forms.TextBox();
            this.lbOK = new System.Windows.Forms.LinkLabel();
            this.lbCancel = new System.Windows.Forms.LinkLabel();
            this.lbBar = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbPrompt
            // 
            this.lbPrompt.ForeColor = System.Drawing.Color.White;
            this.lbPrompt.Location = new System.Drawing.Point(13, 50);
            this.lbPrompt.Name = "lbPrompt";
            this.lbPrompt.Size = new System.Drawing.Size(166, 18);
            this.lbPrompt.Text = "请输入扫描数量：";
            // 
            // tbQty
            // 
            this.tbQty.Location = new System.Drawing.Point(28, 71);
            this.tbQty.MaxLength = 5;
            this.tbQty.Name = "tbQty";
            this.tbQty.Size = new System.Drawing.Size(160, 23);
            this.tbQty.TabIndex = 2;
            // 
            // lbOK
            // 
            this.lbOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lbOK.ForeColor = System.Drawing.Color.White;
            this.lbOK.Location = new System.Drawing.Point(28, 128);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new System.Drawing.Size(66, 24);
            this.lbOK.TabIndex = 3;
            this.lbOK.Text = "OK确定";
            this.lbOK.Click += new System.EventHandler(this.lbOK_Click);
            // 
            // lbCancel
            // 
            this.lbCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lbCancel.ForeColor = System.Drawing.Color.White;
            this.lbCancel.Location = new System.Drawing.Point(144, 128);
            this.lbCancel.Name = "lbCancel";
            this.lbCancel.Size = new System.Drawing.Size(64, 24);
            this.lbCancel.TabIndex = 3;
            this.lbCancel.Text = "R取消";
            this.lbCancel.Click += new System.EventHandler(this.lbCancel_Click);
            // 
            // lbBar
            // 
            this.lbBar.ForeColor = System.Drawing.Color.White;
            this.lbBar.Location = new System.Drawing.Point(13, 27);
            this.lbBar.Name = "lbBar";
            this.lbBar.Size = new System.Drawing.Size(195, 23);
            // 
            // FrmScanQtyInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(156)))));
            this.ClientSize = new System.Drawing.Size(214, 152);
            this.ControlBox = false;
            this.Controls.Add(this.lbBar);
            this.Controls.Add(this.lbCancel);
            this.Controls.Add(this.lbOK);
            this.Controls.Add(this.tbQty);
            this.Controls.Add(this.lbPrompt);
            this.KeyPreview = true;
            this.Name = "FrmScanQtyInput";
            this.Text = "数量输入";
            this.Load += new System.EventHandler(this.FrmScanQtyInput_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmScanQtyInput_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbPrompt;
        private System.Windows.Forms.TextBox tbQty;
        private System.Windows.Forms.LinkLabel lbOK;
        private System.Windows.Forms.LinkLabel lbCancel;
        private System.Windows.Forms.Label lbBar;
    }
}
