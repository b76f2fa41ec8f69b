namespace ZenraNo.UI.Scan
{
    partial class FrmModifyQty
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbBarcode = new System.Windows.Forms.Label();
            this.tbQty = new System.Windows.Forms.TextBox();
            this.lbOK = new System.Windows.Forms.LinkLabel();
            this.lbCancel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Location = new System.Drawing.Point(16, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 21);
            this.label1.Text = "修改后数量：";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label2.Location = new System.Drawing.Point(17, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(169, 19);
            this.label2.Text = "条码:";
            // 
            // lbBarcode
            // 
            this.lbBarcode.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbBarcode.Location = new System.Drawing.Point(20, 43);
            this.lbBarcode.Name = "lbBarcode";
            this.lbBarcode.Size = new System.Drawing.Size(192, 16);
            // 
            // tbQty
            // 
            this.tbQty.Location = new System.Drawing.Point(96, 62);
            this.tbQty.MaxLength = 4;
            this.tbQty.Name = "tbQty";
            this.tbQty.Size = new System.Drawing.Size(90, 23);
            this.tbQty.TabIndex = 0;
            this.tbQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbQty_KeyPress);
            // 
            // lbOK
            // 
            this.lbOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lbOK.ForeColor = System.Drawing.Color.White;
            this.lbOK.Location = new System.Drawing.Point(3, 105);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new System.Drawing.Size(92, 19);
            this.lbOK.TabIndex = 7;
            this.lbOK.Text = "确认(OK)";
            this.lbOK.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbOK.Click += new System.EventHandler(this.lbOK_Click);
            // 
            // lbCancel
            // 
            this.lbCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lbCancel.ForeColor = System.Drawing.Color.White;
            this.lbCancel.Location = new System.Drawing.Point(123, 106);
            this.lbCancel.Name = "lbCancel";
            this.lbCancel.Size = new System.Drawing.Size(88, 19);
            this.lbCancel.TabIndex = 7;
            this.lbCancel.Text = "取消(R)";
            this.lbCancel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbCancel.Click += new System.EventHandler(this.lbCancel_Click);
            // 
            // FrmModifyQty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(80)))), ((int)(((byte)(156)))));
            this.ClientSize = new System.Drawing.Size(214, 125);
            this.ControlBox = false;
            this.Controls.Add(this.lbCancel);
            this.Controls.Add(this.lbOK);
            this.Controls.Add(this.tbQty);
            this.Controls.Add(this.lbBarcode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmModifyQty";
            this.Text = "修改数量";
            this.Load += new System.EventHandler(this.FrmModifyQty_Load);
            this.Closed += new System.EventHandler(this.FrmModifyQty_Closed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmModifyQty_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmModifyQty_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbBarcode;
        private System.Windows.Forms.TextBox tbQty;
        private System.Windows.Forms.LinkLabel lbOK;
        private System.Windows.Forms.LinkLabel lbCancel;
    }
}
