namespace ZenraNo.UI.Statistics
{
    partial class FrmStaCheckNOS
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
            this.cbCheckNOS = new System.Windows.Forms.ComboBox();
            this.dgPositionSTA = new System.Windows.Forms.DataGrid();
            this.lbQty = new System.Windows.Forms.Label();
            this.cbDetail = new System.Windows.Forms.CheckBox();
            this.lbNOS = new System.Windows.Forms.Label();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "编号查询";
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
            this.tspContent.Controls.Add(this.cbDetail);
            this.tspContent.Controls.Add(this.lbQty);
            this.tspContent.Controls.Add(this.dgPositionSTA);
            this.tspContent.Controls.Add(this.cbCheckNOS);
            this.tspContent.Controls.Add(this.lbNOS);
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
            this.topTime.Text = "09:24";
            // 
            // cbCheckNOS
            // 
            this.cbCheckNOS.Location = new System.Drawing.Point(38, 2);
            this.cbCheckNOS.Name = "cbCheckNOS";
            this.cbCheckNOS.Size = new System.Drawing.Size(129, 23);
            this.cbCheckNOS.TabIndex = 1;
            this.cbCheckNOS.SelectedIndexChanged += new System.EventHandler(this.cbCheckNOS_SelectedIndexChanged);
            // 
            // dgPositionSTA
            // 
            this.dgPositionSTA.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dgPositionSTA.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.dgPositionSTA.Location = new System.Drawing.Point(0, 28);
            this.dgPositionSTA.Name = "dgPositionSTA";
            this.dgPositionSTA.Size = new System.Drawing.Size(240, 221);
            this.dgPositionSTA.TabIndex = 2;
            // 
            // lbQty
            // 
            this.lbQty.ForeColor = System.Drawing.Color.White;
            this.lbQty.Location = new System.Drawing.Point(6, 251);
            this.lbQty.Name = "lbQty";
            this.lbQty.Size = new System.Drawing.Size(233, 17);
            this.lbQty.Text = "数量：";
            // 
            // cbDetail
            // 
            this.cbDetail.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbDetail.Location = new System.Drawing.Point(171, 7);
            this.cbDetail.Name = "cbDetail";
            this.cbDetail.Size = new System.Drawing.Size(68, 17);
            this.cbDetail.TabIndex = 4;
            this.cbDetail.Text = "明细";
            this.cbDetail.CheckStateChanged += new System.EventHandler(this.cbDetail_CheckStateChanged);
            // 
            // lbNOS
            // 
            this.lbNOS.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbNOS.Location = new System.Drawing.Point(4, 6);
            this.lbNOS.Name = "lbNOS";
            this.lbNOS.Size = new System.Drawing.Size(119, 22);
            // 
            // FrmStaCheckNOS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmStaCheckNOS";
            this.Text = "FrmStaCheckNOS";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cbCheckNOS;
        private System.Windows.Forms.Label lbQty;
        private System.Windows.Forms.DataGrid dgPositionSTA;
        private System.Windows.Forms.CheckBox cbDetail;
        private System.Windows.Forms.Label lbNOS;
        private System.Data.DataTable dt;
    }
}
