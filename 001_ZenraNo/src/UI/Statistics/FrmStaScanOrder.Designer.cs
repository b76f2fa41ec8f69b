namespace ZenraNo.UI.Statistics
{
    partial class FrmStaScanOrder
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.lbCheckNO = new System.Windows.Forms.Label();
            this.lbPosition = new System.Windows.Forms.Label();
            this.cbScanOrderPositionNO = new System.Windows.Forms.ComboBox();
            this.cbScanOrderCheckNO = new System.Windows.Forms.ComboBox();
            this.bsScanOrderSta = new System.Windows.Forms.BindingSource(this.components);
            this.dgScanOrderSta = new System.Windows.Forms.DataGrid();
            this.lbPrompt = new System.Windows.Forms.Label();
            this.lbQty = new System.Windows.Forms.Label();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsScanOrderSta)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "扫描顺序查询";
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
            this.tspContent.Controls.Add(this.lbPrompt);
            this.tspContent.Controls.Add(this.dgScanOrderSta);
            this.tspContent.Controls.Add(this.cbScanOrderCheckNO);
            this.tspContent.Controls.Add(this.cbScanOrderPositionNO);
            this.tspContent.Controls.Add(this.lbPosition);
            this.tspContent.Controls.Add(this.lbCheckNO);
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
            this.topTime.Text = "15:15";
            // 
            // lbCheckNO
            // 
            this.lbCheckNO.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbCheckNO.Location = new System.Drawing.Point(7, 4);
            this.lbCheckNO.Name = "lbCheckNO";
            this.lbCheckNO.Size = new System.Drawing.Size(41, 20);
            this.lbCheckNO.Text = "编号";
            // 
            // lbPosition
            // 
            this.lbPosition.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbPosition.Location = new System.Drawing.Point(5, 28);
            this.lbPosition.Name = "lbPosition";
            this.lbPosition.Size = new System.Drawing.Size(41, 20);
            this.lbPosition.Text = "货位";
            // 
            // cbScanOrderPositionNO
            // 
            this.cbScanOrderPositionNO.Location = new System.Drawing.Point(43, 25);
            this.cbScanOrderPositionNO.Name = "cbScanOrderPositionNO";
            this.cbScanOrderPositionNO.Size = new System.Drawing.Size(182, 23);
            this.cbScanOrderPositionNO.TabIndex = 1;
            this.cbScanOrderPositionNO.SelectedIndexChanged += new System.EventHandler(this.cbScanOrderPositionNO_SelectedIndexChanged);
            // 
            // cbScanOrderCheckNO
            // 
            this.cbScanOrderCheckNO.Location = new System.Drawing.Point(43, 2);
            this.cbScanOrderCheckNO.Name = "cbScanOrderCheckNO";
            this.cbScanOrderCheckNO.Size = new System.Drawing.Size(182, 23);
            this.cbScanOrderCheckNO.TabIndex = 0;
            this.cbScanOrderCheckNO.SelectedIndexChanged += new System.EventHandler(this.cbScanOrderCheckNO_SelectedIndexChanged);
            // 
            // dgScanOrderSta
            // 
            this.dgScanOrderSta.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dgScanOrderSta.DataSource = this.bsScanOrderSta;
            this.dgScanOrderSta.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.dgScanOrderSta.Location = new System.Drawing.Point(0, 69);
            this.dgScanOrderSta.Name = "dgScanOrderSta";
            this.dgScanOrderSta.Size = new System.Drawing.Size(241, 181);
            this.dgScanOrderSta.TabIndex = 2;
            // 
            // lbPrompt
            // 
            this.lbPrompt.ForeColor = System.Drawing.Color.White;
            this.lbPrompt.Location = new System.Drawing.Point(0, 50);
            this.lbPrompt.Name = "lbPrompt";
            this.lbPrompt.Size = new System.Drawing.Size(240, 15);
            this.lbPrompt.Text = "(若存在负数，是由大数改为小数的结果)";
            // 
            // lbQty
            // 
            this.lbQty.ForeColor = System.Drawing.Color.White;
            this.lbQty.Location = new System.Drawing.Point(7, 251);
            this.lbQty.Name = "lbQty";
            this.lbQty.Size = new System.Drawing.Size(218, 15);
            this.lbQty.Text = "数量：";
            // 
            // FrmStaScanOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmStaScanOrder";
            this.Text = "FrmStaScanOrder";
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsScanOrderSta)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bsScanOrderSta;
        private System.Windows.Forms.DataGrid dgScanOrderSta;
        private System.Windows.Forms.ComboBox cbScanOrderCheckNO;
        private System.Windows.Forms.ComboBox cbScanOrderPositionNO;
        private System.Windows.Forms.Label lbPosition;
        private System.Windows.Forms.Label lbCheckNO;
        private System.Windows.Forms.Label lbPrompt;
        private System.Windows.Forms.Label lbQty;
    }
}
