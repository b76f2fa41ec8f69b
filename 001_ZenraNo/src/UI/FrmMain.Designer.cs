using ZenbeNia.ControlLib.Transparent;

namespace ZenraNo.UI
{
    partial class FrmMain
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.btnScan = new TransparentImageButton();
            this.btnConfig = new TransparentImageButton();
            this.btnQuery = new TransparentImageButton();
            this.btnExport = new TransparentImageButton();
            this.btnImport = new TransparentImageButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbImport = new System.Windows.Forms.Label();
            this.btnDelete = new TransparentImageButton();
            this.label6 = new System.Windows.Forms.Label();
            this.timerDelayLoad = new System.Windows.Forms.Timer();
            this.timerTime = new System.Windows.Forms.Timer();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "主界面";
            // 
            // tspOK
            // 
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.Location = new System.Drawing.Point(13, 0);
            this.tspOK.Size = new System.Drawing.Size(135, 25);
            this.tspOK.Text = "";
            this.tspOK.Click += new System.EventHandler(this.tspOK_Click);
            // 
            // tspExit
            // 
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspExit.Location = new System.Drawing.Point(175, 0);
            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.btnScan);
            this.tspContent.Controls.Add(this.btnConfig);
            this.tspContent.Controls.Add(this.btnQuery);
            this.tspContent.Controls.Add(this.btnImport);
            this.tspContent.Controls.Add(this.btnExport);
            this.tspContent.Controls.Add(this.lbImport);
            this.tspContent.Controls.Add(this.label4);
            this.tspContent.Controls.Add(this.label3);
            this.tspContent.Controls.Add(this.label2);
            this.tspContent.Controls.Add(this.label1);
            this.tspContent.Controls.Add(this.btnDelete);
            this.tspContent.Controls.Add(this.label6);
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
            this.topTime.Text = "11:09";
            // 
            // btnScan
            // 
            this.btnScan.Background = ((System.Drawing.Image)(resources.GetObject("btnScan.Background")));
            this.btnScan.Location = new System.Drawing.Point(27, 9);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(71, 60);
            this.btnScan.TabIndex = 0;
            this.btnScan.Text = "商品扫描";
            this.btnScan.TransparentBackground = true;
            this.btnScan.Paint += new System.Windows.Forms.PaintEventHandler(this.button1_Paint);
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click_1);
            // 
            // btnConfig
            // 
            this.btnConfig.Background = ((System.Drawing.Image)(resources.GetObject("btnConfig.Background")));
            this.btnConfig.Location = new System.Drawing.Point(27, 98);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(71, 60);
            this.btnConfig.TabIndex = 2;
            this.btnConfig.Text = "参数设置";
            this.btnConfig.TransparentBackground = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click_1);
            // 
            // btnQuery
            // 
            this.btnQuery.Background = ((System.Drawing.Image)(resources.GetObject("btnQuery.Background")));
            this.btnQuery.Location = new System.Drawing.Point(140, 9);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(71, 60);
            this.btnQuery.TabIndex = 1;
            this.btnQuery.Text = "数据查询";
            this.btnQuery.TransparentBackground = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnExport
            // 
            this.btnExport.Background = ((System.Drawing.Image)(resources.GetObject("btnExport.Background")));
            this.btnExport.Location = new System.Drawing.Point(140, 98);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(71, 60);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "数据导出";
            this.btnExport.TransparentBackground = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Background = ((System.Drawing.Image)(resources.GetObject("btnImport.Background")));
            this.btnImport.Location = new System.Drawing.Point(140, 186);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(71, 60);
            this.btnImport.TabIndex = 5;
            this.btnImport.Text = "数据导入";
            this.btnImport.TransparentBackground = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(32, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 25);
            this.label1.Text = "商品扫描";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(148, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 23);
            this.label2.Text = "汇总统计";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(32, 161);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 18);
            this.label3.Text = "系统设置";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(148, 160);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 19);
            this.label4.Text = "盘点数据";
            // 
            // lbImport
            // 
            this.lbImport.ForeColor = System.Drawing.Color.White;
            this.lbImport.Location = new System.Drawing.Point(148, 246);
            this.lbImport.Name = "lbImport";
            this.lbImport.Size = new System.Drawing.Size(71, 19);
            this.lbImport.Text = "基础资料";
            // 
            // btnDelete
            // 
            this.btnDelete.Background = ((System.Drawing.Image)(resources.GetObject("btnDelete.Background")));
            this.btnDelete.Location = new System.Drawing.Point(28, 183);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(71, 60);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "数据删除";
            this.btnDelete.TransparentBackground = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(32, 245);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 19);
            this.label6.Text = "数据删除";
            // 
            // timerDelayLoad
            // 
            this.timerDelayLoad.Interval = 80;
            this.timerDelayLoad.Tick += new System.EventHandler(this.timerDelayLoad_Tick);
            // 
            // timerTime
            // 
            this.timerTime.Interval = 1000;
            this.timerTime.Tick += new System.EventHandler(this.timerTime_Tick);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private TransparentImageButton btnScan;
        private TransparentImageButton btnConfig;
        private TransparentImageButton btnQuery;
        private TransparentImageButton btnImport;
        private TransparentImageButton btnExport;
        private System.Windows.Forms.Label lbImport;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private TransparentImageButton btnDelete;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Timer timerDelayLoad;
        private System.Windows.Forms.Timer timerTime;
    }
}
