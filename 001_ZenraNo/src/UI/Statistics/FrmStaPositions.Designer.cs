namespace ZenraNo.UI.Statistics
{
    partial class FrmStaPositions
    {
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbCheckNOS = new System.Windows.Forms.ComboBox();
            this.cbPositioinsID = new System.Windows.Forms.ComboBox();
            this.lbPosition = new System.Windows.Forms.Label();
            this.lbCheckNO = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbBarcode = new System.Windows.Forms.TextBox();
            this.dgPositionSTA = new System.Windows.Forms.DataGrid();
            this.lbQty = new System.Windows.Forms.Label();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "货位查询";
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
            this.tspContent.Controls.Add(this.lbQty);
            this.tspContent.Controls.Add(this.dgPositionSTA);
            this.tspContent.Controls.Add(this.tbBarcode);
            this.tspContent.Controls.Add(this.cbCheckNOS);
            this.tspContent.Controls.Add(this.cbPositioinsID);
            this.tspContent.Controls.Add(this.label3);
            this.tspContent.Controls.Add(this.lbCheckNO);
            this.tspContent.Controls.Add(this.lbPosition);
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
            // cbCheckNOS
            // 
            this.cbCheckNOS.Location = new System.Drawing.Point(32, 2);
            this.cbCheckNOS.Name = "cbCheckNOS";
            this.cbCheckNOS.Size = new System.Drawing.Size(88, 23);
            this.cbCheckNOS.TabIndex = 6;
            this.cbCheckNOS.SelectedIndexChanged += new System.EventHandler(this.cbCheckNOS_SelectedIndexChanged);
            // 
            // cbPositioinsID
            // 
            this.cbPositioinsID.Location = new System.Drawing.Point(150, 3);
            this.cbPositioinsID.Name = "cbPositioinsID";
            this.cbPositioinsID.Size = new System.Drawing.Size(87, 23);
            this.cbPositioinsID.TabIndex = 7;
            this.cbPositioinsID.SelectedIndexChanged += new System.EventHandler(this.cbPositioinsID_SelectedIndexChanged);
            // 
            // lbPosition
            // 
            this.lbPosition.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbPosition.Location = new System.Drawing.Point(120, 6);
            this.lbPosition.Name = "lbPosition";
            this.lbPosition.Size = new System.Drawing.Size(41, 20);
            this.lbPosition.Text = "货位";
            // 
            // lbCheckNO
            // 
            this.lbCheckNO.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbCheckNO.Location = new System.Drawing.Point(3, 5);
            this.lbCheckNO.Name = "lbCheckNO";
            this.lbCheckNO.Size = new System.Drawing.Size(41, 20);
            this.lbCheckNO.Text = "编号";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label3.Location = new System.Drawing.Point(1, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 20);
            this.label3.Text = "条码";
            // 
            // tbBarcode
            // 
            this.tbBarcode.Location = new System.Drawing.Point(32, 28);
            this.tbBarcode.Name = "tbBarcode";
            this.tbBarcode.Size = new System.Drawing.Size(205, 23);
            this.tbBarcode.TabIndex = 11;
            // 
            // dgPositionSTA
            // 
            this.dgPositionSTA.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dgPositionSTA.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.dgPositionSTA.Location = new System.Drawing.Point(0, 52);
            this.dgPositionSTA.Name = "dgPositionSTA";
            this.dgPositionSTA.Size = new System.Drawing.Size(239, 195);
            this.dgPositionSTA.TabIndex = 12;
            // 
            // lbQty
            // 
            this.lbQty.ForeColor = System.Drawing.Color.White;
            this.lbQty.Location = new System.Drawing.Point(4, 250);
            this.lbQty.Name = "lbQty";
            this.lbQty.Size = new System.Drawing.Size(232, 19);
            this.lbQty.Text = "数量：";
            // 
            // FrmStaPositions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmStaPositions";
            this.Text = "FrmStaPositions";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cbCheckNOS;
        private System.Windows.Forms.ComboBox cbPositioinsID;
        private System.Windows.Forms.Label lbCheckNO;
        private System.Windows.Forms.Label lbPosition;
        private System.Windows.Forms.Label lbQty;
        private System.Windows.Forms.DataGrid dgPositionSTA;
        private System.Windows.Forms.TextBox tbBarcode;
        private System.Windows.Forms.Label label3;
    }
}
