namespace ZenraNo.UI.Configure
{
    partial class FrmConfigImAndEx
    {
        private System.ComponentModel.IContainer components;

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
            this.ImAndExTabPage = new System.Windows.Forms.TabControl();
            this.ImportTabPage = new System.Windows.Forms.TabPage();
            this.cbImportTopTitle = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbImportDeca = new System.Windows.Forms.ComboBox();
            this.CBSeparator = new System.Windows.Forms.ComboBox();
            this.btnISDown = new System.Windows.Forms.Button();
            this.btnISUp = new System.Windows.Forms.Button();
            this.NUDColumnNum = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnISDel = new System.Windows.Forms.Button();
            this.btnISAdd = new System.Windows.Forms.Button();
            this.listBoxDest = new System.Windows.Forms.ListBox();
            this.listBoxOri = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ExportTabPage2 = new System.Windows.Forms.TabPage();
            this.cbkIncludeQty = new System.Windows.Forms.CheckBox();
            this.cbExportDeca = new System.Windows.Forms.ComboBox();
            this.cbHead = new System.Windows.Forms.ComboBox();
            this.btnExDown = new System.Windows.Forms.Button();
            this.btnExUp = new System.Windows.Forms.Button();
            this.btnExDel = new System.Windows.Forms.Button();
            this.btnExAdd = new System.Windows.Forms.Button();
            this.listBoxExDest = new System.Windows.Forms.ListBox();
            this.listBoxExOri = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbExSeparator = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.NUDExColumnNum = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.ScanDisplayConfig = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.cbAllCancel = new System.Windows.Forms.CheckBox();
            this.listView = new System.Windows.Forms.ListView();
            this.ERPConfig = new System.Windows.Forms.TabPage();
            this.btnGraspConfig = new System.Windows.Forms.Button();
            this.btnXunerConfig = new System.Windows.Forms.Button();
            this.RadioGraspERP = new System.Windows.Forms.RadioButton();
            this.RadioXunErERP = new System.Windows.Forms.RadioButton();
            this.RadioGernalERP = new System.Windows.Forms.RadioButton();
            this.tspBottom.SuspendLayout();
            this.tspContent.SuspendLayout();
            this.tspTop.SuspendLayout();
            this.ImAndExTabPage.SuspendLayout();
            this.ImportTabPage.SuspendLayout();
            this.ExportTabPage2.SuspendLayout();
            this.ScanDisplayConfig.SuspendLayout();
            this.ERPConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTopTitle
            // 
            this.lblTopTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTopTitle.Text = "导入导出设置";
            // 
            // tspOK
            // 
            this.tspOK.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspOK.Text = "OK保存";
            this.tspOK.Click += new System.EventHandler(this.tspOK_Click);
            // 
            // tspExit
            // 
            this.tspExit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.tspExit.Click += new System.EventHandler(this.tspExit_Click);
            // 
            // tspContent
            // 
            this.tspContent.Controls.Add(this.ImAndExTabPage);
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
            this.topTime.Text = "16:15";
            // 
            // ImAndExTabPage
            // 
            this.ImAndExTabPage.Controls.Add(this.ImportTabPage);
            this.ImAndExTabPage.Controls.Add(this.ExportTabPage2);
            this.ImAndExTabPage.Controls.Add(this.ScanDisplayConfig);
            this.ImAndExTabPage.Controls.Add(this.ERPConfig);
            this.ImAndExTabPage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.ImAndExTabPage.Location = new System.Drawing.Point(0, -2);
            this.ImAndExTabPage.Name = "ImAndExTabPage";
            this.ImAndExTabPage.SelectedIndex = 0;
            this.ImAndExTabPage.Size = new System.Drawing.Size(240, 272);
            this.ImAndExTabPage.TabIndex = 0;
            this.ImAndExTabPage.SelectedIndexChanged += new System.EventHandler(this.ImAndExTabPage_SelectedIndexChanged);
            // 
            // ImportTabPage
            // 
            this.ImportTabPage.Controls.Add(this.cbImportTopTitle);
            this.ImportTabPage.Controls.Add(this.label9);
            this.ImportTabPage.Controls.Add(this.cbImportDeca);
            this.ImportTabPage.Controls.Add(this.CBSeparator);
            this.ImportTabPage.Controls.Add(this.btnISDown);
            this.ImportTabPage.Controls.Add(this.btnISUp);
            this.ImportTabPage.Controls.Add(this.NUDColumnNum);
            this.ImportTabPage.Controls.Add(this.label2);
            this.ImportTabPage.Controls.Add(this.label1);
            this.ImportTabPage.Controls.Add(this.btnISDel);
            this.ImportTabPage.Controls.Add(this.btnISAdd);
            this.ImportTabPage.Controls.Add(this.listBoxDest);
            this.ImportTabPage.Controls.Add(this.listBoxOri);
            this.ImportTabPage.Controls.Add(this.label7);
            this.ImportTabPage.Location = new System.Drawing.Point(4, 23);
            this.ImportTabPage.Name = "ImportTabPage";
            this.ImportTabPage.Size = new System.Drawing.Size(232, 245);
            this.ImportTabPage.Text = "导入";
            // 
            // cbImportTopTitle
            // 
            this.cbImportTopTitle.Items.Add("无");
            this.cbImportTopTitle.Items.Add("有");
            this.cbImportTopTitle.Location = new System.Drawing.Point(174, 24);
            this.cbImportTopTitle.Name = "cbImportTopTitle";
            this.cbImportTopTitle.Size = new System.Drawing.Size(53, 23);
            this.cbImportTopTitle.TabIndex = 19;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(138, 27);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(39, 20);
            this.label9.Text = "表头";
            // 
            // cbImportDeca
            // 
            this.cbImportDeca.Location = new System.Drawing.Point(59, 23);
            this.cbImportDeca.Name = "cbImportDeca";
            this.cbImportDeca.Size = new System.Drawing.Size(72, 23);
            this.cbImportDeca.TabIndex = 14;
            // 
            // CBSeparator
            // 
            this.CBSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.CBSeparator.Location = new System.Drawing.Point(151, 0);
            this.CBSeparator.Name = "CBSeparator";
            this.CBSeparator.Size = new System.Drawing.Size(76, 23);
            this.CBSeparator.TabIndex = 1;
            // 
            // btnISDown
            // 
            this.btnISDown.Location = new System.Drawing.Point(193, 127);
            this.btnISDown.Name = "btnISDown";
            this.btnISDown.Size = new System.Drawing.Size(39, 29);
            this.btnISDown.TabIndex = 10;
            this.btnISDown.Text = "下移";
            this.btnISDown.Click += new System.EventHandler(this.btnISDown_Click);
            // 
            // btnISUp
            // 
            this.btnISUp.Location = new System.Drawing.Point(193, 82);
            this.btnISUp.Name = "btnISUp";
            this.btnISUp.Size = new System.Drawing.Size(39, 28);
            this.btnISUp.TabIndex = 9;
            this.btnISUp.Text = "上移";
            this.btnISUp.Click += new System.EventHandler(this.btnISUp_Click);
            // 
            // NUDColumnNum
            // 
            this.NUDColumnNum.Location = new System.Drawing.Point(35, 0);
            this.NUDColumnNum.Maximum = new decimal(new int[] {
            13,
            0,
            0,
            0});
            this.NUDColumnNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NUDColumnNum.Name = "NUDColumnNum";
            this.NUDColumnNum.Size = new System.Drawing.Size(58, 24);
            this.NUDColumnNum.TabIndex = 6;
            this.NUDColumnNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(98, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.Text = "列分隔符";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 18);
            this.label1.Text = "列数";
            // 
            // btnISDel
            // 
            this.btnISDel.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btnISDel.Location = new System.Drawing.Point(80, 127);
            this.btnISDel.Name = "btnISDel";
            this.btnISDel.Size = new System.Drawing.Size(30, 29);
            this.btnISDel.TabIndex = 5;
            this.btnISDel.Text = "<<";
            this.btnISDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnISAdd
            // 
            this.btnISAdd.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btnISAdd.Location = new System.Drawing.Point(80, 82);
            this.btnISAdd.Name = "btnISAdd";
            this.btnISAdd.Size = new System.Drawing.Size(30, 28);
            this.btnISAdd.TabIndex = 4;
            this.btnISAdd.Text = ">>";
            this.btnISAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // listBoxDest
            // 
            this.listBoxDest.Location = new System.Drawing.Point(112, 48);
            this.listBoxDest.Name = "listBoxDest";
            this.listBoxDest.Size = new System.Drawing.Size(81, 194);
            this.listBoxDest.TabIndex = 3;
            // 
            // listBoxOri
            // 
            this.listBoxOri.Location = new System.Drawing.Point(0, 48);
            this.listBoxOri.Name = "listBoxOri";
            this.listBoxOri.Size = new System.Drawing.Size(78, 194);
            this.listBoxOri.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(2, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 16);
            this.label7.Text = "修饰符";
            // 
            // ExportTabPage2
            // 
            this.ExportTabPage2.Controls.Add(this.cbkIncludeQty);
            this.ExportTabPage2.Controls.Add(this.cbExportDeca);
            this.ExportTabPage2.Controls.Add(this.cbHead);
            this.ExportTabPage2.Controls.Add(this.btnExDown);
            this.ExportTabPage2.Controls.Add(this.btnExUp);
            this.ExportTabPage2.Controls.Add(this.btnExDel);
            this.ExportTabPage2.Controls.Add(this.btnExAdd);
            this.ExportTabPage2.Controls.Add(this.listBoxExDest);
            this.ExportTabPage2.Controls.Add(this.listBoxExOri);
            this.ExportTabPage2.Controls.Add(this.label5);
            this.ExportTabPage2.Controls.Add(this.cbExSeparator);
            this.ExportTabPage2.Controls.Add(this.label4);
            this.ExportTabPage2.Controls.Add(this.NUDExColumnNum);
            this.ExportTabPage2.Controls.Add(this.label3);
            this.ExportTabPage2.Controls.Add(this.label8);
            this.ExportTabPage2.Location = new System.Drawing.Point(4, 23);
            this.ExportTabPage2.Name = "ExportTabPage2";
            this.ExportTabPage2.Size = new System.Drawing.Size(232, 245);
            this.ExportTabPage2.Text = "导出";
            // 
            // cbkIncludeQty
            // 
            this.cbkIncludeQty.Location = new System.Drawing.Point(152, 41);
            this.cbkIncludeQty.Name = "cbkIncludeQty";
            this.cbkIncludeQty.Size = new System.Drawing.Size(80, 18);
            this.cbkIncludeQty.TabIndex = 17;
            this.cbkIncludeQty.Text = "包括数量";
            // 
            // cbExportDeca
            // 
            this.cbExportDeca.Location = new System.Drawing.Point(78, 39);
            this.cbExportDeca.Name = "cbExportDeca";
            this.cbExportDeca.Size = new System.Drawing.Size(72, 23);
            this.cbExportDeca.TabIndex = 16;
            this.cbExportDeca.SelectedIndexChanged += new System.EventHandler(this.cbExportDeca_SelectedIndexChanged);
            // 
            // cbHead
            // 
            this.cbHead.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cbHead.Items.Add("不导出表头");
            this.cbHead.Items.Add("导出表头");
            this.cbHead.Location = new System.Drawing.Point(111, 18);
            this.cbHead.Name = "cbHead";
            this.cbHead.Size = new System.Drawing.Size(113, 21);
            this.cbHead.TabIndex = 5;
            // 
            // btnExDown
            // 
            this.btnExDown.Location = new System.Drawing.Point(192, 138);
            this.btnExDown.Name = "btnExDown";
            this.btnExDown.Size = new System.Drawing.Size(39, 28);
            this.btnExDown.TabIndex = 11;
            this.btnExDown.Text = "下移";
            this.btnExDown.Click += new System.EventHandler(this.btnExDown_Click);
            // 
            // btnExUp
            // 
            this.btnExUp.Location = new System.Drawing.Point(192, 79);
            this.btnExUp.Name = "btnExUp";
            this.btnExUp.Size = new System.Drawing.Size(39, 28);
            this.btnExUp.TabIndex = 10;
            this.btnExUp.Text = "上移";
            this.btnExUp.Click += new System.EventHandler(this.btnExUp_Click);
            // 
            // btnExDel
            // 
            this.btnExDel.Location = new System.Drawing.Point(78, 138);
            this.btnExDel.Name = "btnExDel";
            this.btnExDel.Size = new System.Drawing.Size(30, 28);
            this.btnExDel.TabIndex = 9;
            this.btnExDel.Text = "<<";
            this.btnExDel.Click += new System.EventHandler(this.btnExDel_Click);
            // 
            // btnExAdd
            // 
            this.btnExAdd.Location = new System.Drawing.Point(78, 79);
            this.btnExAdd.Name = "btnExAdd";
            this.btnExAdd.Size = new System.Drawing.Size(30, 28);
            this.btnExAdd.TabIndex = 8;
            this.btnExAdd.Text = ">>";
            this.btnExAdd.Click += new System.EventHandler(this.btnExAdd_Click);
            // 
            // listBoxExDest
            // 
            this.listBoxExDest.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.listBoxExDest.Location = new System.Drawing.Point(111, 62);
            this.listBoxExDest.Name = "listBoxExDest";
            this.listBoxExDest.Size = new System.Drawing.Size(78, 184);
            this.listBoxExDest.TabIndex = 7;
            // 
            // listBoxExOri
            // 
            this.listBoxExOri.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.listBoxExOri.Location = new System.Drawing.Point(0, 61);
            this.listBoxExOri.Name = "listBoxExOri";
            this.listBoxExOri.Size = new System.Drawing.Size(76, 184);
            this.listBoxExOri.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(134, 17);
            this.label5.Text = "是否需要导出表头";
            // 
            // cbExSeparator
            // 
            this.cbExSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cbExSeparator.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.cbExSeparator.Location = new System.Drawing.Point(159, -2);
            this.cbExSeparator.Name = "cbExSeparator";
            this.cbExSeparator.Size = new System.Drawing.Size(65, 21);
            this.cbExSeparator.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(101, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 15);
            this.label4.Text = "列分隔符";
            // 
            // NUDExColumnNum
            // 
            this.NUDExColumnNum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.NUDExColumnNum.Location = new System.Drawing.Point(39, 0);
            this.NUDExColumnNum.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.NUDExColumnNum.Name = "NUDExColumnNum";
            this.NUDExColumnNum.Size = new System.Drawing.Size(58, 22);
            this.NUDExColumnNum.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 16);
            this.label3.Text = "列数";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(4, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 19);
            this.label8.Text = "导出修饰符";
            // 
            // ScanDisplayConfig
            // 
            this.ScanDisplayConfig.Controls.Add(this.label6);
            this.ScanDisplayConfig.Controls.Add(this.cbAllCancel);
            this.ScanDisplayConfig.Controls.Add(this.listView);
            this.ScanDisplayConfig.Location = new System.Drawing.Point(4, 23);
            this.ScanDisplayConfig.Name = "ScanDisplayConfig";
            this.ScanDisplayConfig.Size = new System.Drawing.Size(232, 245);
            this.ScanDisplayConfig.Text = "扫描显示";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(80, 2);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(149, 20);
            this.label6.Text = "(请注意:最多只能选5项)";
            // 
            // cbAllCancel
            // 
            this.cbAllCancel.Location = new System.Drawing.Point(0, 2);
            this.cbAllCancel.Name = "cbAllCancel";
            this.cbAllCancel.Size = new System.Drawing.Size(90, 20);
            this.cbAllCancel.TabIndex = 1;
            this.cbAllCancel.Text = "全部取消";
            this.cbAllCancel.CheckStateChanged += new System.EventHandler(this.cbAllCancel_CheckStateChanged);
            // 
            // listView
            // 
            this.listView.CheckBoxes = true;
            this.listView.FullRowSelect = true;
            this.listView.Location = new System.Drawing.Point(-1, 23);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(236, 221);
            this.listView.TabIndex = 0;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // ERPConfig
            // 
            this.ERPConfig.Controls.Add(this.btnGraspConfig);
            this.ERPConfig.Controls.Add(this.btnXunerConfig);
            this.ERPConfig.Controls.Add(this.RadioGraspERP);
            this.ERPConfig.Controls.Add(this.RadioXunErERP);
            this.ERPConfig.Controls.Add(this.RadioGernalERP);
            this.ERPConfig.Location = new System.Drawing.Point(4, 23);
            this.ERPConfig.Name = "ERPConfig";
            this.ERPConfig.Size = new System.Drawing.Size(232, 245);
            this.ERPConfig.Text = "ERP设置";
            // 
            // btnGraspConfig
            // 
            this.btnGraspConfig.Enabled = false;
            this.btnGraspConfig.Location = new System.Drawing.Point(134, 95);
            this.btnGraspConfig.Name = "btnGraspConfig";
            this.btnGraspConfig.Size = new System.Drawing.Size(72, 20);
            this.btnGraspConfig.TabIndex = 4;
            this.btnGraspConfig.Text = "...";
            this.btnGraspConfig.Click += new System.EventHandler(this.btnGraspConfig_Click);
            // 
            // btnXunerConfig
            // 
            this.btnXunerConfig.Enabled = false;
            this.btnXunerConfig.Location = new System.Drawing.Point(133, 60);
            this.btnXunerConfig.Name = "btnXunerConfig";
            this.btnXunerConfig.Size = new System.Drawing.Size(72, 20);
            this.btnXunerConfig.TabIndex = 3;
            this.btnXunerConfig.Text = "...";
            this.btnXunerConfig.Click += new System.EventHandler(this.btnXunerConfig_Click);
            // 
            // RadioGraspERP
            // 
            this.RadioGraspERP.Location = new System.Drawing.Point(26, 95);
            this.RadioGraspERP.Name = "RadioGraspERP";
            this.RadioGraspERP.Size = new System.Drawing.Size(100, 20);
            this.RadioGraspERP.TabIndex = 2;
            this.RadioGraspERP.TabStop = false;
            this.RadioGraspERP.Text = "管家婆";
            this.RadioGraspERP.CheckedChanged += new System.EventHandler(this.RadioGraspERP_CheckedChanged);
            // 
            // RadioXunErERP
            // 
            this.RadioXunErERP.Location = new System.Drawing.Point(26, 60);
            this.RadioXunErERP.Name = "RadioXunErERP";
            this.RadioXunErERP.Size = new System.Drawing.Size(100, 20);
            this.RadioXunErERP.TabIndex = 1;
            this.RadioXunErERP.TabStop = false;
            this.RadioXunErERP.Text = "迅尔";
            this.RadioXunErERP.CheckedChanged += new System.EventHandler(this.RadioXunErERP_CheckedChanged);
            // 
            // RadioGernalERP
            // 
            this.RadioGernalERP.Checked = true;
            this.RadioGernalERP.Location = new System.Drawing.Point(26, 25);
            this.RadioGernalERP.Name = "RadioGernalERP";
            this.RadioGernalERP.Size = new System.Drawing.Size(100, 20);
            this.RadioGernalERP.TabIndex = 0;
            this.RadioGernalERP.Text = "不设置";
            this.RadioGernalERP.CheckedChanged += new System.EventHandler(this.RadioGernalERP_CheckedChanged);
            // 
            // FrmConfigImAndEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmConfigImAndEx";
            this.Text = "FrmConfigImAndEx";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmConfigImAndEx_KeyDown);
            this.tspBottom.ResumeLayout(false);
            this.tspContent.ResumeLayout(false);
            this.tspTop.ResumeLayout(false);
            this.ImAndExTabPage.ResumeLayout(false);
            this.ImportTabPage.ResumeLayout(false);
            this.ExportTabPage2.ResumeLayout(false);
            this.ScanDisplayConfig.ResumeLayout(false);
            this.ERPConfig.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl ImAndExTabPage;
        private System.Windows.Forms.TabPage ImportTabPage;
        private System.Windows.Forms.TabPage ExportTabPage2;
        private System.Windows.Forms.Button btnISAdd;
        private System.Windows.Forms.ListBox listBoxDest;
        private System.Windows.Forms.ListBox listBoxOri;
        private System.Windows.Forms.ComboBox CBSeparator;
        private System.Windows.Forms.Button btnISDel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown NUDColumnNum;
        private System.Windows.Forms.Button btnISDown;
        private System.Windows.Forms.Button btnISUp;
        private System.Windows.Forms.NumericUpDown NUDExColumnNum;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbHead;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbExSeparator;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox listBoxExOri;
        private System.Windows.Forms.ListBox listBoxExDest;
        private System.Windows.Forms.Button btnExDown;
        private System.Windows.Forms.Button btnExUp;
        private System.Windows.Forms.Button btnExDel;
        private System.Windows.Forms.Button btnExAdd;
        private System.Windows.Forms.TabPage ScanDisplayConfig;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.CheckBox cbAllCancel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbImportDeca;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbExportDeca;
        private System.Windows.Forms.CheckBox cbkIncludeQty;
        private System.Windows.Forms.ComboBox cbImportTopTitle;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TabPage ERPConfig;
        private System.Windows.Forms.Button btnGraspConfig;
        private System.Windows.Forms.Button btnXunerConfig;
        private System.Windows.Forms.RadioButton RadioGraspERP;
        private System.Windows.Forms.RadioButton RadioXunErERP;
        private System.Windows.Forms.RadioButton RadioGernalERP;
    }
}
